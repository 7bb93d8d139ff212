/*
 * Holds one named set of valve-module parameters: the valve action orders, the valve type codes,
 * the timing delays around cutting and around opening and closing each valve, trajectory-planning
 * limits, constant-pressure loop references and velocity pre-planning coefficients. Every member
 * is a public auto-property that XmlSerializer can read and write. The parameterless constructor
 * supplies the defaults. The second constructor builds a field-by-field copy of another instance.
 * Both constructors list the properties by hand, so they must be kept in step with the property
 * list.
 */
using System;
using Bravevia.Phoenix.Log;
using System.Xml.Serialization;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using System.Windows;

namespace Valve
{
    /// <summary>
    /// 阀门控制库
    /// </summary>
    [Serializable]
    public class ValveControlLib
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ValveControlLib()
        {
            // These defaults are what a new instance carries. XmlSerializer creates the object
            // through this parameterless constructor before it reads the XML, so any property
            // whose element or attribute is missing from a stored file keeps the value set here.
            ValveLibName = string.Empty;
            IsSystemTask = false;

            // Both orders start at 0. They are plain ints, and the setters apply no range check.
            OpenValveOrder = 0;
            CloseValveOrder = 0;

            // Both valve types start at 0, and the setters accept any int.
            PressureType = 0;
            LowPressureType = 0;

            // The three cutting-related delays default to 0, while every per-valve open and close
            // delay below defaults to 1000.
            BeforeCuttingDelay = 0;
            AfterCuttingDelay = 0;
            DecompressionDelay = 0;

            // The open delays for high pressure, low pressure, water and sand all start at the
            // same value, 1000, matching the close delays set next.
            OpenHighPressureDelay = 1000;
            OpenLowPressureDelay = 1000;
            OpenWaterValveDelay = 1000;
            OpenSandValveDelay = 1000;

            CloseHighPressureDelay = 1000;
            CloseLowPressureDelay = 1000;
            CloseWaterValveDelay = 1000;
            CloseSandValveDelay = 1000;

            // Trajectory defaults are a speed limit of 50 and an acceleration rise and fall of 800
            // each, so the ramps start symmetric, with the circle limit switched on. CornerAcc is
            // set in this group even though its property sits in the constant-pressure region.
            GxxSpeed = 50;
            GxxAccUp = 800;
            GxxAccDown = 800;
            CircleLimit = true;
            CornerAcc = 1800;

            // The reference feed speed band starts at 5 to 30, with the minimum below the maximum.
            // The setters do not enforce that order, so a loaded file can invert it.
            RefMaxSpeed = 30;
            RefMinSpeed = 5;
            TimeOfSlideSpeed = 0.005;
            TimeOfSlideTrack = 0.012;

            // Pre-planning starts disabled, but its step and frequency coefficients still get
            // non-zero defaults of 2, 2, 2, 1 and 1. Enabling it later therefore does not leave
            // those values at 0.
            EnablePreVelocityPlanning = false;
            InflectionStep = 2;
            AccStep = 2;
            DecStep = 2;
            AccFrequency = 1;
            DecFrequency = 1;
            LeapSpeed = 0.1;

            WorkpieceThickness = 10;
        }
        /// <summary>
        /// 阀模块参数库名称
        /// </summary>
        [XmlAttribute("ValveLibName"), NoCache]
        public string ValveLibName
        {
            // This property is written as an XML attribute on the class's element, unlike every
            // other property, which is written as a child element. It starts as an empty string
            // rather than null.
            get;
            set;
        }
        #region  就绪
        /// <summary>
        /// 系统正在执行任务标志(涉及到写启停刀IO点位)
        /// </summary>
        [XmlElement("IsSystemTask"), NoCache]
        public bool IsSystemTask
        {
            // This runtime flag is serialized with the rest of the library, so a file saved while
            // it is true reloads with it true.
            get;
            set;
        }
        #endregion
        #region 开阀
        /// <summary>
        /// 开阀动作点位执行顺序
        /// </summary>
        [XmlElement("OpenValveOrder"), NoCache]
        public int OpenValveOrder
        {
            get;
            set;
        }
        #endregion
        #region 关阀
        /// <summary>
        /// 关阀动作点位执行顺序
        /// </summary>
        [XmlElement("CloseValveOrder"), NoCache]
        public int CloseValveOrder
        {
            get;
            set;
        }
        #endregion

        #region 开阀操作
        /// <summary>
        /// 实际工作用高压压力阀类型(一路/两路/直连)
        /// </summary>
        [XmlElement("PressureType"), NoCache]
        public int PressureType
        {
            // The int is stored as given. Nothing in this class maps it to the one-way, two-way or
            // direct kinds named in its summary.
            get;
            set;
        }
        /// <summary>
        /// 实际工作用低压压力阀类型(一路/两路/直连)
        /// </summary>
        [XmlElement("LowPressureType"), NoCache]
        public int LowPressureType
        {
            get;
            set;
        }
        /// <summary>
        /// 开阀-&gt;开始切割前延时
        /// </summary>
        [XmlElement("BeforeCuttingDelay"), NoCache]
        public double BeforeCuttingDelay
        {
            get;
            set;
        }
        /// <summary>
        /// 开阀(直连类型压力阀)-&gt;停止切割过程中的延时
        /// </summary>
        [XmlElement("AfterCuttingDelay"), NoCache]
        public double AfterCuttingDelay
        {
            get;
            set;
        }
        /// <summary>
        /// 泄压延时(用于防止停切割先关主阀而错关喷嘴阀,关阀二之前延时等待+1000ms延时)
        /// </summary>
        [XmlElement("DecompressionDelay"), NoCache]
        public double DecompressionDelay
        {
            get;
            set;
        }
        /// <summary>
        /// 开高压阀延时
        /// </summary>
        [XmlElement("OpenHighPressureDelay"), NoCache]
        public double OpenHighPressureDelay
        {
            get;
            set;
        }
        /// <summary>
        /// 开低压阀延时
        /// </summary>
        [XmlElement("OpenLowPressureDelay"), NoCache]
        public double OpenLowPressureDelay
        {
            get;
            set;
        }
        /// <summary>
        /// 开混水阀延时
        /// </summary>
        [XmlElement("OpenWaterValveDelay"), NoCache]
        public double OpenWaterValveDelay
        {
            get;
            set;
        }
        /// <summary>
        /// 开混砂阀延时
        /// </summary>
        [XmlElement("OpenSandValveDelay"), NoCache]
        public double OpenSandValveDelay
        {
            get;
            set;
        }
        #endregion

        #region 关阀操作
        /// <summary>
        /// 关高压阀延时
        /// </summary>
        [XmlElement("CloseHighPressureDelay"), NoCache]
        public double CloseHighPressureDelay
        {
            get;
            set;
        }
        /// <summary>
        /// 关低压阀延时
        /// </summary>
        [XmlElement("CloseLowPressureDelay"), NoCache]
        public double CloseLowPressureDelay
        {
            get;
            set;
        }
        /// <summary>
        /// 关混水阀延时
        /// </summary>
        [XmlElement("CloseWaterValveDelay"), NoCache]
        public double CloseWaterValveDelay
        {
            get;
            set;
        }
        /// <summary>
        /// 关混砂阀延时
        /// </summary>
        [XmlElement("CloseSandValveDelay"), NoCache]
        public double CloseSandValveDelay
        {
            get;
            set;
        }

        #endregion

        #region 轨迹规划
        /// <summary>
        /// 光线轨迹规划速度限制值
        /// </summary>
        [XmlElement("GxxSpeed"), NoCache]
        public double GxxSpeed
        {
            get;
            set;
        }
        /// <summary>
        /// 光线轨迹规划加速度上升值
        /// </summary>
        [XmlElement("GxxAccUp"), NoCache]
        public double GxxAccUp
        {
            get;
            set;
        }
        /// <summary>
        /// 光线轨迹规划加速度下降值
        /// </summary>
        [XmlElement("GxxAccDown"), NoCache]
        public double GxxAccDown
        {
            get;
            set;
        }
        /// <summary>
        /// 光线轨迹规划畅通式限制
        /// </summary>
        [XmlElement("CircleLimit"), NoCache]
        public bool CircleLimit
        {
            get;
            set;
        }
        #endregion
        #region 恒压回路
        /// <summary>
        /// 参考变频器进给速度最大值
        /// </summary>
        [XmlElement("RefMaxSpeed"), NoCache]
        public double RefMaxSpeed
        {
            get;
            set;
        }
        /// <summary>
        /// 参考变频器进给速度最小值
        /// </summary>
        [XmlElement("RefMinSpeed"), NoCache]
        public double RefMinSpeed
        {
            get;
            set;
        }
        /// <summary>
        /// 还原滑动速度需要的时间(速度模式/单位s)
        /// </summary>
        [XmlElement("TimeOfSlideSpeed"), NoCache]
        public double TimeOfSlideSpeed
        {
            get;
            set;
        }
        /// <summary>
        /// 还原滑动轨迹需要的时间(轨迹模式/单位s)
        /// </summary>
        [XmlElement("TimeOfSlideTrack"), NoCache]
        public double TimeOfSlideTrack
        {
            get;
            set;
        }
        /// <summary>
        /// 转角加速度(mm/s2/度)
        /// </summary>
        [XmlElement("CornerAcc"), NoCache]
        public double CornerAcc
        {
            get;
            set;
        }
        #endregion
        #region 速度预规划
        /// <summary>
        /// 速度预规划是否使能
        /// </summary>
        [XmlElement("EnablePreVelocityPlanning"), NoCache]
        public bool EnablePreVelocityPlanning
        {
            // This flag is stored independently of the coefficients below, and turning it off does
            // not reset them.
            get;
            set;
        }
        /// <summary>
        /// 转折速度步距系数以反比进行计算
        /// </summary>
        [XmlElement("InflectionStep"), NoCache]
        public double InflectionStep
        {
            get;
            set;
        }
        /// <summary>
        /// 加速度步距系数以反比进行计算
        /// </summary>
        [XmlElement("AccStep"), NoCache]
        public double AccStep
        {
            get;
            set;
        }
        /// <summary>
        /// 减速度步距系数以反比进行计算
        /// </summary>
        [XmlElement("DecStep"), NoCache]
        public double DecStep
        {
            get;
            set;
        }
        /// <summary>
        /// 加速度微分步距长度(m)
        /// </summary>
        [XmlElement("AccFrequency"), NoCache]
        public double AccFrequency
        {
            // Its summary gives this length in metres, while LeapSpeed and CornerAcc are
            // documented in millimetre-based units.
            get;
            set;
        }
        /// <summary>
        /// 减速度微分步距长度(m)
        /// </summary>
        [XmlElement("DecFrequency"), NoCache]
        public double DecFrequency
        {
            get;
            set;
        }
        /// <summary>
        /// 多段线结束速度(mm/s)
        /// </summary>
        [XmlElement("LeapSpeed"), NoCache]
        public double LeapSpeed
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// This is the only property without a summary. It is serialized as a child element like
        /// the others and defaults to 10.
        /// </summary>
        [XmlElement("WorkpieceThickness"), NoCache]
        public double WorkpieceThickness
        {
            get;
            set;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="vcLib"></param>
        public ValveControlLib(ValveControlLib vcLib)
        {
            // The copy constructor copies each property from vcLib in turn. A null vcLib throws
            // NullReferenceException on this first read. Every property is a value type or an
            // immutable string, so the new instance shares no mutable state with the source.
            ValveLibName = vcLib.ValveLibName;
            IsSystemTask = vcLib.IsSystemTask;

            OpenValveOrder = vcLib.OpenValveOrder;
            CloseValveOrder = vcLib.CloseValveOrder;

            PressureType = vcLib.PressureType;
            LowPressureType = vcLib.LowPressureType;

            BeforeCuttingDelay = vcLib.BeforeCuttingDelay;
            AfterCuttingDelay = vcLib.AfterCuttingDelay;
            DecompressionDelay = vcLib.DecompressionDelay;

            OpenHighPressureDelay = vcLib.OpenHighPressureDelay;
            OpenLowPressureDelay = vcLib.OpenLowPressureDelay;
            OpenWaterValveDelay = vcLib.OpenWaterValveDelay;
            OpenSandValveDelay = vcLib.OpenSandValveDelay;

            CloseHighPressureDelay = vcLib.CloseHighPressureDelay;
            CloseLowPressureDelay = vcLib.CloseLowPressureDelay;
            CloseWaterValveDelay = vcLib.CloseWaterValveDelay;
            CloseSandValveDelay = vcLib.CloseSandValveDelay;

            GxxSpeed = vcLib.GxxSpeed;
            GxxAccUp = vcLib.GxxAccUp;
            GxxAccDown = vcLib.GxxAccDown;
            CircleLimit = vcLib.CircleLimit;

            RefMaxSpeed = vcLib.RefMaxSpeed;
            RefMinSpeed = vcLib.RefMinSpeed;
            TimeOfSlideSpeed = vcLib.TimeOfSlideSpeed;
            TimeOfSlideTrack = vcLib.TimeOfSlideTrack;
            // CornerAcc is copied with the constant-pressure group here but set with the
            // trajectory group in the parameterless constructor. The order does not matter because
            // each assignment is independent.
            CornerAcc = vcLib.CornerAcc;
            EnablePreVelocityPlanning = vcLib.EnablePreVelocityPlanning;

            InflectionStep = vcLib.InflectionStep;
            AccStep = vcLib.AccStep;
            DecStep = vcLib.DecStep;
            AccFrequency = vcLib.AccFrequency;
            DecFrequency = vcLib.DecFrequency;
            LeapSpeed = vcLib.LeapSpeed;
            // This constructor does not chain to the parameterless one. A property added to the
            // class but left out of this list would come out of a copy as 0, false or null instead
            // of the source's value or the usual default.
            WorkpieceThickness = vcLib.WorkpieceThickness;
        }
    }
}
