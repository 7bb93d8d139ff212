/*
 * Defines the LD21E-04 controller, registered through its ControllerSubClass attribute, with three
 * private map strings, a fixed axis count and public fields holding its feature objects.
 */
using System.Collections.Generic;

namespace Bravevia.MotionControl
{
#pragma warning disable
    [ControllerSubClass("LD21E-04", "Lambda.dll", "Bravevia.MotionControl.LD21E_04",
        Device.ControllerType.CONTROLLER, "朗达控制器", "Lambda  Controller", true)]
    public partial class LD21E_04 : Controller
    {
        #region 构造

        /// <summary>
        /// Private constants, so only this class's own code can read them, and any edit takes
        /// effect only after a rebuild.
        /// </summary>
        private const string INMAP_CIPHER = "..2#11.............4###...............4###4###4###";
        private const string OUTMAP_CIPHER = "..2#11...............2#.......";
        private const string SYNOUTMAP_CIPHER = "11.....";
        /// <summary>
        /// Being const, the value of 32 is the same for every instance.
        /// </summary>
        private const int NUMOF_AXIS = 32;

        /// <summary>
        /// None of these public fields has an initializer here, so each stays null until something
        /// assigns it.
        /// </summary>
        public DrillTap DrillTap;//攻牙
        public DemarcateCurve DemarcateCurve;//割圆
        public Follow Follow;//比例随动
        public HoldTime HoldTime;//保持延时
        public LambdaPLC LambdaPlc; //plc控制
        public Latch Latch;//锁存操作
        public LDFlyCut LDFlyCut;//飞剪
        public PortConfig PortConfig;//端口配置
        public SendTotalPulse SendTotalPulse;//发送锁定脉冲
        public FlyCutDiagnosis FlyCutDiagnosis; //飞剪定位快速诊断
        public SDO SDO;

        #endregion
    }

}
