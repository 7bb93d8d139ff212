/*
 * Holds the water pre-processing velocity-planning parameters as one shared, lazily created
 * object, and loads them from and saves them to Phoenix object paths under two key prefixes. Init
 * reads each value with a fallback default. Per-second speeds and frequencies are multiplied by 60
 * to per-minute values, and every value is assigned through a setter that clamps it to a fixed
 * range. SaveData divides the same values by 60 again and writes them out, and it also copies the
 * ordinary velocity-planning keys to the legacy prefix. The private length helpers turn speed,
 * frequency, step, acceleration and jerk into the distance a speed change needs.
 */
namespace WaterPreVelocityPlanningParam
{
    using System;
    using Bravevia.Phoenix.Framework;

    /// <summary>
    /// The constructor is private, so Instance is the only way to get an object, and every caller
    /// shares its fields.
    /// </summary>
    public class VelocityPlanningParam
    {
        /// <summary>操作类</summary>
        private static VelocityPlanningParam _instance;

        /// <summary>新版预处理速度规划参数前缀</summary>
        private const string PrePathPVP = "Phoenix.G.Pmt.Ch0.WaterPreVelocityPlanning.";

        /// <summary>旧版版默认预处理参数前缀</summary>
        private const string OldPrePathPVP = "Phoenix.G.Pmts.WaterPreVelocityPlanning_Ch0";

        /// <summary>普通预处理参数前缀</summary>
        private const string PrePathVP = "Phoenix.G.Pmt.Ch0.VelocityPlanning.";

        /// <summary>旧版普通预处理参数前缀</summary>
        private const string OldPrePathVP = "Phoenix.G.Pmts.VelocityPlanning_Ch0.";

        /// <summary>
        /// Guards the double-checked creation in Instance, so concurrent first calls build only one
        /// object.
        /// </summary>
        private static object lockObj = new object();

        /// <summary>加工速度</summary>
        private double _gxxSpeed;

        /// <summary>插补方式</summary>
        private int _interpType;

        /// <summary>
        /// The step values are clamped to 0.001–1000 by their setters. The length helpers multiply
        /// each by the matching frequency to get the speed drop.
        /// </summary>
        private double _accStep;
        private double _decStep;
        /// <summary>
        /// Frequencies are held per minute. Init multiplies the stored per-second value by 60 and
        /// SaveData divides it by 60 again.
        /// </summary>
        private double _accFrequency;
        private double _decFrequency;
        private double _workpieceThickness;
        /// <summary>
        /// Also held per minute: the stored default of 0.1 becomes 6 after Init.
        /// </summary>
        private double _leapSpeed;
        private double _inflectionStep;

        /// <summary> 切割加速度 </summary>
        private double _gxxAccUp;

        /// <summary>
        /// Look-ahead line count, kept within 1–1000. Init falls back to 100 when nothing is
        /// stored.
        /// </summary>
        private int _prePeekNum;

        /// <summary> 切割减速度 </summary>
        private double _gxxAccDown;

        /// <summary>
        /// Range 0–1e6. Only the trapezoid length helper reads it.
        /// </summary>
        private double _jerk;

        /// <summary>初始化函数</summary>
        private VelocityPlanningParam()
        {
        }

        /// <summary>
        /// 获取普通预处理数值
        /// </summary>
        private T GetVPValue<T>(string propertyName, T defalut = default(T))
        {
            // Falls back to the default both when the key is absent and when it holds null. The
            // cast is an unboxing cast, so the stored object must be exactly T: a boxed int under
            // a double key throws InvalidCastException instead of converting.
            object value;
            if (Phoenix.TryGetObject(PrePathVP + propertyName, out value))
            {
                if (null == value)
                {
                    return defalut;
                }

                return (T)value;
            }

            return defalut;
        }

        /// <summary>
        /// 获取普通预处理数值
        /// </summary>
        private object GetVPValue(string propertyName)
        {
            // Returns the raw object, or null when the key is absent. Init can then convert it
            // with Convert.ToInt32 whatever numeric type is stored.
            object value;
            if (Phoenix.TryGetObject(PrePathVP + propertyName, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// 获取普通预处理数值
        /// </summary>
        private object GetPVPValue(string propertyName)
        {
            object value;
            if (Phoenix.TryGetObject(PrePathVP + propertyName, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// 设置普通预处理数值
        /// </summary>
        private void SetVPValue<T>(string propertyName, T value)
        {
            // Writes the value under the current prefix and again under the legacy prefix, so both
            // key sets carry the same value.
            Phoenix.TrySetObject(PrePathVP + propertyName, value);
            Phoenix.TrySetObject(OldPrePathVP + propertyName, value);
        }

        /// <summary>
        /// 获取预处理速度规划数值
        /// </summary>
        private T GetPVPValue<T>(string propertyName, T defalut = default(T))
        {
            object value;
            // Only a missing key yields the default. A found object is unboxed to T as it is,
            // without the null check that GetVPValue<T> makes.
            if (Phoenix.TryGetObject(PrePathPVP + propertyName, out value))
            {
                return (T)value;
            }

            return defalut;
        }

        /// <summary>
        /// 设置预处理速度规划数值
        /// </summary>
        private void SetPVPValue<T>(string propertyName, T value)
        {
            // Written only under the water pre-processing prefix, with no legacy copy, unlike
            // SetVPValue.
            Phoenix.TrySetObject(PrePathPVP + propertyName, value);
        }

        /// <summary>
        /// 单例
        /// </summary>
        public static VelocityPlanningParam Instance
        {
            get
            {
                // The first check skips locking once the instance exists. The second check, inside
                // the lock, stops a thread that waited on the lock from creating a second object.
                if (null == _instance)
                {
                    lock (lockObj)
                    {
                        if (null == _instance)
                        {
                            _instance = new VelocityPlanningParam();
                        }
                    }
                }

                return _instance;
            }
        }

        #region 速度规划参数

        #region  函数

        /// <summary>
        /// 大小判断
        /// </summary>
        private int Scope(int val, int min, int max)
        {
            // Clamps to [min, max]: PrePeekNum 0 becomes 1, and 5000 becomes 1000.
            if (val < min)
            {
                val = min;
            }
            else if (val > max)
            {
                val = max;
            }

            return val;
        }

        /// <summary>
        /// 大小判断
        /// </summary>
        private double Scope(double val, double min, double max)
        {
            if (val < min)
            {
                val = min;
            }
            else if (val > max)
            {
                val = max;
            }

            // After clamping, rounds to six decimal places: 0.0012345678 times 1e6 is 1234.5678,
            // which rounds to 1235, giving 0.001235.
            return Math.Round(val * 1000000) / 1000000;
        }
        #endregion

        /// <summary>
        /// 加速步长
        /// </summary>
        public double AccStep
        {
            get
            {
                return this._accStep;
            }

            set
            {
                // Assigning 0 stores 0.001. Each numeric property clamps the same way, so readers
                // only ever see the clamped value.
                this._accStep = this.Scope(value, 0.001, 1000);
            }
        }

        /// <summary>
        /// 减速步长
        /// </summary>
        public double DecStep
        {
            get
            {
                return this._decStep;
            }

            set
            {
                this._decStep = this.Scope(value, 0.001, 1000);
            }
        }

        /// <summary>
        /// 加速频率
        /// </summary>
        public double AccFrequency
        {
            get
            {
                return this._accFrequency;
            }

            set
            {
                // A frequency of 0 leaves the target speed equal to the start speed, so both
                // length helpers return 0.
                this._accFrequency = this.Scope(value, 0, 1000);
            }
        }

        /// <summary>
        /// 减速频率
        /// </summary>
        public double DecFrequency
        {
            get
            {
                return this._decFrequency;
            }

            set
            {
                this._decFrequency = this.Scope(value, 0, 1000);
            }
        }

        /// <summary>
        /// G指令速度
        /// </summary>
        public double GxxSpeed
        {
            get
            {
                return this._gxxSpeed;
            }

            set
            {
                // Range 0–600000 per minute, which is up to 10000 per second in stored units.
                this._gxxSpeed = this.Scope(value, 0, 600000);
            }
        }

        /// <summary>
        /// 插补方式
        /// </summary>
        public int InterpType
        {
            get
            {
                return this._interpType;
            }

            set
            {
                // Values 0–5. Below 2 the length helpers use the constant-acceleration formula; 2
                // and above use the jerk-limited one.
                this._interpType = this.Scope(value, 0, 5);
            }
        }

        /// <summary>
        /// 工艺板厚度
        /// </summary>
        public double WorkpieceThickness
        {
            get
            {
                return this._workpieceThickness;
            }

            set
            {
                this._workpieceThickness = this.Scope(value, 0, 1000);
            }
        }

        /// <summary>
        /// 引线速度
        /// </summary>
        public double LeapSpeed
        {
            get
            {
                return this._leapSpeed;
            }

            set
            {
                this._leapSpeed = this.Scope(value, 0, 600000);
            }
        }

        /// <summary>
        /// 拐点速度
        /// </summary>
        public double InflectionStep
        {
            get
            {
                return this._inflectionStep;
            }

            set
            {
                this._inflectionStep = this.Scope(value, 0.001, 1000);
            }
        }

        /// <summary>
        /// 开启
        /// </summary>
        public bool Enabled { get; set; }
        #endregion

        /// <summary>
        /// 加工加速度
        /// </summary>
        public double GxxAccUp
        {
            get
            {
                return this._gxxAccUp;
            }

            set
            {
                this._gxxAccUp = this.Scope(value, 0, 100000);
            }
        }

        /// <summary>
        /// 提前行数
        /// </summary>
        public int PrePeekNum
        {
            get
            {
                return this._prePeekNum;
            }

            set
            {
                this._prePeekNum = this.Scope(value, 1, 1000);
            }
        }

        /// <summary>
        /// 加工减速度
        /// </summary>
        public double GxxAccDown
        {
            get
            {
                return this._gxxAccDown;
            }

            set
            {
                this._gxxAccDown = this.Scope(value, 0, 100000);
            }
        }

        /// <summary>
        /// 加加速度
        /// </summary>
        public double Jerk
        {
            get
            {
                return this._jerk;
            }

            set
            {
                this._jerk = this.Scope(value, 0, 1e+06);
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void Init()
        {
            // Assigned only when a value is stored; otherwise InterpType keeps its current value,
            // which is 0 on the first load. The raw read plus Convert.ToInt32 accepts any numeric
            // stored type.
            object en = this.GetVPValue("InterpType");
            if (null != en)
            {
                this.InterpType = Convert.ToInt32(en);
            }

            // With no stored value Jerk becomes 0.0, and the segment lengths then take the
            // constant-acceleration formula.
            this.Jerk = this.GetVPValue<double>("Jerk");

            // 加工速度
            this.GxxSpeed = this.GetVPValue<double>("GxxSpeed", 15) * 60;

            // 加工加速度
            this.GxxAccUp = this.GetVPValue<double>("GxxAccUp", 1000);

            // 加工减速度
            this.GxxAccDown = this.GetVPValue<double>("GxxAccDown", 1000);

            // 是否开启功能
            this.Enabled = this.GetPVPValue<bool>("Enabled");

            // 提前行数
            object value = this.GetVPValue("PrePeekNum");
            // Unlike InterpType, a missing value sets the fallback of 100 instead of keeping the
            // previous value.
            if (null != value)
            {
                this.PrePeekNum = Convert.ToInt32(value);
            }
            else
            {
                this.PrePeekNum = 100;
            }

            // 拐点速度
            this.InflectionStep = this.GetPVPValue<double>("InflectionStep", 2);

            // 加速步长
            this.AccStep = this.GetPVPValue<double>("AccStep", 2);

            // 减速步长
            this.DecStep = this.GetPVPValue<double>("DecStep", 2);

            // 加速频率
            this.AccFrequency = this.GetPVPValue<double>("AccFrequency", 1) * 60;

            // 减速频率
            this.DecFrequency = this.GetPVPValue<double>("DecFrequency", 1) * 60;

            // 引线速度
            this.LeapSpeed = this.GetPVPValue<double>("LeapSpeed", 0.1) * 60;

            // 板材厚度
            this.WorkpieceThickness = this.GetPVPValue<double>("WorkpieceThickness", 10);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="errorMessage">错误的信息</param>
        /// <returns>是否保存成功</returns>
        public bool SaveData(out string errorMessage)
        {
            // The message is always left empty and the method returns true. Values go out in
            // per-second units, so GxxSpeed 900 is written as 15.
            errorMessage = string.Empty;

            // 加工速度
            this.SetVPValue("GxxSpeed", this.GxxSpeed / 60);

            // 加工加速度
            this.SetVPValue("GxxAccUp", this.GxxAccUp);

            // 加工减速度
            this.SetVPValue("GxxAccDown", this.GxxAccDown);

            // Enabled goes only to the water pre-processing prefix, while speed, accelerations and
            // PrePeekNum go to both ordinary prefixes.
            this.SetPVPValue("Enabled", this.Enabled);

            // 提前行数
            this.SetVPValue("PrePeekNum", this.PrePeekNum);

            // 拐点速度
            this.SetPVPValue("InflectionStep", this.InflectionStep);

            // 加速步长
            this.SetPVPValue("AccStep", this.AccStep);

            // 减速步长
            this.SetPVPValue("DecStep", this.DecStep);

            // 加速频率
            this.SetPVPValue("AccFrequency", this.AccFrequency / 60);

            // 减速频率
            this.SetPVPValue("DecFrequency", this.DecFrequency / 60);

            // 引线速度
            this.SetPVPValue("LeapSpeed", this.LeapSpeed / 60);

            // 板材厚度
            this.SetPVPValue("WorkpieceThickness", this.WorkpieceThickness);
            // The Save flags are written after every value, so they come last in each key group.
            this.SetVPValue("Save", true);
            this.SetPVPValue("Save", true);

            return true;
        }

        /// <summary>
        /// 加速段最大行程
        /// </summary>
        private double GetAccUpMaxLenght()
        {
            // Start speed converted back to per second, matching the unit the frequency is brought
            // back to below.
            double startSpeed = this.GxxSpeed / 60;
            // AccFrequency is per minute after Init, so it goes back to per second as the speed
            // does. For example, GxxSpeed 900, AccFrequency 60 and AccStep 2 give a start of 15
            // and a target of 15 − 2, which is 13.
            double targetSpeed = startSpeed - (this.AccFrequency / 60 * this.AccStep);
            // InterpType 0 or 1 takes the constant-acceleration length; 2 to 5 take the
            // jerk-limited length with Jerk.
            if (this.InterpType < 2)
            {
                // The lower target goes in as the first argument and the start speed as the
                // second. With GxxAccUp 1000 the example gives (15² − 13²) / 2000 = 0.028.
                return this.GetLineAccLength(targetSpeed, startSpeed, this.GxxAccUp);
            }
            else
            {
                return this.GetTrapeAccLength(targetSpeed, startSpeed, this.GxxAccUp, this.Jerk);
            }
        }

        /// <summary>
        /// 减速段最大行程
        /// </summary>
        private double GetAccDownMaxLenght()
        {
            double startSpeed = this.GxxSpeed / 60;
            // The deceleration frequency and step, as GetAccUpMaxLenght takes the acceleration
            // ones.
            double targetSpeed = startSpeed - (this.DecFrequency / 60 * this.DecStep);
            if (this.InterpType < 2)
            {
                return this.GetLineAccLength(targetSpeed, startSpeed, this.GxxAccDown);
            }
            else
            {
                return this.GetTrapeAccLength(targetSpeed, startSpeed, this.GxxAccDown, this.Jerk);
            }
        }

        /// <summary>
        /// 直线加速段最大行程
        /// ( V2^2－V1^2)/2a
        /// </summary>
        private double GetLineAccLength(double speed, double targetSpeed, double accSpeed)
        {
            // Returns (second² − first²) / 2a, which for the callers' order is start² − target²,
            // positive when frequency and step are positive. An accSpeed of 0, which the setters
            // allow, makes the double division yield infinity, or NaN when both speeds are equal.
            return (Math.Pow(targetSpeed, 2) - Math.Pow(speed, 2)) / (2 * accSpeed);
        }

        /// <summary>
        /// 梯形加速段最大行程
        /// </summary>
        private double GetTrapeAccLength(double speed, double targetSpeed, double accSpeed, double jert)
        {
            double v1 = speed;
            double vt = targetSpeed;
            double a = accSpeed;
            double j = jert;
            double a2 = 0d;
            double t2 = 0d;
            double st2 = 0d;
            // No jerk stored (0) gives no jerk limit, so the constant-acceleration formula holds.
            if (j == 0)
            {
                return this.GetLineAccLength(speed, targetSpeed, accSpeed);
            }

            // t1 is the time for acceleration to ramp from 0 to a at jerk j.
            double t1 = a / j;
            // vp is the speed reached if acceleration ramps up to a and straight back down with no
            // constant phase, gaining a·t1 in all.
            double vp = v1 + (a * t1);
            // If vp is below vt, a constant phase at full a lasts st2. Otherwise a is never
            // reached, and the peak a2 = √((vt − v1)·j) is chosen so that ramping up and down
            // alone covers the change.
            if (vp < vt)
            {
                a2 = a;
                t2 = t1;
                st2 = (vt - vp) / a2;
            }
            else
            {
                a2 = Math.Sqrt((vt - v1) * j);
                t2 = a2 / j;
                st2 = 0d;
            }

            double t3 = t2;

            // Distance while acceleration ramps from 0 to a2 at jerk j over t2.
            double s1 = (v1 * t2) + ((j * t2 * t2 * t2) / 6);

            // 匀加速段起点速度
            double vst2 = v1 + ((j * t2 * t2) / 2);
            // Distance in the constant-acceleration phase; it is 0 when st2 is 0.
            double s2 = (vst2 * st2) + ((a2 * st2 * st2) / 2);
            double vst3 = vst2 + (a2 * st2);
            // Distance while acceleration ramps from a2 back to 0 over t3.
            double s3 = (vst3 * t3) + ((a2 * t3 * t3) / 2) - ((j * t3 * t3 * t3) / 6);

            // With v1 13, vt 15, a 1000, j 1e6: t1 0.001, vp 14 < 15, st2 0.001; s1 ≈ 0.0131667,
            // vst2 13.5, s2 0.014, vst3 14.5, s3 ≈ 0.0148333, total 0.042, which is the mean speed
            // 14 over time 0.003.
            return s1 + s2 + s3;
        }
    }
}
