/// MD800I/O板通讯接口
using Bravevia;
using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Exposes an EtherCAT slave board as a controller with eight axes. Each axis is driven through
    /// two two-byte output words and monitored through five two-byte input words. The constructor
    /// builds every port object up front, each bound to this controller. The int properties then
    /// read or write through each port object's Int64Value; output getters report 0 while the
    /// controller is offline, while input getters read regardless. The base-class overrides find
    /// ports by reflection on property names, so callers depend on the "_Obj" suffix that pairs
    /// each int property with its port object.
    /// </summary>
    [ControllerSubClass("InoMD800Exio", "InoMD800Exio.dll", "Bravevia.MotionControl.InoMD800Exio", Device.ControllerType.EXIO, "EC从站设备", "EtherCat Slave Device", false)]
    public class InoMD800Exio : Controller
    {
        //输出口位宽定义（输入#分割的数值，每个数值为一位：0 数字量 1 控制卡占用 2 模拟量）
        private const string OUTMAP_CIPHER = "2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#";
        //输入口位宽定义（输入#分割的数值，每个数值为一位：0 数字量 1 控制卡占用 2 模拟量）
        private const string INMAP_CIPHER = "2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#2#";

        /// <summary>
        /// Every port property must be assigned here. The int accessors use the port objects
        /// without a null check, and GetBitPort returns whatever these properties hold.
        /// </summary>
        public InoMD800Exio(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            // The third argument counts 0 to 15 and the fourth advances by 2, matching the width
            // of 2, so output ports never overlap: Axis0SpeedControl starts at 0 and
            // Axis7MotionControl at 30. Speed-control ports pass true with -32768 and 32767, the
            // signed two-byte range.
            Axis0SpeedControl_Obj = new OutAnalogPort(this, "Axis0SpeedControl_Obj", 0, 0, 2, true, -32768,32767,0,0);
            // Motion-control ports pass false with 0 and 65535, the unsigned two-byte range, so
            // each axis pairs one signed output word with one unsigned one.
            Axis0MotionControl_Obj = new OutAnalogPort(this, "Axis0MotionControl_Obj", 1, 2, 2, false, 0,65535,0,65535);
            Axis1SpeedControl_Obj = new OutAnalogPort(this, "Axis1SpeedControl_Obj", 2, 4, 2, true, -32768,32767,0,0);
            Axis1MotionControl_Obj = new OutAnalogPort(this, "Axis1MotionControl_Obj", 3, 6, 2, false, 0,65535,0,65535);
            Axis2SpeedControl_Obj = new OutAnalogPort(this, "Axis2SpeedControl_Obj", 4, 8, 2, true, -32768,32767,0,0);
            Axis2MotionControl_Obj = new OutAnalogPort(this, "Axis2MotionControl_Obj", 5, 10, 2, false, 0,65535,0,65535);
            Axis3SpeedControl_Obj = new OutAnalogPort(this, "Axis3SpeedControl_Obj", 6, 12, 2, true, -32768,32767,0,0);
            Axis3MotionControl_Obj = new OutAnalogPort(this, "Axis3MotionControl_Obj", 7, 14, 2, false, 0,65535,0,65535);
            Axis4SpeedControl_Obj = new OutAnalogPort(this, "Axis4SpeedControl_Obj", 8, 16, 2, true, -32768,32767,0,0);
            Axis4MotionControl_Obj = new OutAnalogPort(this, "Axis4MotionControl_Obj", 9, 18, 2, false, 0,65535,0,65535);
            Axis5SpeedControl_Obj = new OutAnalogPort(this, "Axis5SpeedControl_Obj", 10, 20, 2, true, -32768,32767,0,0);
            Axis5MotionControl_Obj = new OutAnalogPort(this, "Axis5MotionControl_Obj", 11, 22, 2, false, 0,65535,0,65535);
            Axis6SpeedControl_Obj = new OutAnalogPort(this, "Axis6SpeedControl_Obj", 12, 24, 2, true, -32768,32767,0,0);
            Axis6MotionControl_Obj = new OutAnalogPort(this, "Axis6MotionControl_Obj", 13, 26, 2, false, 0,65535,0,65535);
            Axis7SpeedControl_Obj = new OutAnalogPort(this, "Axis7SpeedControl_Obj", 14, 28, 2, true, -32768,32767,0,0);
            Axis7MotionControl_Obj = new OutAnalogPort(this, "Axis7MotionControl_Obj", 15, 30, 2, false, 0,65535,0,65535);
            // Input numbering restarts at 0 for both counters, independent of the outputs. Axis
            // n's first input is at index 5n and fourth argument 10n; for example, Axis3Status1 is
            // 15 and 30.
            Axis0Status1_Obj = new InAnalogPort(this, "Axis0Status1_Obj", 0, 0, 2, false, 0,65535,0,65535);
            Axis0Status2_Obj = new InAnalogPort(this, "Axis0Status2_Obj", 1, 2, 2, false, 0,65535,0,65535);
            Axis0CurrentSpeed_Obj = new InAnalogPort(this, "Axis0CurrentSpeed_Obj", 2, 4, 2, false, 0,65535,0,65535);
            Axis0RunFrequence_Obj = new InAnalogPort(this, "Axis0RunFrequence_Obj", 3, 6, 2, false, 0,65535,0,65535);
            Axis0FrequenceReference_Obj = new InAnalogPort(this, "Axis0FrequenceReference_Obj", 4, 8, 2, false, 0,65535,0,65535);
            // Axis1 begins at index 5 and fourth argument 10, because each axis takes five ports
            // of two bytes.
            Axis1Status1_Obj = new InAnalogPort(this, "Axis1Status1_Obj", 5, 10, 2, false, 0,65535,0,65535);
            Axis1Status2_Obj = new InAnalogPort(this, "Axis1Status2_Obj", 6, 12, 2, false, 0,65535,0,65535);
            Axis1CurrentSpeed_Obj = new InAnalogPort(this, "Axis1CurrentSpeed_Obj", 7, 14, 2, false, 0,65535,0,65535);
            Axis1RunFrequence_Obj = new InAnalogPort(this, "Axis1RunFrequence_Obj", 8, 16, 2, false, 0,65535,0,65535);
            Axis1FrequenceReference_Obj = new InAnalogPort(this, "Axis1FrequenceReference_Obj", 9, 18, 2, false, 0,65535,0,65535);
            Axis2Status1_Obj = new InAnalogPort(this, "Axis2Status1_Obj", 10, 20, 2, false, 0,65535,0,65535);
            Axis2Status2_Obj = new InAnalogPort(this, "Axis2Status2_Obj", 11, 22, 2, false, 0,65535,0,65535);
            Axis2CurrentSpeed_Obj = new InAnalogPort(this, "Axis2CurrentSpeed_Obj", 12, 24, 2, false, 0,65535,0,65535);
            Axis2RunFrequence_Obj = new InAnalogPort(this, "Axis2RunFrequence_Obj", 13, 26, 2, false, 0,65535,0,65535);
            Axis2FrequenceReference_Obj = new InAnalogPort(this, "Axis2FrequenceReference_Obj", 14, 28, 2, false, 0,65535,0,65535);
            Axis3Status1_Obj = new InAnalogPort(this, "Axis3Status1_Obj", 15, 30, 2, false, 0,65535,0,65535);
            Axis3Status2_Obj = new InAnalogPort(this, "Axis3Status2_Obj", 16, 32, 2, false, 0,65535,0,65535);
            Axis3CurrentSpeed_Obj = new InAnalogPort(this, "Axis3CurrentSpeed_Obj", 17, 34, 2, false, 0,65535,0,65535);
            Axis3RunFrequence_Obj = new InAnalogPort(this, "Axis3RunFrequence_Obj", 18, 36, 2, false, 0,65535,0,65535);
            Axis3FrequenceReference_Obj = new InAnalogPort(this, "Axis3FrequenceReference_Obj", 19, 38, 2, false, 0,65535,0,65535);
            Axis4Status1_Obj = new InAnalogPort(this, "Axis4Status1_Obj", 20, 40, 2, false, 0,65535,0,65535);
            Axis4Status2_Obj = new InAnalogPort(this, "Axis4Status2_Obj", 21, 42, 2, false, 0,65535,0,65535);
            Axis4CurrentSpeed_Obj = new InAnalogPort(this, "Axis4CurrentSpeed_Obj", 22, 44, 2, false, 0,65535,0,65535);
            Axis4RunFrequence_Obj = new InAnalogPort(this, "Axis4RunFrequence_Obj", 23, 46, 2, false, 0,65535,0,65535);
            Axis4FrequenceReference_Obj = new InAnalogPort(this, "Axis4FrequenceReference_Obj", 24, 48, 2, false, 0,65535,0,65535);
            Axis5Status1_Obj = new InAnalogPort(this, "Axis5Status1_Obj", 25, 50, 2, false, 0,65535,0,65535);
            Axis5Status2_Obj = new InAnalogPort(this, "Axis5Status2_Obj", 26, 52, 2, false, 0,65535,0,65535);
            Axis5CurrentSpeed_Obj = new InAnalogPort(this, "Axis5CurrentSpeed_Obj", 27, 54, 2, false, 0,65535,0,65535);
            Axis5RunFrequence_Obj = new InAnalogPort(this, "Axis5RunFrequence_Obj", 28, 56, 2, false, 0,65535,0,65535);
            Axis5FrequenceReference_Obj = new InAnalogPort(this, "Axis5FrequenceReference_Obj", 29, 58, 2, false, 0,65535,0,65535);
            Axis6Status1_Obj = new InAnalogPort(this, "Axis6Status1_Obj", 30, 60, 2, false, 0,65535,0,65535);
            Axis6Status2_Obj = new InAnalogPort(this, "Axis6Status2_Obj", 31, 62, 2, false, 0,65535,0,65535);
            Axis6CurrentSpeed_Obj = new InAnalogPort(this, "Axis6CurrentSpeed_Obj", 32, 64, 2, false, 0,65535,0,65535);
            Axis6RunFrequence_Obj = new InAnalogPort(this, "Axis6RunFrequence_Obj", 33, 66, 2, false, 0,65535,0,65535);
            Axis6FrequenceReference_Obj = new InAnalogPort(this, "Axis6FrequenceReference_Obj", 34, 68, 2, false, 0,65535,0,65535);
            Axis7Status1_Obj = new InAnalogPort(this, "Axis7Status1_Obj", 35, 70, 2, false, 0,65535,0,65535);
            Axis7Status2_Obj = new InAnalogPort(this, "Axis7Status2_Obj", 36, 72, 2, false, 0,65535,0,65535);
            Axis7CurrentSpeed_Obj = new InAnalogPort(this, "Axis7CurrentSpeed_Obj", 37, 74, 2, false, 0,65535,0,65535);
            Axis7RunFrequence_Obj = new InAnalogPort(this, "Axis7RunFrequence_Obj", 38, 76, 2, false, 0,65535,0,65535);
            // The last input, index 39 at 78, covers bytes 78 and 79, so the forty input words
            // span 80 bytes. A ninth axis would continue at 40 and 80.
            Axis7FrequenceReference_Obj = new InAnalogPort(this, "Axis7FrequenceReference_Obj", 39, 78, 2, false, 0,65535,0,65535);
        }

        #region 重写基类函数
        /// <summary>
        /// 获取IO口相对板卡基地址的偏移
        /// </summary>
        /// <param name="portName">IO口名称</param>
        /// <returns>偏移地址</returns>
        public override int GetPortOffset(string portName)
        {
            // GetProperty on the runtime type also finds inherited public properties. An unknown
            // name returns -1 here, and a null name makes GetProperty throw ArgumentNullException.
            if (this.GetType().GetProperty(portName) == null) { return -1; }
            // Only names beginning with X or Y are looked up. The Axis properties declared in this
            // class start with A, so GetPortOffset("Axis0Status1") reaches the final return and
            // gives -1 even though the property exists.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The offset table is keyed by the port object's name, so "Y3" is looked up as
                // "Y3_Obj". The bare name must also be a property, because the reflection check
                // above runs first.
                string strIO = portName + "_Obj";
                // PortOffset belongs to the base class. Checking ContainsKey before indexing
                // avoids a KeyNotFoundException when a name passes the prefix test but has no
                // entry.
                if (PortOffset.ContainsKey(strIO))
                {
                    return PortOffset[strIO];
                }
            }
            // -1 is the single not-found result for all three cases: unknown property, wrong
            // prefix, or missing table entry.
            return -1;
        }
        /// <summary>
        /// 设置IO口是否模拟
        /// 模拟后Y口可读可写，X口只读
        /// </summary>
        /// <param name="port">IO口名称</param>
        /// <param name="emulate">设置模拟状态</param>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            // The name is used exactly as given, without the "_Obj" suffix GetBitPort adds, and
            // the property must hold a BitPort. A name such as Axis0Status1 yields a boxed int, so
            // the cast throws.
            try
            {
                // An unknown name makes GetProperty return null, so the GetValue call throws
                // NullReferenceException. That failure and a failed cast both land in the catch
                // below.
                BitPort p = (BitPort)(this.GetType().GetProperty(port).GetValue(this, null));
                // NONE clears the emulation flag to null rather than false, leaving it
                // three-state.
                if (EMULATE_STATE.NONE == emulate)
                {
                    p.Emulate = null;
                }
                else
                {
                    // ON sets true, and every other state sets false.
                    p.Emulate = (emulate == EMULATE_STATE.ON);
                }
            }
            catch (Exception e)
            {
                // The rethrown exception keeps only the original message, prefixed with the port
                // name. The original exception's type and stack trace are not attached as an inner
                // exception.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }

        /// <summary>
        /// Appends "_Obj" to the name it receives, so GetBitPort("Axis0Status1") reads the
        /// Axis0Status1_Obj property. A name already ending in _Obj would look up "..._Obj_Obj" and
        /// fail.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // Failures match SetPortEmulate. A missing property gives a null PropertyInfo and
                // a NullReferenceException, and a value that isn't a BitPort gives an
                // InvalidCastException.
                return (BitPort)(this.GetType().GetProperty(port + "_Obj").GetValue(this, null));
            }
            catch (Exception e)
            {
                // As in SetPortEmulate, only the original message text reaches the caller.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Each output word appears twice: as this int property for reading and writing, and as the
        /// OutAnalogPort _Obj property that the reflection helpers find by name.
        /// </summary>
        public int Axis0SpeedControl
        {
            get
            {
                // While offline, reads return 0 instead of the port's stored value, so callers
                // can't tell an offline board from a genuine zero command.
                if (!Online) return 0;
                // Int64Value is narrowed to int. Values within the constructor's -32768 to 32767
                // limits fit without loss.
                return (int)Axis0SpeedControl_Obj.Int64Value;
            }
            // The setter has no Online check. It widens the int to long and writes it straight to
            // the port, and OutAnalogPort alone decides how out-of-range values are treated.
            set { Axis0SpeedControl_Obj.Int64Value = value; }
        }
        /// <summary>
        /// The setter is public, so replacing the port object after construction changes what both
        /// the int property and GetBitPort see. Setting it to null makes both accessors throw
        /// NullReferenceException.
        /// </summary>
        public OutAnalogPort Axis0SpeedControl_Obj { get; set; }
        /// <summary>
        /// Motion-control words were built with limits 0 to 65535. An int holds all of that range,
        /// so the property needs no wider type.
        /// </summary>
        public int Axis0MotionControl
        {
            get
            {
                if (!Online) return 0;
                // When the port stays within its 0 to 65535 limits, this read is never negative.
                return (int)Axis0MotionControl_Obj.Int64Value;
            }
            // A negative int written here widens to a negative long. Range handling again rests
            // with the port.
            set { Axis0MotionControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis0MotionControl_Obj { get; set; }
        /// <summary>
        /// Axis1 uses output indices 2 and 3 at offsets 4 and 6. Each later axis adds 2 to the
        /// indices and 4 to the offsets.
        /// </summary>
        public int Axis1SpeedControl
        {
            get
            {
                // Same offline rule as Axis0: 0 while Online is false.
                if (!Online) return 0;
                return (int)Axis1SpeedControl_Obj.Int64Value;
            }
            set { Axis1SpeedControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis1SpeedControl_Obj { get; set; }
        public int Axis1MotionControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis1MotionControl_Obj.Int64Value;
            }
            set { Axis1MotionControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis1MotionControl_Obj { get; set; }
        /// <summary>
        /// Axis2 occupies output indices 4 and 5 at offsets 8 and 10.
        /// </summary>
        public int Axis2SpeedControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis2SpeedControl_Obj.Int64Value;
            }
            set { Axis2SpeedControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis2SpeedControl_Obj { get; set; }
        public int Axis2MotionControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis2MotionControl_Obj.Int64Value;
            }
            set { Axis2MotionControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis2MotionControl_Obj { get; set; }
        /// <summary>
        /// Axis3 occupies output indices 6 and 7 at offsets 12 and 14.
        /// </summary>
        public int Axis3SpeedControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis3SpeedControl_Obj.Int64Value;
            }
            set { Axis3SpeedControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis3SpeedControl_Obj { get; set; }
        public int Axis3MotionControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis3MotionControl_Obj.Int64Value;
            }
            set { Axis3MotionControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis3MotionControl_Obj { get; set; }
        /// <summary>
        /// Axis4 occupies output indices 8 and 9 at offsets 16 and 18.
        /// </summary>
        public int Axis4SpeedControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis4SpeedControl_Obj.Int64Value;
            }
            set { Axis4SpeedControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis4SpeedControl_Obj { get; set; }
        public int Axis4MotionControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis4MotionControl_Obj.Int64Value;
            }
            set { Axis4MotionControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis4MotionControl_Obj { get; set; }
        /// <summary>
        /// Axis5 occupies output indices 10 and 11 at offsets 20 and 22.
        /// </summary>
        public int Axis5SpeedControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis5SpeedControl_Obj.Int64Value;
            }
            set { Axis5SpeedControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis5SpeedControl_Obj { get; set; }
        public int Axis5MotionControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis5MotionControl_Obj.Int64Value;
            }
            set { Axis5MotionControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis5MotionControl_Obj { get; set; }
        /// <summary>
        /// Axis6 occupies output indices 12 and 13 at offsets 24 and 26.
        /// </summary>
        public int Axis6SpeedControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis6SpeedControl_Obj.Int64Value;
            }
            set { Axis6SpeedControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis6SpeedControl_Obj { get; set; }
        public int Axis6MotionControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis6MotionControl_Obj.Int64Value;
            }
            set { Axis6MotionControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis6MotionControl_Obj { get; set; }
        /// <summary>
        /// Axis7 occupies output indices 14 and 15 at offsets 28 and 30. Its motion word ends the
        /// 32-byte output area at byte 31.
        /// </summary>
        public int Axis7SpeedControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis7SpeedControl_Obj.Int64Value;
            }
            set { Axis7SpeedControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis7SpeedControl_Obj { get; set; }
        public int Axis7MotionControl
        {
            get
            {
                if (!Online) return 0;
                return (int)Axis7MotionControl_Obj.Int64Value;
            }
            // As with every output setter, a write here goes through even while Online is false.
            set { Axis7MotionControl_Obj.Int64Value = value; }
        }
        public OutAnalogPort Axis7MotionControl_Obj { get; set; }
        /// <summary>
        /// Input port properties have a private setter, so only this class assigns them, and
        /// outside code can read but not replace them. This keeps the constructor's objects in
        /// place for the life of the controller.
        /// </summary>
        public InAnalogPort Axis0Status1_Obj { get; private set; }
        /// <summary>
        /// Input getters skip the Online check that output getters apply. While offline they report
        /// whatever Int64Value the port currently holds, not 0.
        /// </summary>
        public int Axis0Status1
        {
            get
            {
                // Inputs were built with limits 0 to 65535, so when the port keeps within them the
                // int returned here is non-negative.
                return (int)Axis0Status1_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis0Status2_Obj { get; private set; }
        public int Axis0Status2
        {
            get
            {
                return (int)Axis0Status2_Obj.Int64Value;
            }
        }
        /// <summary>
        /// CurrentSpeed was created with false and 0 to 65535 limits, unlike the signed
        /// speed-control output. This property applies no sign conversion of its own, so any signed
        /// reading is left to the caller.
        /// </summary>
        public InAnalogPort Axis0CurrentSpeed_Obj { get; private set; }
        public int Axis0CurrentSpeed
        {
            get
            {
                return (int)Axis0CurrentSpeed_Obj.Int64Value;
            }
        }
        /// <summary>
        /// Axis0RunFrequence sits at index 3, fourth argument 6, covering input bytes 6 and 7.
        /// </summary>
        public InAnalogPort Axis0RunFrequence_Obj { get; private set; }
        public int Axis0RunFrequence
        {
            get
            {
                return (int)Axis0RunFrequence_Obj.Int64Value;
            }
        }
        /// <summary>
        /// Axis0FrequenceReference closes Axis0's block at index 4, bytes 8 and 9. Axis1 starts
        /// right after, at byte 10.
        /// </summary>
        public InAnalogPort Axis0FrequenceReference_Obj { get; private set; }
        public int Axis0FrequenceReference
        {
            get
            {
                return (int)Axis0FrequenceReference_Obj.Int64Value;
            }
        }
        /// <summary>
        /// Axis1's five inputs are indices 5 to 9, at 10 to 18.
        /// </summary>
        public InAnalogPort Axis1Status1_Obj { get; private set; }
        public int Axis1Status1
        {
            get
            {
                return (int)Axis1Status1_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis1Status2_Obj { get; private set; }
        public int Axis1Status2
        {
            get
            {
                return (int)Axis1Status2_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis1CurrentSpeed_Obj { get; private set; }
        public int Axis1CurrentSpeed
        {
            get
            {
                return (int)Axis1CurrentSpeed_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis1RunFrequence_Obj { get; private set; }
        public int Axis1RunFrequence
        {
            get
            {
                return (int)Axis1RunFrequence_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis1FrequenceReference_Obj { get; private set; }
        public int Axis1FrequenceReference
        {
            get
            {
                return (int)Axis1FrequenceReference_Obj.Int64Value;
            }
        }
        /// <summary>
        /// Axis2's five inputs are indices 10 to 14, at 20 to 28.
        /// </summary>
        public InAnalogPort Axis2Status1_Obj { get; private set; }
        public int Axis2Status1
        {
            get
            {
                return (int)Axis2Status1_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis2Status2_Obj { get; private set; }
        public int Axis2Status2
        {
            get
            {
                return (int)Axis2Status2_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis2CurrentSpeed_Obj { get; private set; }
        public int Axis2CurrentSpeed
        {
            get
            {
                return (int)Axis2CurrentSpeed_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis2RunFrequence_Obj { get; private set; }
        public int Axis2RunFrequence
        {
            get
            {
                return (int)Axis2RunFrequence_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis2FrequenceReference_Obj { get; private set; }
        public int Axis2FrequenceReference
        {
            get
            {
                return (int)Axis2FrequenceReference_Obj.Int64Value;
            }
        }
        /// <summary>
        /// Axis3's five inputs are indices 15 to 19, at 30 to 38.
        /// </summary>
        public InAnalogPort Axis3Status1_Obj { get; private set; }
        public int Axis3Status1
        {
            get
            {
                return (int)Axis3Status1_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis3Status2_Obj { get; private set; }
        public int Axis3Status2
        {
            get
            {
                return (int)Axis3Status2_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis3CurrentSpeed_Obj { get; private set; }
        public int Axis3CurrentSpeed
        {
            get
            {
                return (int)Axis3CurrentSpeed_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis3RunFrequence_Obj { get; private set; }
        public int Axis3RunFrequence
        {
            get
            {
                return (int)Axis3RunFrequence_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis3FrequenceReference_Obj { get; private set; }
        public int Axis3FrequenceReference
        {
            get
            {
                return (int)Axis3FrequenceReference_Obj.Int64Value;
            }
        }
        /// <summary>
        /// Axis4's five inputs are indices 20 to 24, at 40 to 48.
        /// </summary>
        public InAnalogPort Axis4Status1_Obj { get; private set; }
        public int Axis4Status1
        {
            get
            {
                return (int)Axis4Status1_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis4Status2_Obj { get; private set; }
        public int Axis4Status2
        {
            get
            {
                return (int)Axis4Status2_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis4CurrentSpeed_Obj { get; private set; }
        public int Axis4CurrentSpeed
        {
            get
            {
                return (int)Axis4CurrentSpeed_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis4RunFrequence_Obj { get; private set; }
        public int Axis4RunFrequence
        {
            get
            {
                return (int)Axis4RunFrequence_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis4FrequenceReference_Obj { get; private set; }
        public int Axis4FrequenceReference
        {
            get
            {
                return (int)Axis4FrequenceReference_Obj.Int64Value;
            }
        }
        /// <summary>
        /// Axis5's five inputs are indices 25 to 29, at 50 to 58.
        /// </summary>
        public InAnalogPort Axis5Status1_Obj { get; private set; }
        public int Axis5Status1
        {
            get
            {
                return (int)Axis5Status1_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis5Status2_Obj { get; private set; }
        public int Axis5Status2
        {
            get
            {
                return (int)Axis5Status2_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis5CurrentSpeed_Obj { get; private set; }
        public int Axis5CurrentSpeed
        {
            get
            {
                return (int)Axis5CurrentSpeed_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis5RunFrequence_Obj { get; private set; }
        public int Axis5RunFrequence
        {
            get
            {
                return (int)Axis5RunFrequence_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis5FrequenceReference_Obj { get; private set; }
        public int Axis5FrequenceReference
        {
            get
            {
                return (int)Axis5FrequenceReference_Obj.Int64Value;
            }
        }
        /// <summary>
        /// Axis6's five inputs are indices 30 to 34, at 60 to 68.
        /// </summary>
        public InAnalogPort Axis6Status1_Obj { get; private set; }
        public int Axis6Status1
        {
            get
            {
                return (int)Axis6Status1_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis6Status2_Obj { get; private set; }
        public int Axis6Status2
        {
            get
            {
                return (int)Axis6Status2_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis6CurrentSpeed_Obj { get; private set; }
        public int Axis6CurrentSpeed
        {
            get
            {
                return (int)Axis6CurrentSpeed_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis6RunFrequence_Obj { get; private set; }
        public int Axis6RunFrequence
        {
            get
            {
                return (int)Axis6RunFrequence_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis6FrequenceReference_Obj { get; private set; }
        public int Axis6FrequenceReference
        {
            get
            {
                return (int)Axis6FrequenceReference_Obj.Int64Value;
            }
        }
        /// <summary>
        /// Axis7's five inputs are indices 35 to 39, at 70 to 78.
        /// </summary>
        public InAnalogPort Axis7Status1_Obj { get; private set; }
        public int Axis7Status1
        {
            get
            {
                return (int)Axis7Status1_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis7Status2_Obj { get; private set; }
        public int Axis7Status2
        {
            get
            {
                return (int)Axis7Status2_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis7CurrentSpeed_Obj { get; private set; }
        public int Axis7CurrentSpeed
        {
            get
            {
                return (int)Axis7CurrentSpeed_Obj.Int64Value;
            }
        }
        public InAnalogPort Axis7RunFrequence_Obj { get; private set; }
        public int Axis7RunFrequence
        {
            get
            {
                return (int)Axis7RunFrequence_Obj.Int64Value;
            }
        }
        /// <summary>
        /// The last input port; GetBitPort("Axis7FrequenceReference") returns this object through
        /// the _Obj suffix rule.
        /// </summary>
        public InAnalogPort Axis7FrequenceReference_Obj { get; private set; }
        public int Axis7FrequenceReference
        {
            get
            {
                // Reads the word at 78, the final two bytes of the 80-byte input area, narrowed
                // from Int64Value to int like every other input.
                return (int)Axis7FrequenceReference_Obj.Int64Value;
            }
        }

        #endregion
    }
}
