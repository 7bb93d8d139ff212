/*
 * Exposes one hundred numbered data points on a controller as plain C# properties, each backed by
 * a port object that the constructor creates and binds to this controller. Points 0 to 49 are
 * boolean and go through InterBitPort.Value. Points 50 to 99 are integers and go through
 * InterDMBitPort.InternalValue, so the index given to each port runs from 0 to 99 with no gaps or
 * repeats across both groups. Callers read or write a point through its bool or int property,
 * which forwards to the matching _Obj property on every access and keeps no copy. The pMBase
 * pointer reaches up through three Owner links to a PlcInternalMap, giving unsafe code a raw int
 * pointer from the owning hierarchy.
 */
namespace Bravevia.MotionControl
{
    /// <summary>
    /// Controller subclass that adds only the numbered point properties and pMBase, with no methods
    /// of its own. Any behaviour beyond forwarding values comes from Controller and the two port
    /// types.
    /// </summary>
    public class IC : Controller
    {
        #region ---------- Constructor ----------
        /// <summary>
        /// Passes bus, name and CtrlNum straight to Controller with a fixed false as the fourth
        /// argument, then creates all hundred ports in index order. The base constructor runs
        /// before any of these assignments, so while it runs every _Obj property is still null.
        /// Each port gets this controller first, a name string equal to its property name, two -1
        /// values, its own index and null last. For example, MB07_Obj is built with index 7 and the
        /// name "MB07_Obj".
        /// </summary>
        public unsafe IC(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {
            // Index 0 opens the boolean range. The bit ports take indices 0 through 49, and each
            // index equals the two digits in the port's name.
            MB00_Obj = new InterBitPort(this, "MB00_Obj", -1, -1, 0, null);
            MB01_Obj = new InterBitPort(this, "MB01_Obj", -1, -1, 1, null);
            MB02_Obj = new InterBitPort(this, "MB02_Obj", -1, -1, 2, null);
            MB03_Obj = new InterBitPort(this, "MB03_Obj", -1, -1, 3, null);
            MB04_Obj = new InterBitPort(this, "MB04_Obj", -1, -1, 4, null);
            MB05_Obj = new InterBitPort(this, "MB05_Obj", -1, -1, 5, null);
            MB06_Obj = new InterBitPort(this, "MB06_Obj", -1, -1, 6, null);
            MB07_Obj = new InterBitPort(this, "MB07_Obj", -1, -1, 7, null);
            MB08_Obj = new InterBitPort(this, "MB08_Obj", -1, -1, 8, null);
            MB09_Obj = new InterBitPort(this, "MB09_Obj", -1, -1, 9, null);
            MB10_Obj = new InterBitPort(this, "MB10_Obj", -1, -1, 10, null);
            MB11_Obj = new InterBitPort(this, "MB11_Obj", -1, -1, 11, null);
            MB12_Obj = new InterBitPort(this, "MB12_Obj", -1, -1, 12, null);
            MB13_Obj = new InterBitPort(this, "MB13_Obj", -1, -1, 13, null);
            MB14_Obj = new InterBitPort(this, "MB14_Obj", -1, -1, 14, null);
            // MB15 gets index 15. Each line here differs from its neighbours only in the name and
            // the index, so both must be changed together to keep a port's name and index in step
            // with the property that holds it.
            MB15_Obj = new InterBitPort(this, "MB15_Obj", -1, -1, 15, null);
            MB16_Obj = new InterBitPort(this, "MB16_Obj", -1, -1, 16, null);
            MB17_Obj = new InterBitPort(this, "MB17_Obj", -1, -1, 17, null);
            MB18_Obj = new InterBitPort(this, "MB18_Obj", -1, -1, 18, null);
            MB19_Obj = new InterBitPort(this, "MB19_Obj", -1, -1, 19, null);
            MB20_Obj = new InterBitPort(this, "MB20_Obj", -1, -1, 20, null);
            MB21_Obj = new InterBitPort(this, "MB21_Obj", -1, -1, 21, null);
            MB22_Obj = new InterBitPort(this, "MB22_Obj", -1, -1, 22, null);
            MB23_Obj = new InterBitPort(this, "MB23_Obj", -1, -1, 23, null);
            MB24_Obj = new InterBitPort(this, "MB24_Obj", -1, -1, 24, null);
            MB25_Obj = new InterBitPort(this, "MB25_Obj", -1, -1, 25, null);
            MB26_Obj = new InterBitPort(this, "MB26_Obj", -1, -1, 26, null);
            MB27_Obj = new InterBitPort(this, "MB27_Obj", -1, -1, 27, null);
            MB28_Obj = new InterBitPort(this, "MB28_Obj", -1, -1, 28, null);
            MB29_Obj = new InterBitPort(this, "MB29_Obj", -1, -1, 29, null);
            MB30_Obj = new InterBitPort(this, "MB30_Obj", -1, -1, 30, null);
            MB31_Obj = new InterBitPort(this, "MB31_Obj", -1, -1, 31, null);
            // From MB32 on, the pattern continues unchanged. The constructor treats every boolean
            // point the same way, with no sub-ranges inside 0 to 49.
            MB32_Obj = new InterBitPort(this, "MB32_Obj", -1, -1, 32, null);
            MB33_Obj = new InterBitPort(this, "MB33_Obj", -1, -1, 33, null);
            MB34_Obj = new InterBitPort(this, "MB34_Obj", -1, -1, 34, null);
            MB35_Obj = new InterBitPort(this, "MB35_Obj", -1, -1, 35, null);
            MB36_Obj = new InterBitPort(this, "MB36_Obj", -1, -1, 36, null);
            MB37_Obj = new InterBitPort(this, "MB37_Obj", -1, -1, 37, null);
            MB38_Obj = new InterBitPort(this, "MB38_Obj", -1, -1, 38, null);
            MB39_Obj = new InterBitPort(this, "MB39_Obj", -1, -1, 39, null);
            MB40_Obj = new InterBitPort(this, "MB40_Obj", -1, -1, 40, null);
            MB41_Obj = new InterBitPort(this, "MB41_Obj", -1, -1, 41, null);
            MB42_Obj = new InterBitPort(this, "MB42_Obj", -1, -1, 42, null);
            MB43_Obj = new InterBitPort(this, "MB43_Obj", -1, -1, 43, null);
            MB44_Obj = new InterBitPort(this, "MB44_Obj", -1, -1, 44, null);
            MB45_Obj = new InterBitPort(this, "MB45_Obj", -1, -1, 45, null);
            MB46_Obj = new InterBitPort(this, "MB46_Obj", -1, -1, 46, null);
            MB47_Obj = new InterBitPort(this, "MB47_Obj", -1, -1, 47, null);
            MB48_Obj = new InterBitPort(this, "MB48_Obj", -1, -1, 48, null);
            // Index 49 closes the boolean range. The next port created uses 50, so the two port
            // families share one index sequence with no gap between them.
            MB49_Obj = new InterBitPort(this, "MB49_Obj", -1, -1, 49, null);

            // The integer ports start at 50 rather than 0 and run to 99, so no index from the
            // boolean range is reused and each MI name still matches its index. The shown indices
            // are all unique, so a new port keeps that one-to-one mapping only if its index lies
            // outside 0 to 99.
            MI50_Obj = new InterDMBitPort(this, "MI50_Obj", -1, -1, 50, null);
            MI51_Obj = new InterDMBitPort(this, "MI51_Obj", -1, -1, 51, null);
            MI52_Obj = new InterDMBitPort(this, "MI52_Obj", -1, -1, 52, null);
            MI53_Obj = new InterDMBitPort(this, "MI53_Obj", -1, -1, 53, null);
            MI54_Obj = new InterDMBitPort(this, "MI54_Obj", -1, -1, 54, null);
            MI55_Obj = new InterDMBitPort(this, "MI55_Obj", -1, -1, 55, null);
            MI56_Obj = new InterDMBitPort(this, "MI56_Obj", -1, -1, 56, null);
            MI57_Obj = new InterDMBitPort(this, "MI57_Obj", -1, -1, 57, null);
            MI58_Obj = new InterDMBitPort(this, "MI58_Obj", -1, -1, 58, null);
            MI59_Obj = new InterDMBitPort(this, "MI59_Obj", -1, -1, 59, null);
            MI60_Obj = new InterDMBitPort(this, "MI60_Obj", -1, -1, 60, null);
            MI61_Obj = new InterDMBitPort(this, "MI61_Obj", -1, -1, 61, null);
            MI62_Obj = new InterDMBitPort(this, "MI62_Obj", -1, -1, 62, null);
            MI63_Obj = new InterDMBitPort(this, "MI63_Obj", -1, -1, 63, null);
            MI64_Obj = new InterDMBitPort(this, "MI64_Obj", -1, -1, 64, null);
            MI65_Obj = new InterDMBitPort(this, "MI65_Obj", -1, -1, 65, null);
            MI66_Obj = new InterDMBitPort(this, "MI66_Obj", -1, -1, 66, null);
            MI67_Obj = new InterDMBitPort(this, "MI67_Obj", -1, -1, 67, null);
            MI68_Obj = new InterDMBitPort(this, "MI68_Obj", -1, -1, 68, null);
            MI69_Obj = new InterDMBitPort(this, "MI69_Obj", -1, -1, 69, null);
            MI70_Obj = new InterDMBitPort(this, "MI70_Obj", -1, -1, 70, null);
            MI71_Obj = new InterDMBitPort(this, "MI71_Obj", -1, -1, 71, null);
            MI72_Obj = new InterDMBitPort(this, "MI72_Obj", -1, -1, 72, null);
            MI73_Obj = new InterDMBitPort(this, "MI73_Obj", -1, -1, 73, null);
            // MI74_Obj gets the same two -1 values and null last argument as the boolean ports.
            // Only its type and its index, 74, differ.
            MI74_Obj = new InterDMBitPort(this, "MI74_Obj", -1, -1, 74, null);
            MI75_Obj = new InterDMBitPort(this, "MI75_Obj", -1, -1, 75, null);
            MI76_Obj = new InterDMBitPort(this, "MI76_Obj", -1, -1, 76, null);
            MI77_Obj = new InterDMBitPort(this, "MI77_Obj", -1, -1, 77, null);
            MI78_Obj = new InterDMBitPort(this, "MI78_Obj", -1, -1, 78, null);
            MI79_Obj = new InterDMBitPort(this, "MI79_Obj", -1, -1, 79, null);
            MI80_Obj = new InterDMBitPort(this, "MI80_Obj", -1, -1, 80, null);
            MI81_Obj = new InterDMBitPort(this, "MI81_Obj", -1, -1, 81, null);
            MI82_Obj = new InterDMBitPort(this, "MI82_Obj", -1, -1, 82, null);
            MI83_Obj = new InterDMBitPort(this, "MI83_Obj", -1, -1, 83, null);
            MI84_Obj = new InterDMBitPort(this, "MI84_Obj", -1, -1, 84, null);
            MI85_Obj = new InterDMBitPort(this, "MI85_Obj", -1, -1, 85, null);
            MI86_Obj = new InterDMBitPort(this, "MI86_Obj", -1, -1, 86, null);
            MI87_Obj = new InterDMBitPort(this, "MI87_Obj", -1, -1, 87, null);
            MI88_Obj = new InterDMBitPort(this, "MI88_Obj", -1, -1, 88, null);
            MI89_Obj = new InterDMBitPort(this, "MI89_Obj", -1, -1, 89, null);
            MI90_Obj = new InterDMBitPort(this, "MI90_Obj", -1, -1, 90, null);
            MI91_Obj = new InterDMBitPort(this, "MI91_Obj", -1, -1, 91, null);
            MI92_Obj = new InterDMBitPort(this, "MI92_Obj", -1, -1, 92, null);
            MI93_Obj = new InterDMBitPort(this, "MI93_Obj", -1, -1, 93, null);
            MI94_Obj = new InterDMBitPort(this, "MI94_Obj", -1, -1, 94, null);
            MI95_Obj = new InterDMBitPort(this, "MI95_Obj", -1, -1, 95, null);
            MI96_Obj = new InterDMBitPort(this, "MI96_Obj", -1, -1, 96, null);
            MI97_Obj = new InterDMBitPort(this, "MI97_Obj", -1, -1, 97, null);
            MI98_Obj = new InterDMBitPort(this, "MI98_Obj", -1, -1, 98, null);
            // Index 99 is the last one assigned. Once this line runs, every one of the hundred
            // _Obj properties holds a port, which is what lets the wrapper properties below use
            // them without a null check.
            MI99_Obj = new InterDMBitPort(this, "MI99_Obj", -1, -1, 99, null);

        }
        #endregion //Constructor

        #region ---------- BitPorts(Phoenix PLC Boot Code) ----------
        /// <summary>
        /// Each MB point is a pair: an auto-property holding the port, and a bool property that
        /// forwards to it. The port property has a public setter, so callers can swap in another
        /// InterBitPort, and the bool property follows the new port from then on. Setting it to
        /// null makes the bool property throw NullReferenceException on its next get or set.
        /// </summary>
        public InterBitPort MB00_Obj { get; set; }
        /// <summary>
        /// Reads and writes go straight through to MB00_Obj.Value on every access. Nothing is
        /// stored in this class, so two reads in a row can return different values if the port's
        /// value changes in between.
        /// </summary>
        public bool MB00
        {
            get { return MB00_Obj.Value; }
            set { MB00_Obj.Value = value; }
        }
        /// <summary>
        /// Follows the same forwarding pattern as MB00, with index 1. The number in each property
        /// name matches both the port's name and the index given to it in the constructor.
        /// </summary>
        public InterBitPort MB01_Obj { get; set; }
        public bool MB01
        {
            get { return MB01_Obj.Value; }
            set { MB01_Obj.Value = value; }
        }
        public InterBitPort MB02_Obj { get; set; }
        public bool MB02
        {
            get { return MB02_Obj.Value; }
            set { MB02_Obj.Value = value; }
        }
        public InterBitPort MB03_Obj { get; set; }
        public bool MB03
        {
            get { return MB03_Obj.Value; }
            set { MB03_Obj.Value = value; }
        }
        public InterBitPort MB04_Obj { get; set; }
        public bool MB04
        {
            get { return MB04_Obj.Value; }
            set { MB04_Obj.Value = value; }
        }
        public InterBitPort MB05_Obj { get; set; }
        public bool MB05
        {
            get { return MB05_Obj.Value; }
            set { MB05_Obj.Value = value; }
        }
        public InterBitPort MB06_Obj { get; set; }
        public bool MB06
        {
            get { return MB06_Obj.Value; }
            set { MB06_Obj.Value = value; }
        }
        public InterBitPort MB07_Obj { get; set; }
        public bool MB07
        {
            get { return MB07_Obj.Value; }
            set { MB07_Obj.Value = value; }
        }
        public InterBitPort MB08_Obj { get; set; }
        public bool MB08
        {
            get { return MB08_Obj.Value; }
            set { MB08_Obj.Value = value; }
        }
        public InterBitPort MB09_Obj { get; set; }
        public bool MB09
        {
            get { return MB09_Obj.Value; }
            set { MB09_Obj.Value = value; }
        }
        /// <summary>
        /// MB10 begins the second ten points. Its port was built with index 10, so reading the two
        /// digits of any MB name gives its index.
        /// </summary>
        public InterBitPort MB10_Obj { get; set; }
        public bool MB10
        {
            get { return MB10_Obj.Value; }
            set { MB10_Obj.Value = value; }
        }
        public InterBitPort MB11_Obj { get; set; }
        public bool MB11
        {
            get { return MB11_Obj.Value; }
            set { MB11_Obj.Value = value; }
        }
        public InterBitPort MB12_Obj { get; set; }
        public bool MB12
        {
            get { return MB12_Obj.Value; }
            set { MB12_Obj.Value = value; }
        }
        public InterBitPort MB13_Obj { get; set; }
        public bool MB13
        {
            get { return MB13_Obj.Value; }
            set { MB13_Obj.Value = value; }
        }
        public InterBitPort MB14_Obj { get; set; }
        public bool MB14
        {
            get { return MB14_Obj.Value; }
            set { MB14_Obj.Value = value; }
        }
        public InterBitPort MB15_Obj { get; set; }
        public bool MB15
        {
            get { return MB15_Obj.Value; }
            set { MB15_Obj.Value = value; }
        }
        public InterBitPort MB16_Obj { get; set; }
        public bool MB16
        {
            get { return MB16_Obj.Value; }
            set { MB16_Obj.Value = value; }
        }
        public InterBitPort MB17_Obj { get; set; }
        public bool MB17
        {
            get { return MB17_Obj.Value; }
            set { MB17_Obj.Value = value; }
        }
        public InterBitPort MB18_Obj { get; set; }
        public bool MB18
        {
            get { return MB18_Obj.Value; }
            set { MB18_Obj.Value = value; }
        }
        public InterBitPort MB19_Obj { get; set; }
        public bool MB19
        {
            get { return MB19_Obj.Value; }
            set { MB19_Obj.Value = value; }
        }
        /// <summary>
        /// MB20 reads MB20_Obj at the time of the call. Code holding a reference to MB20_Obj and
        /// code using MB20 therefore see the same value.
        /// </summary>
        public InterBitPort MB20_Obj { get; set; }
        public bool MB20
        {
            get { return MB20_Obj.Value; }
            set { MB20_Obj.Value = value; }
        }
        public InterBitPort MB21_Obj { get; set; }
        public bool MB21
        {
            get { return MB21_Obj.Value; }
            set { MB21_Obj.Value = value; }
        }
        public InterBitPort MB22_Obj { get; set; }
        public bool MB22
        {
            get { return MB22_Obj.Value; }
            set { MB22_Obj.Value = value; }
        }
        public InterBitPort MB23_Obj { get; set; }
        public bool MB23
        {
            get { return MB23_Obj.Value; }
            set { MB23_Obj.Value = value; }
        }
        public InterBitPort MB24_Obj { get; set; }
        public bool MB24
        {
            get { return MB24_Obj.Value; }
            set { MB24_Obj.Value = value; }
        }
        public InterBitPort MB25_Obj { get; set; }
        public bool MB25
        {
            get { return MB25_Obj.Value; }
            set { MB25_Obj.Value = value; }
        }
        public InterBitPort MB26_Obj { get; set; }
        public bool MB26
        {
            get { return MB26_Obj.Value; }
            set { MB26_Obj.Value = value; }
        }
        public InterBitPort MB27_Obj { get; set; }
        public bool MB27
        {
            get { return MB27_Obj.Value; }
            set { MB27_Obj.Value = value; }
        }
        public InterBitPort MB28_Obj { get; set; }
        public bool MB28
        {
            get { return MB28_Obj.Value; }
            set { MB28_Obj.Value = value; }
        }
        public InterBitPort MB29_Obj { get; set; }
        public bool MB29
        {
            get { return MB29_Obj.Value; }
            set { MB29_Obj.Value = value; }
        }
        public InterBitPort MB30_Obj { get; set; }
        public bool MB30
        {
            get { return MB30_Obj.Value; }
            set { MB30_Obj.Value = value; }
        }
        /// <summary>
        /// Writing false here passes false to MB31_Obj.Value just as true would be passed. Clearing
        /// a point has no special case.
        /// </summary>
        public InterBitPort MB31_Obj { get; set; }
        public bool MB31
        {
            get { return MB31_Obj.Value; }
            set { MB31_Obj.Value = value; }
        }
        public InterBitPort MB32_Obj { get; set; }
        public bool MB32
        {
            get { return MB32_Obj.Value; }
            set { MB32_Obj.Value = value; }
        }
        public InterBitPort MB33_Obj { get; set; }
        public bool MB33
        {
            get { return MB33_Obj.Value; }
            set { MB33_Obj.Value = value; }
        }
        public InterBitPort MB34_Obj { get; set; }
        public bool MB34
        {
            get { return MB34_Obj.Value; }
            set { MB34_Obj.Value = value; }
        }
        public InterBitPort MB35_Obj { get; set; }
        public bool MB35
        {
            get { return MB35_Obj.Value; }
            set { MB35_Obj.Value = value; }
        }
        public InterBitPort MB36_Obj { get; set; }
        public bool MB36
        {
            get { return MB36_Obj.Value; }
            set { MB36_Obj.Value = value; }
        }
        public InterBitPort MB37_Obj { get; set; }
        public bool MB37
        {
            get { return MB37_Obj.Value; }
            set { MB37_Obj.Value = value; }
        }
        public InterBitPort MB38_Obj { get; set; }
        public bool MB38
        {
            get { return MB38_Obj.Value; }
            set { MB38_Obj.Value = value; }
        }
        public InterBitPort MB39_Obj { get; set; }
        public bool MB39
        {
            get { return MB39_Obj.Value; }
            set { MB39_Obj.Value = value; }
        }
        /// <summary>
        /// MB40 through MB49 are the last ten boolean points. Like all the others they are public,
        /// so any code holding this controller can read or change them.
        /// </summary>
        public InterBitPort MB40_Obj { get; set; }
        public bool MB40
        {
            get { return MB40_Obj.Value; }
            set { MB40_Obj.Value = value; }
        }
        public InterBitPort MB41_Obj { get; set; }
        public bool MB41
        {
            get { return MB41_Obj.Value; }
            set { MB41_Obj.Value = value; }
        }
        public InterBitPort MB42_Obj { get; set; }
        public bool MB42
        {
            get { return MB42_Obj.Value; }
            set { MB42_Obj.Value = value; }
        }
        public InterBitPort MB43_Obj { get; set; }
        public bool MB43
        {
            get { return MB43_Obj.Value; }
            set { MB43_Obj.Value = value; }
        }
        public InterBitPort MB44_Obj { get; set; }
        public bool MB44
        {
            get { return MB44_Obj.Value; }
            set { MB44_Obj.Value = value; }
        }
        public InterBitPort MB45_Obj { get; set; }
        public bool MB45
        {
            get { return MB45_Obj.Value; }
            set { MB45_Obj.Value = value; }
        }
        public InterBitPort MB46_Obj { get; set; }
        public bool MB46
        {
            get { return MB46_Obj.Value; }
            set { MB46_Obj.Value = value; }
        }
        public InterBitPort MB47_Obj { get; set; }
        public bool MB47
        {
            get { return MB47_Obj.Value; }
            set { MB47_Obj.Value = value; }
        }
        public InterBitPort MB48_Obj { get; set; }
        public bool MB48
        {
            get { return MB48_Obj.Value; }
            set { MB48_Obj.Value = value; }
        }
        /// <summary>
        /// MB49_Obj is the last boolean port, and the property below it is the last bool point.
        /// </summary>
        public InterBitPort MB49_Obj { get; set; }
        /// <summary>
        /// Assigning true here sets MB49_Obj.Value to true and does nothing else in this class. Any
        /// further effect of the write is decided by InterBitPort.
        /// </summary>
        public bool MB49
        {
            get { return MB49_Obj.Value; }
            set { MB49_Obj.Value = value; }
        }

        /// <summary>
        /// The MI points use InterDMBitPort and expose its InternalValue as an int, so unlike the
        /// MB points each one carries a whole integer rather than a bool. The _Obj setter is public
        /// here too, with the same effect: replacing the port redirects the int property, and null
        /// makes it throw.
        /// </summary>
        public InterDMBitPort MI50_Obj { get; set; }
        /// <summary>
        /// The getter and setter forward to MI50_Obj.InternalValue on every call. This property
        /// applies no range check, so negative or very large ints pass through unchanged.
        /// </summary>
        public int MI50
        {
            get { return MI50_Obj.InternalValue; }
            set { MI50_Obj.InternalValue = value; }
        }
        /// <summary>
        /// MI51 is the second integer point, at index 51. Its digits and its index are the same
        /// number, as with every MI pair.
        /// </summary>
        public InterDMBitPort MI51_Obj { get; set; }
        public int MI51
        {
            get { return MI51_Obj.InternalValue; }
            set { MI51_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI52_Obj { get; set; }
        public int MI52
        {
            get { return MI52_Obj.InternalValue; }
            set { MI52_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI53_Obj { get; set; }
        public int MI53
        {
            get { return MI53_Obj.InternalValue; }
            set { MI53_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI54_Obj { get; set; }
        public int MI54
        {
            get { return MI54_Obj.InternalValue; }
            set { MI54_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI55_Obj { get; set; }
        public int MI55
        {
            get { return MI55_Obj.InternalValue; }
            set { MI55_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI56_Obj { get; set; }
        public int MI56
        {
            get { return MI56_Obj.InternalValue; }
            set { MI56_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI57_Obj { get; set; }
        public int MI57
        {
            get { return MI57_Obj.InternalValue; }
            set { MI57_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI58_Obj { get; set; }
        public int MI58
        {
            get { return MI58_Obj.InternalValue; }
            set { MI58_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI59_Obj { get; set; }
        public int MI59
        {
            get { return MI59_Obj.InternalValue; }
            set { MI59_Obj.InternalValue = value; }
        }
        /// <summary>
        /// MI60 sits at index 60. The constructor's index argument and the digits in the name agree
        /// here as they do for every point.
        /// </summary>
        public InterDMBitPort MI60_Obj { get; set; }
        public int MI60
        {
            get { return MI60_Obj.InternalValue; }
            set { MI60_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI61_Obj { get; set; }
        public int MI61
        {
            get { return MI61_Obj.InternalValue; }
            set { MI61_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI62_Obj { get; set; }
        public int MI62
        {
            get { return MI62_Obj.InternalValue; }
            set { MI62_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI63_Obj { get; set; }
        public int MI63
        {
            get { return MI63_Obj.InternalValue; }
            set { MI63_Obj.InternalValue = value; }
        }
        /// <summary>
        /// Setting MI64 = 64 stores 64 through MI64_Obj.InternalValue. The number in the name is
        /// the port's index, not a limit on the value the port holds.
        /// </summary>
        public InterDMBitPort MI64_Obj { get; set; }
        public int MI64
        {
            get { return MI64_Obj.InternalValue; }
            set { MI64_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI65_Obj { get; set; }
        public int MI65
        {
            get { return MI65_Obj.InternalValue; }
            set { MI65_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI66_Obj { get; set; }
        public int MI66
        {
            get { return MI66_Obj.InternalValue; }
            set { MI66_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI67_Obj { get; set; }
        public int MI67
        {
            get { return MI67_Obj.InternalValue; }
            set { MI67_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI68_Obj { get; set; }
        public int MI68
        {
            get { return MI68_Obj.InternalValue; }
            set { MI68_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI69_Obj { get; set; }
        public int MI69
        {
            get { return MI69_Obj.InternalValue; }
            set { MI69_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI70_Obj { get; set; }
        public int MI70
        {
            get { return MI70_Obj.InternalValue; }
            set { MI70_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI71_Obj { get; set; }
        public int MI71
        {
            get { return MI71_Obj.InternalValue; }
            set { MI71_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI72_Obj { get; set; }
        public int MI72
        {
            get { return MI72_Obj.InternalValue; }
            set { MI72_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI73_Obj { get; set; }
        public int MI73
        {
            get { return MI73_Obj.InternalValue; }
            set { MI73_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI74_Obj { get; set; }
        public int MI74
        {
            get { return MI74_Obj.InternalValue; }
            set { MI74_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI75_Obj { get; set; }
        public int MI75
        {
            get { return MI75_Obj.InternalValue; }
            set { MI75_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI76_Obj { get; set; }
        public int MI76
        {
            get { return MI76_Obj.InternalValue; }
            set { MI76_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI77_Obj { get; set; }
        public int MI77
        {
            get { return MI77_Obj.InternalValue; }
            set { MI77_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI78_Obj { get; set; }
        public int MI78
        {
            get { return MI78_Obj.InternalValue; }
            set { MI78_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI79_Obj { get; set; }
        public int MI79
        {
            get { return MI79_Obj.InternalValue; }
            set { MI79_Obj.InternalValue = value; }
        }
        /// <summary>
        /// Reading MI80 and then writing MI80 + 1 makes two separate calls to the port. The
        /// increment is therefore not atomic at this level, and a write to MI80_Obj made by other
        /// code between the two calls is overwritten.
        /// </summary>
        public InterDMBitPort MI80_Obj { get; set; }
        public int MI80
        {
            get { return MI80_Obj.InternalValue; }
            set { MI80_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI81_Obj { get; set; }
        public int MI81
        {
            get { return MI81_Obj.InternalValue; }
            set { MI81_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI82_Obj { get; set; }
        public int MI82
        {
            get { return MI82_Obj.InternalValue; }
            set { MI82_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI83_Obj { get; set; }
        public int MI83
        {
            get { return MI83_Obj.InternalValue; }
            set { MI83_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI84_Obj { get; set; }
        public int MI84
        {
            get { return MI84_Obj.InternalValue; }
            set { MI84_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI85_Obj { get; set; }
        public int MI85
        {
            get { return MI85_Obj.InternalValue; }
            set { MI85_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI86_Obj { get; set; }
        public int MI86
        {
            get { return MI86_Obj.InternalValue; }
            set { MI86_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI87_Obj { get; set; }
        public int MI87
        {
            get { return MI87_Obj.InternalValue; }
            set { MI87_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI88_Obj { get; set; }
        public int MI88
        {
            get { return MI88_Obj.InternalValue; }
            set { MI88_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI89_Obj { get; set; }
        public int MI89
        {
            get { return MI89_Obj.InternalValue; }
            set { MI89_Obj.InternalValue = value; }
        }
        /// <summary>
        /// The wrapper returns the port's InternalValue, not the port. Callers that need the port
        /// object itself use MI90_Obj.
        /// </summary>
        public InterDMBitPort MI90_Obj { get; set; }
        public int MI90
        {
            get { return MI90_Obj.InternalValue; }
            set { MI90_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI91_Obj { get; set; }
        public int MI91
        {
            get { return MI91_Obj.InternalValue; }
            set { MI91_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI92_Obj { get; set; }
        public int MI92
        {
            get { return MI92_Obj.InternalValue; }
            set { MI92_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI93_Obj { get; set; }
        public int MI93
        {
            get { return MI93_Obj.InternalValue; }
            set { MI93_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI94_Obj { get; set; }
        public int MI94
        {
            get { return MI94_Obj.InternalValue; }
            set { MI94_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI95_Obj { get; set; }
        public int MI95
        {
            get { return MI95_Obj.InternalValue; }
            set { MI95_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI96_Obj { get; set; }
        public int MI96
        {
            get { return MI96_Obj.InternalValue; }
            set { MI96_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI97_Obj { get; set; }
        public int MI97
        {
            get { return MI97_Obj.InternalValue; }
            set { MI97_Obj.InternalValue = value; }
        }
        public InterDMBitPort MI98_Obj { get; set; }
        public int MI98
        {
            get { return MI98_Obj.InternalValue; }
            set { MI98_Obj.InternalValue = value; }
        }
        /// <summary>
        /// MI99_Obj is the last port and holds index 99, the highest index used anywhere in the
        /// constructor.
        /// </summary>
        public InterDMBitPort MI99_Obj { get; set; }
        /// <summary>
        /// Writing MI99 sets MI99_Obj.InternalValue, and reading it returns whatever that property
        /// holds. Both sides are int, so no conversion takes place.
        /// </summary>
        public int MI99
        {
            get { return MI99_Obj.InternalValue; }
            set { MI99_Obj.InternalValue = value; }
        }
        #endregion ----- BitPort(Phoenix PLC Boot Code) -----

        /// <summary>
        /// Returns the PlcInternalMap pointer found three Owner links above this controller. The
        /// chain is read afresh on each call, so a change to that pointer is seen by the next get.
        /// The property is internal and unsafe, so only code in the same assembly, running in an
        /// unsafe context, can use it. If any Owner along the chain is null, the get throws
        /// NullReferenceException before the pointer is reached.
        /// </summary>
        internal unsafe int* pMBase
        {
            // Owner comes from Controller, and each further .Owner step is resolved on the object
            // returned by the step before. No offset is added, so the pointer returned is exactly
            // the value held at the top of the chain.
            get { return Owner.Owner.Owner.PlcInternalMap; }
        }
    }
}
