/*
 * Maps the LD21E_04 controller's digital points to named properties: ten input ports, thirty-four
 * general outputs, and enable and on outputs per axis. Each point has two parts. The first is a
 * port object of type InBitPort or OutBitPort, marked with a BitPortAttr. The second is a bool
 * property that forwards to that object's Value. Reads and writes go straight to the port object,
 * and this part keeps no copy of any value, so anything a read or write does beyond that is
 * decided by the port types. Every bool accessor uses its object without a null check, so each
 * port object must be assigned before its bool property is used.
 */
namespace Bravevia.MotionControl
{
    /// <summary>
    /// 控制器操作类
    /// </summary>
    public partial class LD21E_04 : Controller
    {
        #region
        /// <summary>
        /// Every input in this region carries the same BitPortAttr flags: Advance, Invert and Pulse
        /// false, IsVisibility true. The flags are metadata on the port object property only. The
        /// FIn62 accessor below applies no inversion or pulse handling of its own and returns
        /// FIn62_Obj.Value as it is.
        /// </summary>
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public InBitPort FIn62_Obj { get; private set; }
        /// <summary>
        /// The getter forwards to FIn62_Obj.Value, so reading FIn62 while FIn62_Obj is still null
        /// throws NullReferenceException. The private setter has an empty body. An assignment such
        /// as FIn62 = true inside the class compiles but is dropped, and the next read still
        /// returns the port's own value.
        /// </summary>
        public bool FIn62 { get { return FIn62_Obj.Value; } private set { ; } }
        /// <summary>
        /// FIn62_Obj through FIn71_Obj have private setters, so only code within LD21E_04,
        /// including its other partial declarations, can assign them. Outside callers can read the
        /// objects and their values but cannot replace them.
        /// </summary>
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public InBitPort FIn63_Obj { get; private set; }
        /// <summary>
        /// FIn63 keeps no copy of the input, so two reads in a row can differ if FIn63_Obj.Value
        /// changes between them. Code that needs one consistent sample should read the property
        /// once into a local and test that.
        /// </summary>
        public bool FIn63 { get { return FIn63_Obj.Value; } private set { ; } }
        /// <summary>
        /// The input numbers run without gaps from 62 to 71, ten ports in all. Each point declares
        /// an object property and a bool property whose names differ only by the _Obj suffix.
        /// </summary>
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public InBitPort FIn64_Obj { get; private set; }
        /// <summary>
        /// The wrapper only saves writing FIn64_Obj.Value, and both expressions return the same
        /// result at the same moment. Code that needs the port object itself, for example to pass
        /// it to another method, should use FIn64_Obj.
        /// </summary>
        public bool FIn64 { get { return FIn64_Obj.Value; } private set { ; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public InBitPort FIn65_Obj { get; private set; }
        public bool FIn65 { get { return FIn65_Obj.Value; } private set { ; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public InBitPort FIn66_Obj { get; private set; }
        /// <summary>
        /// FIn66 is read-only from outside because its setter is private. Inside the class that
        /// setter discards the value, so input state can only change through the port object.
        /// </summary>
        public bool FIn66 { get { return FIn66_Obj.Value; } private set { ; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public InBitPort FIn67_Obj { get; private set; }
        public bool FIn67 { get { return FIn67_Obj.Value; } private set { ; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public InBitPort FIn68_Obj { get; private set; }
        public bool FIn68 { get { return FIn68_Obj.Value; } private set { ; } }
        /// <summary>
        /// To add an input, copy one three-line group and change the number in every place: the
        /// object name, the bool name and the object the getter forwards to. A mismatch such as
        /// FIn69 reading FIn68_Obj would compile without any warning and silently return the wrong
        /// point.
        /// </summary>
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public InBitPort FIn69_Obj { get; private set; }
        public bool FIn69 { get { return FIn69_Obj.Value; } private set { ; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public InBitPort FIn70_Obj { get; private set; }
        public bool FIn70 { get { return FIn70_Obj.Value; } private set { ; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public InBitPort FIn71_Obj { get; private set; }
        /// <summary>
        /// FIn71 is the highest input number in this region; no input numbered below 62 is declared
        /// in this part of the class.
        /// </summary>
        public bool FIn71 { get { return FIn71_Obj.Value; } private set { ; } }
        #endregion

        #region
        /// <summary>
        /// SY00 through SY15 are the only ports here whose BitPortAttr sets IsVisibility to false.
        /// Their other three flags match the Y and axis outputs, so that single flag is what sets
        /// this group of sixteen outputs apart.
        /// </summary>
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        /// <summary>
        /// Unlike the inputs, both accessors forward to the port. Writing SY00 = true stores true
        /// through SY00_Obj.Value, and a read right after returns whatever SY00_Obj.Value reports
        /// rather than a field kept in this class.
        /// </summary>
        public bool SY00 { get { return SY00_Obj.Value; } set { SY00_Obj.Value = value; } }
        /// <summary>
        /// Output port objects have public setters, so code outside the class can replace SY01_Obj
        /// with another OutBitPort. SY01 then reads and writes the replacement, and the old object
        /// no longer receives writes made through this property.
        /// </summary>
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01 { get { return SY01_Obj.Value; } set { SY01_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        /// <summary>
        /// Because SY02_Obj has a public setter, null can be assigned to it. After that, both
        /// reading SY02 and writing SY02 throw NullReferenceException until a port object is
        /// assigned again.
        /// </summary>
        public bool SY02 { get { return SY02_Obj.Value; } set { SY02_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03 { get { return SY03_Obj.Value; } set { SY03_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04 { get { return SY04_Obj.Value; } set { SY04_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05 { get { return SY05_Obj.Value; } set { SY05_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06 { get { return SY06_Obj.Value; } set { SY06_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07 { get { return SY07_Obj.Value; } set { SY07_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08 { get { return SY08_Obj.Value; } set { SY08_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09 { get { return SY09_Obj.Value; } set { SY09_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10 { get { return SY10_Obj.Value; } set { SY10_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11 { get { return SY11_Obj.Value; } set { SY11_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12 { get { return SY12_Obj.Value; } set { SY12_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13 { get { return SY13_Obj.Value; } set { SY13_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14 { get { return SY14_Obj.Value; } set { SY14_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        /// <summary>
        /// SY15 is the last of the sixteen SY outputs. Their suffixes are zero-padded to two
        /// digits, 00 to 15, and the Y outputs below use the same padding.
        /// </summary>
        public bool SY15 { get { return SY15_Obj.Value; } set { SY15_Obj.Value = value; } }
        /// <summary>
        /// Y00 through Y17 are eighteen outputs whose flags match the inputs and axis ports:
        /// Advance, Invert and Pulse false, IsVisibility true.
        /// </summary>
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        /// <summary>
        /// Writing Y00 = true executes Y00_Obj.Value = true and nothing else. This accessor has no
        /// range check, event or logging, so any side effect of the write belongs to OutBitPort.
        /// </summary>
        public bool Y00 { get { return Y00_Obj.Value; } set { Y00_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01 { get { return Y01_Obj.Value; } set { Y01_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        /// <summary>
        /// Toggling an output through the wrapper, as in Y02 = !Y02, reads Y02_Obj.Value and then
        /// writes it. Nothing in this class makes that pair atomic if other code writes the same
        /// port in between.
        /// </summary>
        public bool Y02 { get { return Y02_Obj.Value; } set { Y02_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03 { get { return Y03_Obj.Value; } set { Y03_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04 { get { return Y04_Obj.Value; } set { Y04_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05 { get { return Y05_Obj.Value; } set { Y05_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06 { get { return Y06_Obj.Value; } set { Y06_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07 { get { return Y07_Obj.Value; } set { Y07_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
        public bool Y08 { get { return Y08_Obj.Value; } set { Y08_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y09_Obj { get; set; }
        public bool Y09 { get { return Y09_Obj.Value; } set { Y09_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y10_Obj { get; set; }
        public bool Y10 { get { return Y10_Obj.Value; } set { Y10_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y11_Obj { get; set; }
        public bool Y11 { get { return Y11_Obj.Value; } set { Y11_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y12_Obj { get; set; }
        public bool Y12 { get { return Y12_Obj.Value; } set { Y12_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y13_Obj { get; set; }
        public bool Y13 { get { return Y13_Obj.Value; } set { Y13_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y14_Obj { get; set; }
        public bool Y14 { get { return Y14_Obj.Value; } set { Y14_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y15_Obj { get; set; }
        /// <summary>
        /// Y15 is followed by Y16 and Y17, so the Y suffixes run from 00 to 17 without gaps. Code
        /// that walks these outputs by name must stop at 17, not at 15 as for the SY group.
        /// </summary>
        public bool Y15 { get { return Y15_Obj.Value; } set { Y15_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y16_Obj { get; set; }
        public bool Y16 { get { return Y16_Obj.Value; } set { Y16_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Y17_Obj { get; set; }
        /// <summary>
        /// Y17 is the last general output; the next region declares the per-axis outputs with the
        /// same object-plus-bool pattern.
        /// </summary>
        public bool Y17 { get { return Y17_Obj.Value; } set { Y17_Obj.Value = value; } }
        #endregion

        #region
        /// <summary>
        /// The Enable ports cover axis indexes 0 to 31, thirty-two in all. The index in these names
        /// has no zero padding, so Axis0_Enable and Axis10_Enable differ in length, unlike Y00 and
        /// Y10.
        /// </summary>
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis0_Enable_Obj { get; set; }
        /// <summary>
        /// Axis0_Enable reads and writes Axis0_Enable_Obj.Value. Setting it to true changes no
        /// other port in this code, including Axis0_On, because each property forwards only to its
        /// own object.
        /// </summary>
        public bool Axis0_Enable { get { return Axis0_Enable_Obj.Value; } set { Axis0_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis1_Enable_Obj { get; set; }
        public bool Axis1_Enable { get { return Axis1_Enable_Obj.Value; } set { Axis1_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis2_Enable_Obj { get; set; }
        public bool Axis2_Enable { get { return Axis2_Enable_Obj.Value; } set { Axis2_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis3_Enable_Obj { get; set; }
        public bool Axis3_Enable { get { return Axis3_Enable_Obj.Value; } set { Axis3_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis4_Enable_Obj { get; set; }
        public bool Axis4_Enable { get { return Axis4_Enable_Obj.Value; } set { Axis4_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis5_Enable_Obj { get; set; }
        public bool Axis5_Enable { get { return Axis5_Enable_Obj.Value; } set { Axis5_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis6_Enable_Obj { get; set; }
        public bool Axis6_Enable { get { return Axis6_Enable_Obj.Value; } set { Axis6_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis7_Enable_Obj { get; set; }
        public bool Axis7_Enable { get { return Axis7_Enable_Obj.Value; } set { Axis7_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis8_Enable_Obj { get; set; }
        public bool Axis8_Enable { get { return Axis8_Enable_Obj.Value; } set { Axis8_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis9_Enable_Obj { get; set; }
        /// <summary>
        /// Each axis index is a separate named property, so selecting one by number needs a switch
        /// or reflection over these names. For example, index 9 maps to Axis9_Enable and its object
        /// Axis9_Enable_Obj.
        /// </summary>
        public bool Axis9_Enable { get { return Axis9_Enable_Obj.Value; } set { Axis9_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis10_Enable_Obj { get; set; }
        public bool Axis10_Enable { get { return Axis10_Enable_Obj.Value; } set { Axis10_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis11_Enable_Obj { get; set; }
        public bool Axis11_Enable { get { return Axis11_Enable_Obj.Value; } set { Axis11_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis12_Enable_Obj { get; set; }
        public bool Axis12_Enable { get { return Axis12_Enable_Obj.Value; } set { Axis12_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis13_Enable_Obj { get; set; }
        public bool Axis13_Enable { get { return Axis13_Enable_Obj.Value; } set { Axis13_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis14_Enable_Obj { get; set; }
        public bool Axis14_Enable { get { return Axis14_Enable_Obj.Value; } set { Axis14_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis15_Enable_Obj { get; set; }
        /// <summary>
        /// Writing the same value twice, as in Axis15_Enable = true followed again by Axis15_Enable
        /// = true, reaches Axis15_Enable_Obj.Value both times. The setter does not compare with the
        /// current value first.
        /// </summary>
        public bool Axis15_Enable { get { return Axis15_Enable_Obj.Value; } set { Axis15_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis16_Enable_Obj { get; set; }
        public bool Axis16_Enable { get { return Axis16_Enable_Obj.Value; } set { Axis16_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis17_Enable_Obj { get; set; }
        public bool Axis17_Enable { get { return Axis17_Enable_Obj.Value; } set { Axis17_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis18_Enable_Obj { get; set; }
        public bool Axis18_Enable { get { return Axis18_Enable_Obj.Value; } set { Axis18_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis19_Enable_Obj { get; set; }
        public bool Axis19_Enable { get { return Axis19_Enable_Obj.Value; } set { Axis19_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis20_Enable_Obj { get; set; }
        public bool Axis20_Enable { get { return Axis20_Enable_Obj.Value; } set { Axis20_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis21_Enable_Obj { get; set; }
        public bool Axis21_Enable { get { return Axis21_Enable_Obj.Value; } set { Axis21_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis22_Enable_Obj { get; set; }
        public bool Axis22_Enable { get { return Axis22_Enable_Obj.Value; } set { Axis22_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis23_Enable_Obj { get; set; }
        public bool Axis23_Enable { get { return Axis23_Enable_Obj.Value; } set { Axis23_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis24_Enable_Obj { get; set; }
        public bool Axis24_Enable { get { return Axis24_Enable_Obj.Value; } set { Axis24_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis25_Enable_Obj { get; set; }
        public bool Axis25_Enable { get { return Axis25_Enable_Obj.Value; } set { Axis25_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis26_Enable_Obj { get; set; }
        public bool Axis26_Enable { get { return Axis26_Enable_Obj.Value; } set { Axis26_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis27_Enable_Obj { get; set; }
        public bool Axis27_Enable { get { return Axis27_Enable_Obj.Value; } set { Axis27_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis28_Enable_Obj { get; set; }
        public bool Axis28_Enable { get { return Axis28_Enable_Obj.Value; } set { Axis28_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis29_Enable_Obj { get; set; }
        public bool Axis29_Enable { get { return Axis29_Enable_Obj.Value; } set { Axis29_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis30_Enable_Obj { get; set; }
        public bool Axis30_Enable { get { return Axis30_Enable_Obj.Value; } set { Axis30_Enable_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis31_Enable_Obj { get; set; }
        /// <summary>
        /// The Enable group ends here at index 31, so thirty-two Enable properties come before the
        /// On group that starts below.
        /// </summary>
        public bool Axis31_Enable { get { return Axis31_Enable_Obj.Value; } set { Axis31_Enable_Obj.Value = value; } }
        /// <summary>
        /// The On port objects cover axis indexes 0 to 23, fewer than the thirty-two Enable ports.
        /// An axis index from 24 to 31 therefore has an Enable port in this class but no On port.
        /// Their attribute flags match the Enable ports.
        /// </summary>
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis0_On_Obj { get; set; }
        /// <summary>
        /// Axis0_On forwards to its own OutBitPort, separate from Axis0_Enable_Obj. No order
        /// between enabling an axis and switching it on is enforced here, so callers choose the
        /// order of the two writes.
        /// </summary>
        public bool Axis0_On { get { return Axis0_On_Obj.Value; } set { Axis0_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis1_On_Obj { get; set; }
        public bool Axis1_On { get { return Axis1_On_Obj.Value; } set { Axis1_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis2_On_Obj { get; set; }
        public bool Axis2_On { get { return Axis2_On_Obj.Value; } set { Axis2_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis3_On_Obj { get; set; }
        public bool Axis3_On { get { return Axis3_On_Obj.Value; } set { Axis3_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis4_On_Obj { get; set; }
        public bool Axis4_On { get { return Axis4_On_Obj.Value; } set { Axis4_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis5_On_Obj { get; set; }
        public bool Axis5_On { get { return Axis5_On_Obj.Value; } set { Axis5_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis6_On_Obj { get; set; }
        public bool Axis6_On { get { return Axis6_On_Obj.Value; } set { Axis6_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis7_On_Obj { get; set; }
        public bool Axis7_On { get { return Axis7_On_Obj.Value; } set { Axis7_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis8_On_Obj { get; set; }
        /// <summary>
        /// If Axis8_On_Obj has been replaced through its public setter, Axis8_On reads and writes
        /// only the new object. Any reference to the old port held elsewhere is not updated.
        /// </summary>
        public bool Axis8_On { get { return Axis8_On_Obj.Value; } set { Axis8_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis9_On_Obj { get; set; }
        public bool Axis9_On { get { return Axis9_On_Obj.Value; } set { Axis9_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis10_On_Obj { get; set; }
        public bool Axis10_On { get { return Axis10_On_Obj.Value; } set { Axis10_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis11_On_Obj { get; set; }
        public bool Axis11_On { get { return Axis11_On_Obj.Value; } set { Axis11_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis12_On_Obj { get; set; }
        public bool Axis12_On { get { return Axis12_On_Obj.Value; } set { Axis12_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis13_On_Obj { get; set; }
        public bool Axis13_On { get { return Axis13_On_Obj.Value; } set { Axis13_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis14_On_Obj { get; set; }
        public bool Axis14_On { get { return Axis14_On_Obj.Value; } set { Axis14_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis15_On_Obj { get; set; }
        public bool Axis15_On { get { return Axis15_On_Obj.Value; } set { Axis15_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis16_On_Obj { get; set; }
        public bool Axis16_On { get { return Axis16_On_Obj.Value; } set { Axis16_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis17_On_Obj { get; set; }
        public bool Axis17_On { get { return Axis17_On_Obj.Value; } set { Axis17_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis18_On_Obj { get; set; }
        /// <summary>
        /// Reading Axis18_On while Axis18_On_Obj is null throws NullReferenceException, the same as
        /// every other accessor here, so it must not be read before the port objects are set up.
        /// </summary>
        public bool Axis18_On { get { return Axis18_On_Obj.Value; } set { Axis18_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis19_On_Obj { get; set; }
        public bool Axis19_On { get { return Axis19_On_Obj.Value; } set { Axis19_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis20_On_Obj { get; set; }
        public bool Axis20_On { get { return Axis20_On_Obj.Value; } set { Axis20_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis21_On_Obj { get; set; }
        public bool Axis21_On { get { return Axis21_On_Obj.Value; } set { Axis21_On_Obj.Value = value; } }
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis22_On_Obj { get; set; }
        /// <summary>
        /// Axis22_On = false writes false to Axis22_On_Obj.Value before the setter returns. The
        /// setter adds no delay and does not read the value back to confirm it.
        /// </summary>
        public bool Axis22_On { get { return Axis22_On_Obj.Value; } set { Axis22_On_Obj.Value = value; } }
        /// <summary>
        /// Axis23_On_Obj closes the On range at index 23 and carries the same BitPortAttr flags as
        /// the other On ports.
        /// </summary>
        [BitPortAttr(Advance = false, Invert = false, Pulse = false, IsVisibility = true)]
        public OutBitPort Axis23_On_Obj { get; set; }
        #endregion
    }
}
