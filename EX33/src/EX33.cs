/*
 * Models a standard IO board as a controller. The constructor builds every input and output bit
 * port, the analog ports and the feature objects, and gives each one a slot index. Input bit ports
 * also get the entry at that same index of the base class's attribute array. Each port object is
 * exposed as an `_Obj` property with a plain value property beside it, so callers can read or
 * write a signal by name. GetBitPort, SetPortEmulate and GetPortOffset find ports by reflecting on
 * property names, so renaming a property changes what those lookups accept.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Registers the class under the key "EX33" with its assembly file, full type name, the
    /// STANDARDIO controller type, and Chinese and English display names ("标准IO板" / "Standard IO").
    /// </summary>
    [ControllerSubClass("EX33", "EX33.dll", "Bravevia.MotionControl.EX33", Device.ControllerType.STANDARDIO, "标准IO板", "Standard IO", false)]
    public class EX33 : Controller
    {
        private const string INMAP_CIPHER = "..4###2#.2#2#2#....";
        private const string OUTMAP_CIPHER = "..2#2#2#11...2#2#..2#2#";
        private const string SYNOUTMAP_CIPHER = "112#111";
        private const int NUMOF_AXIS = 1;
        /// <summary>
        /// Backing store for PortPrefixBases. It stays null until that getter first runs, then
        /// holds one dictionary shared by all instances.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;

        /// <summary>
        /// Each feature field is assigned once in the constructor. The same instance is also passed
        /// to Add, so the field and the controller's collection refer to one object.
        /// </summary>
        public AdvancedCommands AdvancedCommands;
        public CommunicationCycle CommunicationCycle;
        public EXFlyCut FlyCut;
        public DemarcateCurve DemarcateCurve;
        public Follow Follow;
        public MinPulseWidth MinPulseWidth;
        public PWMLOCK PWMLOCK;
        public PortConfig PortConfig;
        public RS232 RS232;
        public PWM PWM;

        /// <summary>
        /// Marked unsafe because each input port receives a pointer computed as m_pInPortAttributes
        /// plus its slot index. The base constructor runs before this body, so that pointer must
        /// already be valid when these lines execute. For every input bit port here, the slot index
        /// argument and the pointer offset are the same number. A change to one must be matched in
        /// the other, or the port will read another slot's attributes.
        /// </summary>
        public unsafe EX33(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            //输入端口
            FIn0_Obj = new InBitPort(this, "FIn0_Obj", -1, -1, 24, m_pInPortAttributes + 24);
            // FIn0 through FIn23 take consecutive input slots 24 to 47. Together with SX (0–15), X
            // (16–23) and SR (48–49), the input slots run from 0 to 49 with no index used twice.
            FIn1_Obj = new InBitPort(this, "FIn1_Obj", -1, -1, 25, m_pInPortAttributes + 25);
            FIn2_Obj = new InBitPort(this, "FIn2_Obj", -1, -1, 26, m_pInPortAttributes + 26);
            FIn3_Obj = new InBitPort(this, "FIn3_Obj", -1, -1, 27, m_pInPortAttributes + 27);
            FIn4_Obj = new InBitPort(this, "FIn4_Obj", -1, -1, 28, m_pInPortAttributes + 28);
            FIn5_Obj = new InBitPort(this, "FIn5_Obj", -1, -1, 29, m_pInPortAttributes + 29);
            FIn6_Obj = new InBitPort(this, "FIn6_Obj", -1, -1, 30, m_pInPortAttributes + 30);
            FIn7_Obj = new InBitPort(this, "FIn7_Obj", -1, -1, 31, m_pInPortAttributes + 31);
            FIn8_Obj = new InBitPort(this, "FIn8_Obj", -1, -1, 32, m_pInPortAttributes + 32);
            FIn9_Obj = new InBitPort(this, "FIn9_Obj", -1, -1, 33, m_pInPortAttributes + 33);
            FIn10_Obj = new InBitPort(this, "FIn10_Obj", -1, -1, 34, m_pInPortAttributes + 34);
            FIn11_Obj = new InBitPort(this, "FIn11_Obj", -1, -1, 35, m_pInPortAttributes + 35);
            FIn12_Obj = new InBitPort(this, "FIn12_Obj", -1, -1, 36, m_pInPortAttributes + 36);
            FIn13_Obj = new InBitPort(this, "FIn13_Obj", -1, -1, 37, m_pInPortAttributes + 37);
            FIn14_Obj = new InBitPort(this, "FIn14_Obj", -1, -1, 38, m_pInPortAttributes + 38);
            FIn15_Obj = new InBitPort(this, "FIn15_Obj", -1, -1, 39, m_pInPortAttributes + 39);
            FIn16_Obj = new InBitPort(this, "FIn16_Obj", -1, -1, 40, m_pInPortAttributes + 40);
            FIn17_Obj = new InBitPort(this, "FIn17_Obj", -1, -1, 41, m_pInPortAttributes + 41);
            FIn18_Obj = new InBitPort(this, "FIn18_Obj", -1, -1, 42, m_pInPortAttributes + 42);
            FIn19_Obj = new InBitPort(this, "FIn19_Obj", -1, -1, 43, m_pInPortAttributes + 43);
            FIn20_Obj = new InBitPort(this, "FIn20_Obj", -1, -1, 44, m_pInPortAttributes + 44);
            FIn21_Obj = new InBitPort(this, "FIn21_Obj", -1, -1, 45, m_pInPortAttributes + 45);
            FIn22_Obj = new InBitPort(this, "FIn22_Obj", -1, -1, 46, m_pInPortAttributes + 46);
            FIn23_Obj = new InBitPort(this, "FIn23_Obj", -1, -1, 47, m_pInPortAttributes + 47);
            // X00 to X07 sit in input slots 16 to 23, and their second numeric argument runs from
            // 18 to 25 instead of -1. Slot 16 is the "X" base in PortPrefixBases, so X03 is 16 + 3
            // = 19.
            X00_Obj = new InBitPort(this, "X00_Obj", -1, 18, 16, m_pInPortAttributes + 16);
            X01_Obj = new InBitPort(this, "X01_Obj", -1, 19, 17, m_pInPortAttributes + 17);
            X02_Obj = new InBitPort(this, "X02_Obj", -1, 20, 18, m_pInPortAttributes + 18);
            X03_Obj = new InBitPort(this, "X03_Obj", -1, 21, 19, m_pInPortAttributes + 19);
            X04_Obj = new InBitPort(this, "X04_Obj", -1, 22, 20, m_pInPortAttributes + 20);
            X05_Obj = new InBitPort(this, "X05_Obj", -1, 23, 21, m_pInPortAttributes + 21);
            X06_Obj = new InBitPort(this, "X06_Obj", -1, 24, 22, m_pInPortAttributes + 22);
            X07_Obj = new InBitPort(this, "X07_Obj", -1, 25, 23, m_pInPortAttributes + 23);
            // SX00 to SX15 occupy input slots 0 to 15, one slot per name in order.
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

           
            // SR_Alarm and SR_Zero take input slots 48 and 49, just above the last FIn slot.
            SR_Alarm_Obj = new InBitPort(this, "SR_Alarm_Obj", -1, -1, 48, m_pInPortAttributes + 48);
            SR_Zero_Obj = new InBitPort(this, "SR_Zero_Obj", -1, -1, 49, m_pInPortAttributes + 49);
            //输出端口
            PWME0_Obj = new OutBitPort(this, "PWME0_Obj", -1, 21, 16);
            // Output bit ports take no attribute pointer. PWME0 to PWME2 use output slots 16 to
            // 18, with second arguments 21 to 23.
            PWME1_Obj = new OutBitPort(this, "PWME1_Obj", -1, 22, 17);
            PWME2_Obj = new OutBitPort(this, "PWME2_Obj", -1, 23, 18);
            // Y00 to Y08 are nine outputs in slots 24 to 32. Slot 24 is the "Y" base in
            // PortPrefixBases, so Y05 is 24 + 5 = 29.
            Y00_Obj = new OutBitPort(this, "Y00_Obj", -1, 29, 24);
            Y01_Obj = new OutBitPort(this, "Y01_Obj", -1, 30, 25);
            Y02_Obj = new OutBitPort(this, "Y02_Obj", -1, 31, 26);
            Y03_Obj = new OutBitPort(this, "Y03_Obj", -1, 32, 27);
            Y04_Obj = new OutBitPort(this, "Y04_Obj", -1, 33, 28);
            Y05_Obj = new OutBitPort(this, "Y05_Obj", -1, 34, 29);
            Y06_Obj = new OutBitPort(this, "Y06_Obj", -1, 35, 30);
            Y07_Obj = new OutBitPort(this, "Y07_Obj", -1, 36, 31);
            Y08_Obj = new OutBitPort(this, "Y08_Obj", -1, 37, 32);
            // SY00 to SY15 use output slots 0 to 15. SY15 differs from the others by passing 79 as
            // its first numeric argument.
            SY00_Obj = new OutBitPort(this, "SY00_Obj", -1, -1, 0);
            SY01_Obj = new OutBitPort(this, "SY01_Obj", -1, -1, 1);
            SY02_Obj = new OutBitPort(this, "SY02_Obj", -1, -1, 2);
            SY03_Obj = new OutBitPort(this, "SY03_Obj", -1, -1, 3);
            SY04_Obj = new OutBitPort(this, "SY04_Obj", -1, -1, 4);
            SY05_Obj = new OutBitPort(this, "SY05_Obj", -1, -1, 5);
            SY06_Obj = new OutBitPort(this, "SY06_Obj", -1, -1, 6);
            SY07_Obj = new OutBitPort(this, "SY07_Obj", -1, -1, 7);
            SY08_Obj = new OutBitPort(this, "SY08_Obj", -1, -1, 8);
            SY09_Obj = new OutBitPort(this, "SY09_Obj", -1, -1, 9);
            SY10_Obj = new OutBitPort(this, "SY10_Obj", -1, -1, 10);
            SY11_Obj = new OutBitPort(this, "SY11_Obj", -1, -1, 11);
            SY12_Obj = new OutBitPort(this, "SY12_Obj", -1, -1, 12);
            SY13_Obj = new OutBitPort(this, "SY13_Obj", -1, -1, 13);
            SY14_Obj = new OutBitPort(this, "SY14_Obj", -1, -1, 14);
            SY15_Obj = new OutBitPort(this, "SY15_Obj", 79, -1, 15);
            // FOut0 to FOut7 use output slots 40 to 47. Output slots in use are 0–18, 24–32 and
            // 40–49, with no index repeated.
            FOut0_Obj = new OutBitPort(this, "FOut0_Obj", -1, -1, 40);
            FOut1_Obj = new OutBitPort(this, "FOut1_Obj", -1, -1, 41);
            FOut2_Obj = new OutBitPort(this, "FOut2_Obj", -1, -1, 42);
            FOut3_Obj = new OutBitPort(this, "FOut3_Obj", -1, -1, 43);
            FOut4_Obj = new OutBitPort(this, "FOut4_Obj", -1, -1, 44);
            FOut5_Obj = new OutBitPort(this, "FOut5_Obj", -1, -1, 45);
            FOut6_Obj = new OutBitPort(this, "FOut6_Obj", -1, -1, 46);
            FOut7_Obj = new OutBitPort(this, "FOut7_Obj", -1, -1, 47);

            // SR_Enable and SR_AlarmReset take slots 48 and 49 and pass an explicit null as a
            // fifth argument, which no other output here does.
            SR_Enable_Obj = new OutBitPort(this, "SR_Enable_Obj", -1, -1, 48, null);
            SR_AlarmReset_Obj = new OutBitPort(this, "SR_AlarmReset_Obj", -1, -1, 49, null);
            //AD/DA
            AIn0_Obj = new InAnalogPort(this, "AIn0_Obj", 1, 6, 2, false, 0, 10);
            // AIn0 to AIn3 take first arguments 1 to 4 and second arguments 6, 9, 11 and 13. Each
            // uses 2 in the third position and a 0 to 10 range.
            AIn1_Obj = new InAnalogPort(this, "AIn1_Obj", 2, 9, 2, false, 0, 10);
            AIn2_Obj = new InAnalogPort(this, "AIn2_Obj", 3, 11, 2, false, 0, 10);
            AIn3_Obj = new InAnalogPort(this, "AIn3_Obj", 4, 13, 2, false, 0, 10);
            // CapPluse uses 4 in the third position, where the other inputs use 2. It carries an
            // upper limit of uint.MaxValue, matching the UInt32 that its property returns.
            CapPluse_Obj = new InAnalogPort(this, "CapPluse_Obj", 0, 2, 4, false, 0, 0, 0, (double)uint.MaxValue);

            // AOut0 to AOut2 take first arguments 0 to 2 and second arguments 2, 4 and 6, each
            // with a 0 to 10 range.
            AOut0_Obj = new OutAnalogPort(this, "AOut0_Obj", 0, 2, 2, false, 0, 10);
            AOut1_Obj = new OutAnalogPort(this, "AOut1_Obj", 1, 4, 2, false, 0, 10);
            AOut2_Obj = new OutAnalogPort(this, "AOut2_Obj", 2, 6, 2, false, 0, 10);
            // FollowHeight and FollowSpeed use the longer overload with a 0 to 10 range, although
            // their value properties expose UInt16.
            FollowHeight_Obj = new OutAnalogPort(this, "FollowHeight_Obj", 3, 13, 2, false, 0, 0, 0, 10);
            FollowSpeed_Obj = new OutAnalogPort(this, "FollowSpeed_Obj", 4, 15, 2, false, 0, 0, 0, 10);
            // PWMDCYLE and PWMFRQ accept 0 to UInt16.MaxValue (65535), which covers the full range
            // of a 16-bit unsigned value.
            PWMDCYLE_Obj = new OutAnalogPort(this, "PWMDCYLE_Obj", 5, 19, 2, false, 0, UInt16.MaxValue);
            PWMFRQ_Obj = new OutAnalogPort(this, "PWMFRQ_Obj", 6, 21, 2, false, 0, UInt16.MaxValue);

            //控制卡特性
            AdvancedCommands = new AdvancedCommands(this);
            // Every feature object is constructed with this controller and then handed to Add. If
            // an Add call is removed, the public field still works but the controller's collection
            // no longer holds that feature.
            this.Add(AdvancedCommands);
            CommunicationCycle = new CommunicationCycle(this);
            this.Add(CommunicationCycle);
            FlyCut = new EXFlyCut(this);
            this.Add(FlyCut);
            DemarcateCurve = new DemarcateCurve(this);
            this.Add(DemarcateCurve);
            Follow = new Follow(this);
            this.Add(Follow);
            MinPulseWidth = new MinPulseWidth(this);
            this.Add(MinPulseWidth);
            PWMLOCK = new PWMLOCK(this);
            this.Add(PWMLOCK);

            // PortConfig is given 64 and RS232 is given 0; both are then added like the other
            // features.
            PortConfig = new PortConfig(this, 64);
            this.Add(PortConfig);
            RS232 = new RS232(this, 0);
            this.Add(RS232);
            PWM = new PWM(this);
            this.Add(PWM);
        }

        /// <summary>
        /// Returns an offset only for X- or Y-prefixed names that exist as properties and have an
        /// "_Obj" key in PortOffset. Every other case returns -1. For "X03", the X03 property
        /// exists, the name starts with "X", and PortOffset["X03_Obj"] is returned if present. For
        /// "SX03", the property exists but the prefix check fails, so the result is -1.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // Reflects on the runtime type, so properties declared on a subclass also pass this
            // check. Type.GetProperty throws on a null name rather than returning null, so a null
            // portName raises an exception instead of returning -1.
            if (this.GetType().GetProperty(portName) == null)
            {
                return -1;
            }

            // StartsWith tests only the first character here. "X", "X00" and "Y08" all pass, while
            // "SX00", "FOut0" and "PWME0" fall through to -1.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The caller passes the bare value-property name, and the dictionary is keyed by
                // the port-object name. So "_Obj" is appended before the lookup.
                string portobj = portName + "_Obj";
                if (this.PortOffset.ContainsKey(portobj))
                {
                    return this.PortOffset[portobj];
                }
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Lazily builds a static map from port prefix to base slot: "X" to 16 and "Y" to 24. These
        /// match the first slots given to X00 and Y00 in the constructor. The dictionary is created
        /// on the first read and reused for every later read.
        /// </summary>
        static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    portPrefixBases.Add("X", 16); portPrefixBases.Add("Y", 24);
                }
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Expects the full property name of the port object, such as "X00_Obj". Unlike GetBitPort,
        /// it does not append "_Obj". Passing "X00" finds the bool wrapper, whose boxed value fails
        /// the cast to BitPort. That failure ends in the catch block.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // GetValue returns whatever the property currently holds. An unknown name makes
                // GetProperty return null, so the chained call throws and is reported through the
                // catch block.
                BitPort bit = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // Maps the three-state request onto a nullable Emulate flag. NONE clears it to
                // null, ON sets true, and any other state, including values outside the named
                // ones, sets false.
                if (EMULATE_STATE.NONE == emulate)
                {
                    bit.Emulate = null;
                }
                else if (emulate == EMULATE_STATE.ON)
                {
                    bit.Emulate = true;
                }
                else
                {
                    bit.Emulate = false;
                }
            }
            catch (System.Exception e)
            {
                // Rethrows as a plain Exception whose message is "设置" + port + "失败，" followed by
                // the original message. Only the message text is carried over; the original
                // exception object is not attached.
                throw new System.Exception("设置" + port + "失败，" + e.Message);
            }
        }

        /// <summary>
        /// Takes the bare name, appends "_Obj", and returns that property's value as a BitPort. For
        /// example, "Y03" returns Y03_Obj. A name with no matching property, or one whose object is
        /// not a BitPort, ends in the same rethrow pattern as SetPortEmulate.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (System.Exception e)
            {
                throw new System.Exception("设置" + port + "失败，" + e.Message);
            }
        }

        #region 控制卡端口
        //输入端口
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn0_Obj { get; private set; }
        /// <summary>
        /// Every input wrapper reads the port object's Value on each access. The private setter has
        /// an empty body, so any assignment, even from inside this class, is silently discarded.
        /// </summary>
        public bool FIn0 { get { return this.FIn0_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn1_Obj { get; private set; }
        public bool FIn1 { get { return this.FIn1_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn2_Obj { get; private set; }
        public bool FIn2 { get { return this.FIn2_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn3_Obj { get; private set; }
        public bool FIn3 { get { return this.FIn3_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn4_Obj { get; private set; }
        public bool FIn4 { get { return this.FIn4_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn5_Obj { get; private set; }
        public bool FIn5 { get { return this.FIn5_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn6_Obj { get; private set; }
        public bool FIn6 { get { return this.FIn6_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn7_Obj { get; private set; }
        public bool FIn7 { get { return this.FIn7_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn8_Obj { get; private set; }
        public bool FIn8 { get { return this.FIn8_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn9_Obj { get; private set; }
        public bool FIn9 { get { return this.FIn9_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn10_Obj { get; private set; }
        public bool FIn10 { get { return this.FIn10_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn11_Obj { get; private set; }
        public bool FIn11 { get { return this.FIn11_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn12_Obj { get; private set; }
        public bool FIn12 { get { return this.FIn12_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn13_Obj { get; private set; }
        public bool FIn13 { get { return this.FIn13_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn14_Obj { get; private set; }
        public bool FIn14 { get { return this.FIn14_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn15_Obj { get; private set; }
        public bool FIn15 { get { return this.FIn15_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn16_Obj { get; private set; }
        public bool FIn16 { get { return this.FIn16_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn17_Obj { get; private set; }
        public bool FIn17 { get { return this.FIn17_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn18_Obj { get; private set; }
        public bool FIn18 { get { return this.FIn18_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn19_Obj { get; private set; }
        public bool FIn19 { get { return this.FIn19_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn20_Obj { get; private set; }
        public bool FIn20 { get { return this.FIn20_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn21_Obj { get; private set; }
        public bool FIn21 { get { return this.FIn21_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn22_Obj { get; private set; }
        public bool FIn22 { get { return this.FIn22_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort FIn23_Obj { get; private set; }
        public bool FIn23 { get { return this.FIn23_Obj.Value; } private set { } }
        /// <summary>
        /// X00 to X07 set the first two BitPortAttr flags to true, where the FIn ports set all
        /// three to false. All of them stay visible.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }
        public bool X00 { get { return this.X00_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }
        public bool X01 { get { return this.X01_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }
        public bool X02 { get { return this.X02_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }
        public bool X03 { get { return this.X03_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }
        public bool X04 { get { return this.X04_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }
        public bool X05 { get { return this.X05_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }
        public bool X06 { get { return this.X06_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }
        public bool X07 { get { return this.X07_Obj.Value; } private set { } }
        /// <summary>
        /// SX00 to SX15 carry the same flag pattern as X00 to X07 but set IsVisibility to false.
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX00_Obj { get; private set; }
        public bool SX00 { get { return this.SX00_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX01_Obj { get; private set; }
        public bool SX01 { get { return this.SX01_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX02_Obj { get; private set; }
        public bool SX02 { get { return this.SX02_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX03_Obj { get; private set; }
        public bool SX03 { get { return this.SX03_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX04_Obj { get; private set; }
        public bool SX04 { get { return this.SX04_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX05_Obj { get; private set; }
        public bool SX05 { get { return this.SX05_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX06_Obj { get; private set; }
        public bool SX06 { get { return this.SX06_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX07_Obj { get; private set; }
        public bool SX07 { get { return this.SX07_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX08_Obj { get; private set; }
        public bool SX08 { get { return this.SX08_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX09_Obj { get; private set; }
        public bool SX09 { get { return this.SX09_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX10_Obj { get; private set; }
        public bool SX10 { get { return this.SX10_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX11_Obj { get; private set; }
        public bool SX11 { get { return this.SX11_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX12_Obj { get; private set; }
        public bool SX12 { get { return this.SX12_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX13_Obj { get; private set; }
        public bool SX13 { get { return this.SX13_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX14_Obj { get; private set; }
        public bool SX14 { get { return this.SX14_Obj.Value; } private set { } }
        [BitPortAttr(true, true, false, IsVisibility = false)]
        public InBitPort SX15_Obj { get; private set; }
        public bool SX15 { get { return this.SX15_Obj.Value; } private set { } }

        /// <summary>
        /// SR_Alarm is the only input bit port with the third BitPortAttr flag set to true.
        /// </summary>
        [BitPortAttr(false, false, true, IsVisibility = true)]
        public InBitPort SR_Alarm_Obj { get; private set; }
        public bool SR_Alarm { get { return this.SR_Alarm_Obj.Value; } private set { } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public InBitPort SR_Zero_Obj { get; private set; }
        public bool SR_Zero { get { return this.SR_Zero_Obj.Value; } private set { } }

        //输出端口
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort PWME0_Obj { get; set; }
        /// <summary>
        /// Output wrappers forward both get and set to the current port object. The `_Obj` setters
        /// are public, so if a port object is replaced, later reads and writes of the wrapper go to
        /// the new object.
        /// </summary>
        public bool PWME0 { get { return this.PWME0_Obj.Value; } set { this.PWME0_Obj.Value = value; } }//PWM E0
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort PWME1_Obj { get; set; }
        public bool PWME1 { get { return this.PWME1_Obj.Value; } set { this.PWME1_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort PWME2_Obj { get; set; }
        public bool PWME2 { get { return this.PWME2_Obj.Value; } set { this.PWME2_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }
        public bool Y00 { get { return this.Y00_Obj.Value; } set { this.Y00_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }
        public bool Y01 { get { return this.Y01_Obj.Value; } set { this.Y01_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }
        public bool Y02 { get { return this.Y02_Obj.Value; } set { this.Y02_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }
        public bool Y03 { get { return this.Y03_Obj.Value; } set { this.Y03_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }
        public bool Y04 { get { return this.Y04_Obj.Value; } set { this.Y04_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }
        public bool Y05 { get { return this.Y05_Obj.Value; } set { this.Y05_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }
        public bool Y06 { get { return this.Y06_Obj.Value; } set { this.Y06_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }
        public bool Y07 { get { return this.Y07_Obj.Value; } set { this.Y07_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y08_Obj { get; set; }
        public bool Y08 { get { return this.Y08_Obj.Value; } set { this.Y08_Obj.Value = value; } }
        /// <summary>
        /// SY00 to SY15 are the only output bit ports marked with IsVisibility false. Every other
        /// output here is visible.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY00_Obj { get; set; }
        public bool SY00 { get { return this.SY00_Obj.Value; } set { this.SY00_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY01_Obj { get; set; }
        public bool SY01 { get { return this.SY01_Obj.Value; } set { this.SY01_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY02_Obj { get; set; }
        public bool SY02 { get { return this.SY02_Obj.Value; } set { this.SY02_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY03_Obj { get; set; }
        public bool SY03 { get { return this.SY03_Obj.Value; } set { this.SY03_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY04_Obj { get; set; }
        public bool SY04 { get { return this.SY04_Obj.Value; } set { this.SY04_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY05_Obj { get; set; }
        public bool SY05 { get { return this.SY05_Obj.Value; } set { this.SY05_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY06_Obj { get; set; }
        public bool SY06 { get { return this.SY06_Obj.Value; } set { this.SY06_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY07_Obj { get; set; }
        public bool SY07 { get { return this.SY07_Obj.Value; } set { this.SY07_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY08_Obj { get; set; }
        public bool SY08 { get { return this.SY08_Obj.Value; } set { this.SY08_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY09_Obj { get; set; }
        public bool SY09 { get { return this.SY09_Obj.Value; } set { this.SY09_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY10_Obj { get; set; }
        public bool SY10 { get { return this.SY10_Obj.Value; } set { this.SY10_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY11_Obj { get; set; }
        public bool SY11 { get { return this.SY11_Obj.Value; } set { this.SY11_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY12_Obj { get; set; }
        public bool SY12 { get { return this.SY12_Obj.Value; } set { this.SY12_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY13_Obj { get; set; }
        public bool SY13 { get { return this.SY13_Obj.Value; } set { this.SY13_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY14_Obj { get; set; }
        public bool SY14 { get { return this.SY14_Obj.Value; } set { this.SY14_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = false)]
        public OutBitPort SY15_Obj { get; set; }
        public bool SY15 { get { return this.SY15_Obj.Value; } set { this.SY15_Obj.Value = value; } }
        /// <summary>
        /// FOut0 to FOut7 follow the same pattern as the Y ports: all flags false and visible, with
        /// both getter and setter forwarding to Value.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut0_Obj { get; set; }
        public bool FOut0 { get { return this.FOut0_Obj.Value; } set { this.FOut0_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut1_Obj { get; set; }
        public bool FOut1 { get { return this.FOut1_Obj.Value; } set { this.FOut1_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut2_Obj { get; set; }
        public bool FOut2 { get { return this.FOut2_Obj.Value; } set { this.FOut2_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut3_Obj { get; set; }
        public bool FOut3 { get { return this.FOut3_Obj.Value; } set { this.FOut3_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut4_Obj { get; set; }
        public bool FOut4 { get { return this.FOut4_Obj.Value; } set { this.FOut4_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut5_Obj { get; set; }
        public bool FOut5 { get { return this.FOut5_Obj.Value; } set { this.FOut5_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut6_Obj { get; set; }
        public bool FOut6 { get { return this.FOut6_Obj.Value; } set { this.FOut6_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort FOut7_Obj { get; set; }
        public bool FOut7 { get { return this.FOut7_Obj.Value; } set { this.FOut7_Obj.Value = value; } }

        /// <summary>
        /// SR_Enable and SR_AlarmReset expose read and write access like the other outputs, even
        /// though they were constructed with the extra null argument.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort SR_Enable_Obj { get; set; }
        public bool SR_Enable { get { return this.SR_Enable_Obj.Value; } set { this.SR_Enable_Obj.Value = value; } }
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort SR_AlarmReset_Obj { get; set; }
        public bool SR_AlarmReset { get { return this.SR_AlarmReset_Obj.Value; } set { this.SR_AlarmReset_Obj.Value = value; } }


        #region AD/DA
        //输入端口
        public InAnalogPort AIn0_Obj { get; private set; }
        /// <summary>
        /// The analog input wrappers return DoubleValue directly, with no Online check. This
        /// differs from the analog output getters below.
        /// </summary>
        public double AIn0 { get { return this.AIn0_Obj.DoubleValue; } }
        public InAnalogPort AIn1_Obj { get; private set; }
        public double AIn1 { get { return this.AIn1_Obj.DoubleValue; } }
        public InAnalogPort AIn2_Obj { get; private set; }
        public double AIn2 { get { return this.AIn2_Obj.DoubleValue; } }
        public InAnalogPort AIn3_Obj { get; private set; }
        public double AIn3 { get { return this.AIn3_Obj.DoubleValue; } }
        public InAnalogPort CapPluse_Obj { get; private set; }
        /// <summary>
        /// Reads the 64-bit value and narrows it to UInt32 with an unchecked cast by default. A
        /// value above uint.MaxValue (4294967295) would wrap. For example, 4294967296 reads as 0.
        /// </summary>
        public UInt32 CapPluse { get { return (UInt32)CapPluse_Obj.Int64Value; } }


        //输出端口
        public double AOut0
        {
            get
            {
                // While the controller is offline, reading returns 0 rather than the last value
                // written. The setter below has no such check and writes through regardless of
                // Online.
                if (!this.Online)
                    return 0;
                return this.AOut0_Obj.DoubleValue;
            }
            set { this.AOut0_Obj.DoubleValue = value; }
        }
        public OutAnalogPort AOut0_Obj { get; set; }
        /// <summary>
        /// AOut1 behaves like AOut0. It reads 0 while offline, and writes go to
        /// AOut1_Obj.DoubleValue even when the controller is offline.
        /// </summary>
        public double AOut1
        {
            get
            {
                if (!this.Online)
                    return 0;
                return this.AOut1_Obj.DoubleValue;
            }
            set { this.AOut1_Obj.DoubleValue = value; }
        }
        public OutAnalogPort AOut1_Obj { get; set; }
        /// <summary>
        /// AOut2 follows the same offline rule: reads return 0 while offline, and writes always
        /// pass through.
        /// </summary>
        public double AOut2
        {
            get
            {
                if (!this.Online)
                    return 0;
                return this.AOut2_Obj.DoubleValue;
            }
            set { this.AOut2_Obj.DoubleValue = value; }
        }
        public OutAnalogPort AOut2_Obj { get; set; }

        //跟随
        public UInt16 FollowHeight
        {
            // Reads the port's 64-bit value and narrows it to UInt16. The setter widens the UInt16
            // back into Int64Value, so any value from 0 to 65535 can be written. However, the port
            // was constructed with a 0 to 10 range.
            get
            {
                if (!this.Online)
                    return 0;
                return (UInt16)FollowHeight_Obj.Int64Value;
            }
            set { FollowHeight_Obj.Int64Value = value; }
        }
        public OutAnalogPort FollowHeight_Obj { get; set; }
        public UInt16 FollowSpeed
        {
            // FollowSpeed mirrors FollowHeight. It reads 0 while offline, narrows Int64Value to
            // UInt16, and writes without an Online check.
            get
            {
                if (!this.Online)
                    return 0;
                return (UInt16)FollowSpeed_Obj.Int64Value;
            }
            set { FollowSpeed_Obj.Int64Value = value; }
        }
        public OutAnalogPort FollowSpeed_Obj { get; set; }

        /// <summary>
        /// The PWM duty-cycle value is exchanged as a double, even though its port was declared
        /// with a range of 0 to 65535. Reading returns 0 while offline, and writes go through
        /// unconditionally.
        /// </summary>
        public double PWMDCYLE
        {
            get
            {
                if (!this.Online)
                    return 0;
                return PWMDCYLE_Obj.DoubleValue;
            }
            set { PWMDCYLE_Obj.DoubleValue = value; }
        }
        public OutAnalogPort PWMDCYLE_Obj { get; set; }

        public double PWMFRQ
        {
            // PWMFRQ applies the same offline rule as PWMDCYLE and shares its 0 to 65535 range.
            get
            {
                if (!this.Online)
                    return 0;
                return PWMFRQ_Obj.DoubleValue;
            }
            set { PWMFRQ_Obj.DoubleValue = value; }
        }
        public OutAnalogPort PWMFRQ_Obj { get; set; }
        #endregion
        #endregion
    }
}
