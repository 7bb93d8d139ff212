/*
 * Declares one part of a controller class registered through the ControllerSubClass attribute,
 * holding public feature objects, constant configuration strings and an axis count.
 */
namespace Bravevia.MotionControl
{
    using System.Collections.Generic;

    [ControllerSubClass("LD22E-04", "Lambda.dll", "Bravevia.MotionControl.LD22E_04", Device.ControllerType.CONTROLLER, "朗达控制器", "Lambda  Controller", true)]
    public partial class LD22E_04 : Controller
    {
        /// <summary>
        /// Every feature field starts as null, so code using these public fields must check for
        /// null first.
        /// </summary>
        public DrillTap DrillTap = null;
        public DemarcateCurve DemarcateCurve = null;
        public Follow Follow = null;
        public HoldTime HoldTime = null;
        public LambdaPLC LambdaPlc = null;
        public Latch Latch = null;
        public LDFlyCut LDFlyCut = null;
        public PortConfig PortConfig = null;
        public SendTotalPulse SendTotalPulse = null;
        public FlyCutDiagnosis FlyCutDiagnosis = null;
        public SDO SDO = null;

        //配置码
        private const string INMAP_CIPHER = "..2#11.............4###...............4###4###4###";

        //配置码
        private const string OUTMAP_CIPHER = "..2#11...............2#.......";

        private const string SYNOUTMAP_CIPHER = "11.....";

        /// <summary>
        /// The axis count is a fixed constant of 32, shared by all instances.
        /// </summary>
        private const int NUMOF_AXIS = 32;
    }
}
