/*
 * Describes one controller model to the motion-control framework as a large set of named bit and
 * analog ports plus a group of feature subsystems. The constructor builds every port object with
 * its own fixed numbers, then creates each subsystem with a reference to this controller and
 * registers it through the inherited Add. Public bool and int properties read, and for outputs
 * also write, through those port objects, so callers can use plain names such as X05 or
 * Axis3_Enable. The reflection-based overrides at the end turn a port name string into a port
 * object, an emulation setting or an offset, which is why every property name must follow the Name
 * and Name_Obj pattern.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// This attribute registers the class as a controller subclass. The third argument must stay
    /// equal to this class's full type name, "Bravevia.MotionControl.LDNE_04".
    /// </summary>
    [ControllerSubClass(
        "LDNE-04",
        "Lambda.dll",
        "Bravevia.MotionControl.LDNE_04",
        Device.ControllerType.CONTROLLER,
        "朗达控制器",
        "Lambda  Controller",
        true
    )]
    public class LDNE_04 : Bravevia.MotionControl.Controller
    {
        const string INMAP_CIPHER = "..2#114###..................4###4###";
        const string OUTMAP_CIPHER = "..2#112#...........";
        const string SYNOUTMAP_CIPHER = "11.....";
        const int AVC_OFFSET = 6;
        /// <summary>
        /// NUMOF_AXIS is also used as a port index. The constructor passes it as the index of
        /// Handwheel_Ratio0 and Axis0_Enable, while their neighbours use the literals 17, 18 and so
        /// on. Changing this constant therefore moves those two ports without moving the rest of
        /// their groups. For example, a value of 8 would put Handwheel_Ratio0 at input index 8,
        /// which SX08 already uses, and Axis0_Enable at output index 8, which SY08 already uses.
        /// </summary>
        const int NUMOF_AXIS = 16;

        #region OnlineAttributes
        /// <summary>
        /// Every input port comes as a pair: an InBitPort property that holds the port object and
        /// carries BitPortAttr, and a bool property with the same name minus the _Obj suffix. The
        /// Handwheel_Axis inputs use the flag set (false, true, false). Alarm, zero, hold-state and
        /// FIn inputs use (false, false, false), and the X and SX inputs use (true, true, false),
        /// so copying a block from another group also copies that group's flags.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        /// <summary>
        /// The bool form reads Value from the port object on every access, so it shows whatever the
        /// port currently holds instead of storing its own copy. Its private setter has an empty
        /// body: an assignment from inside the class compiles but is discarded, and to outside code
        /// the property is read-only. Reading it before the constructor assigns Handwheel_Axis0_Obj
        /// would throw a NullReferenceException.
        /// </summary>
        public bool Handwheel_Axis0 { get { return Handwheel_Axis0_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        public bool Handwheel_Axis1 { get { return Handwheel_Axis1_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        public bool Handwheel_Axis2 { get { return Handwheel_Axis2_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        public bool Handwheel_Axis3 { get { return Handwheel_Axis3_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        public bool Handwheel_Axis4 { get { return Handwheel_Axis4_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        public bool Handwheel_Axis5 { get { return Handwheel_Axis5_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        public bool Handwheel_Axis6 { get { return Handwheel_Axis6_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        public bool Handwheel_Axis7 { get { return Handwheel_Axis7_Obj.Value; } private set { } }

        /// <summary>
        /// The constructor gives Handwheel_Ratio0 to Ratio7 input indices 16 to 23, directly below
        /// the Handwheel_Axis block at 24 to 31, even though they are declared after it here. Their
        /// second constructor number runs 0 to 7, while the axis block's runs 8 to 15. The order of
        /// declarations in this region therefore says nothing about numeric order; only the
        /// constructor arguments decide where each port sits.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        public bool Handwheel_Ratio0 { get { return Handwheel_Ratio0_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        public bool Handwheel_Ratio1 { get { return Handwheel_Ratio1_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        public bool Handwheel_Ratio2 { get { return Handwheel_Ratio2_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        public bool Handwheel_Ratio3 { get { return Handwheel_Ratio3_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        public bool Handwheel_Ratio4 { get { return Handwheel_Ratio4_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        public bool Handwheel_Ratio5 { get { return Handwheel_Ratio5_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        public bool Handwheel_Ratio6 { get { return Handwheel_Ratio6_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        public bool Handwheel_Ratio7 { get { return Handwheel_Ratio7_Obj.Value; } private set { } }

        /// <summary>
        /// The constructor splits the sixteen alarm inputs into two runs. Axis0 to Axis7 use
        /// indices 32 to 39 with second number 16 to 23, while Axis8 to Axis15 jump to indices 80
        /// to 87 with second number 112 to 119. Deriving an alarm port from an axis number by
        /// simple addition only works inside one run. For example, axis 10 is 80 + 2 = 82, not 32 +
        /// 10 = 42, which belongs to Axis2_Zero.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Alarm_Obj { get; private set; }
        public bool Axis0_Alarm { get { return Axis0_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Alarm_Obj { get; private set; }
        public bool Axis1_Alarm { get { return Axis1_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Alarm_Obj { get; private set; }
        public bool Axis2_Alarm { get { return Axis2_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Alarm_Obj { get; private set; }
        public bool Axis3_Alarm { get { return Axis3_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Alarm_Obj { get; private set; }
        public bool Axis4_Alarm { get { return Axis4_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Alarm_Obj { get; private set; }
        public bool Axis5_Alarm { get { return Axis5_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Alarm_Obj { get; private set; }
        public bool Axis6_Alarm { get { return Axis6_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Alarm_Obj { get; private set; }
        public bool Axis7_Alarm { get { return Axis7_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// From Axis8 onward the alarm ports sit in the upper block that starts at input index 80,
        /// after the last X input at 75, not next to Axis7_Alarm at 39.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Alarm_Obj { get; private set; }
        public bool Axis8_Alarm { get { return Axis8_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Alarm_Obj { get; private set; }
        public bool Axis9_Alarm { get { return Axis9_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Alarm_Obj { get; private set; }
        public bool Axis10_Alarm { get { return Axis10_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Alarm_Obj { get; private set; }
        public bool Axis11_Alarm { get { return Axis11_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Alarm_Obj { get; private set; }
        public bool Axis12_Alarm { get { return Axis12_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Alarm_Obj { get; private set; }
        public bool Axis13_Alarm { get { return Axis13_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Alarm_Obj { get; private set; }
        public bool Axis14_Alarm { get { return Axis14_Alarm_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Alarm_Obj { get; private set; }
        public bool Axis15_Alarm { get { return Axis15_Alarm_Obj.Value; } private set { } }

        /// <summary>
        /// Zero inputs follow the alarm layout. Axis0 to Axis7 sit at indices 40 to 47 with second
        /// number 24 to 31, and Axis8 to Axis15 sit at 88 to 95 with second number 120 to 127. Axis
        /// n below 8 is therefore 40 + n, and axis n of 8 or more is 88 + (n - 8). For example,
        /// axis 13 gives 88 + 5 = 93, which matches Axis13_Zero_Obj in the constructor.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_Zero_Obj { get; private set; }
        public bool Axis0_Zero { get { return Axis0_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_Zero_Obj { get; private set; }
        public bool Axis1_Zero { get { return Axis1_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_Zero_Obj { get; private set; }
        public bool Axis2_Zero { get { return Axis2_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_Zero_Obj { get; private set; }
        public bool Axis3_Zero { get { return Axis3_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_Zero_Obj { get; private set; }
        public bool Axis4_Zero { get { return Axis4_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_Zero_Obj { get; private set; }
        public bool Axis5_Zero { get { return Axis5_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_Zero_Obj { get; private set; }
        public bool Axis6_Zero { get { return Axis6_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_Zero_Obj { get; private set; }
        public bool Axis7_Zero { get { return Axis7_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// Axis8_Zero starts the upper zero block at index 88, right after the upper alarm block
        /// ends at 87, so the two upper blocks together cover 80 to 95 without a gap.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_Zero_Obj { get; private set; }
        public bool Axis8_Zero { get { return Axis8_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_Zero_Obj { get; private set; }
        public bool Axis9_Zero { get { return Axis9_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_Zero_Obj { get; private set; }
        public bool Axis10_Zero { get { return Axis10_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_Zero_Obj { get; private set; }
        public bool Axis11_Zero { get { return Axis11_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_Zero_Obj { get; private set; }
        public bool Axis12_Zero { get { return Axis12_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_Zero_Obj { get; private set; }
        public bool Axis13_Zero { get { return Axis13_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_Zero_Obj { get; private set; }
        public bool Axis14_Zero { get { return Axis14_Zero_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_Zero_Obj { get; private set; }
        public bool Axis15_Zero { get { return Axis15_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// X00 to X27 are the only inputs built with a real value in the third constructor
        /// position, 52 to 79; every other input passes -1 there. Their index runs 48 to 75, and
        /// the base of 48 equals the X entry in PortPrefixBases. GetPortOffset answers only for
        /// names that start with X or Y, so these inputs and the Y outputs are the only ports whose
        /// offset can be looked up by name.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// Worked layout for this group: X00 is index 48, so Xn is index 48 + n, which makes X05
        /// index 53 and X27 index 75. The third number stays four above the index (52 for X00), and
        /// the second number runs 32 to 59, so each column grows by one per port.
        /// </summary>
        public bool X00 { get { return X00_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01 { get { return X01_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02 { get { return X02_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03 { get { return X03_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04 { get { return X04_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05 { get { return X05_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06 { get { return X06_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07 { get { return X07_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X08_Obj { get; private set; }
        public bool X08 { get { return X08_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X09_Obj { get; private set; }
        public bool X09 { get { return X09_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X10_Obj { get; private set; }
        public bool X10 { get { return X10_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X11_Obj { get; private set; }
        public bool X11 { get { return X11_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X12_Obj { get; private set; }
        public bool X12 { get { return X12_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X13_Obj { get; private set; }
        public bool X13 { get { return X13_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X14_Obj { get; private set; }
        public bool X14 { get { return X14_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X15_Obj { get; private set; }
        public bool X15 { get { return X15_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X16_Obj { get; private set; }
        public bool X16 { get { return X16_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X17_Obj { get; private set; }
        public bool X17 { get { return X17_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X18_Obj { get; private set; }
        public bool X18 { get { return X18_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X19_Obj { get; private set; }
        public bool X19 { get { return X19_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X20_Obj { get; private set; }
        public bool X20 { get { return X20_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X21_Obj { get; private set; }
        public bool X21 { get { return X21_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X22_Obj { get; private set; }
        public bool X22 { get { return X22_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X23_Obj { get; private set; }
        public bool X23 { get { return X23_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X24_Obj { get; private set; }
        public bool X24 { get { return X24_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X25_Obj { get; private set; }
        public bool X25 { get { return X25_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X26_Obj { get; private set; }
        public bool X26 { get { return X26_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X27_Obj { get; private set; }
        public bool X27 { get { return X27_Obj.Value; } private set { } }

        /// <summary>
        /// SX00 to SX15 are the only inputs marked IsVisibility = false. They take the lowest input
        /// indices, 0 to 15, and pass -1 for both the second and third numbers. They keep the same
        /// (true, true, false) flags as the X inputs, so only visibility and numbering tell the two
        /// groups apart.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        public bool SX00 { get { return SX00_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01 { get { return SX01_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02 { get { return SX02_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03 { get { return SX03_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04 { get { return SX04_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05 { get { return SX05_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06 { get { return SX06_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07 { get { return SX07_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08 { get { return SX08_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09 { get { return SX09_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10 { get { return SX10_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11 { get { return SX11_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12 { get { return SX12_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13 { get { return SX13_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14 { get { return SX14_Obj.Value; } private set { } }

        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15 { get { return SX15_Obj.Value; } private set { } }


        /// <summary>
        /// HoldState inputs occupy indices 96 to 111 in one continuous run for all sixteen axes, so
        /// axis n is always 96 + n; for example, Axis12 is at 108. Unlike alarms and zeros there is
        /// no split at axis 8. Like SX and FIn, they pass -1 for both the second and third numbers.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        public bool Axis0_HoldState { get { return Axis0_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        public bool Axis1_HoldState { get { return Axis1_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        public bool Axis2_HoldState { get { return Axis2_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        public bool Axis3_HoldState { get { return Axis3_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        public bool Axis4_HoldState { get { return Axis4_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        public bool Axis5_HoldState { get { return Axis5_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        public bool Axis6_HoldState { get { return Axis6_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        public bool Axis7_HoldState { get { return Axis7_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        public bool Axis8_HoldState { get { return Axis8_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        public bool Axis9_HoldState { get { return Axis9_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        public bool Axis10_HoldState { get { return Axis10_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        public bool Axis11_HoldState { get { return Axis11_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        public bool Axis12_HoldState { get { return Axis12_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        public bool Axis13_HoldState { get { return Axis13_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        public bool Axis14_HoldState { get { return Axis14_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        public bool Axis15_HoldState { get { return Axis15_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// FIn0 to FIn71 fill the top of the input numbering, indices 112 to 183, one per port in
        /// order, so FInN is at 112 + N. The spacing of the declarations below changes partway
        /// through the list, but every entry keeps the same pattern: attribute, object property,
        /// bool property.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn0_Obj { get; private set; }
        public bool FIn0 { get { return FIn0_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn1_Obj { get; private set; }
        public bool FIn1 { get { return FIn1_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn2_Obj { get; private set; }
        public bool FIn2 { get { return FIn2_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn3_Obj { get; private set; }
        public bool FIn3 { get { return FIn3_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn4_Obj { get; private set; }
        public bool FIn4 { get { return FIn4_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn5_Obj { get; private set; }
        public bool FIn5 { get { return FIn5_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn6_Obj { get; private set; }
        public bool FIn6 { get { return FIn6_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn7_Obj { get; private set; }
        public bool FIn7 { get { return FIn7_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn8_Obj { get; private set; }
        public bool FIn8 { get { return FIn8_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn9_Obj { get; private set; }
        public bool FIn9 { get { return FIn9_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn10_Obj { get; private set; }
        public bool FIn10 { get { return FIn10_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn11_Obj { get; private set; }
        public bool FIn11 { get { return FIn11_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn12_Obj { get; private set; }
        public bool FIn12 { get { return FIn12_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn13_Obj { get; private set; }
        public bool FIn13 { get { return FIn13_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn14_Obj { get; private set; }
        public bool FIn14 { get { return FIn14_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn15_Obj { get; private set; }
        public bool FIn15 { get { return FIn15_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn16_Obj { get; private set; }
        public bool FIn16 { get { return FIn16_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn17_Obj { get; private set; }
        public bool FIn17 { get { return FIn17_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn18_Obj { get; private set; }
        public bool FIn18 { get { return FIn18_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn19_Obj { get; private set; }
        public bool FIn19 { get { return FIn19_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn20_Obj { get; private set; }
        public bool FIn20 { get { return FIn20_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn21_Obj { get; private set; }
        public bool FIn21 { get { return FIn21_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn22_Obj { get; private set; }
        public bool FIn22 { get { return FIn22_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn23_Obj { get; private set; }
        public bool FIn23 { get { return FIn23_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn24_Obj { get; private set; }
        public bool FIn24 { get { return FIn24_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn25_Obj { get; private set; }
        public bool FIn25 { get { return FIn25_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn26_Obj { get; private set; }
        public bool FIn26 { get { return FIn26_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn27_Obj { get; private set; }
        public bool FIn27 { get { return FIn27_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn28_Obj { get; private set; }
        public bool FIn28 { get { return FIn28_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn29_Obj { get; private set; }
        public bool FIn29 { get { return FIn29_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn30_Obj { get; private set; }
        public bool FIn30 { get { return FIn30_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn31_Obj { get; private set; }
        public bool FIn31 { get { return FIn31_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn32_Obj { get; private set; }
        public bool FIn32 { get { return FIn32_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn33_Obj { get; private set; }
        public bool FIn33 { get { return FIn33_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn34_Obj { get; private set; }
        public bool FIn34 { get { return FIn34_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn35_Obj { get; private set; }
        public bool FIn35 { get { return FIn35_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn36_Obj { get; private set; }
        public bool FIn36 { get { return FIn36_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn37_Obj { get; private set; }
        public bool FIn37 { get { return FIn37_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn38_Obj { get; private set; }
        public bool FIn38 { get { return FIn38_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn39_Obj { get; private set; }
        public bool FIn39 { get { return FIn39_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn40_Obj { get; private set; }
        public bool FIn40 { get { return FIn40_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn41_Obj { get; private set; }
        public bool FIn41 { get { return FIn41_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn42_Obj { get; private set; }
        public bool FIn42 { get { return FIn42_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn43_Obj { get; private set; }
        public bool FIn43 { get { return FIn43_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn44_Obj { get; private set; }
        public bool FIn44 { get { return FIn44_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn45_Obj { get; private set; }
        public bool FIn45 { get { return FIn45_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn46_Obj { get; private set; }
        public bool FIn46 { get { return FIn46_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn47_Obj { get; private set; }
        public bool FIn47 { get { return FIn47_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn48_Obj { get; private set; }
        public bool FIn48 { get { return FIn48_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn49_Obj { get; private set; }
        public bool FIn49 { get { return FIn49_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn50_Obj { get; private set; }
        public bool FIn50 { get { return FIn50_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn51_Obj { get; private set; }
        public bool FIn51 { get { return FIn51_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn52_Obj { get; private set; }
        public bool FIn52 { get { return FIn52_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn53_Obj { get; private set; }
        public bool FIn53 { get { return FIn53_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn54_Obj { get; private set; }
        public bool FIn54 { get { return FIn54_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn55_Obj { get; private set; }
        public bool FIn55 { get { return FIn55_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn56_Obj { get; private set; }
        public bool FIn56 { get { return FIn56_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn57_Obj { get; private set; }
        public bool FIn57 { get { return FIn57_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn58_Obj { get; private set; }
        public bool FIn58 { get { return FIn58_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn59_Obj { get; private set; }
        public bool FIn59 { get { return FIn59_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn60_Obj { get; private set; }
        public bool FIn60 { get { return FIn60_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn61_Obj { get; private set; }
        public bool FIn61 { get { return FIn61_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn62_Obj { get; private set; }
        public bool FIn62 { get { return FIn62_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn63_Obj { get; private set; }
        public bool FIn63 { get { return FIn63_Obj.Value; } private set { } }

        /// <summary>
        /// Worked check: FIn64 is 112 + 64 = 176, and the last entry, FIn71, gives 183, the highest
        /// input index this constructor assigns.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn64_Obj { get; private set; }
        public bool FIn64 { get { return FIn64_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn65_Obj { get; private set; }
        public bool FIn65 { get { return FIn65_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn66_Obj { get; private set; }
        public bool FIn66 { get { return FIn66_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn67_Obj { get; private set; }
        public bool FIn67 { get { return FIn67_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn68_Obj { get; private set; }
        public bool FIn68 { get { return FIn68_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn69_Obj { get; private set; }
        public bool FIn69 { get { return FIn69_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn70_Obj { get; private set; }
        public bool FIn70 { get { return FIn70_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn71_Obj { get; private set; }
        public bool FIn71 { get { return FIn71_Obj.Value; } private set { } }

        /// <summary>
        /// Output ports follow the same pair pattern, with two differences. The OutBitPort property
        /// has a public setter, so code outside the class can replace the port object. The bool
        /// property's setter writes through to that object's Value, so assigning Axis0_Enable =
        /// true updates the port object directly; what happens next is up to OutBitPort.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// The getter and the setter both use Axis0_Enable_Obj at the moment of the call. Replacing
        /// the object through the public setter therefore redirects the bool as well, and setting
        /// the object to null makes every later read or write of Axis0_Enable throw a
        /// NullReferenceException.
        /// </summary>
        public bool Axis0_Enable { get { return Axis0_Enable_Obj.Value; } set { Axis0_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable { get { return Axis1_Enable_Obj.Value; } set { Axis1_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable { get { return Axis2_Enable_Obj.Value; } set { Axis2_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable { get { return Axis3_Enable_Obj.Value; } set { Axis3_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable { get { return Axis4_Enable_Obj.Value; } set { Axis4_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable { get { return Axis5_Enable_Obj.Value; } set { Axis5_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable { get { return Axis6_Enable_Obj.Value; } set { Axis6_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable { get { return Axis7_Enable_Obj.Value; } set { Axis7_Enable_Obj.Value = value; } }

        /// <summary>
        /// Enable outputs are split the same way as the alarm inputs: Axis0 to Axis7 use output
        /// indices 16 to 23, and Axis8 to Axis15 use 48 to 55. Axis11 is therefore 48 + 3 = 51, not
        /// 16 + 11 = 27, which is the index of Axis3_On.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        public bool Axis8_Enable { get { return Axis8_Enable_Obj.Value; } set { Axis8_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        public bool Axis9_Enable { get { return Axis9_Enable_Obj.Value; } set { Axis9_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        public bool Axis10_Enable { get { return Axis10_Enable_Obj.Value; } set { Axis10_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        public bool Axis11_Enable { get { return Axis11_Enable_Obj.Value; } set { Axis11_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        public bool Axis12_Enable { get { return Axis12_Enable_Obj.Value; } set { Axis12_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        public bool Axis13_Enable { get { return Axis13_Enable_Obj.Value; } set { Axis13_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        public bool Axis14_Enable { get { return Axis14_Enable_Obj.Value; } set { Axis14_Enable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        public bool Axis15_Enable { get { return Axis15_Enable_Obj.Value; } set { Axis15_Enable_Obj.Value = value; } }

        /// <summary>
        /// On outputs use indices 24 to 31 for axes 0 to 7 and 56 to 63 for axes 8 to 15. Each half
        /// comes directly after the matching half of the enable block (16 to 23 and 48 to 55), so
        /// for axes below 8 the On index is always the enable index plus 8.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        public bool Axis0_On { get { return Axis0_On_Obj.Value; } set { Axis0_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On { get { return Axis1_On_Obj.Value; } set { Axis1_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On { get { return Axis2_On_Obj.Value; } set { Axis2_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On { get { return Axis3_On_Obj.Value; } set { Axis3_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On { get { return Axis4_On_Obj.Value; } set { Axis4_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On { get { return Axis5_On_Obj.Value; } set { Axis5_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On { get { return Axis6_On_Obj.Value; } set { Axis6_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On { get { return Axis7_On_Obj.Value; } set { Axis7_On_Obj.Value = value; } }

        /// <summary>
        /// Axis8_On begins the upper half at 56. None of the Enable or On outputs passes anything
        /// but -1 in the second and third positions.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        public bool Axis8_On { get { return Axis8_On_Obj.Value; } set { Axis8_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        public bool Axis9_On { get { return Axis9_On_Obj.Value; } set { Axis9_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        public bool Axis10_On { get { return Axis10_On_Obj.Value; } set { Axis10_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        public bool Axis11_On { get { return Axis11_On_Obj.Value; } set { Axis11_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        public bool Axis12_On { get { return Axis12_On_Obj.Value; } set { Axis12_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        public bool Axis13_On { get { return Axis13_On_Obj.Value; } set { Axis13_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        public bool Axis14_On { get { return Axis14_On_Obj.Value; } set { Axis14_On_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        public bool Axis15_On { get { return Axis15_On_Obj.Value; } set { Axis15_On_Obj.Value = value; } }


        /// <summary>
        /// Y00 to Y07 take output indices 40 to 47, which matches the Y entry of 40 in
        /// PortPrefixBases, so Yn is 40 + n; for example, Y03 is 43. They sit between the lower
        /// AlarmReset block (32 to 39) and the upper Enable block (48 to 55). Unlike the per-axis
        /// outputs, they pass real values in the second position (80 to 87) and the third (44 to
        /// 51).
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        public bool Y00 { get { return Y00_Obj.Value; } set { Y00_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01 { get { return Y01_Obj.Value; } set { Y01_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02 { get { return Y02_Obj.Value; } set { Y02_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03 { get { return Y03_Obj.Value; } set { Y03_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04 { get { return Y04_Obj.Value; } set { Y04_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05 { get { return Y05_Obj.Value; } set { Y05_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06 { get { return Y06_Obj.Value; } set { Y06_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07 { get { return Y07_Obj.Value; } set { Y07_Obj.Value = value; } }

        /// <summary>
        /// SY00 to SY15 are the hidden outputs (IsVisibility = false). They take output indices 0
        /// to 15, second numbers 64 to 79 and third numbers 16 to 31. Each column grows by one per
        /// port, so SY10 is index 10 with 74 and 26 in the other two positions.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        public bool SY00 { get { return SY00_Obj.Value; } set { SY00_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01 { get { return SY01_Obj.Value; } set { SY01_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02 { get { return SY02_Obj.Value; } set { SY02_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03 { get { return SY03_Obj.Value; } set { SY03_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04 { get { return SY04_Obj.Value; } set { SY04_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05 { get { return SY05_Obj.Value; } set { SY05_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06 { get { return SY06_Obj.Value; } set { SY06_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07 { get { return SY07_Obj.Value; } set { SY07_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08 { get { return SY08_Obj.Value; } set { SY08_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09 { get { return SY09_Obj.Value; } set { SY09_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10 { get { return SY10_Obj.Value; } set { SY10_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11 { get { return SY11_Obj.Value; } set { SY11_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12 { get { return SY12_Obj.Value; } set { SY12_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13 { get { return SY13_Obj.Value; } set { SY13_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14 { get { return SY14_Obj.Value; } set { SY14_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15 { get { return SY15_Obj.Value; } set { SY15_Obj.Value = value; } }

        /// <summary>
        /// AlarmReset outputs line up with the alarm inputs by axis but not by index. Axis0 to
        /// Axis7 use output indices 32 to 39, and Axis8 to Axis15 use 64 to 71. For example,
        /// Axis8_Alarm is input 80 while Axis8_AlarmReset is output 64, so an index from one side
        /// cannot be turned into an index on the other.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        public bool Axis0_AlarmReset { get { return Axis0_AlarmReset_Obj.Value; } set { Axis0_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        public bool Axis1_AlarmReset { get { return Axis1_AlarmReset_Obj.Value; } set { Axis1_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        public bool Axis2_AlarmReset { get { return Axis2_AlarmReset_Obj.Value; } set { Axis2_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        public bool Axis3_AlarmReset { get { return Axis3_AlarmReset_Obj.Value; } set { Axis3_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        public bool Axis4_AlarmReset { get { return Axis4_AlarmReset_Obj.Value; } set { Axis4_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        public bool Axis5_AlarmReset { get { return Axis5_AlarmReset_Obj.Value; } set { Axis5_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        public bool Axis6_AlarmReset { get { return Axis6_AlarmReset_Obj.Value; } set { Axis6_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        public bool Axis7_AlarmReset { get { return Axis7_AlarmReset_Obj.Value; } set { Axis7_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// The upper AlarmReset half starts at 64, right after the upper On block ends at 63.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        public bool Axis8_AlarmReset { get { return Axis8_AlarmReset_Obj.Value; } set { Axis8_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        public bool Axis9_AlarmReset { get { return Axis9_AlarmReset_Obj.Value; } set { Axis9_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        public bool Axis10_AlarmReset { get { return Axis10_AlarmReset_Obj.Value; } set { Axis10_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        public bool Axis11_AlarmReset { get { return Axis11_AlarmReset_Obj.Value; } set { Axis11_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        public bool Axis12_AlarmReset { get { return Axis12_AlarmReset_Obj.Value; } set { Axis12_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        public bool Axis13_AlarmReset { get { return Axis13_AlarmReset_Obj.Value; } set { Axis13_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        public bool Axis14_AlarmReset { get { return Axis14_AlarmReset_Obj.Value; } set { Axis14_AlarmReset_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        public bool Axis15_AlarmReset { get { return Axis15_AlarmReset_Obj.Value; } set { Axis15_AlarmReset_Obj.Value = value; } }

        /// <summary>
        /// HoldEnable outputs form one continuous run, indices 72 to 87 for axes 0 to 15, so axis n
        /// is at 72 + n; for example, Axis9 is at 81. The run begins right after the upper
        /// AlarmReset block. On the input side, the HoldState block sits at 96 to 111 with the same
        /// one-per-axis layout.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        public bool Axis0_HoldEnable { get { return Axis0_HoldEnable_Obj.Value; } set { Axis0_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        public bool Axis1_HoldEnable { get { return Axis1_HoldEnable_Obj.Value; } set { Axis1_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        public bool Axis2_HoldEnable { get { return Axis2_HoldEnable_Obj.Value; } set { Axis2_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        public bool Axis3_HoldEnable { get { return Axis3_HoldEnable_Obj.Value; } set { Axis3_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        public bool Axis4_HoldEnable { get { return Axis4_HoldEnable_Obj.Value; } set { Axis4_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        public bool Axis5_HoldEnable { get { return Axis5_HoldEnable_Obj.Value; } set { Axis5_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        public bool Axis6_HoldEnable { get { return Axis6_HoldEnable_Obj.Value; } set { Axis6_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        public bool Axis7_HoldEnable { get { return Axis7_HoldEnable_Obj.Value; } set { Axis7_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        public bool Axis8_HoldEnable { get { return Axis8_HoldEnable_Obj.Value; } set { Axis8_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        public bool Axis9_HoldEnable { get { return Axis9_HoldEnable_Obj.Value; } set { Axis9_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        public bool Axis10_HoldEnable { get { return Axis10_HoldEnable_Obj.Value; } set { Axis10_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        public bool Axis11_HoldEnable { get { return Axis11_HoldEnable_Obj.Value; } set { Axis11_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        public bool Axis12_HoldEnable { get { return Axis12_HoldEnable_Obj.Value; } set { Axis12_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        public bool Axis13_HoldEnable { get { return Axis13_HoldEnable_Obj.Value; } set { Axis13_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        public bool Axis14_HoldEnable { get { return Axis14_HoldEnable_Obj.Value; } set { Axis14_HoldEnable_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        public bool Axis15_HoldEnable { get { return Axis15_HoldEnable_Obj.Value; } set { Axis15_HoldEnable_Obj.Value = value; } }

        /// <summary>
        /// FOut0 to FOut23 end the output numbering at indices 88 to 111, so FOutN is at 88 + N.
        /// FOut23, at 111, is the highest output index the constructor assigns, well below the 183
        /// reached on the input side.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut0_Obj { get; set; }
        public bool FOut0 { get { return FOut0_Obj.Value; } set { FOut0_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut1_Obj { get; set; }
        public bool FOut1 { get { return FOut1_Obj.Value; } set { FOut1_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut2_Obj { get; set; }
        public bool FOut2 { get { return FOut2_Obj.Value; } set { FOut2_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut3_Obj { get; set; }
        public bool FOut3 { get { return FOut3_Obj.Value; } set { FOut3_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut4_Obj { get; set; }
        public bool FOut4 { get { return FOut4_Obj.Value; } set { FOut4_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut5_Obj { get; set; }
        public bool FOut5 { get { return FOut5_Obj.Value; } set { FOut5_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut6_Obj { get; set; }
        public bool FOut6 { get { return FOut6_Obj.Value; } set { FOut6_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut7_Obj { get; set; }
        public bool FOut7 { get { return FOut7_Obj.Value; } set { FOut7_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut8_Obj { get; set; }
        public bool FOut8 { get { return FOut8_Obj.Value; } set { FOut8_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut9_Obj { get; set; }
        public bool FOut9 { get { return FOut9_Obj.Value; } set { FOut9_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut10_Obj { get; set; }
        public bool FOut10 { get { return FOut10_Obj.Value; } set { FOut10_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut11_Obj { get; set; }
        public bool FOut11 { get { return FOut11_Obj.Value; } set { FOut11_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut12_Obj { get; set; }
        public bool FOut12 { get { return FOut12_Obj.Value; } set { FOut12_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut13_Obj { get; set; }
        public bool FOut13 { get { return FOut13_Obj.Value; } set { FOut13_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut14_Obj { get; set; }
        public bool FOut14 { get { return FOut14_Obj.Value; } set { FOut14_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut15_Obj { get; set; }
        public bool FOut15 { get { return FOut15_Obj.Value; } set { FOut15_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut16_Obj { get; set; }
        public bool FOut16 { get { return FOut16_Obj.Value; } set { FOut16_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut17_Obj { get; set; }
        public bool FOut17 { get { return FOut17_Obj.Value; } set { FOut17_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut18_Obj { get; set; }
        public bool FOut18 { get { return FOut18_Obj.Value; } set { FOut18_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut19_Obj { get; set; }
        public bool FOut19 { get { return FOut19_Obj.Value; } set { FOut19_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut20_Obj { get; set; }
        public bool FOut20 { get { return FOut20_Obj.Value; } set { FOut20_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut21_Obj { get; set; }
        public bool FOut21 { get { return FOut21_Obj.Value; } set { FOut21_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut22_Obj { get; set; }
        public bool FOut22 { get { return FOut22_Obj.Value; } set { FOut22_Obj.Value = value; } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut23_Obj { get; set; }
        public bool FOut23 { get { return FOut23_Obj.Value; } set { FOut23_Obj.Value = value; } }

        /// <summary>
        /// Analog inputs carry no BitPortAttr, their object property has a private setter, and
        /// their int wrapper has only a getter, so callers cannot assign them at all. Each wrapper
        /// reads Int64Value and narrows it to int on every access.
        /// </summary>
        public InAnalogPort DrillStatus_Obj { get; private set; }
        /// <summary>
        /// DrillStatus makes no Online check, unlike AVC, so it returns whatever Int64Value the
        /// port holds even while offline.
        /// </summary>
        public int DrillStatus { get { return (int)DrillStatus_Obj.Int64Value; } }

        public InAnalogPort Handwheel_PulseCount_Obj { get; private set; }
        /// <summary>
        /// The cast from long to int keeps only the low 32 bits in an unchecked context.
        /// Handwheel_PulseCount_Obj is built with 4294967295 as its last argument. If Int64Value
        /// ever holds that number, this property returns -1, and 2147483648 becomes -2147483648, so
        /// callers comparing pulse counts must allow for the sign change.
        /// </summary>
        public int Handwheel_PulseCount { get { return (int)Handwheel_PulseCount_Obj.Int64Value; } }

        public InAnalogPort Handwheel_Ratio_Obj { get; private set; }
        public int Handwheel_Ratio { get { return (int)Handwheel_Ratio_Obj.Int64Value; } }

        public InAnalogPort Handwheel_AxisNo_Obj { get; private set; }
        /// <summary>
        /// Handwheel_AxisNo is read through the same narrowing cast as the other analog inputs, and
        /// Handwheel_None below depends only on this value being 0.
        /// </summary>
        public int Handwheel_AxisNo { get { return (int)Handwheel_AxisNo_Obj.Int64Value; } }

        public InAnalogPort Cap_Channel0_Obj { get; private set; }
        /// <summary>
        /// Cap_Channel0 and Cap_Channel1 are built the same way except for their first index (4 and
        /// 5) and second number (28 and 32).
        /// </summary>
        public int Cap_Channel0 { get { return (int)Cap_Channel0_Obj.Int64Value; } }

        public InAnalogPort Cap_Channel1_Obj { get; private set; }
        public int Cap_Channel1 { get { return (int)Cap_Channel1_Obj.Int64Value; } }

        public InAnalogPort Status_Obj { get; private set; }
        /// <summary>
        /// Status_Obj is the last analog input created, with first index 6, yet its second number
        /// is 0, the lowest in the group.
        /// </summary>
        public int Status { get { return (int)Status_Obj.Int64Value; } }


        /// <summary>
        /// AVC returns 0 whenever Online is false and only reads the port when online. Its setter,
        /// however, writes AVC_Obj.DoubleValue whether or not the controller is online, so a value
        /// set while offline cannot be seen through this getter until Online becomes true.
        /// </summary>
        public double AVC { get { return Online ? (double)AVC_Obj.DoubleValue : 0; } set { AVC_Obj.DoubleValue = value; } }
        /// <summary>
        /// AVC_Obj has a public setter, and AVC and AVC_Raw both use it at call time, so replacing
        /// it changes what both properties read and write.
        /// </summary>
        public OutAnalogPort AVC_Obj { get; set; }
        /// <summary>
        /// AVC_Raw reads the same port through Int64Value and, like AVC, returns 0 offline.
        /// Narrowing to UInt16 keeps only the low 16 bits in an unchecked context: 65536 reads as 0
        /// and 70000 reads as 4464. Writing widens the ushort to long, so values 0 to 65535 pass
        /// through unchanged.
        /// </summary>
        public UInt16 AVC_Raw { get { return Online ? (UInt16)AVC_Obj.Int64Value : (UInt16)0; } set { AVC_Obj.Int64Value = (long)value; } }

        /// <summary>
        /// Handwheel_None is true only when Handwheel_AxisNo reads 0. It makes no Online check, so
        /// it reflects whatever Int64Value the port holds at that moment. Any nonzero value counts
        /// as an axis being chosen, including values greater than 10.
        /// </summary>
        public bool Handwheel_None { get { return Handwheel_AxisNo == 0; } }

        #endregion
        #region OfflineAttributes
        #endregion

        /// <summary>
        /// The subsystem references are public fields, not properties. Each one is assigned once in
        /// the constructor and also passed to Add there. Assigning a new object to a field later
        /// changes only this reference, not the object that Add received.
        /// </summary>
        public AdvancedCommands AdvancedCommands;
        public DrillTap DrillTap;
        public DemarcateCurve DemarcateCurve;

        public Follow Follow;
        public HoldTime HoldTime;
        public LambdaPLC LambdaPlc;
        public Latch Latch;
        public LDFlyCut LDFlyCut;
        public PortConfig PortConfig;
        public SendTotalPulse SendTotalPulse;
        public PWM PWM;
        public FlyCutDiagnosis FlyCutDiagnosis;
        public SDO SDO;
        /// <summary>
        /// Builds the controller in a fixed order. First the base constructor runs with bus, name,
        /// CtrlNum and true; then ConfigureBusServo; then every bit port, then the analog ports,
        /// then the subsystems. The unsafe modifier is needed because each input port receives
        /// m_pInPortAttributes advanced by its index, which is pointer arithmetic on that inherited
        /// field.
        /// </summary>
        public unsafe LDNE_04(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, true)
        {
            // When this call runs, every port property declared in this class is still null,
            // because the port objects are created on the following lines.
            ConfigureBusServo(40, false);

            // Each InBitPort call passes the owner, a name string equal to the property name with
            // its _Obj suffix, two numbers that may be -1, an index, and m_pInPortAttributes
            // advanced by that same index. In every input line below, the index and the pointer
            // offset are equal. They must stay equal when a line is edited, or the port would be
            // tied to another index's entry.
            Handwheel_Axis0_Obj = new InBitPort(this, "Handwheel_Axis0_Obj", 8, -1, 24, m_pInPortAttributes + 24);
            Handwheel_Axis1_Obj = new InBitPort(this, "Handwheel_Axis1_Obj", 9, -1, 25, m_pInPortAttributes + 25);
            Handwheel_Axis2_Obj = new InBitPort(this, "Handwheel_Axis2_Obj", 10, -1, 26, m_pInPortAttributes + 26);
            Handwheel_Axis3_Obj = new InBitPort(this, "Handwheel_Axis3_Obj", 11, -1, 27, m_pInPortAttributes + 27);
            Handwheel_Axis4_Obj = new InBitPort(this, "Handwheel_Axis4_Obj", 12, -1, 28, m_pInPortAttributes + 28);
            Handwheel_Axis5_Obj = new InBitPort(this, "Handwheel_Axis5_Obj", 13, -1, 29, m_pInPortAttributes + 29);
            Handwheel_Axis6_Obj = new InBitPort(this, "Handwheel_Axis6_Obj", 14, -1, 30, m_pInPortAttributes + 30);
            Handwheel_Axis7_Obj = new InBitPort(this, "Handwheel_Axis7_Obj", 15, -1, 31, m_pInPortAttributes + 31);
            // Ratio0 writes its index as NUMOF_AXIS while Ratio1 to Ratio7 use the literals 17 to
            // 23. Both the index and the pointer offset come from the constant, so the two stay
            // equal to each other even if the constant changes.
            Handwheel_Ratio0_Obj = new InBitPort(this, "Handwheel_Ratio0_Obj", 0, -1, NUMOF_AXIS, m_pInPortAttributes + NUMOF_AXIS);
            Handwheel_Ratio1_Obj = new InBitPort(this, "Handwheel_Ratio1_Obj", 1, -1, 17, m_pInPortAttributes + 17);
            Handwheel_Ratio2_Obj = new InBitPort(this, "Handwheel_Ratio2_Obj", 2, -1, 18, m_pInPortAttributes + 18);
            Handwheel_Ratio3_Obj = new InBitPort(this, "Handwheel_Ratio3_Obj", 3, -1, 19, m_pInPortAttributes + 19);
            Handwheel_Ratio4_Obj = new InBitPort(this, "Handwheel_Ratio4_Obj", 4, -1, 20, m_pInPortAttributes + 20);
            Handwheel_Ratio5_Obj = new InBitPort(this, "Handwheel_Ratio5_Obj", 5, -1, 21, m_pInPortAttributes + 21);
            Handwheel_Ratio6_Obj = new InBitPort(this, "Handwheel_Ratio6_Obj", 6, -1, 22, m_pInPortAttributes + 22);
            Handwheel_Ratio7_Obj = new InBitPort(this, "Handwheel_Ratio7_Obj", 7, -1, 23, m_pInPortAttributes + 23);
            // Lower alarms use indices 32 to 39 with second numbers 16 to 23, so the two columns
            // stay 16 apart throughout this half.
            Axis0_Alarm_Obj = new InBitPort(this, "Axis0_Alarm_Obj", 16, -1, 32, m_pInPortAttributes + 32);
            Axis1_Alarm_Obj = new InBitPort(this, "Axis1_Alarm_Obj", 17, -1, 33, m_pInPortAttributes + 33);
            Axis2_Alarm_Obj = new InBitPort(this, "Axis2_Alarm_Obj", 18, -1, 34, m_pInPortAttributes + 34);
            Axis3_Alarm_Obj = new InBitPort(this, "Axis3_Alarm_Obj", 19, -1, 35, m_pInPortAttributes + 35);
            Axis4_Alarm_Obj = new InBitPort(this, "Axis4_Alarm_Obj", 20, -1, 36, m_pInPortAttributes + 36);
            Axis5_Alarm_Obj = new InBitPort(this, "Axis5_Alarm_Obj", 21, -1, 37, m_pInPortAttributes + 37);
            Axis6_Alarm_Obj = new InBitPort(this, "Axis6_Alarm_Obj", 22, -1, 38, m_pInPortAttributes + 38);
            Axis7_Alarm_Obj = new InBitPort(this, "Axis7_Alarm_Obj", 23, -1, 39, m_pInPortAttributes + 39);
            // Upper alarms restart at index 80 with second number 112. The two columns are now 32
            // apart, so the rule from the lower half does not carry over; for example, Axis12 is
            // 84 and 116.
            Axis8_Alarm_Obj = new InBitPort(this, "Axis8_Alarm_Obj", 112, -1, 80, m_pInPortAttributes + 80);
            Axis9_Alarm_Obj = new InBitPort(this, "Axis9_Alarm_Obj", 113, -1, 81, m_pInPortAttributes + 81);
            Axis10_Alarm_Obj = new InBitPort(this, "Axis10_Alarm_Obj", 114, -1, 82, m_pInPortAttributes + 82);
            Axis11_Alarm_Obj = new InBitPort(this, "Axis11_Alarm_Obj", 115, -1, 83, m_pInPortAttributes + 83);
            Axis12_Alarm_Obj = new InBitPort(this, "Axis12_Alarm_Obj", 116, -1, 84, m_pInPortAttributes + 84);
            Axis13_Alarm_Obj = new InBitPort(this, "Axis13_Alarm_Obj", 117, -1, 85, m_pInPortAttributes + 85);
            Axis14_Alarm_Obj = new InBitPort(this, "Axis14_Alarm_Obj", 118, -1, 86, m_pInPortAttributes + 86);
            Axis15_Alarm_Obj = new InBitPort(this, "Axis15_Alarm_Obj", 119, -1, 87, m_pInPortAttributes + 87);
            // Lower zeros use indices 40 to 47 with second numbers 24 to 31, again 16 apart, the
            // same spacing as the lower alarms.
            Axis0_Zero_Obj = new InBitPort(this, "Axis0_Zero_Obj", 24, -1, 40, m_pInPortAttributes + 40);
            Axis1_Zero_Obj = new InBitPort(this, "Axis1_Zero_Obj", 25, -1, 41, m_pInPortAttributes + 41);
            Axis2_Zero_Obj = new InBitPort(this, "Axis2_Zero_Obj", 26, -1, 42, m_pInPortAttributes + 42);
            Axis3_Zero_Obj = new InBitPort(this, "Axis3_Zero_Obj", 27, -1, 43, m_pInPortAttributes + 43);
            Axis4_Zero_Obj = new InBitPort(this, "Axis4_Zero_Obj", 28, -1, 44, m_pInPortAttributes + 44);
            Axis5_Zero_Obj = new InBitPort(this, "Axis5_Zero_Obj", 29, -1, 45, m_pInPortAttributes + 45);
            Axis6_Zero_Obj = new InBitPort(this, "Axis6_Zero_Obj", 30, -1, 46, m_pInPortAttributes + 46);
            Axis7_Zero_Obj = new InBitPort(this, "Axis7_Zero_Obj", 31, -1, 47, m_pInPortAttributes + 47);
            // Upper zeros use indices 88 to 95 with second numbers 120 to 127, 32 apart like the
            // upper alarms; Axis15_Zero ends at 95 and 127.
            Axis8_Zero_Obj = new InBitPort(this, "Axis8_Zero_Obj", 120, -1, 88, m_pInPortAttributes + 88);
            Axis9_Zero_Obj = new InBitPort(this, "Axis9_Zero_Obj", 121, -1, 89, m_pInPortAttributes + 89);
            Axis10_Zero_Obj = new InBitPort(this, "Axis10_Zero_Obj", 122, -1, 90, m_pInPortAttributes + 90);
            Axis11_Zero_Obj = new InBitPort(this, "Axis11_Zero_Obj", 123, -1, 91, m_pInPortAttributes + 91);
            Axis12_Zero_Obj = new InBitPort(this, "Axis12_Zero_Obj", 124, -1, 92, m_pInPortAttributes + 92);
            Axis13_Zero_Obj = new InBitPort(this, "Axis13_Zero_Obj", 125, -1, 93, m_pInPortAttributes + 93);
            Axis14_Zero_Obj = new InBitPort(this, "Axis14_Zero_Obj", 126, -1, 94, m_pInPortAttributes + 94);
            Axis15_Zero_Obj = new InBitPort(this, "Axis15_Zero_Obj", 127, -1, 95, m_pInPortAttributes + 95);
            // X inputs are the only ones with all three numbers set: second 32 to 59, third 52 to
            // 79, index 48 to 75. X14, for example, gives 46, 66 and 62, each column being the X
            // number plus 32, 52 and 48 respectively.
            X00_Obj = new InBitPort(this, "X00_Obj", 32, 52, 48, m_pInPortAttributes + 48);
            X01_Obj = new InBitPort(this, "X01_Obj", 33, 53, 49, m_pInPortAttributes + 49);
            X02_Obj = new InBitPort(this, "X02_Obj", 34, 54, 50, m_pInPortAttributes + 50);
            X03_Obj = new InBitPort(this, "X03_Obj", 35, 55, 51, m_pInPortAttributes + 51);
            X04_Obj = new InBitPort(this, "X04_Obj", 36, 56, 52, m_pInPortAttributes + 52);
            X05_Obj = new InBitPort(this, "X05_Obj", 37, 57, 53, m_pInPortAttributes + 53);
            X06_Obj = new InBitPort(this, "X06_Obj", 38, 58, 54, m_pInPortAttributes + 54);
            X07_Obj = new InBitPort(this, "X07_Obj", 39, 59, 55, m_pInPortAttributes + 55);
            X08_Obj = new InBitPort(this, "X08_Obj", 40, 60, 56, m_pInPortAttributes + 56);
            X09_Obj = new InBitPort(this, "X09_Obj", 41, 61, 57, m_pInPortAttributes + 57);
            X10_Obj = new InBitPort(this, "X10_Obj", 42, 62, 58, m_pInPortAttributes + 58);
            X11_Obj = new InBitPort(this, "X11_Obj", 43, 63, 59, m_pInPortAttributes + 59);
            X12_Obj = new InBitPort(this, "X12_Obj", 44, 64, 60, m_pInPortAttributes + 60);
            X13_Obj = new InBitPort(this, "X13_Obj", 45, 65, 61, m_pInPortAttributes + 61);
            X14_Obj = new InBitPort(this, "X14_Obj", 46, 66, 62, m_pInPortAttributes + 62);
            X15_Obj = new InBitPort(this, "X15_Obj", 47, 67, 63, m_pInPortAttributes + 63);
            X16_Obj = new InBitPort(this, "X16_Obj", 48, 68, 64, m_pInPortAttributes + 64);
            X17_Obj = new InBitPort(this, "X17_Obj", 49, 69, 65, m_pInPortAttributes + 65);
            X18_Obj = new InBitPort(this, "X18_Obj", 50, 70, 66, m_pInPortAttributes + 66);
            X19_Obj = new InBitPort(this, "X19_Obj", 51, 71, 67, m_pInPortAttributes + 67);
            X20_Obj = new InBitPort(this, "X20_Obj", 52, 72, 68, m_pInPortAttributes + 68);
            X21_Obj = new InBitPort(this, "X21_Obj", 53, 73, 69, m_pInPortAttributes + 69);
            X22_Obj = new InBitPort(this, "X22_Obj", 54, 74, 70, m_pInPortAttributes + 70);
            X23_Obj = new InBitPort(this, "X23_Obj", 55, 75, 71, m_pInPortAttributes + 71);
            X24_Obj = new InBitPort(this, "X24_Obj", 56, 76, 72, m_pInPortAttributes + 72);
            X25_Obj = new InBitPort(this, "X25_Obj", 57, 77, 73, m_pInPortAttributes + 73);
            X26_Obj = new InBitPort(this, "X26_Obj", 58, 78, 74, m_pInPortAttributes + 74);
            X27_Obj = new InBitPort(this, "X27_Obj", 59, 79, 75, m_pInPortAttributes + 75);

            // SX ports pass -1 twice and are placed by index alone, 0 to 15, below every other
            // input, even though they are created after the X ports.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, m_pInPortAttributes + 0);
            SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 1, m_pInPortAttributes + 1);
            SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 2, m_pInPortAttributes + 2);
            SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 3, m_pInPortAttributes + 3);
            SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 4, m_pInPortAttributes + 4);
            SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 5, m_pInPortAttributes + 5);
            SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 6, m_pInPortAttributes + 6);
            SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 7, m_pInPortAttributes + 7);
            SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 8, m_pInPortAttributes + 8);
            SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 9, m_pInPortAttributes + 9);
            SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 10, m_pInPortAttributes + 10);
            SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 11, m_pInPortAttributes + 11);
            SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 12, m_pInPortAttributes + 12);
            SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 13, m_pInPortAttributes + 13);
            SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 14, m_pInPortAttributes + 14);
            SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, m_pInPortAttributes + 15);
            // HoldState ports also pass -1 twice and take indices 96 to 111, starting right after
            // Axis15_Zero at 95.
            Axis0_HoldState_Obj = new InBitPort(this, "Axis0_HoldState_Obj", -1, -1, 96, m_pInPortAttributes + 96);
            Axis1_HoldState_Obj = new InBitPort(this, "Axis1_HoldState_Obj", -1, -1, 97, m_pInPortAttributes + 97);
            Axis2_HoldState_Obj = new InBitPort(this, "Axis2_HoldState_Obj", -1, -1, 98, m_pInPortAttributes + 98);
            Axis3_HoldState_Obj = new InBitPort(this, "Axis3_HoldState_Obj", -1, -1, 99, m_pInPortAttributes + 99);
            Axis4_HoldState_Obj = new InBitPort(this, "Axis4_HoldState_Obj", -1, -1, 100, m_pInPortAttributes + 100);
            Axis5_HoldState_Obj = new InBitPort(this, "Axis5_HoldState_Obj", -1, -1, 101, m_pInPortAttributes + 101);
            Axis6_HoldState_Obj = new InBitPort(this, "Axis6_HoldState_Obj", -1, -1, 102, m_pInPortAttributes + 102);
            Axis7_HoldState_Obj = new InBitPort(this, "Axis7_HoldState_Obj", -1, -1, 103, m_pInPortAttributes + 103);
            Axis8_HoldState_Obj = new InBitPort(this, "Axis8_HoldState_Obj", -1, -1, 104, m_pInPortAttributes + 104);
            Axis9_HoldState_Obj = new InBitPort(this, "Axis9_HoldState_Obj", -1, -1, 105, m_pInPortAttributes + 105);
            Axis10_HoldState_Obj = new InBitPort(this, "Axis10_HoldState_Obj", -1, -1, 106, m_pInPortAttributes + 106);
            Axis11_HoldState_Obj = new InBitPort(this, "Axis11_HoldState_Obj", -1, -1, 107, m_pInPortAttributes + 107);
            Axis12_HoldState_Obj = new InBitPort(this, "Axis12_HoldState_Obj", -1, -1, 108, m_pInPortAttributes + 108);
            Axis13_HoldState_Obj = new InBitPort(this, "Axis13_HoldState_Obj", -1, -1, 109, m_pInPortAttributes + 109);
            Axis14_HoldState_Obj = new InBitPort(this, "Axis14_HoldState_Obj", -1, -1, 110, m_pInPortAttributes + 110);
            Axis15_HoldState_Obj = new InBitPort(this, "Axis15_HoldState_Obj", -1, -1, 111, m_pInPortAttributes + 111);
            // FIn ports continue from 112 to 183 without gaps, and every line keeps the index and
            // pointer offset equal; for example, FIn40 is at 152 with offset 152.
            FIn0_Obj = new InBitPort(this, "FIn0_Obj", -1, -1, 112, m_pInPortAttributes + 112);
            FIn1_Obj = new InBitPort(this, "FIn1_Obj", -1, -1, 113, m_pInPortAttributes + 113);
            FIn2_Obj = new InBitPort(this, "FIn2_Obj", -1, -1, 114, m_pInPortAttributes + 114);
            FIn3_Obj = new InBitPort(this, "FIn3_Obj", -1, -1, 115, m_pInPortAttributes + 115);
            FIn4_Obj = new InBitPort(this, "FIn4_Obj", -1, -1, 116, m_pInPortAttributes + 116);
            FIn5_Obj = new InBitPort(this, "FIn5_Obj", -1, -1, 117, m_pInPortAttributes + 117);
            FIn6_Obj = new InBitPort(this, "FIn6_Obj", -1, -1, 118, m_pInPortAttributes + 118);
            FIn7_Obj = new InBitPort(this, "FIn7_Obj", -1, -1, 119, m_pInPortAttributes + 119);
            FIn8_Obj = new InBitPort(this, "FIn8_Obj", -1, -1, 120, m_pInPortAttributes + 120);
            FIn9_Obj = new InBitPort(this, "FIn9_Obj", -1, -1, 121, m_pInPortAttributes + 121);
            FIn10_Obj = new InBitPort(this, "FIn10_Obj", -1, -1, 122, m_pInPortAttributes + 122);
            FIn11_Obj = new InBitPort(this, "FIn11_Obj", -1, -1, 123, m_pInPortAttributes + 123);
            FIn12_Obj = new InBitPort(this, "FIn12_Obj", -1, -1, 124, m_pInPortAttributes + 124);
            FIn13_Obj = new InBitPort(this, "FIn13_Obj", -1, -1, 125, m_pInPortAttributes + 125);
            FIn14_Obj = new InBitPort(this, "FIn14_Obj", -1, -1, 126, m_pInPortAttributes + 126);
            FIn15_Obj = new InBitPort(this, "FIn15_Obj", -1, -1, 127, m_pInPortAttributes + 127);
            FIn16_Obj = new InBitPort(this, "FIn16_Obj", -1, -1, 128, m_pInPortAttributes + 128);
            FIn17_Obj = new InBitPort(this, "FIn17_Obj", -1, -1, 129, m_pInPortAttributes + 129);
            FIn18_Obj = new InBitPort(this, "FIn18_Obj", -1, -1, 130, m_pInPortAttributes + 130);
            FIn19_Obj = new InBitPort(this, "FIn19_Obj", -1, -1, 131, m_pInPortAttributes + 131);
            FIn20_Obj = new InBitPort(this, "FIn20_Obj", -1, -1, 132, m_pInPortAttributes + 132);
            FIn21_Obj = new InBitPort(this, "FIn21_Obj", -1, -1, 133, m_pInPortAttributes + 133);
            FIn22_Obj = new InBitPort(this, "FIn22_Obj", -1, -1, 134, m_pInPortAttributes + 134);
            FIn23_Obj = new InBitPort(this, "FIn23_Obj", -1, -1, 135, m_pInPortAttributes + 135);
            FIn24_Obj = new InBitPort(this, "FIn24_Obj", -1, -1, 136, m_pInPortAttributes + 136);
            FIn25_Obj = new InBitPort(this, "FIn25_Obj", -1, -1, 137, m_pInPortAttributes + 137);
            FIn26_Obj = new InBitPort(this, "FIn26_Obj", -1, -1, 138, m_pInPortAttributes + 138);
            FIn27_Obj = new InBitPort(this, "FIn27_Obj", -1, -1, 139, m_pInPortAttributes + 139);
            FIn28_Obj = new InBitPort(this, "FIn28_Obj", -1, -1, 140, m_pInPortAttributes + 140);
            FIn29_Obj = new InBitPort(this, "FIn29_Obj", -1, -1, 141, m_pInPortAttributes + 141);
            FIn30_Obj = new InBitPort(this, "FIn30_Obj", -1, -1, 142, m_pInPortAttributes + 142);
            FIn31_Obj = new InBitPort(this, "FIn31_Obj", -1, -1, 143, m_pInPortAttributes + 143);
            FIn32_Obj = new InBitPort(this, "FIn32_Obj", -1, -1, 144, m_pInPortAttributes + 144);
            FIn33_Obj = new InBitPort(this, "FIn33_Obj", -1, -1, 145, m_pInPortAttributes + 145);
            FIn34_Obj = new InBitPort(this, "FIn34_Obj", -1, -1, 146, m_pInPortAttributes + 146);
            FIn35_Obj = new InBitPort(this, "FIn35_Obj", -1, -1, 147, m_pInPortAttributes + 147);
            FIn36_Obj = new InBitPort(this, "FIn36_Obj", -1, -1, 148, m_pInPortAttributes + 148);
            FIn37_Obj = new InBitPort(this, "FIn37_Obj", -1, -1, 149, m_pInPortAttributes + 149);
            FIn38_Obj = new InBitPort(this, "FIn38_Obj", -1, -1, 150, m_pInPortAttributes + 150);
            FIn39_Obj = new InBitPort(this, "FIn39_Obj", -1, -1, 151, m_pInPortAttributes + 151);
            FIn40_Obj = new InBitPort(this, "FIn40_Obj", -1, -1, 152, m_pInPortAttributes + 152);
            FIn41_Obj = new InBitPort(this, "FIn41_Obj", -1, -1, 153, m_pInPortAttributes + 153);
            FIn42_Obj = new InBitPort(this, "FIn42_Obj", -1, -1, 154, m_pInPortAttributes + 154);
            FIn43_Obj = new InBitPort(this, "FIn43_Obj", -1, -1, 155, m_pInPortAttributes + 155);
            FIn44_Obj = new InBitPort(this, "FIn44_Obj", -1, -1, 156, m_pInPortAttributes + 156);
            FIn45_Obj = new InBitPort(this, "FIn45_Obj", -1, -1, 157, m_pInPortAttributes + 157);
            FIn46_Obj = new InBitPort(this, "FIn46_Obj", -1, -1, 158, m_pInPortAttributes + 158);
            FIn47_Obj = new InBitPort(this, "FIn47_Obj", -1, -1, 159, m_pInPortAttributes + 159);
            FIn48_Obj = new InBitPort(this, "FIn48_Obj", -1, -1, 160, m_pInPortAttributes + 160);
            FIn49_Obj = new InBitPort(this, "FIn49_Obj", -1, -1, 161, m_pInPortAttributes + 161);
            FIn50_Obj = new InBitPort(this, "FIn50_Obj", -1, -1, 162, m_pInPortAttributes + 162);
            FIn51_Obj = new InBitPort(this, "FIn51_Obj", -1, -1, 163, m_pInPortAttributes + 163);
            FIn52_Obj = new InBitPort(this, "FIn52_Obj", -1, -1, 164, m_pInPortAttributes + 164);
            FIn53_Obj = new InBitPort(this, "FIn53_Obj", -1, -1, 165, m_pInPortAttributes + 165);
            FIn54_Obj = new InBitPort(this, "FIn54_Obj", -1, -1, 166, m_pInPortAttributes + 166);
            FIn55_Obj = new InBitPort(this, "FIn55_Obj", -1, -1, 167, m_pInPortAttributes + 167);
            FIn56_Obj = new InBitPort(this, "FIn56_Obj", -1, -1, 168, m_pInPortAttributes + 168);
            FIn57_Obj = new InBitPort(this, "FIn57_Obj", -1, -1, 169, m_pInPortAttributes + 169);
            FIn58_Obj = new InBitPort(this, "FIn58_Obj", -1, -1, 170, m_pInPortAttributes + 170);
            FIn59_Obj = new InBitPort(this, "FIn59_Obj", -1, -1, 171, m_pInPortAttributes + 171);
            FIn60_Obj = new InBitPort(this, "FIn60_Obj", -1, -1, 172, m_pInPortAttributes + 172);
            FIn61_Obj = new InBitPort(this, "FIn61_Obj", -1, -1, 173, m_pInPortAttributes + 173);
            FIn62_Obj = new InBitPort(this, "FIn62_Obj", -1, -1, 174, m_pInPortAttributes + 174);
            FIn63_Obj = new InBitPort(this, "FIn63_Obj", -1, -1, 175, m_pInPortAttributes + 175);
            FIn64_Obj = new InBitPort(this, "FIn64_Obj", -1, -1, 176, m_pInPortAttributes + 176);
            FIn65_Obj = new InBitPort(this, "FIn65_Obj", -1, -1, 177, m_pInPortAttributes + 177);
            FIn66_Obj = new InBitPort(this, "FIn66_Obj", -1, -1, 178, m_pInPortAttributes + 178);
            FIn67_Obj = new InBitPort(this, "FIn67_Obj", -1, -1, 179, m_pInPortAttributes + 179);
            FIn68_Obj = new InBitPort(this, "FIn68_Obj", -1, -1, 180, m_pInPortAttributes + 180);
            FIn69_Obj = new InBitPort(this, "FIn69_Obj", -1, -1, 181, m_pInPortAttributes + 181);
            FIn70_Obj = new InBitPort(this, "FIn70_Obj", -1, -1, 182, m_pInPortAttributes + 182);
            FIn71_Obj = new InBitPort(this, "FIn71_Obj", -1, -1, 183, m_pInPortAttributes + 183);
            // Output ports pass null where every input passes an offset into m_pInPortAttributes.
            // Axis0_Enable again uses NUMOF_AXIS as its index, which gives 16 with the current
            // value of the constant.
            Axis0_Enable_Obj = new OutBitPort(this, "Axis0_Enable_Obj", -1, -1, NUMOF_AXIS, null);
            Axis1_Enable_Obj = new OutBitPort(this, "Axis1_Enable_Obj", -1, -1, 17, null);
            Axis2_Enable_Obj = new OutBitPort(this, "Axis2_Enable_Obj", -1, -1, 18, null);
            Axis3_Enable_Obj = new OutBitPort(this, "Axis3_Enable_Obj", -1, -1, 19, null);
            Axis4_Enable_Obj = new OutBitPort(this, "Axis4_Enable_Obj", -1, -1, 20, null);
            Axis5_Enable_Obj = new OutBitPort(this, "Axis5_Enable_Obj", -1, -1, 21, null);
            Axis6_Enable_Obj = new OutBitPort(this, "Axis6_Enable_Obj", -1, -1, 22, null);
            Axis7_Enable_Obj = new OutBitPort(this, "Axis7_Enable_Obj", -1, -1, 23, null);
            // Enable for axes 8 to 15 jumps to indices 48 to 55, right after the Y outputs at 40
            // to 47.
            Axis8_Enable_Obj = new OutBitPort(this, "Axis8_Enable_Obj", -1, -1, 48, null);
            Axis9_Enable_Obj = new OutBitPort(this, "Axis9_Enable_Obj", -1, -1, 49, null);
            Axis10_Enable_Obj = new OutBitPort(this, "Axis10_Enable_Obj", -1, -1, 50, null);
            Axis11_Enable_Obj = new OutBitPort(this, "Axis11_Enable_Obj", -1, -1, 51, null);
            Axis12_Enable_Obj = new OutBitPort(this, "Axis12_Enable_Obj", -1, -1, 52, null);
            Axis13_Enable_Obj = new OutBitPort(this, "Axis13_Enable_Obj", -1, -1, 53, null);
            Axis14_Enable_Obj = new OutBitPort(this, "Axis14_Enable_Obj", -1, -1, 54, null);
            Axis15_Enable_Obj = new OutBitPort(this, "Axis15_Enable_Obj", -1, -1, 55, null);
            // Lower On outputs use indices 24 to 31, directly after the lower Enable run.
            Axis0_On_Obj = new OutBitPort(this, "Axis0_On_Obj", -1, -1, 24, null);
            Axis1_On_Obj = new OutBitPort(this, "Axis1_On_Obj", -1, -1, 25, null);
            Axis2_On_Obj = new OutBitPort(this, "Axis2_On_Obj", -1, -1, 26, null);
            Axis3_On_Obj = new OutBitPort(this, "Axis3_On_Obj", -1, -1, 27, null);
            Axis4_On_Obj = new OutBitPort(this, "Axis4_On_Obj", -1, -1, 28, null);
            Axis5_On_Obj = new OutBitPort(this, "Axis5_On_Obj", -1, -1, 29, null);
            Axis6_On_Obj = new OutBitPort(this, "Axis6_On_Obj", -1, -1, 30, null);
            Axis7_On_Obj = new OutBitPort(this, "Axis7_On_Obj", -1, -1, 31, null);
            // Upper On outputs use indices 56 to 63, directly after the upper Enable run.
            Axis8_On_Obj = new OutBitPort(this, "Axis8_On_Obj", -1, -1, 56, null);
            Axis9_On_Obj = new OutBitPort(this, "Axis9_On_Obj", -1, -1, 57, null);
            Axis10_On_Obj = new OutBitPort(this, "Axis10_On_Obj", -1, -1, 58, null);
            Axis11_On_Obj = new OutBitPort(this, "Axis11_On_Obj", -1, -1, 59, null);
            Axis12_On_Obj = new OutBitPort(this, "Axis12_On_Obj", -1, -1, 60, null);
            Axis13_On_Obj = new OutBitPort(this, "Axis13_On_Obj", -1, -1, 61, null);
            Axis14_On_Obj = new OutBitPort(this, "Axis14_On_Obj", -1, -1, 62, null);
            Axis15_On_Obj = new OutBitPort(this, "Axis15_On_Obj", -1, -1, 63, null);

            // Y outputs: second numbers 80 to 87, third 44 to 51, index 40 to 47. Y06, for
            // example, gives 86, 50 and 46. As with X, the third number stays four above the
            // index.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", 80, 44, 40, null);
            Y01_Obj = new OutBitPort(this, "Y01_Obj", 81, 45, 41, null);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", 82, 46, 42, null);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", 83, 47, 43, null);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", 84, 48, 44, null);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", 85, 49, 45, null);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", 86, 50, 46, null);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", 87, 51, 47, null);
            // SY outputs take the lowest output indices, 0 to 15, with second numbers 64 to 79 and
            // third numbers 16 to 31, so the third number is the index plus 16.
            SY00_Obj = new OutBitPort(this, "SY00_Obj", 64, 16, 0, null);
            SY01_Obj = new OutBitPort(this, "SY01_Obj", 65, 17, 1, null);
            SY02_Obj = new OutBitPort(this, "SY02_Obj", 66, 18, 2, null);
            SY03_Obj = new OutBitPort(this, "SY03_Obj", 67, 19, 3, null);
            SY04_Obj = new OutBitPort(this, "SY04_Obj", 68, 20, 4, null);
            SY05_Obj = new OutBitPort(this, "SY05_Obj", 69, 21, 5, null);
            SY06_Obj = new OutBitPort(this, "SY06_Obj", 70, 22, 6, null);
            SY07_Obj = new OutBitPort(this, "SY07_Obj", 71, 23, 7, null);
            SY08_Obj = new OutBitPort(this, "SY08_Obj", 72, 24, 8, null);
            SY09_Obj = new OutBitPort(this, "SY09_Obj", 73, 25, 9, null);
            SY10_Obj = new OutBitPort(this, "SY10_Obj", 74, 26, 10, null);
            SY11_Obj = new OutBitPort(this, "SY11_Obj", 75, 27, 11, null);
            SY12_Obj = new OutBitPort(this, "SY12_Obj", 76, 28, 12, null);
            SY13_Obj = new OutBitPort(this, "SY13_Obj", 77, 29, 13, null);
            SY14_Obj = new OutBitPort(this, "SY14_Obj", 78, 30, 14, null);
            SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, 31, 15, null);
            // Lower AlarmReset outputs use indices 32 to 39, between the lower On block and the Y
            // outputs.
            Axis0_AlarmReset_Obj = new OutBitPort(this, "Axis0_AlarmReset_Obj", -1, -1, 32, null);
            Axis1_AlarmReset_Obj = new OutBitPort(this, "Axis1_AlarmReset_Obj", -1, -1, 33, null);
            Axis2_AlarmReset_Obj = new OutBitPort(this, "Axis2_AlarmReset_Obj", -1, -1, 34, null);
            Axis3_AlarmReset_Obj = new OutBitPort(this, "Axis3_AlarmReset_Obj", -1, -1, 35, null);
            Axis4_AlarmReset_Obj = new OutBitPort(this, "Axis4_AlarmReset_Obj", -1, -1, 36, null);
            Axis5_AlarmReset_Obj = new OutBitPort(this, "Axis5_AlarmReset_Obj", -1, -1, 37, null);
            Axis6_AlarmReset_Obj = new OutBitPort(this, "Axis6_AlarmReset_Obj", -1, -1, 38, null);
            Axis7_AlarmReset_Obj = new OutBitPort(this, "Axis7_AlarmReset_Obj", -1, -1, 39, null);
            // Upper AlarmReset outputs use indices 64 to 71, after the upper On block ends at 63.
            Axis8_AlarmReset_Obj = new OutBitPort(this, "Axis8_AlarmReset_Obj", -1, -1, 64, null);
            Axis9_AlarmReset_Obj = new OutBitPort(this, "Axis9_AlarmReset_Obj", -1, -1, 65, null);
            Axis10_AlarmReset_Obj = new OutBitPort(this, "Axis10_AlarmReset_Obj", -1, -1, 66, null);
            Axis11_AlarmReset_Obj = new OutBitPort(this, "Axis11_AlarmReset_Obj", -1, -1, 67, null);
            Axis12_AlarmReset_Obj = new OutBitPort(this, "Axis12_AlarmReset_Obj", -1, -1, 68, null);
            Axis13_AlarmReset_Obj = new OutBitPort(this, "Axis13_AlarmReset_Obj", -1, -1, 69, null);
            Axis14_AlarmReset_Obj = new OutBitPort(this, "Axis14_AlarmReset_Obj", -1, -1, 70, null);
            Axis15_AlarmReset_Obj = new OutBitPort(this, "Axis15_AlarmReset_Obj", -1, -1, 71, null);
            // HoldEnable outputs run from 72 to 87 for all sixteen axes in one block.
            Axis0_HoldEnable_Obj = new OutBitPort(this, "Axis0_HoldEnable_Obj", -1, -1, 72, null);
            Axis1_HoldEnable_Obj = new OutBitPort(this, "Axis1_HoldEnable_Obj", -1, -1, 73, null);
            Axis2_HoldEnable_Obj = new OutBitPort(this, "Axis2_HoldEnable_Obj", -1, -1, 74, null);
            Axis3_HoldEnable_Obj = new OutBitPort(this, "Axis3_HoldEnable_Obj", -1, -1, 75, null);
            Axis4_HoldEnable_Obj = new OutBitPort(this, "Axis4_HoldEnable_Obj", -1, -1, 76, null);
            Axis5_HoldEnable_Obj = new OutBitPort(this, "Axis5_HoldEnable_Obj", -1, -1, 77, null);
            Axis6_HoldEnable_Obj = new OutBitPort(this, "Axis6_HoldEnable_Obj", -1, -1, 78, null);
            Axis7_HoldEnable_Obj = new OutBitPort(this, "Axis7_HoldEnable_Obj", -1, -1, 79, null);
            Axis8_HoldEnable_Obj = new OutBitPort(this, "Axis8_HoldEnable_Obj", -1, -1, 80, null);
            Axis9_HoldEnable_Obj = new OutBitPort(this, "Axis9_HoldEnable_Obj", -1, -1, 81, null);
            Axis10_HoldEnable_Obj = new OutBitPort(this, "Axis10_HoldEnable_Obj", -1, -1, 82, null);
            Axis11_HoldEnable_Obj = new OutBitPort(this, "Axis11_HoldEnable_Obj", -1, -1, 83, null);
            Axis12_HoldEnable_Obj = new OutBitPort(this, "Axis12_HoldEnable_Obj", -1, -1, 84, null);
            Axis13_HoldEnable_Obj = new OutBitPort(this, "Axis13_HoldEnable_Obj", -1, -1, 85, null);
            Axis14_HoldEnable_Obj = new OutBitPort(this, "Axis14_HoldEnable_Obj", -1, -1, 86, null);
            Axis15_HoldEnable_Obj = new OutBitPort(this, "Axis15_HoldEnable_Obj", -1, -1, 87, null);
            // FOut ports run from 88 to 111, continuing right after HoldEnable.
            FOut0_Obj = new OutBitPort(this, "FOut0_Obj", -1, -1, 88, null);
            FOut1_Obj = new OutBitPort(this, "FOut1_Obj", -1, -1, 89, null);
            FOut2_Obj = new OutBitPort(this, "FOut2_Obj", -1, -1, 90, null);
            FOut3_Obj = new OutBitPort(this, "FOut3_Obj", -1, -1, 91, null);
            FOut4_Obj = new OutBitPort(this, "FOut4_Obj", -1, -1, 92, null);
            FOut5_Obj = new OutBitPort(this, "FOut5_Obj", -1, -1, 93, null);
            FOut6_Obj = new OutBitPort(this, "FOut6_Obj", -1, -1, 94, null);
            FOut7_Obj = new OutBitPort(this, "FOut7_Obj", -1, -1, 95, null);
            FOut8_Obj = new OutBitPort(this, "FOut8_Obj", -1, -1, 96, null);
            FOut9_Obj = new OutBitPort(this, "FOut9_Obj", -1, -1, 97, null);
            FOut10_Obj = new OutBitPort(this, "FOut10_Obj", -1, -1, 98, null);
            FOut11_Obj = new OutBitPort(this, "FOut11_Obj", -1, -1, 99, null);
            FOut12_Obj = new OutBitPort(this, "FOut12_Obj", -1, -1, 100, null);
            FOut13_Obj = new OutBitPort(this, "FOut13_Obj", -1, -1, 101, null);
            FOut14_Obj = new OutBitPort(this, "FOut14_Obj", -1, -1, 102, null);
            FOut15_Obj = new OutBitPort(this, "FOut15_Obj", -1, -1, 103, null);
            FOut16_Obj = new OutBitPort(this, "FOut16_Obj", -1, -1, 104, null);
            FOut17_Obj = new OutBitPort(this, "FOut17_Obj", -1, -1, 105, null);
            FOut18_Obj = new OutBitPort(this, "FOut18_Obj", -1, -1, 106, null);
            FOut19_Obj = new OutBitPort(this, "FOut19_Obj", -1, -1, 107, null);
            FOut20_Obj = new OutBitPort(this, "FOut20_Obj", -1, -1, 108, null);
            FOut21_Obj = new OutBitPort(this, "FOut21_Obj", -1, -1, 109, null);
            FOut22_Obj = new OutBitPort(this, "FOut22_Obj", -1, -1, 110, null);
            FOut23_Obj = new OutBitPort(this, "FOut23_Obj", -1, -1, 111, null);

            // Each InAnalogPort call passes a first index that counts 0 to 6 in creation order,
            // followed by a second number, a third number, false, three zeros and a final number.
            // The interpretation of these values belongs to InAnalogPort; this class only reads
            // the result back through Int64Value.
            DrillStatus_Obj = new InAnalogPort(this, "DrillStatus_Obj", 0, 5, 1, false, 0, 0, 0, 255);
            // This is the only analog input whose final argument, 4294967295, is larger than
            // int.MaxValue, which is why the int wrapper for it can come out negative.
            Handwheel_PulseCount_Obj = new InAnalogPort(this, "Handwheel_PulseCount_Obj", 1, 6, 4, false, 0, 0, 0, 4294967295);
            Handwheel_Ratio_Obj = new InAnalogPort(this, "Handwheel_Ratio_Obj", 2, 10, 1, false, 0, 0, 0, 10);
            Handwheel_AxisNo_Obj = new InAnalogPort(this, "Handwheel_AxisNo_Obj", 3, 11, 1, false, 0, 0, 0, 10);
            Cap_Channel0_Obj = new InAnalogPort(this, "Cap_Channel0_Obj", 4, 28, 4, false, 0, 0, 0, 65535);
            Cap_Channel1_Obj = new InAnalogPort(this, "Cap_Channel1_Obj", 5, 32, 4, false, 0, 0, 0, 65535);
            // Status_Obj gets the last first index, 6, but second number 0.
            Status_Obj = new InAnalogPort(this, "Status_Obj", 6, 0, 1, false, 0, 0, 0, 255);
            // The only analog output, with first index 0. AVC goes through its DoubleValue and
            // AVC_Raw through its Int64Value, so both properties depend on this one object being
            // set.
            AVC_Obj = new OutAnalogPort(this, "AVC_Obj", 0, 6, 2, false, 0, 10);

            // Subsystems are created only after every port exists, so each one receives a
            // controller whose port properties are already set. Each is constructed with this and
            // then passed to Add. The mix of base.Add and this.Add makes no difference in this
            // class, which declares no Add of its own. It could matter only if a subclass overrode
            // Add, since only the this.Add calls would then reach the override.
            AdvancedCommands = new AdvancedCommands(this);
            base.Add(AdvancedCommands);
            DrillTap = new DrillTap(this);
            this.Add(DrillTap);
            DemarcateCurve = new DemarcateCurve(this);
            this.Add(DemarcateCurve);

            Follow = new Follow(this);
            base.Add(Follow);
            HoldTime = new HoldTime(this);
            base.Add(HoldTime);
            LambdaPlc = new LambdaPLC(this);
            base.Add(LambdaPlc);
            Latch = new Latch(this);
            base.Add(Latch);
            LDFlyCut = new LDFlyCut(this);
            base.Add(LDFlyCut);
            // PortConfig is the only subsystem given a second constructor argument, 100.
            PortConfig = new PortConfig(this, 100);
            base.Add(PortConfig);
            SendTotalPulse = new SendTotalPulse(this);
            this.Add(SendTotalPulse);
            PWM = new PWM(this);
            this.Add(PWM);
            FlyCutDiagnosis = new FlyCutDiagnosis(this);
            this.Add(FlyCutDiagnosis);
            SDO = new SDO(this);
            this.Add(SDO);
        }

        /// <summary>
        /// Returns an offset only for X and Y port names written without the _Obj suffix, such as
        /// "X05" or "Y03"; every other name, including unknown ones, gives -1. The value comes from
        /// the inherited PortOffset dictionary, keyed by the _Obj form of the name.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // The name must match a public property of the runtime type exactly, including case,
            // so "x05" returns -1 here. A null portName makes GetProperty throw
            // ArgumentNullException, which this method does not catch.
            if (this.GetType().GetProperty(portName) == null)
            {
                return -1;
            }
            // Of the properties declared in this class, only X00 to X27, Y00 to Y07 and their _Obj
            // forms start with X or Y. SX and SY names start with S and fall through to -1.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // Adding the suffix turns "X05" into "X05_Obj", the name given to the port in the
                // constructor. If the caller already passed "X05_Obj", the key becomes
                // "X05_Obj_Obj".
                string name = portName + "_Obj";
                // Checking ContainsKey first means the indexer is only reached for a key that is
                // present, so an X or Y name with no entry falls through to -1 instead of reaching
                // the indexer.
                if (PortOffset.ContainsKey(name))
                {
                    return PortOffset[name];
                }
            }
            return -1;
        }

        /// <summary>
        /// A static table shared by all instances, holding the first X input index (48) and the
        /// first Y output index (40). These equal the indices given to X00_Obj and Y00_Obj in the
        /// constructor, so Xn and Yn can be reached as base + n; for example, X10 is 48 + 10 = 58.
        /// </summary>
        static Dictionary<string, int> portPrefixBases = null;
        static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // Built on the first read of the property; after that, the same dictionary
                // instance is returned on every read.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    // If the X inputs are renumbered in the constructor, this base must change
                    // with them, or base + n will point at the wrong port.
                    portPrefixBases.Add("X", 48);
                    // Likewise, 40 must follow the index given to Y00_Obj.
                    portPrefixBases.Add("Y", 40);
                }
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Sets or clears the emulation override on one bit port chosen by name. Unlike GetBitPort,
        /// the name is used exactly as given, so the caller must pass the object property name,
        /// such as "X05_Obj". Passing "X05" finds the bool property, the cast to BitPort fails, and
        /// that failure is rethrown as a plain Exception.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // A name with no matching public property makes GetProperty return null, and the
                // GetValue call on it throws; the catch below turns that into the same plain
                // Exception. A null port name ends up there too, through ArgumentNullException.
                BitPort myPort = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // EMULATE_STATE maps onto the nullable Emulate flag. NONE clears it to null.
                // EMULATE sets it to true. Any other state sets it to false.
                if (EMULATE_STATE.NONE == emulate)
                {
                    myPort.Emulate = null;
                }
                else
                {
                    // Only EMULATE_STATE.ON gives true; every state other than NONE and ON gives
                    // false.
                    myPort.Emulate = (EMULATE_STATE.ON == emulate);
                }

            }
            catch (Exception e)
            {
                // The new Exception carries only a message built from the port name and the caught
                // exception's message. The caught exception is not attached as InnerException, so
                // its type and stack trace are not kept.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }

        /// <summary>
        /// Returns the port object for a name given without the _Obj suffix, so "Y03" returns
        /// Y03_Obj. Any failure is rethrown as a plain Exception with the same message text
        /// SetPortEmulate uses: a missing property, a null name (which looks up just "_Obj"), or a
        /// property whose value is not a BitPort.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // The lookup is not limited to X and Y. "Axis3_Alarm" resolves to Axis3_Alarm_Obj
                // and "FOut5" to FOut5_Obj, and the only check is that the value can be cast to
                // BitPort.
                BitPort myPort = (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
                return myPort;
            }
            catch (Exception e)
            {
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }
    }
}
