/*
 * Models a standard IO board as a Controller. The constructor first creates named bit and analog
 * port objects, then a set of feature modules, each stored in a public field and passed to the
 * inherited Add. Every port has an _Obj property holding the port object and a typed value
 * property that reads through it: input bits are read-only, while output bits and analog outputs
 * are writable. GetPortOffset, SetPortEmulate and GetBitPort find ports by reflection on property
 * names, so the property names, the "_Obj" suffix and the X and Y prefixes together form the
 * lookup contract. Input bit ports share the inherited m_pInPortAttributes block through byte
 * pointers, and GetPortOffset reads the inherited PortOffset dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Reflection;
namespace Bravevia.MotionControl
{
    /// <summary>
    /// The attribute passes this class's own name, its assembly file name and its full type name as
    /// literal strings, and marks it as a STANDARDIO controller; the strings repeat the class name
    /// and namespace and do not follow a rename on their own.
    /// </summary>
    [ControllerSubClassAttribute("EX41A", "EX41A.dll", "Bravevia.MotionControl.EX41A", Device.ControllerType.STANDARDIO, "标准IO板", "Standard IO", false)]
    public class EX41A : Controller
    {
        private const string INMAP_CIPHER = "..4###2#2#2#2#.";
        private const string OUTMAP_CIPHER = "..2#2#2#.2#2#..";
        /// <summary>
        /// Feature modules, each created in the constructor after every port exists and then also
        /// passed to the inherited Add.
        /// </summary>
        public AdvancedCommands AdvancedCommands;
        public CommunicationCycle CommunicationCycle;
        public EXFlyCut FlyCut;
        public DemarcateCurve DemarcateCurve;
        public MinPulseWidth MinPulseWidth;
        public PWMLOCK PWMLOCK;
        public PortConfig PortConfig;
        public RS232 RS232;
        public PWM PWM;
        /// <summary>
        /// Backing store for PortPrefixBases; it stays null until the getter first runs.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// Axis count, fixed at zero; the constructor creates no axis objects, only bit ports,
        /// analog ports and feature modules.
        /// </summary>
        private const int NUMOF_AXIS = 0;
        /// <summary>
        /// Maps the X and Y name prefixes to the index given to the first port of each group: X00
        /// gets 16 and Y00 gets 24, and indices rise by one per port. So X05 is 16 + 5 = 21 and Y08
        /// is 24 + 8 = 32, exactly as the constructor passes them.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // Built lazily on the first read and reused on every later read; the field is
                // static, so all EX41A instances share one dictionary.
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    portPrefixBases.Add("X", 16);
                    portPrefixBases.Add("Y", 24);
                }
                return portPrefixBases;
            }
        }
        /// <summary>
        /// Builds every port before any feature module, so the modules are created against a
        /// controller whose port properties are already set. It is unsafe because each input bit
        /// port receives a byte pointer into the inherited m_pInPortAttributes block. The offset
        /// added to that pointer always equals the port's index (the fifth argument), so SX00 to
        /// SX15 use bytes 0 to 15 and X00 to X07 use bytes 16 to 23. Output bit ports get null
        /// instead of a pointer.
        /// </summary>
        public unsafe EX41A(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {
            // X00 to X07 pass 36 to 43 as the fourth argument, beside indices 16 to 23. The SX
            // inputs pass -1 there, and so do all output bits except Y00 to Y08.
            X00_Obj = new InBitPort(this, "X00_Obj", -1, 36, 16, (byte*)m_pInPortAttributes + 16);
            X01_Obj = new InBitPort(this, "X01_Obj", -1, 37, 17, (byte*)m_pInPortAttributes + 17);
            X02_Obj = new InBitPort(this, "X02_Obj", -1, 38, 18, (byte*)m_pInPortAttributes + 18);
            X03_Obj = new InBitPort(this, "X03_Obj", -1, 39, 19, (byte*)m_pInPortAttributes + 19);
            X04_Obj = new InBitPort(this, "X04_Obj", -1, 40, 20, (byte*)m_pInPortAttributes + 20);
            X05_Obj = new InBitPort(this, "X05_Obj", -1, 41, 21, (byte*)m_pInPortAttributes + 21);
            X06_Obj = new InBitPort(this, "X06_Obj", -1, 42, 22, (byte*)m_pInPortAttributes + 22);
            X07_Obj = new InBitPort(this, "X07_Obj", -1, 43, 23, (byte*)m_pInPortAttributes + 23);
            // The SX inputs take the low indices 0 to 15. The pointer for SX00 is the block start
            // with no offset added, which is the same as adding 0.
            SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, (byte*)m_pInPortAttributes);
            SX01_Obj = new InBitPort(this, "SX01_Obj", -1, -1, 1, (byte*)m_pInPortAttributes + 1);
            SX02_Obj = new InBitPort(this, "SX02_Obj", -1, -1, 2, (byte*)m_pInPortAttributes + 2);
            SX03_Obj = new InBitPort(this, "SX03_Obj", -1, -1, 3, (byte*)m_pInPortAttributes + 3);
            SX04_Obj = new InBitPort(this, "SX04_Obj", -1, -1, 4, (byte*)m_pInPortAttributes + 4);
            SX05_Obj = new InBitPort(this, "SX05_Obj", -1, -1, 5, (byte*)m_pInPortAttributes + 5);
            SX06_Obj = new InBitPort(this, "SX06_Obj", -1, -1, 6, (byte*)m_pInPortAttributes + 6);
            SX07_Obj = new InBitPort(this, "SX07_Obj", -1, -1, 7, (byte*)m_pInPortAttributes + 7);
            SX08_Obj = new InBitPort(this, "SX08_Obj", -1, -1, 8, (byte*)m_pInPortAttributes + 8);
            SX09_Obj = new InBitPort(this, "SX09_Obj", -1, -1, 9, (byte*)m_pInPortAttributes + 9);
            SX10_Obj = new InBitPort(this, "SX10_Obj", -1, -1, 10, (byte*)m_pInPortAttributes + 10);
            SX11_Obj = new InBitPort(this, "SX11_Obj", -1, -1, 11, (byte*)m_pInPortAttributes + 11);
            SX12_Obj = new InBitPort(this, "SX12_Obj", -1, -1, 12, (byte*)m_pInPortAttributes + 12);
            SX13_Obj = new InBitPort(this, "SX13_Obj", -1, -1, 13, (byte*)m_pInPortAttributes + 13);
            SX14_Obj = new InBitPort(this, "SX14_Obj", -1, -1, 14, (byte*)m_pInPortAttributes + 14);
            SX15_Obj = new InBitPort(this, "SX15_Obj", -1, -1, 15, (byte*)m_pInPortAttributes + 15);
            // Output bits: PWME0 to PWME2 take indices 16 to 18, Y00 to Y08 take 24 to 32 and SY00
            // to SY15 take 0 to 15. Index 16 is also given to the input X00, and 24 is the Y base
            // in PortPrefixBases.
            PWME0_Obj = new OutBitPort(this, "PWME0_Obj", -1, -1, 16, null);
            PWME1_Obj = new OutBitPort(this, "PWME1_Obj", -1, -1, 17, null);
            PWME2_Obj = new OutBitPort(this, "PWME2_Obj", -1, -1, 18, null);
            Y00_Obj = new OutBitPort(this, "Y00_Obj", -1, 20, 24, null);
            Y01_Obj = new OutBitPort(this, "Y01_Obj", -1, 21, 25, null);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", -1, 22, 26, null);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", -1, 23, 27, null);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", -1, 24, 28, null);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", -1, 25, 29, null);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", -1, 26, 30, null);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", -1, 27, 31, null);
            Y08_Obj = new OutBitPort(this, "Y08_Obj", -1, 28, 32, null);
            // SY ports mirror the SX inputs: -1 in the fourth argument and indices 0 to 15, but
            // with no attribute pointer.
            SY00_Obj = new OutBitPort(this, "SY00_Obj", -1, -1, 0, null);
            SY01_Obj = new OutBitPort(this, "SY01_Obj", -1, -1, 1, null);
            SY02_Obj = new OutBitPort(this, "SY02_Obj", -1, -1, 2, null);
            SY03_Obj = new OutBitPort(this, "SY03_Obj", -1, -1, 3, null);
            SY04_Obj = new OutBitPort(this, "SY04_Obj", -1, -1, 4, null);
            SY05_Obj = new OutBitPort(this, "SY05_Obj", -1, -1, 5, null);
            SY06_Obj = new OutBitPort(this, "SY06_Obj", -1, -1, 6, null);
            SY07_Obj = new OutBitPort(this, "SY07_Obj", -1, -1, 7, null);
            SY08_Obj = new OutBitPort(this, "SY08_Obj", -1, -1, 8, null);
            SY09_Obj = new OutBitPort(this, "SY09_Obj", -1, -1, 9, null);
            SY10_Obj = new OutBitPort(this, "SY10_Obj", -1, -1, 10, null);
            SY11_Obj = new OutBitPort(this, "SY11_Obj", -1, -1, 11, null);
            SY12_Obj = new OutBitPort(this, "SY12_Obj", -1, -1, 12, null);
            SY13_Obj = new OutBitPort(this, "SY13_Obj", -1, -1, 13, null);
            SY14_Obj = new OutBitPort(this, "SY14_Obj", -1, -1, 14, null);
            SY15_Obj = new OutBitPort(this, "SY15_Obj", -1, -1, 15, null);
            // Analog inputs: AIn0 to AIn3 each pass 2 as the third numeric argument and a 0.0 to
            // 10.0 range. Their second numeric argument steps by that same 2 (6, 8, 10, 12).
            AIn0_Obj = new InAnalogPort(this, "AIn0_Obj", 1, 6, 2, false, 0.0, 10.0);
            AIn1_Obj = new InAnalogPort(this, "AIn1_Obj", 2, 8, 2, false, 0.0, 10.0);
            AIn2_Obj = new InAnalogPort(this, "AIn2_Obj", 3, 10, 2, false, 0.0, 10.0);
            AIn3_Obj = new InAnalogPort(this, "AIn3_Obj", 4, 12, 2, false, 0.0, 10.0);
            // CapPluse passes 4 where the AIn ports pass 2 and uses an overload with two extra
            // long zeros. Its range ends at 4294967295.0, which is 2^32 - 1, the largest uint,
            // matching the uint cast in the CapPluse getter.
            CapPluse_Obj = new InAnalogPort(this, "CapPluse_Obj", 0, 2, 4, false, 0L, 0L, 0.0, 4294967295.0);
            // Analog outputs: AOut0 to AOut2 take 0.0 to 10.0 like the inputs, while PWMDCYLE and
            // PWMFRQ take 0.0 to 65535.0, the largest 16-bit unsigned value. The second numeric
            // argument runs 2, 4, 6 and then 9, 11, with no 8.
            AOut0_Obj = new OutAnalogPort(this, "AOut0_Obj", 0, 2, 2, false, 0.0, 10.0);
            AOut1_Obj = new OutAnalogPort(this, "AOut1_Obj", 1, 4, 2, false, 0.0, 10.0);
            AOut2_Obj = new OutAnalogPort(this, "AOut2_Obj", 2, 6, 2, false, 0.0, 10.0);
            PWMDCYLE_Obj = new OutAnalogPort(this, "PWMDCYLE_Obj", 3, 9, 2, false, 0.0, 65535.0);
            PWMFRQ_Obj = new OutAnalogPort(this, "PWMFRQ_Obj", 4, 11, 2, false, 0.0, 65535.0);
            // Feature modules come last. Each one is stored in its public field and then passed to
            // Add, so a new module needs both steps.
            this.AdvancedCommands = new AdvancedCommands(this);
            this.Add(AdvancedCommands);
            this.CommunicationCycle = new CommunicationCycle(this);
            this.Add(CommunicationCycle);
            this.FlyCut = new EXFlyCut(this);
            this.Add(FlyCut);
            this.DemarcateCurve = new DemarcateCurve(this);
            this.Add(DemarcateCurve);
            this.MinPulseWidth = new MinPulseWidth(this);
            this.Add(MinPulseWidth);
            this.PWMLOCK = new PWMLOCK(this);
            this.Add(PWMLOCK);
            // PortConfig and RS232 are the only modules given an argument besides the controller,
            // 64 and 0 respectively.
            this.PortConfig = new PortConfig(this, 64);
            this.Add(PortConfig);
            this.RS232 = new RS232(this, 0);
            this.Add(RS232);
            this.PWM = new PWM(this);
            this.Add(PWM);
        }
        /// <summary>
        /// Looks a port up by its plain name, such as "X03". The name must first match a public
        /// property of the runtime type; then only names starting with X or Y go on to the
        /// inherited PortOffset dictionary, keyed by the name plus "_Obj". "X03" returns
        /// PortOffset["X03_Obj"] when that key exists. "SX03" and "PWME0" return -1 because they
        /// start with S and P, and so do unknown names and X or Y names with no dictionary entry.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetProperty with no binding flags matches names case-sensitively and sees only
            // public members, so "x03" or the name of a private member yields -1 here.
            if (this.GetType().GetProperty(portName) == null)
            {
                return -1;
            }
            // Passing "X03_Obj" also gets past the property check but then looks up "X03_Obj_Obj".
            // The _Obj form finds an entry only if the dictionary holds that doubled key, so
            // callers pass the plain name.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                string text = portName + "_Obj";
                if (this.PortOffset.ContainsKey(text))
                {
                    return this.PortOffset[text];
                }
            }
            return -1;
        }
        /// <summary>
        /// Unlike GetBitPort, this uses the name exactly as given, so the caller passes the port
        /// object's property name, such as "X00_Obj". The plain "X00" names a bool property, and
        /// the cast of that boxed bool to BitPort throws.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // A missing property makes GetProperty return null and the chained GetValue throw.
                // That failure and a failed cast both land in the catch below.
                var bit = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // NONE clears emulation by setting Emulate to null. Any other state turns it on,
                // with true meaning ON and false meaning every other state.
                if (EMULATE_STATE.NONE == emulate)
                    bit.Emulate = null;
                else bit.Emulate = (emulate == EMULATE_STATE.ON);
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception carrying the port name and the original message
                // only. The original exception type and stack trace do not travel with it as an
                // inner exception.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
        /// <summary>
        /// Takes the plain name and appends "_Obj" itself, so "Y03" returns the Y03_Obj port. Input
        /// and output bits both come back as BitPort, so callers get one type for X, SX, Y, SY and
        /// PWME names.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // Same wrapping as in SetPortEmulate: any lookup or cast failure surfaces as a
                // plain Exception whose message includes the port name and the original message.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
        /// <summary>
        /// Input bits are exposed in pairs: an X00_Obj property holding the InBitPort, settable
        /// only inside this class, and an X00 bool that reads its Value. Every input carries the
        /// BitPortAttr flags (true, true, false); only IsVisibility differs, true for X00 to X07
        /// and false for SX00 to SX15.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        /// <summary>
        /// The private setter does nothing, so X00 is read-only in effect. The value always comes
        /// from the port object, and any write made inside this class is dropped.
        /// </summary>
        public bool X00
        {
            get
            {
                return (X00_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01
        {
            get
            {
                return (X01_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02
        {
            get
            {
                return (X02_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        /// <summary>
        /// X03 follows the X00 pattern. The getter dereferences X03_Obj, so it relies on the
        /// constructor having assigned every input port before any read.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03
        {
            get
            {
                return (X03_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04
        {
            get
            {
                return (X04_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05
        {
            get
            {
                return (X05_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06
        {
            get
            {
                return (X06_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        /// <summary>
        /// X07 is the last visible input; its index 23 is the top of the X range that starts at 16
        /// in PortPrefixBases.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07
        {
            get
            {
                return (X07_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        /// <summary>
        /// The SX inputs start here. IsVisibility is false for all sixteen, and the other
        /// BitPortAttr flags match the X ports.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        public bool SX00
        {
            get
            {
                return (SX00_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01
        {
            get
            {
                return (SX01_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02
        {
            get
            {
                return (SX02_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03
        {
            get
            {
                return (SX03_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04
        {
            get
            {
                return (SX04_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05
        {
            get
            {
                return (SX05_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06
        {
            get
            {
                return (SX06_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07
        {
            get
            {
                return (SX07_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08
        {
            get
            {
                return (SX08_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09
        {
            get
            {
                return (SX09_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10
        {
            get
            {
                return (SX10_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        /// <summary>
        /// SX11 follows the same read-only pair pattern; its attribute pointer is byte 11 of the
        /// input attribute block.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11
        {
            get
            {
                return (SX11_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12
        {
            get
            {
                return (SX12_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13
        {
            get
            {
                return (SX13_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14
        {
            get
            {
                return (SX14_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        /// <summary>
        /// SX15 closes the inputs at index 15, one below X00's 16.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15
        {
            get
            {
                return (SX15_Obj as InBitPort).Value;
            }
            private set
            {
                //do nothing
            }
        }
        /// <summary>
        /// Outputs differ from inputs in three ways: the BitPortAttr flags are (false, false,
        /// false), the _Obj property has a public setter, and the bool property's setter writes
        /// through to the port's Value instead of doing nothing.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort PWME0_Obj { get; set; }
        /// <summary>
        /// Reading PWME0 returns the port's Value, and writing it assigns that Value. PWME0_Obj
        /// must stay non-null, since both accessors dereference it and the property is publicly
        /// settable.
        /// </summary>
        public bool PWME0
        {
            get
            {
                return (PWME0_Obj as OutBitPort).Value;
            }
            set
            {
                (PWME0_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort PWME1_Obj { get; set; }
        public bool PWME1
        {
            get
            {
                return (PWME1_Obj as OutBitPort).Value;
            }
            set
            {
                (PWME1_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort PWME2_Obj { get; set; }
        public bool PWME2
        {
            get
            {
                return (PWME2_Obj as OutBitPort).Value;
            }
            set
            {
                (PWME2_Obj as OutBitPort).Value = value;
            }
        }
        /// <summary>
        /// Y00 to Y08 are nine visible outputs at indices 24 to 32; Y00 lines up with the Y base of
        /// 24 in PortPrefixBases.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        public bool Y00
        {
            get
            {
                return (Y00_Obj as OutBitPort).Value;
            }
            set
            {
                (Y00_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01
        {
            get
            {
                return (Y01_Obj as OutBitPort).Value;
            }
            set
            {
                (Y01_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02
        {
            get
            {
                return (Y02_Obj as OutBitPort).Value;
            }
            set
            {
                (Y02_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03
        {
            get
            {
                return (Y03_Obj as OutBitPort).Value;
            }
            set
            {
                (Y03_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04
        {
            get
            {
                return (Y04_Obj as OutBitPort).Value;
            }
            set
            {
                (Y04_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05
        {
            get
            {
                return (Y05_Obj as OutBitPort).Value;
            }
            set
            {
                (Y05_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06
        {
            get
            {
                return (Y06_Obj as OutBitPort).Value;
            }
            set
            {
                (Y06_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07
        {
            get
            {
                return (Y07_Obj as OutBitPort).Value;
            }
            set
            {
                (Y07_Obj as OutBitPort).Value = value;
            }
        }
        /// <summary>
        /// Y08, at index 24 + 8 = 32, has the highest output index passed in the constructor.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
        public bool Y08
        {
            get
            {
                return (Y08_Obj as OutBitPort).Value;
            }
            set
            {
                (Y08_Obj as OutBitPort).Value = value;
            }
        }
        /// <summary>
        /// SY outputs reuse indices 0 to 15 and have IsVisibility false, mirroring the SX inputs.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        public bool SY00
        {
            get
            {
                return (SY00_Obj as OutBitPort).Value;
            }
            set
            {
                (SY00_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01
        {
            get
            {
                return (SY01_Obj as OutBitPort).Value;
            }
            set
            {
                (SY01_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02
        {
            get
            {
                return (SY02_Obj as OutBitPort).Value;
            }
            set
            {
                (SY02_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03
        {
            get
            {
                return (SY03_Obj as OutBitPort).Value;
            }
            set
            {
                (SY03_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04
        {
            get
            {
                return (SY04_Obj as OutBitPort).Value;
            }
            set
            {
                (SY04_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05
        {
            get
            {
                return (SY05_Obj as OutBitPort).Value;
            }
            set
            {
                (SY05_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06
        {
            get
            {
                return (SY06_Obj as OutBitPort).Value;
            }
            set
            {
                (SY06_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07
        {
            get
            {
                return (SY07_Obj as OutBitPort).Value;
            }
            set
            {
                (SY07_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08
        {
            get
            {
                return (SY08_Obj as OutBitPort).Value;
            }
            set
            {
                (SY08_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09
        {
            get
            {
                return (SY09_Obj as OutBitPort).Value;
            }
            set
            {
                (SY09_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10
        {
            get
            {
                return (SY10_Obj as OutBitPort).Value;
            }
            set
            {
                (SY10_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11
        {
            get
            {
                return (SY11_Obj as OutBitPort).Value;
            }
            set
            {
                (SY11_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12
        {
            get
            {
                return (SY12_Obj as OutBitPort).Value;
            }
            set
            {
                (SY12_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13
        {
            get
            {
                return (SY13_Obj as OutBitPort).Value;
            }
            set
            {
                (SY13_Obj as OutBitPort).Value = value;
            }
        }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14
        {
            get
            {
                return (SY14_Obj as OutBitPort).Value;
            }
            set
            {
                (SY14_Obj as OutBitPort).Value = value;
            }
        }
        /// <summary>
        /// SY15 is the last bit output; the remaining ports are analog.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15
        {
            get
            {
                return (SY15_Obj as OutBitPort).Value;
            }
            set
            {
                (SY15_Obj as OutBitPort).Value = value;
            }
        }
        /// <summary>
        /// Analog inputs expose only a getter on the value property, and the _Obj property has a
        /// private setter, so callers outside the class can neither replace nor write them. AIn0
        /// returns DoubleValue without checking Online, unlike the analog outputs below.
        /// </summary>
        public InAnalogPort AIn0_Obj { get; private set; }
        public double AIn0
        {
            get
            {
                return this.AIn0_Obj.DoubleValue;
            }
        }
        public InAnalogPort AIn1_Obj { get; private set; }
        public double AIn1
        {
            get
            {
                return this.AIn1_Obj.DoubleValue;
            }
        }
        public InAnalogPort AIn2_Obj { get; private set; }
        public double AIn2
        {
            get
            {
                return this.AIn2_Obj.DoubleValue;
            }
        }
        public InAnalogPort AIn3_Obj { get; private set; }
        public double AIn3
        {
            get
            {
                return this.AIn3_Obj.DoubleValue;
            }
        }
        /// <summary>
        /// CapPluse reads the port as a 64-bit Int64Value and narrows it to uint.
        /// </summary>
        public InAnalogPort CapPluse_Obj { get; private set; }
        public uint CapPluse
        {
            get
            {
                // In an unchecked context, which is the default, the cast keeps only the low 32
                // bits: 4294967295 stays 4294967295, while 4294967296 would come back as 0. Values
                // inside the port's 0 to 4294967295 range pass unchanged.
                return (uint)this.CapPluse_Obj.Int64Value;
            }
        }
        /// <summary>
        /// Analog output getters return 0 while the controller is not Online and the port's
        /// DoubleValue otherwise, so an offline read cannot be told apart from a real 0.
        /// </summary>
        public double AOut0
        {
            get
            {
                if (!this.Online)
                    return 0;
                return this.AOut0_Obj.DoubleValue;
            }
            // The setter has no Online check and writes DoubleValue either way; what a write while
            // offline does is left to OutAnalogPort.
            set
            {
                this.AOut0_Obj.DoubleValue = value;
            }
        }
        public OutAnalogPort AOut0_Obj { get; set; }
        public double AOut1
        {
            get
            {
                if (!this.Online)
                    return 0;
                return this.AOut1_Obj.DoubleValue;
            }
            set
            {
                this.AOut1_Obj.DoubleValue = value;
            }
        }
        public OutAnalogPort AOut1_Obj { get; set; }
        public double AOut2
        {
            get
            {
                if (!this.Online)
                    return 0;
                return this.AOut2_Obj.DoubleValue;
            }
            set
            {
                this.AOut2_Obj.DoubleValue = value;
            }
        }
        public OutAnalogPort AOut2_Obj { get; set; }
        /// <summary>
        /// PWMDCYLE follows the AOut0 pattern but with the 0.0 to 65535.0 range set in the
        /// constructor; offline reads give 0 here too.
        /// </summary>
        public double PWMDCYLE
        {
            get
            {
                if (!this.Online)
                    return 0;
                return this.PWMDCYLE_Obj.DoubleValue;
            }
            set
            {
                this.PWMDCYLE_Obj.DoubleValue = value;
            }
        }
        public OutAnalogPort PWMDCYLE_Obj { get; set; }
        /// <summary>
        /// PWMFRQ matches PWMDCYLE: 0 when offline, DoubleValue otherwise, and an unconditional
        /// write in the setter.
        /// </summary>
        public double PWMFRQ
        {
            get
            {
                if (!this.Online)
                    return 0;
                return this.PWMFRQ_Obj.DoubleValue;
            }
            set
            {
                this.PWMFRQ_Obj.DoubleValue = value;
            }
        }
        public OutAnalogPort PWMFRQ_Obj { get; set; }
        /// <summary>
        /// Get-only auto-property with no initializer that the constructor never assigns, so it
        /// keeps the default value false.
        /// </summary>
        public bool Handwheel_None { get; }
    }
}
