/*
 * Exposes 39 analog input slots and 39 analog output slots of a controller, each as a port object
 * plus a long-valued shortcut over it. Only Controller and its subclasses can fill the port
 * properties, because their setters are protected. Callers then read In00 to In38 and read or
 * write Out00 to Out38, which forward to the port's Int64Value. The shortcuts keep no state of
 * their own, so every access goes to the port object as it is at that moment. Output reads depend
 * on the controller's Online flag; input reads do not.
 */
namespace Bravevia.MotionControl
{
    /// <summary>
    /// The numbered analog slots that the board descriptions assign in their constructors without
    /// declaring them (BS06kE, Ec4P20dExio, EXTRABEAM, TordaVia, P10EExio, PoLeader, FenreTro), and
    /// their plain value wrappers. A slot a board does not assign stays null.
    /// </summary>
    public abstract partial class Controller
    {
        /// <summary>
        /// Input port objects, numbered 00 to 38. Outside code sees them as read-only. Nothing in
        /// this class creates them, so each one is null until a subclass assigns it, and the
        /// matching In shortcut below needs that assignment before it can be read.
        /// </summary>
        public InAnalogPort In00_Obj { get; protected set; }
        public InAnalogPort In01_Obj { get; protected set; }
        public InAnalogPort In02_Obj { get; protected set; }
        public InAnalogPort In03_Obj { get; protected set; }
        public InAnalogPort In04_Obj { get; protected set; }
        public InAnalogPort In05_Obj { get; protected set; }
        public InAnalogPort In06_Obj { get; protected set; }
        public InAnalogPort In07_Obj { get; protected set; }
        public InAnalogPort In08_Obj { get; protected set; }
        /// <summary>
        /// The slots are independent properties, not entries of a list, so a board may assign any
        /// subset in any order, for example only In00_Obj to In07_Obj.
        /// </summary>
        public InAnalogPort In09_Obj { get; protected set; }
        public InAnalogPort In10_Obj { get; protected set; }
        public InAnalogPort In11_Obj { get; protected set; }
        public InAnalogPort In12_Obj { get; protected set; }
        public InAnalogPort In13_Obj { get; protected set; }
        public InAnalogPort In14_Obj { get; protected set; }
        public InAnalogPort In15_Obj { get; protected set; }
        public InAnalogPort In16_Obj { get; protected set; }
        public InAnalogPort In17_Obj { get; protected set; }
        public InAnalogPort In18_Obj { get; protected set; }
        public InAnalogPort In19_Obj { get; protected set; }
        public InAnalogPort In20_Obj { get; protected set; }
        public InAnalogPort In21_Obj { get; protected set; }
        public InAnalogPort In22_Obj { get; protected set; }
        public InAnalogPort In23_Obj { get; protected set; }
        public InAnalogPort In24_Obj { get; protected set; }
        public InAnalogPort In25_Obj { get; protected set; }
        public InAnalogPort In26_Obj { get; protected set; }
        public InAnalogPort In27_Obj { get; protected set; }
        public InAnalogPort In28_Obj { get; protected set; }
        public InAnalogPort In29_Obj { get; protected set; }
        public InAnalogPort In30_Obj { get; protected set; }
        public InAnalogPort In31_Obj { get; protected set; }
        public InAnalogPort In32_Obj { get; protected set; }
        public InAnalogPort In33_Obj { get; protected set; }
        public InAnalogPort In34_Obj { get; protected set; }
        public InAnalogPort In35_Obj { get; protected set; }
        public InAnalogPort In36_Obj { get; protected set; }
        public InAnalogPort In37_Obj { get; protected set; }
        /// <summary>
        /// In38_Obj is the last input slot. The slot number exists only in the member name, with no
        /// array or index behind it. Adding a slot 39 therefore means adding In39_Obj, Out39_Obj,
        /// In39 and Out39 together, in the same pattern as the existing members.
        /// </summary>
        public InAnalogPort In38_Obj { get; protected set; }

        /// <summary>
        /// Output port objects, numbered 00 to 38 like the inputs and with the same protected
        /// setter. An input slot and an output slot with the same number are separate properties,
        /// so a subclass may assign one without the other. For example, a board that sets In05_Obj
        /// but not Out05_Obj leaves Out05 with no port behind it.
        /// </summary>
        public OutAnalogPort Out00_Obj { get; protected set; }
        public OutAnalogPort Out01_Obj { get; protected set; }
        public OutAnalogPort Out02_Obj { get; protected set; }
        public OutAnalogPort Out03_Obj { get; protected set; }
        public OutAnalogPort Out04_Obj { get; protected set; }
        public OutAnalogPort Out05_Obj { get; protected set; }
        public OutAnalogPort Out06_Obj { get; protected set; }
        public OutAnalogPort Out07_Obj { get; protected set; }
        public OutAnalogPort Out08_Obj { get; protected set; }
        public OutAnalogPort Out09_Obj { get; protected set; }
        public OutAnalogPort Out10_Obj { get; protected set; }
        public OutAnalogPort Out11_Obj { get; protected set; }
        public OutAnalogPort Out12_Obj { get; protected set; }
        public OutAnalogPort Out13_Obj { get; protected set; }
        public OutAnalogPort Out14_Obj { get; protected set; }
        public OutAnalogPort Out15_Obj { get; protected set; }
        public OutAnalogPort Out16_Obj { get; protected set; }
        public OutAnalogPort Out17_Obj { get; protected set; }
        public OutAnalogPort Out18_Obj { get; protected set; }
        public OutAnalogPort Out19_Obj { get; protected set; }
        public OutAnalogPort Out20_Obj { get; protected set; }
        public OutAnalogPort Out21_Obj { get; protected set; }
        public OutAnalogPort Out22_Obj { get; protected set; }
        public OutAnalogPort Out23_Obj { get; protected set; }
        public OutAnalogPort Out24_Obj { get; protected set; }
        public OutAnalogPort Out25_Obj { get; protected set; }
        public OutAnalogPort Out26_Obj { get; protected set; }
        public OutAnalogPort Out27_Obj { get; protected set; }
        public OutAnalogPort Out28_Obj { get; protected set; }
        public OutAnalogPort Out29_Obj { get; protected set; }
        public OutAnalogPort Out30_Obj { get; protected set; }
        public OutAnalogPort Out31_Obj { get; protected set; }
        public OutAnalogPort Out32_Obj { get; protected set; }
        public OutAnalogPort Out33_Obj { get; protected set; }
        public OutAnalogPort Out34_Obj { get; protected set; }
        public OutAnalogPort Out35_Obj { get; protected set; }
        public OutAnalogPort Out36_Obj { get; protected set; }
        public OutAnalogPort Out37_Obj { get; protected set; }
        public OutAnalogPort Out38_Obj { get; protected set; }

        /// <summary>
        /// Input shortcuts return the Int64Value of their port object directly. They do not check
        /// Online, so a read while the controller is offline still gives whatever the port object
        /// holds. They do not check for null either: reading In04 on a board whose constructor
        /// never set In04_Obj throws NullReferenceException, so callers may use only the slots
        /// their board assigns.
        /// </summary>
        public long In00 { get { return In00_Obj.Int64Value; } }
        public long In01 { get { return In01_Obj.Int64Value; } }
        public long In02 { get { return In02_Obj.Int64Value; } }
        public long In03 { get { return In03_Obj.Int64Value; } }
        public long In04 { get { return In04_Obj.Int64Value; } }
        public long In05 { get { return In05_Obj.Int64Value; } }
        public long In06 { get { return In06_Obj.Int64Value; } }
        public long In07 { get { return In07_Obj.Int64Value; } }
        public long In08 { get { return In08_Obj.Int64Value; } }
        public long In09 { get { return In09_Obj.Int64Value; } }
        public long In10 { get { return In10_Obj.Int64Value; } }
        public long In11 { get { return In11_Obj.Int64Value; } }
        public long In12 { get { return In12_Obj.Int64Value; } }
        public long In13 { get { return In13_Obj.Int64Value; } }
        public long In14 { get { return In14_Obj.Int64Value; } }
        public long In15 { get { return In15_Obj.Int64Value; } }
        public long In16 { get { return In16_Obj.Int64Value; } }
        public long In17 { get { return In17_Obj.Int64Value; } }
        public long In18 { get { return In18_Obj.Int64Value; } }
        /// <summary>
        /// These shortcuts have no setter, so an input value cannot be changed through them, only
        /// through the port object itself.
        /// </summary>
        public long In19 { get { return In19_Obj.Int64Value; } }
        public long In20 { get { return In20_Obj.Int64Value; } }
        public long In21 { get { return In21_Obj.Int64Value; } }
        public long In22 { get { return In22_Obj.Int64Value; } }
        public long In23 { get { return In23_Obj.Int64Value; } }
        public long In24 { get { return In24_Obj.Int64Value; } }
        public long In25 { get { return In25_Obj.Int64Value; } }
        public long In26 { get { return In26_Obj.Int64Value; } }
        public long In27 { get { return In27_Obj.Int64Value; } }
        public long In28 { get { return In28_Obj.Int64Value; } }
        public long In29 { get { return In29_Obj.Int64Value; } }
        public long In30 { get { return In30_Obj.Int64Value; } }
        public long In31 { get { return In31_Obj.Int64Value; } }
        public long In32 { get { return In32_Obj.Int64Value; } }
        public long In33 { get { return In33_Obj.Int64Value; } }
        public long In34 { get { return In34_Obj.Int64Value; } }
        public long In35 { get { return In35_Obj.Int64Value; } }
        public long In36 { get { return In36_Obj.Int64Value; } }
        public long In37 { get { return In37_Obj.Int64Value; } }
        /// <summary>
        /// None of the 39 input getters convert or scale anything. Each passes on the long that
        /// Int64Value gives for its own port.
        /// </summary>
        public long In38 { get { return In38_Obj.Int64Value; } }

        /// <summary>
        /// The output getter tests Online first and returns 0 when it is false, without touching
        /// the port object. The setter writes Int64Value with no Online test. So with Online false,
        /// setting Out00 = 500 still stores 500 in Out00_Obj, yet reading Out00 gives 0. Once
        /// Online becomes true, the read returns the port's value, which is 500 unless something
        /// changed it meanwhile.
        /// </summary>
        public long Out00 { get { return Online ? Out00_Obj.Int64Value : 0; } set { Out00_Obj.Int64Value = value; } }
        public long Out01 { get { return Online ? Out01_Obj.Int64Value : 0; } set { Out01_Obj.Int64Value = value; } }
        public long Out02 { get { return Online ? Out02_Obj.Int64Value : 0; } set { Out02_Obj.Int64Value = value; } }
        public long Out03 { get { return Online ? Out03_Obj.Int64Value : 0; } set { Out03_Obj.Int64Value = value; } }
        public long Out04 { get { return Online ? Out04_Obj.Int64Value : 0; } set { Out04_Obj.Int64Value = value; } }
        public long Out05 { get { return Online ? Out05_Obj.Int64Value : 0; } set { Out05_Obj.Int64Value = value; } }
        public long Out06 { get { return Online ? Out06_Obj.Int64Value : 0; } set { Out06_Obj.Int64Value = value; } }
        public long Out07 { get { return Online ? Out07_Obj.Int64Value : 0; } set { Out07_Obj.Int64Value = value; } }
        public long Out08 { get { return Online ? Out08_Obj.Int64Value : 0; } set { Out08_Obj.Int64Value = value; } }
        public long Out09 { get { return Online ? Out09_Obj.Int64Value : 0; } set { Out09_Obj.Int64Value = value; } }
        public long Out10 { get { return Online ? Out10_Obj.Int64Value : 0; } set { Out10_Obj.Int64Value = value; } }
        public long Out11 { get { return Online ? Out11_Obj.Int64Value : 0; } set { Out11_Obj.Int64Value = value; } }
        public long Out12 { get { return Online ? Out12_Obj.Int64Value : 0; } set { Out12_Obj.Int64Value = value; } }
        public long Out13 { get { return Online ? Out13_Obj.Int64Value : 0; } set { Out13_Obj.Int64Value = value; } }
        public long Out14 { get { return Online ? Out14_Obj.Int64Value : 0; } set { Out14_Obj.Int64Value = value; } }
        public long Out15 { get { return Online ? Out15_Obj.Int64Value : 0; } set { Out15_Obj.Int64Value = value; } }
        public long Out16 { get { return Online ? Out16_Obj.Int64Value : 0; } set { Out16_Obj.Int64Value = value; } }
        public long Out17 { get { return Online ? Out17_Obj.Int64Value : 0; } set { Out17_Obj.Int64Value = value; } }
        public long Out18 { get { return Online ? Out18_Obj.Int64Value : 0; } set { Out18_Obj.Int64Value = value; } }
        /// <summary>
        /// The conditional operator evaluates only the branch it picks. An unassigned Out slot
        /// therefore reads as 0 while offline and throws NullReferenceException only once Online is
        /// true. The setter throws on an unassigned slot in both states.
        /// </summary>
        public long Out19 { get { return Online ? Out19_Obj.Int64Value : 0; } set { Out19_Obj.Int64Value = value; } }
        public long Out20 { get { return Online ? Out20_Obj.Int64Value : 0; } set { Out20_Obj.Int64Value = value; } }
        public long Out21 { get { return Online ? Out21_Obj.Int64Value : 0; } set { Out21_Obj.Int64Value = value; } }
        public long Out22 { get { return Online ? Out22_Obj.Int64Value : 0; } set { Out22_Obj.Int64Value = value; } }
        public long Out23 { get { return Online ? Out23_Obj.Int64Value : 0; } set { Out23_Obj.Int64Value = value; } }
        public long Out24 { get { return Online ? Out24_Obj.Int64Value : 0; } set { Out24_Obj.Int64Value = value; } }
        public long Out25 { get { return Online ? Out25_Obj.Int64Value : 0; } set { Out25_Obj.Int64Value = value; } }
        public long Out26 { get { return Online ? Out26_Obj.Int64Value : 0; } set { Out26_Obj.Int64Value = value; } }
        public long Out27 { get { return Online ? Out27_Obj.Int64Value : 0; } set { Out27_Obj.Int64Value = value; } }
        public long Out28 { get { return Online ? Out28_Obj.Int64Value : 0; } set { Out28_Obj.Int64Value = value; } }
        public long Out29 { get { return Online ? Out29_Obj.Int64Value : 0; } set { Out29_Obj.Int64Value = value; } }
        public long Out30 { get { return Online ? Out30_Obj.Int64Value : 0; } set { Out30_Obj.Int64Value = value; } }
        public long Out31 { get { return Online ? Out31_Obj.Int64Value : 0; } set { Out31_Obj.Int64Value = value; } }
        public long Out32 { get { return Online ? Out32_Obj.Int64Value : 0; } set { Out32_Obj.Int64Value = value; } }
        public long Out33 { get { return Online ? Out33_Obj.Int64Value : 0; } set { Out33_Obj.Int64Value = value; } }
        public long Out34 { get { return Online ? Out34_Obj.Int64Value : 0; } set { Out34_Obj.Int64Value = value; } }
        public long Out35 { get { return Online ? Out35_Obj.Int64Value : 0; } set { Out35_Obj.Int64Value = value; } }
        public long Out36 { get { return Online ? Out36_Obj.Int64Value : 0; } set { Out36_Obj.Int64Value = value; } }
        public long Out37 { get { return Online ? Out37_Obj.Int64Value : 0; } set { Out37_Obj.Int64Value = value; } }
        /// <summary>
        /// Out38 ends the output range. Like the others, it does not cache the written value: a
        /// read always goes back to Out38_Obj.Int64Value, so it reports the port object's current
        /// state.
        /// </summary>
        public long Out38 { get { return Online ? Out38_Obj.Int64Value : 0; } set { Out38_Obj.Int64Value = value; } }
    }
}
