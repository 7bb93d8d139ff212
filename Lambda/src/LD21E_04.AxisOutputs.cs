
/*
 * Exposes a motion controller's digital output bits as pairs of members: an OutBitPort property
 * holds the port object, and for most ports a bool property with the same name minus "_Obj"
 * forwards every read and write to that port's Value. The outputs fall into four groups: per-axis
 * On signals, per-axis alarm resets (轴 0 to 31), per-axis hold enables (轴 0 to 31) and reserved
 * general outputs FOut0 onward. No logic runs here beyond that forwarding, so the behaviour of
 * OutBitPort.Value is exactly what a caller of a bool wrapper gets. The port properties have
 * public setters. They must be assigned before any wrapper is used, and reassigning one redirects
 * its wrapper at once.
 */
namespace Bravevia.MotionControl
{
    public partial class LD21E_04 : Controller
    {
        #region 轴On信号
        /// <summary>
        /// 23轴On信号
        /// </summary>
        public bool Axis23_On
        {
            // Reads Axis23_On_Obj.Value on every call. The wrapper keeps no field of its own, so
            // it reports the port's current state, including changes made through the port object
            // directly rather than through this property.
            get { return Axis23_On_Obj.Value; }
            // Writes straight through to the port without comparing against the old value.
            // Assigning true twice in a row therefore calls the port's Value setter twice.
            set { Axis23_On_Obj.Value = value; }
        }

        /// <summary>
        /// 24轴On信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_On_Obj { get; set; }
        /// <summary>
        /// 24轴On信号
        /// </summary>
        public bool Axis24_On
        {
            // Axis24_On and Axis24_On_Obj reach the same object. After Axis24_On_Obj.Value = true,
            // reading Axis24_On returns whatever that port's Value getter now yields, with no copy
            // in between.
            get { return Axis24_On_Obj.Value; }
            // If Axis24_On_Obj has not been assigned, this line throws NullReferenceException when
            // it dereferences the port. The port object must be set before the wrapper is written.
            set { Axis24_On_Obj.Value = value; }
        }

        /// <summary>
        /// 25轴On信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_On_Obj { get; set; }
        /// <summary>
        /// 25轴On信号
        /// </summary>
        public bool Axis25_On
        {
            // Axis25_On_Obj has a public setter. Swapping in a different port object makes this
            // getter read the new object from the next call onward, and the old object is no
            // longer reached through Axis25_On.
            get { return Axis25_On_Obj.Value; }
            // A bool has only two values, so no range check applies. The value passed in goes to
            // the port exactly as given.
            set { Axis25_On_Obj.Value = value; }
        }

        /// <summary>
        /// 26轴On信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_On_Obj { get; set; }
        /// <summary>
        /// 26轴On信号
        /// </summary>
        public bool Axis26_On
        {
            // The number in the wrapper's name must match the port it uses: Axis26_On reads
            // Axis26_On_Obj. A copied block left pointing at Axis25_On_Obj would report axis 25's
            // bit under axis 26's name, and nothing here would catch it.
            get { return Axis26_On_Obj.Value; }
            // Only the _Obj property carries BitPortAttr. Code that looks for that attribute by
            // reflection finds Axis26_On_Obj, not this bool wrapper.
            set { Axis26_On_Obj.Value = value; }
        }

        /// <summary>
        /// 27轴On信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_On_Obj { get; set; }
        /// <summary>
        /// 27轴On信号
        /// </summary>
        public bool Axis27_On
        {
            // Reading is a property access, not a cached snapshot. Two reads of Axis27_On
            // separated by a write to Axis27_On_Obj.Value can return different results.
            get { return Axis27_On_Obj.Value; }
            // The setter returns nothing and reports nothing. Whether the value reaches any device
            // depends entirely on what OutBitPort.Value's setter does.
            set { Axis27_On_Obj.Value = value; }
        }

        /// <summary>
        /// 28轴On信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_On_Obj { get; set; }
        /// <summary>
        /// 28轴On信号
        /// </summary>
        public bool Axis28_On
        {
            // Same forwarding as the other On wrappers: this getter reads Axis28_On_Obj.Value and
            // adds no condition or default of its own.
            get { return Axis28_On_Obj.Value; }
            // If Axis28_On_Obj is null, this write throws before anything is stored, because the
            // wrapper has no fallback field.
            set { Axis28_On_Obj.Value = value; }
        }

        /// <summary>
        /// 29轴On信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_On_Obj { get; set; }
        /// <summary>
        /// 29轴On信号
        /// </summary>
        public bool Axis29_On
        {
            // Reads the port belonging to axis 29. Its On bit is independent of the neighbouring
            // axes unless two _Obj properties were assigned the same object.
            get { return Axis29_On_Obj.Value; }
            // Assigning Axis29_On = false forwards false directly. The setter does not skip the
            // write when the port already holds false.
            set { Axis29_On_Obj.Value = value; }
        }

        /// <summary>
        /// 30轴On信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_On_Obj { get; set; }
        /// <summary>
        /// 30轴On信号
        /// </summary>
        public bool Axis30_On
        {
            // Returns Axis30_On_Obj.Value as-is. The getter has no side effect of its own beyond
            // whatever that port getter performs.
            get { return Axis30_On_Obj.Value; }
            // Axis30_On_Obj is reached again on every set, so replacing the port object between
            // two writes sends the second write to the new object.
            set { Axis30_On_Obj.Value = value; }
        }


        /// <summary>
        /// 31轴On信号
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_On_Obj { get; set; }
        /// <summary>
        /// 31轴On信号
        /// </summary>
        public bool Axis31_On
        {
            // Axis31_On is the last On wrapper in this block. Like the others, it is a thin view
            // over Axis31_On_Obj.Value with no state held in this class.
            get { return Axis31_On_Obj.Value; }
            // Writes to the axis 31 port. A caller that must set several axes together has to
            // write each wrapper in turn, since this class offers no grouped write.
            set { Axis31_On_Obj.Value = value; }
        }
        #endregion

        #region 报警复位
        /// <summary>
        /// 00轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 00轴 报警复位
        /// </summary>
        public bool Axis0_AlarmReset
        {
            // The doc comment writes axis 0 as "00轴", while the names use Axis0. This getter reads
            // Axis0_AlarmReset_Obj.Value, and the alarm-reset block has one such pair for each
            // axis from 0 to 31.
            get { return Axis0_AlarmReset_Obj.Value; }
            // Nothing in this class writes false back after a true is assigned. The bit stays at
            // what the port holds until something writes it again.
            set { Axis0_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 01轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 01轴 报警复位
        /// </summary>
        public bool Axis1_AlarmReset
        {
            // Axis1_AlarmReset and Axis1_HoldEnable are backed by separate properties. Writing one
            // changes the other only if both were assigned the same port object.
            get { return Axis1_AlarmReset_Obj.Value; }
            // Forwards the value to Axis1_AlarmReset_Obj with no check on the axis's other
            // outputs. The order in which a caller sets alarm reset, hold enable or On is entirely
            // up to that caller.
            set { Axis1_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 02轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 02轴 报警复位
        /// </summary>
        public bool Axis2_AlarmReset
        {
            // Returns the axis 2 alarm-reset port's Value each time it is read. The result is
            // never stored in this class.
            get { return Axis2_AlarmReset_Obj.Value; }
            // If Axis2_AlarmReset_Obj is null, the assignment throws NullReferenceException.
            set { Axis2_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 03轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 03轴 报警复位
        /// </summary>
        public bool Axis3_AlarmReset
        {
            // Reads Axis3_AlarmReset_Obj. When copying this block for a new axis, both the _Obj
            // name and the name used here must change together.
            get { return Axis3_AlarmReset_Obj.Value; }
            // Each call invokes the port's setter, even when the value is unchanged.
            set { Axis3_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 04轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 04轴 报警复位
        /// </summary>
        public bool Axis4_AlarmReset
        {
            // Axis 4's alarm-reset bit, read live from its port object.
            get { return Axis4_AlarmReset_Obj.Value; }
            // Example: Axis4_AlarmReset = true and then Axis4_AlarmReset = false make two separate
            // calls to Axis4_AlarmReset_Obj.Value, in that order.
            set { Axis4_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 05轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 05轴 报警复位
        /// </summary>
        public bool Axis5_AlarmReset
        {
            get { return Axis5_AlarmReset_Obj.Value; }
            set { Axis5_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 06轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 06轴 报警复位
        /// </summary>
        public bool Axis6_AlarmReset
        {
            // Axis 6 follows the same pattern. The getter has no null check, so an unassigned port
            // surfaces as an exception here rather than as false.
            get { return Axis6_AlarmReset_Obj.Value; }
            set { Axis6_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 07轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 07轴 报警复位
        /// </summary>
        public bool Axis7_AlarmReset
        {
            get { return Axis7_AlarmReset_Obj.Value; }
            set { Axis7_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 08轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 08轴 报警复位
        /// </summary>
        public bool Axis8_AlarmReset
        {
            // Reads the axis 8 port. Its value does not depend on axis 7 or axis 9 unless those
            // properties share the same port object.
            get { return Axis8_AlarmReset_Obj.Value; }
            set { Axis8_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 09轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 09轴 报警复位
        /// </summary>
        public bool Axis9_AlarmReset
        {
            get { return Axis9_AlarmReset_Obj.Value; }
            // A single assignment with no batching: the port sees the new value as soon as this
            // setter runs.
            set { Axis9_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 10轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 10轴 报警复位
        /// </summary>
        public bool Axis10_AlarmReset
        {
            get { return Axis10_AlarmReset_Obj.Value; }
            // Axis 10 onward use two-digit numbers in both names and doc comments, so Axis10
            // matches "10轴" directly.
            set { Axis10_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 11轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 11轴 报警复位
        /// </summary>
        public bool Axis11_AlarmReset
        {
            get { return Axis11_AlarmReset_Obj.Value; }
            set { Axis11_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 12轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 12轴 报警复位
        /// </summary>
        public bool Axis12_AlarmReset
        {
            // Plain forwarding read of the axis 12 alarm-reset port. Any logging or hardware
            // access would come from OutBitPort, not from this line.
            get { return Axis12_AlarmReset_Obj.Value; }
            set { Axis12_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 13轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 13轴 报警复位
        /// </summary>
        public bool Axis13_AlarmReset
        {
            get { return Axis13_AlarmReset_Obj.Value; }
            set { Axis13_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 14轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 14轴 报警复位
        /// </summary>
        public bool Axis14_AlarmReset
        {
            get { return Axis14_AlarmReset_Obj.Value; }
            // Writing false forwards false. The wrapper does not interpret false as "no change".
            set { Axis14_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 15轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 15轴 报警复位
        /// </summary>
        public bool Axis15_AlarmReset
        {
            get { return Axis15_AlarmReset_Obj.Value; }
            set { Axis15_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 16轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 16轴 报警复位
        /// </summary>
        public bool Axis16_AlarmReset
        {
            get { return Axis16_AlarmReset_Obj.Value; }
            // Axis 16 and axis 17 share no code path. Each has its own port property, and this
            // setter reaches only Axis16_AlarmReset_Obj.
            set { Axis16_AlarmReset_Obj.Value = value; }
        }
        /// <summary>
        /// 17轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 17轴 报警复位
        /// </summary>
        public bool Axis17_AlarmReset
        {
            get { return Axis17_AlarmReset_Obj.Value; }
            set { Axis17_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 18轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 18轴 报警复位
        /// </summary>
        public bool Axis18_AlarmReset
        {
            // Reads Axis18_AlarmReset_Obj.Value. A reassigned port object is used from the next
            // read on.
            get { return Axis18_AlarmReset_Obj.Value; }
            set { Axis18_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 19轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 19轴 报警复位
        /// </summary>
        public bool Axis19_AlarmReset
        {
            get { return Axis19_AlarmReset_Obj.Value; }
            set { Axis19_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 20轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 20轴 报警复位
        /// </summary>
        public bool Axis20_AlarmReset
        {
            get { return Axis20_AlarmReset_Obj.Value; }
            set { Axis20_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 21轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 21轴 报警复位
        /// </summary>
        public bool Axis21_AlarmReset
        {
            get { return Axis21_AlarmReset_Obj.Value; }
            // Axis 21's alarm reset. Because the _Obj setter is public, any code holding the
            // controller can replace the object this wrapper writes to.
            set { Axis21_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 22轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 22轴 报警复位
        /// </summary>
        public bool Axis22_AlarmReset
        {
            get { return Axis22_AlarmReset_Obj.Value; }
            set { Axis22_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 23轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 23轴 报警复位
        /// </summary>
        public bool Axis23_AlarmReset
        {
            get { return Axis23_AlarmReset_Obj.Value; }
            // Forwards to axis 23's alarm-reset port. Axis23_On and Axis23_HoldEnable use
            // different port properties and are not affected.
            set { Axis23_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 24轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 24轴 报警复位
        /// </summary>
        public bool Axis24_AlarmReset
        {
            get { return Axis24_AlarmReset_Obj.Value; }
            set { Axis24_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 25轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 25轴 报警复位
        /// </summary>
        public bool Axis25_AlarmReset
        {
            get { return Axis25_AlarmReset_Obj.Value; }
            set { Axis25_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 26轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 26轴 报警复位
        /// </summary>
        public bool Axis26_AlarmReset
        {
            get { return Axis26_AlarmReset_Obj.Value; }
            // Each write goes to Axis26_AlarmReset_Obj with the caller's value, with no check for
            // repeats or conflicts.
            set { Axis26_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 27轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 27轴 报警复位
        /// </summary>
        public bool Axis27_AlarmReset
        {
            get { return Axis27_AlarmReset_Obj.Value; }
            set { Axis27_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 28轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 28轴 报警复位
        /// </summary>
        public bool Axis28_AlarmReset
        {
            get { return Axis28_AlarmReset_Obj.Value; }
            set { Axis28_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 29轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 29轴 报警复位
        /// </summary>
        public bool Axis29_AlarmReset
        {
            get { return Axis29_AlarmReset_Obj.Value; }
            // Reads axis 29's alarm-reset port live, matching the other wrappers in this region.
            set { Axis29_AlarmReset_Obj.Value = value; }
        }

        /// <summary>
        /// 30轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 30轴 报警复位
        /// </summary>
        public bool Axis30_AlarmReset
        {
            get { return Axis30_AlarmReset_Obj.Value; }
            set { Axis30_AlarmReset_Obj.Value = value; }
        }


        /// <summary>
        /// 31轴 报警复位
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_AlarmReset_Obj { get; set; }
        /// <summary>
        /// 31轴 报警复位
        /// </summary>
        public bool Axis31_AlarmReset
        {
            // Axis31_AlarmReset closes the alarm-reset block. A read returns
            // Axis31_AlarmReset_Obj.Value unchanged.
            get { return Axis31_AlarmReset_Obj.Value; }
            // If this block is extended past axis 31, each new wrapper needs a matching _Obj
            // property, or the added line fails to compile.
            set { Axis31_AlarmReset_Obj.Value = value; }
        }

        #endregion

        #region 保持使能
        /// <summary>
        /// 00轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis0_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 00轴 保持使能
        /// </summary>
        public bool Axis0_HoldEnable
        {
            // Hold enable for axis 0, read from its own port. It is a separate object from
            // Axis0_AlarmReset_Obj, so the two bits can differ.
            get { return Axis0_HoldEnable_Obj.Value; }
            // Writes the axis 0 hold-enable bit. Like every wrapper here, it leaves timing and
            // sequencing to the caller.
            set { Axis0_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 01轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis1_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 01轴 保持使能
        /// </summary>
        public bool Axis1_HoldEnable
        {
            get { return Axis1_HoldEnable_Obj.Value; }
            set { Axis1_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 02轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis2_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 02轴 保持使能
        /// </summary>
        public bool Axis2_HoldEnable
        {
            get { return Axis2_HoldEnable_Obj.Value; }
            // Axis 2's hold-enable setter. A null Axis2_HoldEnable_Obj makes this throw, so the
            // port objects must be created and assigned before first use.
            set { Axis2_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 03轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis3_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 03轴 保持使能
        /// </summary>
        public bool Axis3_HoldEnable
        {
            get { return Axis3_HoldEnable_Obj.Value; }
            set { Axis3_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 04轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis4_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 04轴 保持使能
        /// </summary>
        public bool Axis4_HoldEnable
        {
            get { return Axis4_HoldEnable_Obj.Value; }
            // Sets axis 4's hold-enable port to exactly the given bool.
            set { Axis4_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 05轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis5_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 05轴 保持使能
        /// </summary>
        public bool Axis5_HoldEnable
        {
            get { return Axis5_HoldEnable_Obj.Value; }
            set { Axis5_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 06轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis6_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 06轴 保持使能
        /// </summary>
        public bool Axis6_HoldEnable
        {
            // Returns the current hold-enable bit for axis 6 by reading the port on every call.
            get { return Axis6_HoldEnable_Obj.Value; }
            set { Axis6_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 07轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis7_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 07轴 保持使能
        /// </summary>
        public bool Axis7_HoldEnable
        {
            get { return Axis7_HoldEnable_Obj.Value; }
            set { Axis7_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 08轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis8_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 08轴 保持使能
        /// </summary>
        public bool Axis8_HoldEnable
        {
            get { return Axis8_HoldEnable_Obj.Value; }
            // Example: setting Axis8_HoldEnable = true writes Axis8_HoldEnable_Obj.Value = true.
            // Axis8_On and Axis8_AlarmReset are not touched.
            set { Axis8_HoldEnable_Obj.Value = value; }
        }


        /// <summary>
        /// 09轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis9_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 09轴 保持使能
        /// </summary>
        public bool Axis9_HoldEnable
        {
            get { return Axis9_HoldEnable_Obj.Value; }
            // Axis 9's hold-enable write goes straight to its port without any check.
            set { Axis9_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 10轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis10_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 10轴 保持使能
        /// </summary>
        public bool Axis10_HoldEnable
        {
            get { return Axis10_HoldEnable_Obj.Value; }
            set { Axis10_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 11轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis11_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 11轴 保持使能
        /// </summary>
        public bool Axis11_HoldEnable
        {
            // Reads Axis11_HoldEnable_Obj.Value. There is no default if the port is missing.
            get { return Axis11_HoldEnable_Obj.Value; }
            set { Axis11_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 12轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis12_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 12轴 保持使能
        /// </summary>
        public bool Axis12_HoldEnable
        {
            get { return Axis12_HoldEnable_Obj.Value; }
            set { Axis12_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 13轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis13_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 13轴 保持使能
        /// </summary>
        public bool Axis13_HoldEnable
        {
            get { return Axis13_HoldEnable_Obj.Value; }
            set { Axis13_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 14轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis14_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 14轴 保持使能
        /// </summary>
        public bool Axis14_HoldEnable
        {
            // Axis 14 hold enable. Replacing Axis14_HoldEnable_Obj changes what this getter reads
            // from the next call.
            get { return Axis14_HoldEnable_Obj.Value; }
            set { Axis14_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 15轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis15_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 15轴 保持使能
        /// </summary>
        public bool Axis15_HoldEnable
        {
            get { return Axis15_HoldEnable_Obj.Value; }
            set { Axis15_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 16轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis16_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 16轴 保持使能
        /// </summary>
        public bool Axis16_HoldEnable
        {
            get { return Axis16_HoldEnable_Obj.Value; }
            // The axis 16 hold-enable setter performs one port write per assignment.
            set { Axis16_HoldEnable_Obj.Value = value; }
        }


        /// <summary>
        /// 17轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis17_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 17轴 保持使能
        /// </summary>
        public bool Axis17_HoldEnable
        {
            get { return Axis17_HoldEnable_Obj.Value; }
            set { Axis17_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 18轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis18_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 18轴 保持使能
        /// </summary>
        public bool Axis18_HoldEnable
        {
            get { return Axis18_HoldEnable_Obj.Value; }
            // Forwards to Axis18_HoldEnable_Obj. When copying a block, the name here must follow
            // the axis number or another axis's bit is driven.
            set { Axis18_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 19轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis19_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 19轴 保持使能
        /// </summary>
        public bool Axis19_HoldEnable
        {
            get { return Axis19_HoldEnable_Obj.Value; }
            set { Axis19_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 20轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis20_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 20轴 保持使能
        /// </summary>
        public bool Axis20_HoldEnable
        {
            get { return Axis20_HoldEnable_Obj.Value; }
            // Writes axis 20's hold-enable port and returns without reading it back, so the caller
            // gets no confirmation that the value took effect.
            set { Axis20_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 21轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis21_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 21轴 保持使能
        /// </summary>
        public bool Axis21_HoldEnable
        {
            get { return Axis21_HoldEnable_Obj.Value; }
            set { Axis21_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 22轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis22_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 22轴 保持使能
        /// </summary>
        public bool Axis22_HoldEnable
        {
            get { return Axis22_HoldEnable_Obj.Value; }
            set { Axis22_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 23轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis23_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 23轴 保持使能
        /// </summary>
        public bool Axis23_HoldEnable
        {
            get { return Axis23_HoldEnable_Obj.Value; }
            // Axis 23 hold enable. It is a separate port from the axis 23 On and alarm-reset
            // outputs.
            set { Axis23_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 24轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis24_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 24轴 保持使能
        /// </summary>
        public bool Axis24_HoldEnable
        {
            get { return Axis24_HoldEnable_Obj.Value; }
            set { Axis24_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 25轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis25_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 25轴 保持使能
        /// </summary>
        public bool Axis25_HoldEnable
        {
            get { return Axis25_HoldEnable_Obj.Value; }
            set { Axis25_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 26轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis26_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 26轴 保持使能
        /// </summary>
        public bool Axis26_HoldEnable
        {
            get { return Axis26_HoldEnable_Obj.Value; }
            // Sends the value to axis 26's hold-enable port as-is.
            set { Axis26_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 27轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis27_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 27轴 保持使能
        /// </summary>
        public bool Axis27_HoldEnable
        {
            get { return Axis27_HoldEnable_Obj.Value; }
            set { Axis27_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 28轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis28_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 28轴 保持使能
        /// </summary>
        public bool Axis28_HoldEnable
        {
            get { return Axis28_HoldEnable_Obj.Value; }
            set { Axis28_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 29轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis29_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 29轴 保持使能
        /// </summary>
        public bool Axis29_HoldEnable
        {
            // Reads axis 29's hold-enable port, like the other wrappers in this region.
            get { return Axis29_HoldEnable_Obj.Value; }
            set { Axis29_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 30轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis30_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 30轴 保持使能
        /// </summary>
        public bool Axis30_HoldEnable
        {
            get { return Axis30_HoldEnable_Obj.Value; }
            set { Axis30_HoldEnable_Obj.Value = value; }
        }

        /// <summary>
        /// 31轴 保持使能
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Axis31_HoldEnable_Obj { get; set; }
        /// <summary>
        /// 31轴 保持使能
        /// </summary>
        public bool Axis31_HoldEnable
        {
            // Axis31_HoldEnable is the last hold-enable wrapper, reading
            // Axis31_HoldEnable_Obj.Value live.
            get { return Axis31_HoldEnable_Obj.Value; }
            // The write goes only to axis 31's hold-enable port.
            set { Axis31_HoldEnable_Obj.Value = value; }
        }

        #endregion

        #region 保留输出
        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut0_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut0
        {
            // FOut0 starts the reserved outputs, whose doc comments all read "保留输出". Its wrapper
            // forwards to FOut0_Obj.Value exactly like the per-axis wrappers.
            get { return FOut0_Obj.Value; }
            // Writing FOut0 sets the port's Value and nothing else. Whether the bit drives
            // anything is decided outside these properties.
            set { FOut0_Obj.Value = value; }
        }


        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut1_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut1
        {
            get { return FOut1_Obj.Value; }
            set { FOut1_Obj.Value = value; }
        }

        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut2_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut2
        {
            // The reserved outputs are numbered FOut0, FOut1 and so on. This one reads FOut2_Obj,
            // and its name and port number must stay aligned.
            get { return FOut2_Obj.Value; }
            set { FOut2_Obj.Value = value; }
        }

        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut3_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut3
        {
            get { return FOut3_Obj.Value; }
            set { FOut3_Obj.Value = value; }
        }

        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut4_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut4
        {
            get { return FOut4_Obj.Value; }
            set { FOut4_Obj.Value = value; }
        }

        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut5_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut5
        {
            // Reads FOut5_Obj.Value on each call, with no stored copy.
            get { return FOut5_Obj.Value; }
            set { FOut5_Obj.Value = value; }
        }

        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut6_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut6
        {
            get { return FOut6_Obj.Value; }
            set { FOut6_Obj.Value = value; }
        }

        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut7_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut7
        {
            get { return FOut7_Obj.Value; }
            set { FOut7_Obj.Value = value; }
        }

        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut8_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut8
        {
            get { return FOut8_Obj.Value; }
            // If FOut8_Obj is null, this assignment throws NullReferenceException.
            set { FOut8_Obj.Value = value; }
        }
        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut9_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut9
        {
            get { return FOut9_Obj.Value; }
            set { FOut9_Obj.Value = value; }
        }

        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut10_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut10
        {
            get { return FOut10_Obj.Value; }
            set { FOut10_Obj.Value = value; }
        }

        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut11_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut11
        {
            get { return FOut11_Obj.Value; }
            // FOut11 forwards to its own port. Writes to other FOut entries do not affect it
            // unless they share an object.
            set { FOut11_Obj.Value = value; }
        }

        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut12_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut12
        {
            get { return FOut12_Obj.Value; }
            set { FOut12_Obj.Value = value; }
        }

        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut13_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut13
        {
            get { return FOut13_Obj.Value; }
            set { FOut13_Obj.Value = value; }
        }


        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut14_Obj { get; set; }
        /// <summary>
        /// 保留输出
        /// </summary>
        public bool FOut14
        {
            // FOut14 is read live from FOut14_Obj.Value, as with every other wrapper in this
            // class.
            get { return FOut14_Obj.Value; }
            // Writes the value to FOut14_Obj, again with no comparison, caching or read-back.
            set { FOut14_Obj.Value = value; }
        }
        /// <summary>
        /// 保留输出
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut15_Obj { get; set; }

        #endregion



    }
}
