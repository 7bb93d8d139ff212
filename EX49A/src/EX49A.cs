/*
 * Defines a 64-input, 64-output bit IO controller on a PhoenixBus. The constructor builds one port
 * object per channel at indices 0x10 through 0x4f and then registers a PortConfig. After that,
 * each channel can be reached three ways: as a typed port object, as a bool property, or by string
 * name. Inputs are read-only bools backed by InBitPort objects tied to slots in the base class's
 * input-attribute block; outputs are read-write bools that forward to OutBitPort objects. String
 * lookups use reflection on property names: GetBitPort and GetPortOffset take bare names like
 * "X05", while SetPortEmulate takes the object name like "X05_Obj".
 */
namespace Bravevia.MotionControl
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Registered through ControllerSubClass as a STANDARDIO controller type. Each of the 128
    /// channels has two members: an _Obj property holding the port object, tagged with BitPortAttr,
    /// and a bool property that forwards to that object's Value. The string-based methods find
    /// ports by property name through reflection, so renaming any of these properties changes the
    /// names callers must pass at run time. None of the bool accessors checks its _Obj for null, so
    /// they all rely on the constructor having run first.
    /// </summary>
    [ControllerSubClass("EX49A", "EX49A.dll", "Bravevia.MotionControl.EX49A", Device.ControllerType.STANDARDIO, "标准IO板", "Standard IO", false)]
    public class EX49A : Controller
    {
        private const string INMAP_CIPHER = "30F4D69B3718FC05";
        private const string OUTMAP_CIPHER = "5C2C0E514A525AFE";
        /// <summary>
        /// Public field set in the constructor right after the ports are built, and registered with
        /// the base through Add in the same step.
        /// </summary>
        public PortConfig PortConfig;
        private static Dictionary<string, int> portPrefixBases;

        /// <summary>
        /// The unsafe modifier lets the constructor add offsets to m_pInPortAttributes when it
        /// builds each input. The ports must all exist before PortConfig is added and before any
        /// X/Y property or reflection lookup is used, because each accessor dereferences its _Obj
        /// directly. The fourth base argument is fixed to false for this board.
        /// </summary>
        public unsafe EX49A(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {
            // Input Xn gets index 0x10 + n, with n read as a decimal label: X00 is 0x10, X09 is
            // 0x19, and X10 is 0x1a, not 0x20. The same index is passed in both numeric arguments
            // and is also added to m_pInPortAttributes, so input n's attribute slot sits n + 16
            // elements past the start of the block. The first argument is -1 for every port.
            this.X00_Obj = new InBitPort(this, "X00_Obj", -1, 0x10, 0x10, this.m_pInPortAttributes + 0x10);
            this.X01_Obj = new InBitPort(this, "X01_Obj", -1, 0x11, 0x11, this.m_pInPortAttributes + 0x11);
            this.X02_Obj = new InBitPort(this, "X02_Obj", -1, 0x12, 0x12, this.m_pInPortAttributes + 0x12);
            this.X03_Obj = new InBitPort(this, "X03_Obj", -1, 0x13, 0x13, this.m_pInPortAttributes + 0x13);
            // Where the index is a multiple of ten it is written in decimal; here 20 equals 0x14,
            // which keeps the hex sequence 0x13, 0x14, 0x15 unbroken.
            this.X04_Obj = new InBitPort(this, "X04_Obj", -1, 20, 20, this.m_pInPortAttributes + 20);
            this.X05_Obj = new InBitPort(this, "X05_Obj", -1, 0x15, 0x15, this.m_pInPortAttributes + 0x15);
            this.X06_Obj = new InBitPort(this, "X06_Obj", -1, 0x16, 0x16, this.m_pInPortAttributes + 0x16);
            this.X07_Obj = new InBitPort(this, "X07_Obj", -1, 0x17, 0x17, this.m_pInPortAttributes + 0x17);
            this.X08_Obj = new InBitPort(this, "X08_Obj", -1, 0x18, 0x18, this.m_pInPortAttributes + 0x18);
            this.X09_Obj = new InBitPort(this, "X09_Obj", -1, 0x19, 0x19, this.m_pInPortAttributes + 0x19);
            this.X10_Obj = new InBitPort(this, "X10_Obj", -1, 0x1a, 0x1a, this.m_pInPortAttributes + 0x1a);
            this.X11_Obj = new InBitPort(this, "X11_Obj", -1, 0x1b, 0x1b, this.m_pInPortAttributes + 0x1b);
            this.X12_Obj = new InBitPort(this, "X12_Obj", -1, 0x1c, 0x1c, this.m_pInPortAttributes + 0x1c);
            this.X13_Obj = new InBitPort(this, "X13_Obj", -1, 0x1d, 0x1d, this.m_pInPortAttributes + 0x1d);
            this.X14_Obj = new InBitPort(this, "X14_Obj", -1, 30, 30, this.m_pInPortAttributes + 30);
            this.X15_Obj = new InBitPort(this, "X15_Obj", -1, 0x1f, 0x1f, this.m_pInPortAttributes + 0x1f);
            this.X16_Obj = new InBitPort(this, "X16_Obj", -1, 0x20, 0x20, this.m_pInPortAttributes + 0x20);
            this.X17_Obj = new InBitPort(this, "X17_Obj", -1, 0x21, 0x21, this.m_pInPortAttributes + 0x21);
            this.X18_Obj = new InBitPort(this, "X18_Obj", -1, 0x22, 0x22, this.m_pInPortAttributes + 0x22);
            this.X19_Obj = new InBitPort(this, "X19_Obj", -1, 0x23, 0x23, this.m_pInPortAttributes + 0x23);
            this.X20_Obj = new InBitPort(this, "X20_Obj", -1, 0x24, 0x24, this.m_pInPortAttributes + 0x24);
            this.X21_Obj = new InBitPort(this, "X21_Obj", -1, 0x25, 0x25, this.m_pInPortAttributes + 0x25);
            this.X22_Obj = new InBitPort(this, "X22_Obj", -1, 0x26, 0x26, this.m_pInPortAttributes + 0x26);
            this.X23_Obj = new InBitPort(this, "X23_Obj", -1, 0x27, 0x27, this.m_pInPortAttributes + 0x27);
            this.X24_Obj = new InBitPort(this, "X24_Obj", -1, 40, 40, this.m_pInPortAttributes + 40);
            this.X25_Obj = new InBitPort(this, "X25_Obj", -1, 0x29, 0x29, this.m_pInPortAttributes + 0x29);
            this.X26_Obj = new InBitPort(this, "X26_Obj", -1, 0x2a, 0x2a, this.m_pInPortAttributes + 0x2a);
            this.X27_Obj = new InBitPort(this, "X27_Obj", -1, 0x2b, 0x2b, this.m_pInPortAttributes + 0x2b);
            this.X28_Obj = new InBitPort(this, "X28_Obj", -1, 0x2c, 0x2c, this.m_pInPortAttributes + 0x2c);
            this.X29_Obj = new InBitPort(this, "X29_Obj", -1, 0x2d, 0x2d, this.m_pInPortAttributes + 0x2d);
            this.X30_Obj = new InBitPort(this, "X30_Obj", -1, 0x2e, 0x2e, this.m_pInPortAttributes + 0x2e);
            this.X31_Obj = new InBitPort(this, "X31_Obj", -1, 0x2f, 0x2f, this.m_pInPortAttributes + 0x2f);
            this.X32_Obj = new InBitPort(this, "X32_Obj", -1, 0x30, 0x30, this.m_pInPortAttributes + 0x30);
            this.X33_Obj = new InBitPort(this, "X33_Obj", -1, 0x31, 0x31, this.m_pInPortAttributes + 0x31);
            this.X34_Obj = new InBitPort(this, "X34_Obj", -1, 50, 50, this.m_pInPortAttributes + 50);
            this.X35_Obj = new InBitPort(this, "X35_Obj", -1, 0x33, 0x33, this.m_pInPortAttributes + 0x33);
            this.X36_Obj = new InBitPort(this, "X36_Obj", -1, 0x34, 0x34, this.m_pInPortAttributes + 0x34);
            this.X37_Obj = new InBitPort(this, "X37_Obj", -1, 0x35, 0x35, this.m_pInPortAttributes + 0x35);
            this.X38_Obj = new InBitPort(this, "X38_Obj", -1, 0x36, 0x36, this.m_pInPortAttributes + 0x36);
            this.X39_Obj = new InBitPort(this, "X39_Obj", -1, 0x37, 0x37, this.m_pInPortAttributes + 0x37);
            this.X40_Obj = new InBitPort(this, "X40_Obj", -1, 0x38, 0x38, this.m_pInPortAttributes + 0x38);
            this.X41_Obj = new InBitPort(this, "X41_Obj", -1, 0x39, 0x39, this.m_pInPortAttributes + 0x39);
            this.X42_Obj = new InBitPort(this, "X42_Obj", -1, 0x3a, 0x3a, this.m_pInPortAttributes + 0x3a);
            this.X43_Obj = new InBitPort(this, "X43_Obj", -1, 0x3b, 0x3b, this.m_pInPortAttributes + 0x3b);
            this.X44_Obj = new InBitPort(this, "X44_Obj", -1, 60, 60, this.m_pInPortAttributes + 60);
            this.X45_Obj = new InBitPort(this, "X45_Obj", -1, 0x3d, 0x3d, this.m_pInPortAttributes + 0x3d);
            this.X46_Obj = new InBitPort(this, "X46_Obj", -1, 0x3e, 0x3e, this.m_pInPortAttributes + 0x3e);
            this.X47_Obj = new InBitPort(this, "X47_Obj", -1, 0x3f, 0x3f, this.m_pInPortAttributes + 0x3f);
            this.X48_Obj = new InBitPort(this, "X48_Obj", -1, 0x40, 0x40, this.m_pInPortAttributes + 0x40);
            this.X49_Obj = new InBitPort(this, "X49_Obj", -1, 0x41, 0x41, this.m_pInPortAttributes + 0x41);
            this.X50_Obj = new InBitPort(this, "X50_Obj", -1, 0x42, 0x42, this.m_pInPortAttributes + 0x42);
            this.X51_Obj = new InBitPort(this, "X51_Obj", -1, 0x43, 0x43, this.m_pInPortAttributes + 0x43);
            this.X52_Obj = new InBitPort(this, "X52_Obj", -1, 0x44, 0x44, this.m_pInPortAttributes + 0x44);
            this.X53_Obj = new InBitPort(this, "X53_Obj", -1, 0x45, 0x45, this.m_pInPortAttributes + 0x45);
            this.X54_Obj = new InBitPort(this, "X54_Obj", -1, 70, 70, this.m_pInPortAttributes + 70);
            this.X55_Obj = new InBitPort(this, "X55_Obj", -1, 0x47, 0x47, this.m_pInPortAttributes + 0x47);
            this.X56_Obj = new InBitPort(this, "X56_Obj", -1, 0x48, 0x48, this.m_pInPortAttributes + 0x48);
            this.X57_Obj = new InBitPort(this, "X57_Obj", -1, 0x49, 0x49, this.m_pInPortAttributes + 0x49);
            this.X58_Obj = new InBitPort(this, "X58_Obj", -1, 0x4a, 0x4a, this.m_pInPortAttributes + 0x4a);
            this.X59_Obj = new InBitPort(this, "X59_Obj", -1, 0x4b, 0x4b, this.m_pInPortAttributes + 0x4b);
            this.X60_Obj = new InBitPort(this, "X60_Obj", -1, 0x4c, 0x4c, this.m_pInPortAttributes + 0x4c);
            this.X61_Obj = new InBitPort(this, "X61_Obj", -1, 0x4d, 0x4d, this.m_pInPortAttributes + 0x4d);
            this.X62_Obj = new InBitPort(this, "X62_Obj", -1, 0x4e, 0x4e, this.m_pInPortAttributes + 0x4e);
            // X63 closes the input range at 0x4f (79), so the inputs cover 64 consecutive indices
            // from 0x10 through 0x4f with no gaps.
            this.X63_Obj = new InBitPort(this, "X63_Obj", -1, 0x4f, 0x4f, this.m_pInPortAttributes + 0x4f);
            // Outputs reuse exactly the index range 0x10 through 0x4f used by the inputs, but pass
            // null where inputs pass an attribute pointer. So Yn and Xn share an index number and
            // differ only in port class and attribute slot.
            this.Y00_Obj = new OutBitPort(this, "Y00_Obj", -1, 0x10, 0x10, null);
            this.Y01_Obj = new OutBitPort(this, "Y01_Obj", -1, 0x11, 0x11, null);
            this.Y02_Obj = new OutBitPort(this, "Y02_Obj", -1, 0x12, 0x12, null);
            this.Y03_Obj = new OutBitPort(this, "Y03_Obj", -1, 0x13, 0x13, null);
            this.Y04_Obj = new OutBitPort(this, "Y04_Obj", -1, 20, 20, null);
            this.Y05_Obj = new OutBitPort(this, "Y05_Obj", -1, 0x15, 0x15, null);
            this.Y06_Obj = new OutBitPort(this, "Y06_Obj", -1, 0x16, 0x16, null);
            this.Y07_Obj = new OutBitPort(this, "Y07_Obj", -1, 0x17, 0x17, null);
            this.Y08_Obj = new OutBitPort(this, "Y08_Obj", -1, 0x18, 0x18, null);
            this.Y09_Obj = new OutBitPort(this, "Y09_Obj", -1, 0x19, 0x19, null);
            this.Y10_Obj = new OutBitPort(this, "Y10_Obj", -1, 0x1a, 0x1a, null);
            this.Y11_Obj = new OutBitPort(this, "Y11_Obj", -1, 0x1b, 0x1b, null);
            this.Y12_Obj = new OutBitPort(this, "Y12_Obj", -1, 0x1c, 0x1c, null);
            this.Y13_Obj = new OutBitPort(this, "Y13_Obj", -1, 0x1d, 0x1d, null);
            this.Y14_Obj = new OutBitPort(this, "Y14_Obj", -1, 30, 30, null);
            this.Y15_Obj = new OutBitPort(this, "Y15_Obj", -1, 0x1f, 0x1f, null);
            this.Y16_Obj = new OutBitPort(this, "Y16_Obj", -1, 0x20, 0x20, null);
            this.Y17_Obj = new OutBitPort(this, "Y17_Obj", -1, 0x21, 0x21, null);
            this.Y18_Obj = new OutBitPort(this, "Y18_Obj", -1, 0x22, 0x22, null);
            this.Y19_Obj = new OutBitPort(this, "Y19_Obj", -1, 0x23, 0x23, null);
            this.Y20_Obj = new OutBitPort(this, "Y20_Obj", -1, 0x24, 0x24, null);
            this.Y21_Obj = new OutBitPort(this, "Y21_Obj", -1, 0x25, 0x25, null);
            this.Y22_Obj = new OutBitPort(this, "Y22_Obj", -1, 0x26, 0x26, null);
            this.Y23_Obj = new OutBitPort(this, "Y23_Obj", -1, 0x27, 0x27, null);
            this.Y24_Obj = new OutBitPort(this, "Y24_Obj", -1, 40, 40, null);
            this.Y25_Obj = new OutBitPort(this, "Y25_Obj", -1, 0x29, 0x29, null);
            this.Y26_Obj = new OutBitPort(this, "Y26_Obj", -1, 0x2a, 0x2a, null);
            this.Y27_Obj = new OutBitPort(this, "Y27_Obj", -1, 0x2b, 0x2b, null);
            this.Y28_Obj = new OutBitPort(this, "Y28_Obj", -1, 0x2c, 0x2c, null);
            this.Y29_Obj = new OutBitPort(this, "Y29_Obj", -1, 0x2d, 0x2d, null);
            this.Y30_Obj = new OutBitPort(this, "Y30_Obj", -1, 0x2e, 0x2e, null);
            this.Y31_Obj = new OutBitPort(this, "Y31_Obj", -1, 0x2f, 0x2f, null);
            this.Y32_Obj = new OutBitPort(this, "Y32_Obj", -1, 0x30, 0x30, null);
            this.Y33_Obj = new OutBitPort(this, "Y33_Obj", -1, 0x31, 0x31, null);
            this.Y34_Obj = new OutBitPort(this, "Y34_Obj", -1, 50, 50, null);
            this.Y35_Obj = new OutBitPort(this, "Y35_Obj", -1, 0x33, 0x33, null);
            this.Y36_Obj = new OutBitPort(this, "Y36_Obj", -1, 0x34, 0x34, null);
            this.Y37_Obj = new OutBitPort(this, "Y37_Obj", -1, 0x35, 0x35, null);
            this.Y38_Obj = new OutBitPort(this, "Y38_Obj", -1, 0x36, 0x36, null);
            this.Y39_Obj = new OutBitPort(this, "Y39_Obj", -1, 0x37, 0x37, null);
            this.Y40_Obj = new OutBitPort(this, "Y40_Obj", -1, 0x38, 0x38, null);
            this.Y41_Obj = new OutBitPort(this, "Y41_Obj", -1, 0x39, 0x39, null);
            this.Y42_Obj = new OutBitPort(this, "Y42_Obj", -1, 0x3a, 0x3a, null);
            this.Y43_Obj = new OutBitPort(this, "Y43_Obj", -1, 0x3b, 0x3b, null);
            this.Y44_Obj = new OutBitPort(this, "Y44_Obj", -1, 60, 60, null);
            this.Y45_Obj = new OutBitPort(this, "Y45_Obj", -1, 0x3d, 0x3d, null);
            this.Y46_Obj = new OutBitPort(this, "Y46_Obj", -1, 0x3e, 0x3e, null);
            this.Y47_Obj = new OutBitPort(this, "Y47_Obj", -1, 0x3f, 0x3f, null);
            this.Y48_Obj = new OutBitPort(this, "Y48_Obj", -1, 0x40, 0x40, null);
            this.Y49_Obj = new OutBitPort(this, "Y49_Obj", -1, 0x41, 0x41, null);
            this.Y50_Obj = new OutBitPort(this, "Y50_Obj", -1, 0x42, 0x42, null);
            this.Y51_Obj = new OutBitPort(this, "Y51_Obj", -1, 0x43, 0x43, null);
            this.Y52_Obj = new OutBitPort(this, "Y52_Obj", -1, 0x44, 0x44, null);
            this.Y53_Obj = new OutBitPort(this, "Y53_Obj", -1, 0x45, 0x45, null);
            this.Y54_Obj = new OutBitPort(this, "Y54_Obj", -1, 70, 70, null);
            this.Y55_Obj = new OutBitPort(this, "Y55_Obj", -1, 0x47, 0x47, null);
            this.Y56_Obj = new OutBitPort(this, "Y56_Obj", -1, 0x48, 0x48, null);
            this.Y57_Obj = new OutBitPort(this, "Y57_Obj", -1, 0x49, 0x49, null);
            this.Y58_Obj = new OutBitPort(this, "Y58_Obj", -1, 0x4a, 0x4a, null);
            this.Y59_Obj = new OutBitPort(this, "Y59_Obj", -1, 0x4b, 0x4b, null);
            this.Y60_Obj = new OutBitPort(this, "Y60_Obj", -1, 0x4c, 0x4c, null);
            this.Y61_Obj = new OutBitPort(this, "Y61_Obj", -1, 0x4d, 0x4d, null);
            this.Y62_Obj = new OutBitPort(this, "Y62_Obj", -1, 0x4e, 0x4e, null);
            // Y63 at 0x4f ends the outputs. Adding a channel means keeping its index, its _Obj and
            // bool properties and, for an input, its attribute offset all in step.
            this.Y63_Obj = new OutBitPort(this, "Y63_Obj", -1, 0x4f, 0x4f, null);
            // Built only after every port exists and then handed to the base collection through
            // Add; the value 100 is passed straight to PortConfig.
            this.PortConfig = new PortConfig(this, 100);
            base.Add(this.PortConfig);
        }

        /// <summary>
        /// Maps a bool port name such as "X05" to the entry PortOffset["X05_Obj"]. The name must
        /// match a public property by exact, case-sensitive reflection, must start with X or Y, and
        /// must have a PortOffset entry; if any of these checks fails the result is -1. Passing
        /// "X05_Obj" also passes the first check, but it then looks up "X05_Obj_Obj", so it yields
        /// -1 unless PortOffset holds that key.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // Type.GetProperty throws ArgumentNullException for a null name, so a null port name
            // raises an exception instead of returning -1. Because base.GetType() returns the
            // runtime type, properties added by a derived class also pass this test.
            if (base.GetType().GetProperty(portName) == null)
            {
                return -1;
            }
            // This filters out public properties that are not ports, such as PortConfig, which
            // pass the reflection check above but must still return -1.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // PortOffset is keyed by the object-property name, so the suffix is appended here.
                // For example, "Y12" looks up "Y12_Obj".
                string key = portName + "_Obj";
                if (PortOffset.ContainsKey(key))
                {
                    return PortOffset[key];
                }
            }
            return -1;
        }

        /// <summary>
        /// Expects the full object-property name, such as "X05_Obj". A bare "X05" finds the bool
        /// property instead, and the cast to BitPort then fails. NONE clears the override to null,
        /// ON sets true, and any other state sets false.
        /// </summary>
        public override void SetPortEmulate(string port, Controller.EMULATE_STATE emulate)
        {
            try
            {
                // A misspelled name makes GetProperty return null, so the GetValue call throws;
                // both that and a failed cast are handled by the catch below.
                BitPort bitPort = (BitPort)base.GetType().GetProperty(port).GetValue(this, null);
                // A null Emulate means no override at all, which is different from an override of
                // false.
                if (emulate == Controller.EMULATE_STATE.NONE)
                {
                    bitPort.Emulate = null;
                }
                else
                {
                    // Only ON maps to true, so any state other than NONE and ON is treated as an
                    // override to false.
                    bitPort.Emulate = emulate == Controller.EMULATE_STATE.ON;
                }
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as a plain Exception. Its message is Chinese for
                // "setting <port> failed," followed by the original exception's message, so
                // callers see the port name whatever went wrong.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// Takes the bare port name and appends _Obj, so "Y03" returns Y03_Obj. Passing "Y03_Obj"
        /// looks for "Y03_Obj_Obj", finds nothing, and ends in the catch. The error message uses
        /// the same "setting … failed" wording as SetPortEmulate.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // A missing property or a value that is not a BitPort throws here and is rewrapped
                // below; the method never returns null.
                return (BitPort)base.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }

        /// <summary>
        /// X00_Obj holds input index 0x10 and the first attribute slot in use, m_pInPortAttributes
        /// + 0x10. Every input carries the flags true, true, false, while outputs carry false,
        /// false, false. The private setter means only this class can replace the object.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X00_Obj { get; private set; }

        /// <summary>
        /// X00 is the bool view of X00_Obj; reading it before the constructor finishes would
        /// dereference a null port.
        /// </summary>
        public bool X00
        {
            get
            {
                // Returns whatever X00_Obj.Value reports, so any Emulate override set through
                // SetPortEmulate is seen only as far as InBitPort applies it.
                return this.X00_Obj.Value;
            }
            // The private setter ignores its value, so assigning X00 inside this class changes
            // nothing; input state changes only through X00_Obj.
            private set
            {
            }
        }

        /// <summary>
        /// X01_Obj holds input index 0x11 (17), with its attribute slot at the same offset; like
        /// every input object, it can only be replaced from inside this class.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X01_Obj { get; private set; }

        public bool X01
        {
            get
            {
                return this.X01_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X02_Obj holds input index 0x12 (18) and attribute slot m_pInPortAttributes + 0x12.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X02_Obj { get; private set; }

        public bool X02
        {
            get
            {
                return this.X02_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X03_Obj holds input index 0x13 (19); GetBitPort("X03") returns this object.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X03_Obj { get; private set; }

        public bool X03
        {
            get
            {
                return this.X03_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X04_Obj holds input index 0x14, written in the constructor as decimal 20.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X04_Obj { get; private set; }

        public bool X04
        {
            get
            {
                return this.X04_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X05_Obj holds input index 0x15 (21); SetPortEmulate must be given "X05_Obj", not "X05".
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X05_Obj { get; private set; }

        public bool X05
        {
            get
            {
                return this.X05_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X06_Obj holds input index 0x16 (22) and attribute slot m_pInPortAttributes + 0x16.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X06_Obj { get; private set; }

        public bool X06
        {
            get
            {
                return this.X06_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X07_Obj holds input index 0x17 (23); GetPortOffset("X07") reads the PortOffset entry
        /// stored under this property's name.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X07_Obj { get; private set; }

        public bool X07
        {
            get
            {
                return this.X07_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X08_Obj holds input index 0x18 (24) and attribute slot m_pInPortAttributes + 0x18.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X08_Obj { get; private set; }

        public bool X08
        {
            get
            {
                return this.X08_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X09_Obj holds input index 0x19 (25), the last of the single-digit labels.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X09_Obj { get; private set; }

        public bool X09
        {
            get
            {
                return this.X09_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X10_Obj holds input index 0x1a (26). The label is decimal, so X10 sits right after X09
        /// rather than at 0x20.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X10_Obj { get; private set; }

        public bool X10
        {
            get
            {
                return this.X10_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X11_Obj holds input index 0x1b (27) and attribute slot m_pInPortAttributes + 0x1b.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X11_Obj { get; private set; }

        public bool X11
        {
            get
            {
                return this.X11_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X12_Obj holds input index 0x1c (28); as with every input, its private setter keeps
        /// replacement inside this class.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X12_Obj { get; private set; }

        public bool X12
        {
            get
            {
                return this.X12_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X13_Obj holds input index 0x1d (29) and attribute slot m_pInPortAttributes + 0x1d.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X13_Obj { get; private set; }

        public bool X13
        {
            get
            {
                return this.X13_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X14_Obj holds input index 0x1e, written in the constructor as decimal 30.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X14_Obj { get; private set; }

        public bool X14
        {
            get
            {
                return this.X14_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X15_Obj holds input index 0x1f (31), the last index below 0x20.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X15_Obj { get; private set; }

        public bool X15
        {
            get
            {
                return this.X15_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X16_Obj holds input index 0x20 (32). It is the first input whose hex index starts with
        /// 2, even though its label is 16.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X16_Obj { get; private set; }

        public bool X16
        {
            get
            {
                return this.X16_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X17_Obj holds input index 0x21 (33) and attribute slot m_pInPortAttributes + 0x21.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X17_Obj { get; private set; }

        public bool X17
        {
            get
            {
                return this.X17_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X18_Obj holds input index 0x22 (34); GetBitPort("X18") returns this object.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X18_Obj { get; private set; }

        public bool X18
        {
            get
            {
                return this.X18_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X19_Obj holds input index 0x23 (35) and attribute slot m_pInPortAttributes + 0x23.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X19_Obj { get; private set; }

        public bool X19
        {
            get
            {
                return this.X19_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X20_Obj holds input index 0x24 (36), which is 16 more than its label, as for every port.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X20_Obj { get; private set; }

        public bool X20
        {
            get
            {
                return this.X20_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X21_Obj holds input index 0x25 (37) and attribute slot m_pInPortAttributes + 0x25.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X21_Obj { get; private set; }

        public bool X21
        {
            get
            {
                return this.X21_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X22_Obj holds input index 0x26 (38); SetPortEmulate expects "X22_Obj" here.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X22_Obj { get; private set; }

        public bool X22
        {
            get
            {
                return this.X22_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X23_Obj holds input index 0x27 (39) and attribute slot m_pInPortAttributes + 0x27.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X23_Obj { get; private set; }

        public bool X23
        {
            get
            {
                return this.X23_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X24_Obj holds input index 0x28, written in the constructor as decimal 40.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X24_Obj { get; private set; }

        public bool X24
        {
            get
            {
                return this.X24_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X25_Obj holds input index 0x29 (41) and attribute slot m_pInPortAttributes + 0x29.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X25_Obj { get; private set; }

        public bool X25
        {
            get
            {
                return this.X25_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X26_Obj holds input index 0x2a (42); the bool X26 forwards to its Value.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X26_Obj { get; private set; }

        public bool X26
        {
            get
            {
                return this.X26_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X27_Obj holds input index 0x2b (43) and attribute slot m_pInPortAttributes + 0x2b.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X27_Obj { get; private set; }

        public bool X27
        {
            get
            {
                return this.X27_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X28_Obj holds input index 0x2c (44); GetPortOffset("X28") looks up "X28_Obj".
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X28_Obj { get; private set; }

        public bool X28
        {
            get
            {
                return this.X28_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X29_Obj holds input index 0x2d (45) and attribute slot m_pInPortAttributes + 0x2d.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X29_Obj { get; private set; }

        public bool X29
        {
            get
            {
                return this.X29_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X30_Obj holds input index 0x2e (46); 0x10 + 30 = 46.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X30_Obj { get; private set; }

        public bool X30
        {
            get
            {
                return this.X30_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X31_Obj holds input index 0x2f (47), the last index below 0x30.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X31_Obj { get; private set; }

        public bool X31
        {
            get
            {
                return this.X31_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X32_Obj holds input index 0x30 (48), exactly half-way through the 64-input range.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X32_Obj { get; private set; }

        public bool X32
        {
            get
            {
                return this.X32_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X33_Obj holds input index 0x31 (49) and attribute slot m_pInPortAttributes + 0x31.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X33_Obj { get; private set; }

        public bool X33
        {
            get
            {
                return this.X33_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X34_Obj holds input index 0x32, written in the constructor as decimal 50.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X34_Obj { get; private set; }

        public bool X34
        {
            get
            {
                return this.X34_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X35_Obj holds input index 0x33 (51) and attribute slot m_pInPortAttributes + 0x33.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X35_Obj { get; private set; }

        public bool X35
        {
            get
            {
                return this.X35_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X36_Obj holds input index 0x34 (52); GetBitPort("X36") returns this object.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X36_Obj { get; private set; }

        public bool X36
        {
            get
            {
                return this.X36_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X37_Obj holds input index 0x35 (53) and attribute slot m_pInPortAttributes + 0x35.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X37_Obj { get; private set; }

        public bool X37
        {
            get
            {
                return this.X37_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X38_Obj holds input index 0x36 (54); as with every input, its private setter keeps
        /// replacement inside this class.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X38_Obj { get; private set; }

        public bool X38
        {
            get
            {
                return this.X38_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X39_Obj holds input index 0x37 (55) and attribute slot m_pInPortAttributes + 0x37.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X39_Obj { get; private set; }

        public bool X39
        {
            get
            {
                return this.X39_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X40_Obj holds input index 0x38 (56); 0x10 + 40 = 56.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X40_Obj { get; private set; }

        public bool X40
        {
            get
            {
                return this.X40_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X41_Obj holds input index 0x39 (57) and attribute slot m_pInPortAttributes + 0x39.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X41_Obj { get; private set; }

        public bool X41
        {
            get
            {
                return this.X41_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X42_Obj holds input index 0x3a (58); SetPortEmulate expects "X42_Obj" here.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X42_Obj { get; private set; }

        public bool X42
        {
            get
            {
                return this.X42_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X43_Obj holds input index 0x3b (59) and attribute slot m_pInPortAttributes + 0x3b.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X43_Obj { get; private set; }

        public bool X43
        {
            get
            {
                return this.X43_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X44_Obj holds input index 0x3c, written in the constructor as decimal 60.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X44_Obj { get; private set; }

        public bool X44
        {
            get
            {
                return this.X44_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X45_Obj holds input index 0x3d (61) and attribute slot m_pInPortAttributes + 0x3d.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X45_Obj { get; private set; }

        public bool X45
        {
            get
            {
                return this.X45_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X46_Obj holds input index 0x3e (62); the bool X46 forwards to its Value.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X46_Obj { get; private set; }

        public bool X46
        {
            get
            {
                return this.X46_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X47_Obj holds input index 0x3f (63), the last index below 0x40.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X47_Obj { get; private set; }

        public bool X47
        {
            get
            {
                return this.X47_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X48_Obj holds input index 0x40 (64); GetPortOffset("X48") looks up "X48_Obj".
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X48_Obj { get; private set; }

        public bool X48
        {
            get
            {
                return this.X48_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X49_Obj holds input index 0x41 (65) and attribute slot m_pInPortAttributes + 0x41.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X49_Obj { get; private set; }

        public bool X49
        {
            get
            {
                return this.X49_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X50_Obj holds input index 0x42 (66); 0x10 + 50 = 66.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X50_Obj { get; private set; }

        public bool X50
        {
            get
            {
                return this.X50_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X51_Obj holds input index 0x43 (67) and attribute slot m_pInPortAttributes + 0x43.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X51_Obj { get; private set; }

        public bool X51
        {
            get
            {
                return this.X51_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X52_Obj holds input index 0x44 (68); GetBitPort("X52") returns this object.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X52_Obj { get; private set; }

        public bool X52
        {
            get
            {
                return this.X52_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X53_Obj holds input index 0x45 (69) and attribute slot m_pInPortAttributes + 0x45.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X53_Obj { get; private set; }

        public bool X53
        {
            get
            {
                return this.X53_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X54_Obj holds input index 0x46, written in the constructor as decimal 70.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X54_Obj { get; private set; }

        public bool X54
        {
            get
            {
                return this.X54_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X55_Obj holds input index 0x47 (71) and attribute slot m_pInPortAttributes + 0x47.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X55_Obj { get; private set; }

        public bool X55
        {
            get
            {
                return this.X55_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X56_Obj holds input index 0x48 (72); SetPortEmulate expects "X56_Obj" here.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X56_Obj { get; private set; }

        public bool X56
        {
            get
            {
                return this.X56_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X57_Obj holds input index 0x49 (73) and attribute slot m_pInPortAttributes + 0x49.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X57_Obj { get; private set; }

        public bool X57
        {
            get
            {
                return this.X57_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X58_Obj holds input index 0x4a (74); as with every input, its private setter keeps
        /// replacement inside this class.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X58_Obj { get; private set; }

        public bool X58
        {
            get
            {
                return this.X58_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X59_Obj holds input index 0x4b (75) and attribute slot m_pInPortAttributes + 0x4b.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X59_Obj { get; private set; }

        public bool X59
        {
            get
            {
                return this.X59_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X60_Obj holds input index 0x4c (76); 0x10 + 60 = 76, written in hex in the constructor.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X60_Obj { get; private set; }

        public bool X60
        {
            get
            {
                return this.X60_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X61_Obj holds input index 0x4d (77) and attribute slot m_pInPortAttributes + 0x4d.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X61_Obj { get; private set; }

        public bool X61
        {
            get
            {
                return this.X61_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X62_Obj holds input index 0x4e (78); the bool X62 forwards to its Value.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X62_Obj { get; private set; }

        public bool X62
        {
            get
            {
                return this.X62_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// X63_Obj holds the last input index, 0x4f (79), and the highest attribute slot in use,
        /// m_pInPortAttributes + 0x4f.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility=true)]
        public InBitPort X63_Obj { get; private set; }

        public bool X63
        {
            get
            {
                return this.X63_Obj.Value;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Y00_Obj drives output index 0x10, the same number as X00, and has no attribute pointer.
        /// Unlike the inputs, its setter is public, so assigning a new OutBitPort redirects
        /// everything Y00 reads and writes.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y00_Obj { get; set; }

        /// <summary>
        /// Y00 reads and writes through Y00_Obj on every access and holds no state of its own.
        /// </summary>
        public bool Y00
        {
            get
            {
                return this.Y00_Obj.Value;
            }
            // Writes go straight to Y00_Obj.Value, so setting the bool and setting the object's
            // Value have the same effect.
            set
            {
                this.Y00_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y01_Obj drives output index 0x11 (17); replacing it from outside also changes what Y01
        /// refers to.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y01_Obj { get; set; }

        public bool Y01
        {
            get
            {
                return this.Y01_Obj.Value;
            }
            set
            {
                this.Y01_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y02_Obj drives output index 0x12 (18), sharing that number with input X02.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y02_Obj { get; set; }

        public bool Y02
        {
            get
            {
                return this.Y02_Obj.Value;
            }
            set
            {
                this.Y02_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y03_Obj drives output index 0x13 (19); GetBitPort("Y03") returns this object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y03_Obj { get; set; }

        public bool Y03
        {
            get
            {
                return this.Y03_Obj.Value;
            }
            set
            {
                this.Y03_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y04_Obj drives output index 0x14, written in the constructor as decimal 20.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y04_Obj { get; set; }

        public bool Y04
        {
            get
            {
                return this.Y04_Obj.Value;
            }
            set
            {
                this.Y04_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y05_Obj drives output index 0x15 (21); SetPortEmulate expects "Y05_Obj" here.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y05_Obj { get; set; }

        public bool Y05
        {
            get
            {
                return this.Y05_Obj.Value;
            }
            set
            {
                this.Y05_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y06_Obj drives output index 0x16 (22) and was built with a null attribute argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y06_Obj { get; set; }

        public bool Y06
        {
            get
            {
                return this.Y06_Obj.Value;
            }
            set
            {
                this.Y06_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y07_Obj drives output index 0x17 (23); GetPortOffset("Y07") looks up "Y07_Obj".
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y07_Obj { get; set; }

        public bool Y07
        {
            get
            {
                return this.Y07_Obj.Value;
            }
            set
            {
                this.Y07_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y08_Obj drives output index 0x18 (24); the bool Y08 forwards both reads and writes to
        /// it.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y08_Obj { get; set; }

        public bool Y08
        {
            get
            {
                return this.Y08_Obj.Value;
            }
            set
            {
                this.Y08_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y09_Obj drives output index 0x19 (25), the last of the single-digit labels.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y09_Obj { get; set; }

        public bool Y09
        {
            get
            {
                return this.Y09_Obj.Value;
            }
            set
            {
                this.Y09_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y10_Obj drives output index 0x1a (26). The label is decimal, so Y10 sits right after
        /// Y09.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y10_Obj { get; set; }

        public bool Y10
        {
            get
            {
                return this.Y10_Obj.Value;
            }
            set
            {
                this.Y10_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y11_Obj drives output index 0x1b (27); its public setter allows replacement from
        /// outside.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y11_Obj { get; set; }

        public bool Y11
        {
            get
            {
                return this.Y11_Obj.Value;
            }
            set
            {
                this.Y11_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y12_Obj drives output index 0x1c (28), sharing that number with input X12.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y12_Obj { get; set; }

        public bool Y12
        {
            get
            {
                return this.Y12_Obj.Value;
            }
            set
            {
                this.Y12_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y13_Obj drives output index 0x1d (29); GetBitPort("Y13") returns this object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y13_Obj { get; set; }

        public bool Y13
        {
            get
            {
                return this.Y13_Obj.Value;
            }
            set
            {
                this.Y13_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y14_Obj drives output index 0x1e, written in the constructor as decimal 30.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y14_Obj { get; set; }

        public bool Y14
        {
            get
            {
                return this.Y14_Obj.Value;
            }
            set
            {
                this.Y14_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y15_Obj drives output index 0x1f (31), the last index below 0x20.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y15_Obj { get; set; }

        public bool Y15
        {
            get
            {
                return this.Y15_Obj.Value;
            }
            set
            {
                this.Y15_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y16_Obj drives output index 0x20 (32), which is 16 more than its label.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y16_Obj { get; set; }

        public bool Y16
        {
            get
            {
                return this.Y16_Obj.Value;
            }
            set
            {
                this.Y16_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y17_Obj drives output index 0x21 (33); SetPortEmulate expects "Y17_Obj" here.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y17_Obj { get; set; }

        public bool Y17
        {
            get
            {
                return this.Y17_Obj.Value;
            }
            set
            {
                this.Y17_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y18_Obj drives output index 0x22 (34) and was built with a null attribute argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y18_Obj { get; set; }

        public bool Y18
        {
            get
            {
                return this.Y18_Obj.Value;
            }
            set
            {
                this.Y18_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y19_Obj drives output index 0x23 (35); GetPortOffset("Y19") looks up "Y19_Obj".
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y19_Obj { get; set; }

        public bool Y19
        {
            get
            {
                return this.Y19_Obj.Value;
            }
            set
            {
                this.Y19_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y20_Obj drives output index 0x24 (36); 0x10 + 20 = 36.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y20_Obj { get; set; }

        public bool Y20
        {
            get
            {
                return this.Y20_Obj.Value;
            }
            set
            {
                this.Y20_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y21_Obj drives output index 0x25 (37); the bool Y21 forwards both reads and writes to
        /// it.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y21_Obj { get; set; }

        public bool Y21
        {
            get
            {
                return this.Y21_Obj.Value;
            }
            set
            {
                this.Y21_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y22_Obj drives output index 0x26 (38), sharing that number with input X22.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y22_Obj { get; set; }

        public bool Y22
        {
            get
            {
                return this.Y22_Obj.Value;
            }
            set
            {
                this.Y22_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y23_Obj drives output index 0x27 (39); GetBitPort("Y23") returns this object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y23_Obj { get; set; }

        public bool Y23
        {
            get
            {
                return this.Y23_Obj.Value;
            }
            set
            {
                this.Y23_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y24_Obj drives output index 0x28, written in the constructor as decimal 40.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y24_Obj { get; set; }

        public bool Y24
        {
            get
            {
                return this.Y24_Obj.Value;
            }
            set
            {
                this.Y24_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y25_Obj drives output index 0x29 (41); its public setter allows replacement from
        /// outside.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y25_Obj { get; set; }

        public bool Y25
        {
            get
            {
                return this.Y25_Obj.Value;
            }
            set
            {
                this.Y25_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y26_Obj drives output index 0x2a (42); SetPortEmulate expects "Y26_Obj" here.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y26_Obj { get; set; }

        public bool Y26
        {
            get
            {
                return this.Y26_Obj.Value;
            }
            set
            {
                this.Y26_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y27_Obj drives output index 0x2b (43) and was built with a null attribute argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y27_Obj { get; set; }

        public bool Y27
        {
            get
            {
                return this.Y27_Obj.Value;
            }
            set
            {
                this.Y27_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y28_Obj drives output index 0x2c (44); GetPortOffset("Y28") looks up "Y28_Obj".
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y28_Obj { get; set; }

        public bool Y28
        {
            get
            {
                return this.Y28_Obj.Value;
            }
            set
            {
                this.Y28_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y29_Obj drives output index 0x2d (45), sharing that number with input X29.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y29_Obj { get; set; }

        public bool Y29
        {
            get
            {
                return this.Y29_Obj.Value;
            }
            set
            {
                this.Y29_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y30_Obj drives output index 0x2e (46); 0x10 + 30 = 46.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y30_Obj { get; set; }

        public bool Y30
        {
            get
            {
                return this.Y30_Obj.Value;
            }
            set
            {
                this.Y30_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y31_Obj drives output index 0x2f (47), the last index below 0x30.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y31_Obj { get; set; }

        public bool Y31
        {
            get
            {
                return this.Y31_Obj.Value;
            }
            set
            {
                this.Y31_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y32_Obj drives output index 0x30 (48), half-way through the 64-output range.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y32_Obj { get; set; }

        public bool Y32
        {
            get
            {
                return this.Y32_Obj.Value;
            }
            set
            {
                this.Y32_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y33_Obj drives output index 0x31 (49); GetBitPort("Y33") returns this object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y33_Obj { get; set; }

        public bool Y33
        {
            get
            {
                return this.Y33_Obj.Value;
            }
            set
            {
                this.Y33_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y34_Obj drives output index 0x32, written in the constructor as decimal 50.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y34_Obj { get; set; }

        public bool Y34
        {
            get
            {
                return this.Y34_Obj.Value;
            }
            set
            {
                this.Y34_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y35_Obj drives output index 0x33 (51); the bool Y35 forwards both reads and writes to
        /// it.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y35_Obj { get; set; }

        public bool Y35
        {
            get
            {
                return this.Y35_Obj.Value;
            }
            set
            {
                this.Y35_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y36_Obj drives output index 0x34 (52); SetPortEmulate expects "Y36_Obj" here.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y36_Obj { get; set; }

        public bool Y36
        {
            get
            {
                return this.Y36_Obj.Value;
            }
            set
            {
                this.Y36_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y37_Obj drives output index 0x35 (53) and was built with a null attribute argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y37_Obj { get; set; }

        public bool Y37
        {
            get
            {
                return this.Y37_Obj.Value;
            }
            set
            {
                this.Y37_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y38_Obj drives output index 0x36 (54); GetPortOffset("Y38") looks up "Y38_Obj".
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y38_Obj { get; set; }

        public bool Y38
        {
            get
            {
                return this.Y38_Obj.Value;
            }
            set
            {
                this.Y38_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y39_Obj drives output index 0x37 (55), sharing that number with input X39.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y39_Obj { get; set; }

        public bool Y39
        {
            get
            {
                return this.Y39_Obj.Value;
            }
            set
            {
                this.Y39_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y40_Obj drives output index 0x38 (56); 0x10 + 40 = 56.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y40_Obj { get; set; }

        public bool Y40
        {
            get
            {
                return this.Y40_Obj.Value;
            }
            set
            {
                this.Y40_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y41_Obj drives output index 0x39 (57); its public setter allows replacement from
        /// outside.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y41_Obj { get; set; }

        public bool Y41
        {
            get
            {
                return this.Y41_Obj.Value;
            }
            set
            {
                this.Y41_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y42_Obj drives output index 0x3a (58); GetBitPort("Y42") returns this object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y42_Obj { get; set; }

        public bool Y42
        {
            get
            {
                return this.Y42_Obj.Value;
            }
            set
            {
                this.Y42_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y43_Obj drives output index 0x3b (59); the bool Y43 forwards both reads and writes to
        /// it.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y43_Obj { get; set; }

        public bool Y43
        {
            get
            {
                return this.Y43_Obj.Value;
            }
            set
            {
                this.Y43_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y44_Obj drives output index 0x3c, written in the constructor as decimal 60.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y44_Obj { get; set; }

        public bool Y44
        {
            get
            {
                return this.Y44_Obj.Value;
            }
            set
            {
                this.Y44_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y45_Obj drives output index 0x3d (61); SetPortEmulate expects "Y45_Obj" here.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y45_Obj { get; set; }

        public bool Y45
        {
            get
            {
                return this.Y45_Obj.Value;
            }
            set
            {
                this.Y45_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y46_Obj drives output index 0x3e (62) and was built with a null attribute argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y46_Obj { get; set; }

        public bool Y46
        {
            get
            {
                return this.Y46_Obj.Value;
            }
            set
            {
                this.Y46_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y47_Obj drives output index 0x3f (63), the last index below 0x40.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y47_Obj { get; set; }

        public bool Y47
        {
            get
            {
                return this.Y47_Obj.Value;
            }
            set
            {
                this.Y47_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y48_Obj drives output index 0x40 (64); GetPortOffset("Y48") looks up "Y48_Obj".
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y48_Obj { get; set; }

        public bool Y48
        {
            get
            {
                return this.Y48_Obj.Value;
            }
            set
            {
                this.Y48_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y49_Obj drives output index 0x41 (65), sharing that number with input X49.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y49_Obj { get; set; }

        public bool Y49
        {
            get
            {
                return this.Y49_Obj.Value;
            }
            set
            {
                this.Y49_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y50_Obj drives output index 0x42 (66); 0x10 + 50 = 66.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y50_Obj { get; set; }

        public bool Y50
        {
            get
            {
                return this.Y50_Obj.Value;
            }
            set
            {
                this.Y50_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y51_Obj drives output index 0x43 (67); GetBitPort("Y51") returns this object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y51_Obj { get; set; }

        public bool Y51
        {
            get
            {
                return this.Y51_Obj.Value;
            }
            set
            {
                this.Y51_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y52_Obj drives output index 0x44 (68); its public setter allows replacement from
        /// outside.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y52_Obj { get; set; }

        public bool Y52
        {
            get
            {
                return this.Y52_Obj.Value;
            }
            set
            {
                this.Y52_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y53_Obj drives output index 0x45 (69); the bool Y53 forwards both reads and writes to
        /// it.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y53_Obj { get; set; }

        public bool Y53
        {
            get
            {
                return this.Y53_Obj.Value;
            }
            set
            {
                this.Y53_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y54_Obj drives output index 0x46, written in the constructor as decimal 70.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y54_Obj { get; set; }

        public bool Y54
        {
            get
            {
                return this.Y54_Obj.Value;
            }
            set
            {
                this.Y54_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y55_Obj drives output index 0x47 (71); SetPortEmulate expects "Y55_Obj" here.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y55_Obj { get; set; }

        public bool Y55
        {
            get
            {
                return this.Y55_Obj.Value;
            }
            set
            {
                this.Y55_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y56_Obj drives output index 0x48 (72) and was built with a null attribute argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y56_Obj { get; set; }

        public bool Y56
        {
            get
            {
                return this.Y56_Obj.Value;
            }
            set
            {
                this.Y56_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y57_Obj drives output index 0x49 (73); GetPortOffset("Y57") looks up "Y57_Obj".
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y57_Obj { get; set; }

        public bool Y57
        {
            get
            {
                return this.Y57_Obj.Value;
            }
            set
            {
                this.Y57_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y58_Obj drives output index 0x4a (74), sharing that number with input X58.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y58_Obj { get; set; }

        public bool Y58
        {
            get
            {
                return this.Y58_Obj.Value;
            }
            set
            {
                this.Y58_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y59_Obj drives output index 0x4b (75); GetBitPort("Y59") returns this object.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y59_Obj { get; set; }

        public bool Y59
        {
            get
            {
                return this.Y59_Obj.Value;
            }
            set
            {
                this.Y59_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y60_Obj drives output index 0x4c (76); 0x10 + 60 = 76.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y60_Obj { get; set; }

        public bool Y60
        {
            get
            {
                return this.Y60_Obj.Value;
            }
            set
            {
                this.Y60_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y61_Obj drives output index 0x4d (77); its public setter allows replacement from
        /// outside.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y61_Obj { get; set; }

        public bool Y61
        {
            get
            {
                return this.Y61_Obj.Value;
            }
            set
            {
                this.Y61_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y62_Obj drives output index 0x4e (78); the bool Y62 forwards both reads and writes to
        /// it.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y62_Obj { get; set; }

        public bool Y62
        {
            get
            {
                return this.Y62_Obj.Value;
            }
            set
            {
                this.Y62_Obj.Value = value;
            }
        }

        /// <summary>
        /// Y63_Obj drives the last output index, 0x4f (79). Setting Y63_Obj to null makes every
        /// later Y63 read or write throw.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y63_Obj { get; set; }

        public bool Y63
        {
            get
            {
                return this.Y63_Obj.Value;
            }
            set
            {
                this.Y63_Obj.Value = value;
            }
        }

        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    portPrefixBases.Add("X", 0x10);
                    portPrefixBases.Add("Y", 0x10);
                }
                return portPrefixBases;
            }
        }
    }
}
