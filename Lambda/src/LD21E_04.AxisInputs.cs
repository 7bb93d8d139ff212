
/*
 * Exposes a block of digital inputs on the LD21E_04 controller as read-only boolean properties,
 * each backed by a public InBitPort object whose name adds _Obj to the bool's name. Each bool
 * getter returns its port's Value at the moment of the call, so this file caches nothing and a
 * read reflects whatever InBitPort.Value reports then. The port objects carry BitPortAttr metadata
 * and have private setters, so only code inside the class can assign them, and the bools can only
 * be read once that has happened. The inputs fall into groups: zero signals for high-numbered
 * axes, handwheel ratio and axis-select bits, per-axis hold-state bits and numbered body-side
 * inputs.
 */
namespace Bravevia.MotionControl
{
    public partial class LD21E_04 : Controller
    {
        #region Axis26_Zero      轴零点信号
        /// <summary>
        /// Reading Axis26_Zero forwards to Axis26_Zero_Obj.Value on every get; the private setter
        /// has an empty body, so any assignment made inside the class is silently dropped and the
        /// bool cannot drift away from its port.
        /// </summary>
        public bool Axis26_Zero { get { return Axis26_Zero_Obj.Value; } private set { } }
        #endregion

        #region Axis27_Zero      轴零点信号
        /// <summary>
        /// The getter dereferences Axis27_Zero_Obj with no null check, so reading Axis27_Zero
        /// before that port object has been assigned throws NullReferenceException rather than
        /// returning false.
        /// </summary>
        public bool Axis27_Zero { get { return Axis27_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// Zero-signal ports pass false for all three positional BitPortAttr arguments and set
        /// IsVisibility to true; the handwheel groups further down differ only in the second
        /// argument, which they set to true.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_Zero_Obj { get; private set; }
        #endregion

        #region Axis28_Zero      轴零点信号
        /// <summary>
        /// Example: if Axis28_Zero_Obj.Value reports true, Axis28_Zero returns true; no inversion,
        /// debounce or latch sits in between, so the bool mirrors the port exactly.
        /// </summary>
        public bool Axis28_Zero { get { return Axis28_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// Public get with private set lets outside code reach the port object itself, but only
        /// code in this class can replace the reference the bool reads through.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_Zero_Obj { get; private set; }
        #endregion

        #region Axis29_Zero      轴零点信号
        /// <summary>
        /// The getter names its port directly, so the bool and its _Obj partner must be renamed
        /// together; renaming only one of them breaks the read.
        /// </summary>
        public bool Axis29_Zero { get { return Axis29_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// Same attribute values as the other zero-signal ports, so axes 27 through 31 are all
        /// described identically.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_Zero_Obj { get; private set; }
        #endregion

        #region Axis30_Zero      轴零点信号
        /// <summary>
        /// Axis30_Zero keeps no state of its own; two reads in a row each call
        /// Axis30_Zero_Obj.Value and return whatever it reports at that moment.
        /// </summary>
        public bool Axis30_Zero { get { return Axis30_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// Declared with the same public-read, private-write pattern as every other port object in
        /// this file.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_Zero_Obj { get; private set; }
        #endregion

        #region Axis31_Zero      轴零点信号
        /// <summary>
        /// Last bool of the zero-signal group, which in this file covers axes 26 through 31.
        /// </summary>
        public bool Axis31_Zero { get { return Axis31_Zero_Obj.Value; } private set { } }

        /// <summary>
        /// Final zero-signal port; the groups that follow switch to handwheel inputs with a
        /// different second BitPortAttr argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_Zero_Obj { get; private set; }
        #endregion

        #region Handwheel_Ratio0    手轮轴倍率0 
        /// <summary>
        /// The eight ratio inputs, numbered 0 through 7, are exposed as separate bools; nothing in
        /// this file packs them into a single number, so a caller needing a combined ratio has to
        /// read and combine them itself.
        /// </summary>
        public bool Handwheel_Ratio0 { get { return Handwheel_Ratio0_Obj.Value; } private set { } }

        /// <summary>
        /// True in the second BitPortAttr position sets this port apart from the zero, hold-state
        /// and FIn ports, which pass false there; all sixteen handwheel ports, ratio and
        /// axis-select alike, share this setting.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio0_Obj { get; private set; }
        #endregion

        #region Handwheel_Ratio1    手轮轴倍率1 
        /// <summary>
        /// Ratio bit 1 reads through to its own port only; reading it does not touch or refresh bit
        /// 0 or any other ratio bit.
        /// </summary>
        public bool Handwheel_Ratio1 { get { return Handwheel_Ratio1_Obj.Value; } private set { } }

        /// <summary>
        /// Attribute arguments match the other ratio ports, so the ratio group stays uniform.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio1_Obj { get; private set; }
        #endregion

        #region Handwheel_Ratio2    手轮轴倍率2 
        /// <summary>
        /// Reading ratio bits 0 to 7 one after another performs eight separate Value reads, so the
        /// set a caller assembles reflects eight moments rather than one snapshot.
        /// </summary>
        public bool Handwheel_Ratio2 { get { return Handwheel_Ratio2_Obj.Value; } private set { } }

        /// <summary>
        /// Like its neighbours, this port can only be assigned from within the class, so the
        /// Handwheel_Ratio2 getter depends on that assignment having run.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio2_Obj { get; private set; }
        #endregion

        #region Handwheel_Ratio3    手轮轴倍率3 
        /// <summary>
        /// With an empty setter and no backing field, Handwheel_Ratio3 has no value of its own;
        /// Handwheel_Ratio3_Obj is its only source.
        /// </summary>
        public bool Handwheel_Ratio3 { get { return Handwheel_Ratio3_Obj.Value; } private set { } }

        /// <summary>
        /// Same second-argument true setting as the rest of the handwheel ratio group.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio3_Obj { get; private set; }
        #endregion

        #region Handwheel_Ratio4    手轮轴倍率4 
        /// <summary>
        /// Ratio bit 4 follows the same read-through rule; it throws NullReferenceException if
        /// Handwheel_Ratio4_Obj is still null when read.
        /// </summary>
        public bool Handwheel_Ratio4 { get { return Handwheel_Ratio4_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio4_Obj { get; private set; }
        #endregion

        #region Handwheel_Ratio5    手轮轴倍率5 
        /// <summary>
        /// Example: with Handwheel_Ratio5_Obj.Value false, Handwheel_Ratio5 returns false; the bool
        /// adds no logic of its own.
        /// </summary>
        public bool Handwheel_Ratio5 { get { return Handwheel_Ratio5_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio5_Obj { get; private set; }
        #endregion

        #region Handwheel_Ratio6    手轮轴倍率6 
        /// <summary>
        /// Ratio bit 6 mirrors its port with no transformation.
        /// </summary>
        public bool Handwheel_Ratio6 { get { return Handwheel_Ratio6_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio6_Obj { get; private set; }
        #endregion

        #region Handwheel_Ratio7    手轮轴倍率7 
        /// <summary>
        /// Bit 7 is the highest-numbered ratio input declared here.
        /// </summary>
        public bool Handwheel_Ratio7 { get { return Handwheel_Ratio7_Obj.Value; } private set { } }

        /// <summary>
        /// Closes the ratio group; the axis-select ports below use the same attribute arguments.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Ratio7_Obj { get; private set; }
        #endregion

        #region Handwheel_Axis0    手轮轴轴选0 
        /// <summary>
        /// Axis-select inputs mirror the ratio group: eight bools numbered 0 through 7, each
        /// reading its own port, with no logic here that decodes them into an axis number.
        /// </summary>
        public bool Handwheel_Axis0 { get { return Handwheel_Axis0_Obj.Value; } private set { } }

        /// <summary>
        /// Axis-select ports pass false, true, false to BitPortAttr and set IsVisibility, identical
        /// to the ratio ports.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis0_Obj { get; private set; }
        #endregion

        #region Handwheel_Axis1    手轮轴轴选1 
        /// <summary>
        /// Axis-select bit 1 is read independently of bit 0; a caller reading several bits gets one
        /// Value read per property access.
        /// </summary>
        public bool Handwheel_Axis1 { get { return Handwheel_Axis1_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis1_Obj { get; private set; }
        #endregion

        #region Handwheel_Axis2    手轮轴轴选2 
        /// <summary>
        /// Returns Handwheel_Axis2_Obj.Value unchanged at the moment of the call.
        /// </summary>
        public bool Handwheel_Axis2 { get { return Handwheel_Axis2_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis2_Obj { get; private set; }
        #endregion

        #region Handwheel_Axis3    手轮轴轴选3 
        /// <summary>
        /// The empty private setter means assigning Handwheel_Axis3 inside the class has no effect;
        /// change the port's state instead.
        /// </summary>
        public bool Handwheel_Axis3 { get { return Handwheel_Axis3_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis3_Obj { get; private set; }
        #endregion

        #region Handwheel_Axis4    手轮轴轴选4 
        /// <summary>
        /// Same read-through getter as the other axis-select bits.
        /// </summary>
        public bool Handwheel_Axis4 { get { return Handwheel_Axis4_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis4_Obj { get; private set; }
        #endregion

        #region Handwheel_Axis5    手轮轴轴选5 
        /// <summary>
        /// Reading this bool before Handwheel_Axis5_Obj is assigned throws NullReferenceException.
        /// </summary>
        public bool Handwheel_Axis5 { get { return Handwheel_Axis5_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis5_Obj { get; private set; }
        #endregion

        #region Handwheel_Axis6    手轮轴轴选6 
        /// <summary>
        /// Axis-select bit 6 mirrors its port exactly.
        /// </summary>
        public bool Handwheel_Axis6 { get { return Handwheel_Axis6_Obj.Value; } private set { } }

        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis6_Obj { get; private set; }
        #endregion

        #region Handwheel_Axis7    手轮轴轴选7 
        /// <summary>
        /// Highest-numbered axis-select input; with it the sixteen handwheel bools end.
        /// </summary>
        public bool Handwheel_Axis7 { get { return Handwheel_Axis7_Obj.Value; } private set { } }

        /// <summary>
        /// Last port with true as the second BitPortAttr argument in this file.
        /// </summary>
        [BitPortAttr(false, true, false, IsVisibility = true)]
        public InBitPort Handwheel_Axis7_Obj { get; private set; }
        #endregion

        #region Axis0_HoldState      轴保持到位
        /// <summary>
        /// Hold-state bools cover axes 0 through 31, thirty-two in all, and each returns the
        /// current Value of the port carrying the same axis number.
        /// </summary>
        public bool Axis0_HoldState { get { return Axis0_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// Hold-state ports return to false in all three positional BitPortAttr arguments, matching
        /// the zero-signal and FIn ports.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis0_HoldState_Obj { get; private set; }
        #endregion

        #region Axis1_HoldState      轴保持到位
        /// <summary>
        /// The axis number in the name is the only link between this bool and Axis1_HoldState_Obj;
        /// keep the two names in step when renumbering.
        /// </summary>
        public bool Axis1_HoldState { get { return Axis1_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis1_HoldState_Obj { get; private set; }
        #endregion

        #region Axis2_HoldState      轴保持到位
        public bool Axis2_HoldState { get { return Axis2_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis2_HoldState_Obj { get; private set; }
        #endregion

        #region Axis3_HoldState      轴保持到位
        /// <summary>
        /// Example: if Axis3_HoldState_Obj.Value reports true, Axis3_HoldState returns true on that
        /// read; a later read may differ if the port does.
        /// </summary>
        public bool Axis3_HoldState { get { return Axis3_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis3_HoldState_Obj { get; private set; }
        #endregion

        #region Axis4_HoldState      轴保持到位
        public bool Axis4_HoldState { get { return Axis4_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis4_HoldState_Obj { get; private set; }
        #endregion

        #region Axis5_HoldState      轴保持到位
        public bool Axis5_HoldState { get { return Axis5_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis5_HoldState_Obj { get; private set; }
        #endregion

        #region Axis6_HoldState      轴保持到位
        /// <summary>
        /// Axis 6 hold state follows the same pattern; the bool stores nothing.
        /// </summary>
        public bool Axis6_HoldState { get { return Axis6_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis6_HoldState_Obj { get; private set; }
        #endregion

        #region Axis7_HoldState      轴保持到位
        public bool Axis7_HoldState { get { return Axis7_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis7_HoldState_Obj { get; private set; }
        #endregion

        #region Axis8_HoldState      轴保持到位
        public bool Axis8_HoldState { get { return Axis8_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis8_HoldState_Obj { get; private set; }
        #endregion

        #region Axis9_HoldState      轴保持到位
        public bool Axis9_HoldState { get { return Axis9_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis9_HoldState_Obj { get; private set; }
        #endregion

        #region Axis10_HoldState      轴保持到位
        /// <summary>
        /// From axis 10 onward the pattern is unchanged; only the number in the names differs.
        /// </summary>
        public bool Axis10_HoldState { get { return Axis10_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis10_HoldState_Obj { get; private set; }
        #endregion

        #region Axis11_HoldState      轴保持到位
        public bool Axis11_HoldState { get { return Axis11_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis11_HoldState_Obj { get; private set; }
        #endregion

        #region Axis12_HoldState      轴保持到位
        public bool Axis12_HoldState { get { return Axis12_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis12_HoldState_Obj { get; private set; }
        #endregion

        #region Axis13_HoldState      轴保持到位
        public bool Axis13_HoldState { get { return Axis13_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis13_HoldState_Obj { get; private set; }
        #endregion

        #region Axis14_HoldState      轴保持到位
        /// <summary>
        /// Throws NullReferenceException if Axis14_HoldState_Obj has not been assigned when this is
        /// read.
        /// </summary>
        public bool Axis14_HoldState { get { return Axis14_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis14_HoldState_Obj { get; private set; }
        #endregion

        #region Axis15_HoldState      轴保持到位
        public bool Axis15_HoldState { get { return Axis15_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis15_HoldState_Obj { get; private set; }
        #endregion

        #region Axis16_HoldState      轴保持到位
        public bool Axis16_HoldState { get { return Axis16_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis16_HoldState_Obj { get; private set; }
        #endregion

        #region Axis17_HoldState      轴保持到位
        public bool Axis17_HoldState { get { return Axis17_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis17_HoldState_Obj { get; private set; }
        #endregion

        #region Axis18_HoldState      轴保持到位
        /// <summary>
        /// Axis 18 hold state reads straight through to its port.
        /// </summary>
        public bool Axis18_HoldState { get { return Axis18_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis18_HoldState_Obj { get; private set; }
        #endregion

        #region Axis19_HoldState      轴保持到位
        public bool Axis19_HoldState { get { return Axis19_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis19_HoldState_Obj { get; private set; }
        #endregion

        #region Axis20_HoldState      轴保持到位
        public bool Axis20_HoldState { get { return Axis20_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis20_HoldState_Obj { get; private set; }
        #endregion

        #region Axis21_HoldState      轴保持到位
        public bool Axis21_HoldState { get { return Axis21_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis21_HoldState_Obj { get; private set; }
        #endregion

        #region Axis22_HoldState      轴保持到位
        /// <summary>
        /// Checking several axes means one Value read per property, so the results are not taken as
        /// one snapshot.
        /// </summary>
        public bool Axis22_HoldState { get { return Axis22_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis22_HoldState_Obj { get; private set; }
        #endregion

        #region Axis23_HoldState      轴保持到位
        public bool Axis23_HoldState { get { return Axis23_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis23_HoldState_Obj { get; private set; }
        #endregion

        #region Axis24_HoldState      轴保持到位
        public bool Axis24_HoldState { get { return Axis24_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis24_HoldState_Obj { get; private set; }
        #endregion

        #region Axis25_HoldState      轴保持到位
        public bool Axis25_HoldState { get { return Axis25_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis25_HoldState_Obj { get; private set; }
        #endregion

        #region Axis26_HoldState      轴保持到位
        /// <summary>
        /// Axes 26 through 31 have both a zero-signal bool and a hold-state bool in this file; the
        /// two are read from separate ports.
        /// </summary>
        public bool Axis26_HoldState { get { return Axis26_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis26_HoldState_Obj { get; private set; }
        #endregion

        #region Axis27_HoldState      轴保持到位
        public bool Axis27_HoldState { get { return Axis27_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis27_HoldState_Obj { get; private set; }
        #endregion

        #region Axis28_HoldState      轴保持到位
        public bool Axis28_HoldState { get { return Axis28_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis28_HoldState_Obj { get; private set; }
        #endregion

        #region Axis29_HoldState      轴保持到位
        public bool Axis29_HoldState { get { return Axis29_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis29_HoldState_Obj { get; private set; }
        #endregion

        #region Axis30_HoldState      轴保持到位
        /// <summary>
        /// Axis 30 hold state; same getter shape as the zero signal for axis 30 above but backed by
        /// a different port.
        /// </summary>
        public bool Axis30_HoldState { get { return Axis30_HoldState_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis30_HoldState_Obj { get; private set; }
        #endregion

        #region Axis31_HoldState      轴保持到位
        /// <summary>
        /// Last hold-state bool, axis 31, the highest axis number in this file.
        /// </summary>
        public bool Axis31_HoldState { get { return Axis31_HoldState_Obj.Value; } private set { } }

        /// <summary>
        /// Closes the hold-state group; the FIn ports that follow use the same attribute arguments.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort Axis31_HoldState_Obj { get; private set; }
        #endregion

        #region FIn0      本体侧IO输入 0
        /// <summary>
        /// FIn inputs are numbered 0 through 61, sixty-two bools, each a direct read of its
        /// matching FIn port object with nothing added.
        /// </summary>
        public bool FIn0 { get { return FIn0_Obj.Value; } private set { } }

        /// <summary>
        /// FIn ports pass false in all three positional BitPortAttr arguments and set IsVisibility,
        /// as the hold-state ports do.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn0_Obj { get; private set; }
        #endregion

        #region FIn1      本体侧IO输入 1
        /// <summary>
        /// Reads FIn1_Obj.Value at call time; assignments to FIn1 itself are discarded by the empty
        /// setter.
        /// </summary>
        public bool FIn1 { get { return FIn1_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn1_Obj { get; private set; }
        #endregion

        #region FIn2      本体侧IO输入 2
        public bool FIn2 { get { return FIn2_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn2_Obj { get; private set; }
        #endregion

        #region FIn3      本体侧IO输入 3
        public bool FIn3 { get { return FIn3_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn3_Obj { get; private set; }
        #endregion

        #region FIn4      本体侧IO输入 4
        public bool FIn4 { get { return FIn4_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn4_Obj { get; private set; }
        #endregion

        #region FIn5      本体侧IO输入 5
        public bool FIn5 { get { return FIn5_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn5_Obj { get; private set; }
        #endregion

        #region FIn6      本体侧IO输入 6
        /// <summary>
        /// Example: polling FIn0 through FIn61 in a loop costs sixty-two separate Value reads, one
        /// per property access.
        /// </summary>
        public bool FIn6 { get { return FIn6_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn6_Obj { get; private set; }
        #endregion

        #region FIn7      本体侧IO输入 7
        public bool FIn7 { get { return FIn7_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn7_Obj { get; private set; }
        #endregion

        #region FIn8      本体侧IO输入 8
        public bool FIn8 { get { return FIn8_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn8_Obj { get; private set; }
        #endregion

        #region FIn9      本体侧IO输入 9
        public bool FIn9 { get { return FIn9_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn9_Obj { get; private set; }
        #endregion

        #region FIn10      本体侧IO输入 10
        public bool FIn10 { get { return FIn10_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn10_Obj { get; private set; }
        #endregion

        #region FIn11      本体侧IO输入 11
        public bool FIn11 { get { return FIn11_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn11_Obj { get; private set; }
        #endregion

        #region FIn12      本体侧IO输入 12
        /// <summary>
        /// The number in the name ties this bool to FIn12_Obj; renaming either side means renaming
        /// the other.
        /// </summary>
        public bool FIn12 { get { return FIn12_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn12_Obj { get; private set; }
        #endregion

        #region FIn13      本体侧IO输入 13
        public bool FIn13 { get { return FIn13_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn13_Obj { get; private set; }
        #endregion

        #region FIn14      本体侧IO输入 14
        public bool FIn14 { get { return FIn14_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn14_Obj { get; private set; }
        #endregion

        #region FIn15      本体侧IO输入 15
        public bool FIn15 { get { return FIn15_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn15_Obj { get; private set; }
        #endregion

        #region FIn16      本体侧IO输入 16
        public bool FIn16 { get { return FIn16_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn16_Obj { get; private set; }
        #endregion

        #region FIn17      本体侧IO输入 17
        public bool FIn17 { get { return FIn17_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn17_Obj { get; private set; }
        #endregion

        #region FIn18      本体侧IO输入 18
        /// <summary>
        /// Reading FIn18 before FIn18_Obj is assigned throws NullReferenceException.
        /// </summary>
        public bool FIn18 { get { return FIn18_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn18_Obj { get; private set; }
        #endregion

        #region FIn19      本体侧IO输入 19
        public bool FIn19 { get { return FIn19_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn19_Obj { get; private set; }
        #endregion

        #region FIn20      本体侧IO输入 20
        public bool FIn20 { get { return FIn20_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn20_Obj { get; private set; }
        #endregion

        #region FIn21      本体侧IO输入 21
        public bool FIn21 { get { return FIn21_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn21_Obj { get; private set; }
        #endregion

        #region FIn22      本体侧IO输入 22
        public bool FIn22 { get { return FIn22_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn22_Obj { get; private set; }
        #endregion

        #region FIn23      本体侧IO输入 23
        public bool FIn23 { get { return FIn23_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn23_Obj { get; private set; }
        #endregion

        #region FIn24      本体侧IO输入 24
        /// <summary>
        /// FIn24 mirrors its port with no inversion or filtering.
        /// </summary>
        public bool FIn24 { get { return FIn24_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn24_Obj { get; private set; }
        #endregion

        #region FIn25      本体侧IO输入 25
        public bool FIn25 { get { return FIn25_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn25_Obj { get; private set; }
        #endregion

        #region FIn26      本体侧IO输入 26
        public bool FIn26 { get { return FIn26_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn26_Obj { get; private set; }
        #endregion

        #region FIn27      本体侧IO输入 27
        public bool FIn27 { get { return FIn27_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn27_Obj { get; private set; }
        #endregion

        #region FIn28      本体侧IO输入 28
        public bool FIn28 { get { return FIn28_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn28_Obj { get; private set; }
        #endregion

        #region FIn29      本体侧IO输入 29
        public bool FIn29 { get { return FIn29_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn29_Obj { get; private set; }
        #endregion

        #region FIn30      本体侧IO输入 30
        public bool FIn30 { get { return FIn30_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn30_Obj { get; private set; }
        #endregion

        #region FIn31      本体侧IO输入 31
        /// <summary>
        /// FIn31 reads straight from its own port, unaffected by any other input.
        /// </summary>
        public bool FIn31 { get { return FIn31_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn31_Obj { get; private set; }
        #endregion

        #region FIn32      本体侧IO输入 32
        /// <summary>
        /// Numbering continues past 31 with the same pattern; FIn32 has no special handling.
        /// </summary>
        public bool FIn32 { get { return FIn32_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn32_Obj { get; private set; }
        #endregion

        #region FIn33      本体侧IO输入 33
        public bool FIn33 { get { return FIn33_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn33_Obj { get; private set; }
        #endregion

        #region FIn34      本体侧IO输入 34
        public bool FIn34 { get { return FIn34_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn34_Obj { get; private set; }
        #endregion

        #region FIn35      本体侧IO输入 35
        public bool FIn35 { get { return FIn35_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn35_Obj { get; private set; }
        #endregion

        #region FIn36      本体侧IO输入 36
        public bool FIn36 { get { return FIn36_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn36_Obj { get; private set; }
        #endregion

        #region FIn37      本体侧IO输入 37
        public bool FIn37 { get { return FIn37_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn37_Obj { get; private set; }
        #endregion

        #region FIn38      本体侧IO输入 38
        public bool FIn38 { get { return FIn38_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn38_Obj { get; private set; }
        #endregion

        #region FIn39      本体侧IO输入 39
        /// <summary>
        /// Same read-through getter; the bool holds no state of its own.
        /// </summary>
        public bool FIn39 { get { return FIn39_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn39_Obj { get; private set; }
        #endregion

        #region FIn40      本体侧IO输入 40
        public bool FIn40 { get { return FIn40_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn40_Obj { get; private set; }
        #endregion

        #region FIn41      本体侧IO输入 41
        public bool FIn41 { get { return FIn41_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn41_Obj { get; private set; }
        #endregion

        #region FIn42      本体侧IO输入 42
        public bool FIn42 { get { return FIn42_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn42_Obj { get; private set; }
        #endregion

        #region FIn43      本体侧IO输入 43
        public bool FIn43 { get { return FIn43_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn43_Obj { get; private set; }
        #endregion

        #region FIn44      本体侧IO输入 44
        public bool FIn44 { get { return FIn44_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn44_Obj { get; private set; }
        #endregion

        #region FIn45      本体侧IO输入 45
        public bool FIn45 { get { return FIn45_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn45_Obj { get; private set; }
        #endregion

        #region FIn46      本体侧IO输入 46
        /// <summary>
        /// FIn46 returns whatever FIn46_Obj.Value reports at the moment of the read.
        /// </summary>
        public bool FIn46 { get { return FIn46_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn46_Obj { get; private set; }
        #endregion

        #region FIn47      本体侧IO输入 47
        public bool FIn47 { get { return FIn47_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn47_Obj { get; private set; }
        #endregion

        #region FIn48      本体侧IO输入 48
        public bool FIn48 { get { return FIn48_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn48_Obj { get; private set; }
        #endregion

        #region FIn49      本体侧IO输入 49
        public bool FIn49 { get { return FIn49_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn49_Obj { get; private set; }
        #endregion

        #region FIn50      本体侧IO输入 50
        public bool FIn50 { get { return FIn50_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn50_Obj { get; private set; }
        #endregion

        #region FIn51      本体侧IO输入 51
        public bool FIn51 { get { return FIn51_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn51_Obj { get; private set; }
        #endregion

        #region FIn52      本体侧IO输入 52
        public bool FIn52 { get { return FIn52_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn52_Obj { get; private set; }
        #endregion

        #region FIn53      本体侧IO输入 53
        /// <summary>
        /// Like every FIn bool, FIn53 depends on its port having been assigned from inside the
        /// class.
        /// </summary>
        public bool FIn53 { get { return FIn53_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn53_Obj { get; private set; }
        #endregion

        #region FIn54      本体侧IO输入 54
        public bool FIn54 { get { return FIn54_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn54_Obj { get; private set; }
        #endregion

        #region FIn55      本体侧IO输入 55
        public bool FIn55 { get { return FIn55_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn55_Obj { get; private set; }
        #endregion

        #region FIn56      本体侧IO输入 56
        public bool FIn56 { get { return FIn56_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn56_Obj { get; private set; }
        #endregion

        #region FIn57      本体侧IO输入 57
        public bool FIn57 { get { return FIn57_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn57_Obj { get; private set; }
        #endregion

        #region FIn58      本体侧IO输入 58
        public bool FIn58 { get { return FIn58_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn58_Obj { get; private set; }
        #endregion

        #region FIn59      本体侧IO输入 59
        public bool FIn59 { get { return FIn59_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn59_Obj { get; private set; }
        #endregion

        #region FIn60      本体侧IO输入 60
        /// <summary>
        /// FIn60 mirrors its port directly.
        /// </summary>
        public bool FIn60 { get { return FIn60_Obj.Value; } private set { } }

        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn60_Obj { get; private set; }
        #endregion

        #region FIn61      本体侧IO输入 61
        /// <summary>
        /// FIn61 is the highest-numbered body-side input and the last property in this file.
        /// </summary>
        public bool FIn61 { get { return FIn61_Obj.Value; } private set { } }

        /// <summary>
        /// Final port object; like the others it is publicly readable but can only be replaced from
        /// inside the class.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn61_Obj { get; private set; }
        #endregion


    }
}
