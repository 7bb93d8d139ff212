/*
 * Defines a standard IO controller board. Its constructor fills a fixed set of digital and analog
 * port objects, then builds four subcomponents and registers each with the base controller through
 * Add. Each port is exposed twice: as a "_Obj" property holding the port object, and as a plain
 * bool, double or uint property that forwards to it. Name-based lookups (GetPortOffset,
 * SetPortEmulate, GetBitPort) use reflection on those property names. GetPortOffset also consults
 * the inherited PortOffset table. Callers must therefore use the exact, case-sensitive property
 * names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;


namespace Bravevia.MotionControl
{
    /// <summary>
    /// The third string equals this class's full name, Bravevia.MotionControl.EX30A. Renaming the
    /// class or its namespace leaves this registration out of step with the type.
    /// </summary>
    [ControllerSubClassAttribute("EX30A", "EX30A.dll", "Bravevia.MotionControl.EX30A", 
                                Device.ControllerType.STANDARDIO, "标准IO板","Standard IO", false)]
    public class EX30A : Controller
    {
        private const string INMAP_CIPHER = "..4###2#.2#2#2#";
        private const string OUTMAP_CIPHER = "..2#2#2#11..";

        /// <summary>
        /// 主机和IO板之间的字节数
        /// </summary>
        private const int NUMOF_CPlUSE = 4;

        /// <summary>
        /// 输入端口的字节数
        /// </summary>
        private const int NUMOF_INPORT = 7;
        /// <summary>
        /// 模拟输出端口数目
        /// </summary>
        private const int NUMOF_AOUT = 3;

        /// <summary>
        /// PWM控制端口数目
        /// </summary>
        private const int NUMOF_PWM = 2;

        /// <summary>
        /// PWME控制端口数
        /// </summary>
        private const int NUMOF_PWME = 3;

        /// <summary>
        /// 输出端口的字节数
        /// </summary>
        private const int NUMOF_OUTPUT = 6;

		private static Dictionary<string,int> portPrefixBases;

		/// <summary>
		/// These four public fields are assigned once, at the end of the constructor. The same
		/// objects are also handed to Add, so the field and the base controller's registration
		/// refer to one instance each.
		/// </summary>
		public EXFlyCut FlyCut;
        public Follow Follow;
        public PortConfig PortConfig;
        public RS232 RS232;
        /// <summary>
        /// The constructor passes false as the base constructor's fourth argument. It creates every
        /// port property first, then the subcomponents, so no port property is still null when the
        /// subcomponents are built.
        /// </summary>
        public EX30A(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
			
            // This block must be unsafe because m_pInPortAttributes is a pointer and "+ 16" is
            // pointer arithmetic. Each input gets the slot whose offset equals its own fifth
            // argument.
            unsafe
            {
                //输入端口
                this.X00_Obj = new InBitPort(this, "X00_Obj", -1, 18, 16,
                                            this.m_pInPortAttributes + 16);

                // X01 follows X00's pattern, and every later input steps by one: X0n uses 18+n and
                // 16+n, with pointer slot 16+n. For example, X05 gets 23, 21 and
                // m_pInPortAttributes + 21.
                this.X01_Obj = new InBitPort(this, "X01_Obj", -1, 19, 17,
                                            this.m_pInPortAttributes + 17);

                this.X02_Obj = new InBitPort(this, "X02_Obj", -1, 20, 18,
                                            this.m_pInPortAttributes + 18);

                this.X03_Obj = new InBitPort(this, "X03_Obj", -1, 21, 19,
                                            this.m_pInPortAttributes + 19);

                this.X04_Obj = new InBitPort(this, "X04_Obj", -1, 22, 20,
                                            this.m_pInPortAttributes + 20);

                this.X05_Obj = new InBitPort(this, "X05_Obj", -1, 23, 21,
                                            this.m_pInPortAttributes + 21);

                this.X06_Obj = new InBitPort(this, "X06_Obj", -1, 24, 22,
                                            this.m_pInPortAttributes + 22);

                this.X07_Obj = new InBitPort(this, "X07_Obj", -1, 25, 23,
                                            this.m_pInPortAttributes + 23);

                //输出端口
                this.PWME0_Obj = new OutBitPort(this, "PWME0_Obj", -1, 21, 16, null);
                // Output bit ports pass null where the inputs pass an attribute pointer. PWME0 to
                // PWME2 use 21 to 23 and 16 to 18.
                this.PWME1_Obj = new OutBitPort(this, "PWME1_Obj", -1, 22, 17, null);
                this.PWME2_Obj = new OutBitPort(this, "PWME2_Obj", -1, 23, 18, null);

                // Y00 to Y07 use 29 to 36 and 24 to 31. The starting fifth argument, 24, equals
                // the "Y" entry in PortPrefixBases, just as the inputs' 16 equals the "X" entry.
                this.Y00_Obj = new OutBitPort(this, "Y00_Obj", -1, 29, 24, null);
                this.Y01_Obj = new OutBitPort(this, "Y01_Obj", -1, 30, 25, null);
                this.Y02_Obj = new OutBitPort(this, "Y02_Obj", -1, 31, 26, null);
                this.Y03_Obj = new OutBitPort(this, "Y03_Obj", -1, 32, 27, null);
                this.Y04_Obj = new OutBitPort(this, "Y04_Obj", -1, 33, 28, null);
                this.Y05_Obj = new OutBitPort(this, "Y05_Obj", -1, 34, 29, null);
                this.Y06_Obj = new OutBitPort(this, "Y06_Obj", -1, 35, 30, null);
                this.Y07_Obj = new OutBitPort(this, "Y07_Obj", -1, 36, 31, null);

                // Analog ports use a constructor that ends with two bounds. AIn0 to AIn3, AOut0 to
                // AOut2 and PWMDCYLE all use 0 and 10, while PWMFRQ uses 0 and 255.
                this.AIn0_Obj = new InAnalogPort(this, "AIn0_Obj", 1, 6, 2, false, 0, 10);
                this.AIn1_Obj = new InAnalogPort(this, "AIn1_Obj", 2, 9, 2, false, 0, 10);
                this.AIn2_Obj = new InAnalogPort(this, "AIn2_Obj", 3, 11, 2, false, 0, 10);
                this.AIn3_Obj = new InAnalogPort(this, "AIn3_Obj", 4, 13, 2, false, 0, 10);
                // CapPluse uses a wider overload with long and double bounds. The upper double
                // bound, 4294967295.0, is uint.MaxValue, which matches the uint cast in the
                // CapPluse getter.
                this.CapPluse_Obj = new InAnalogPort(this, "CapPluse_Obj", 0, 2, 4, false, 0L, 0L, 0.0, 4294967295.0);
                this.AOut0_Obj = new OutAnalogPort(this, "AOut0_Obj", 0, 2, 2, false, 0, 10);
                this.AOut1_Obj = new OutAnalogPort(this, "AOut1_Obj", 1, 4, 2, false, 0, 10);
                this.AOut2_Obj = new OutAnalogPort(this, "AOut2_Obj", 2, 6, 2, false, 0, 10);
                this.PWMDCYLE_Obj = new OutAnalogPort(this, "PWMDCYLE_Obj", 3, 8, 1, false, 0, 10);
                this.PWMFRQ_Obj = new OutAnalogPort(this, "PWMFRQ_Obj", 4, 9, 1, false, 0, 255);
            }

            // Each subcomponent receives this controller and is then registered with Add. A
            // component created without Add would still be reachable through its field, but not
            // through the base controller's registration.
            this.FlyCut = new EXFlyCut(this);
            this.Add(this.FlyCut);

            this.Follow = new Follow(this);
            this.Add(this.Follow);

            // PortConfig and RS232 each take an extra number, 64 and 0, passed as given.
            this.PortConfig = new PortConfig(this, 64);
            this.Add(this.PortConfig);

            this.RS232 = new RS232(this, 0);
            this.Add(this.RS232);
        }

        /// <summary>
        /// The result is found in two steps. First, portName must be a public instance property of
        /// this object. Second, for names starting with X or Y, the offset is looked up in the
        /// inherited PortOffset table under portName + "_Obj". Every other path returns -1 rather
        /// than throwing.
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetProperty matches names case-sensitively, so "x00" gives null here and the method
            // returns -1. A null portName would make GetProperty throw ArgumentNullException.
            PropertyInfo info = this.GetType().GetProperty(portName);
            if (info == null)
                return -1;
            // AIn0, AOut0, PWME0 and the other non-X/Y ports have properties, so they pass the
            // first check, but they still return -1 at the end.
            if ((portName.StartsWith("X") || portName.StartsWith("Y")))
            {
                // For example, "Y03" becomes the key "Y03_Obj". Passing "Y03_Obj" itself also
                // passes both checks, but it looks up "Y03_Obj_Obj".
                string pOName = portName + "_Obj";
                // ContainsKey is checked before indexing, so a missing key yields -1 instead of a
                // KeyNotFoundException.
                if (this.PortOffset.ContainsKey(pOName))
                    return this.PortOffset[pOName];
            }
            return -1;

        }
		
		/// <summary>
        /// 端口缓存。
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                // The table is created on the first read of the property. Because the field is
                // static, every EX30A instance shares the same two entries.
                if (EX30A.portPrefixBases == null)
                {
                    EX30A.portPrefixBases = new Dictionary<string, int>();
                    // 16 and 24 are the fifth constructor arguments of X00 and Y00, the first port
                    // of each bank.
                    EX30A.portPrefixBases.Add("X", 16);
                    EX30A.portPrefixBases.Add("Y", 24);
                }
                return EX30A.portPrefixBases;
            }
        }
        /// <summary>
        /// 设置输入、输出信号仿真。
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {

            try
            {
                // Here port must name a property holding a BitPort, such as "X00_Obj". "X00" finds
                // the bool property, and the cast then throws InvalidCastException. An unknown
                // name gives a null PropertyInfo, so the GetValue call throws
                // NullReferenceException. The catch below turns both into one exception.
                BitPort pt = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // Three-state mapping. NONE clears emulation (null). ON forces true, and any
                // other state forces false. Reordering these branches or adding a new EMULATE_STATE
                // value changes which forced value a port gets.
                if (Controller.EMULATE_STATE.NONE==emulate)
                {
                    // Emulate accepts null, so it is a nullable bool. Null means no forced value.
                    pt.Emulate = null;
                }
                else
                {
                    pt.Emulate = Controller.EMULATE_STATE.ON == emulate;
                }
            }
            catch(Exception exp)
            {
                // The new exception's message joins the fixed prefix, the port name and the
                // original exception's message.
                throw new Exception("设置" + port + "失败，" + exp.Message);
            }
        }
        
        ///////////////////////////////////////////
        /// <summary>
        /// 根据端口名称得到端口
        /// </summary>
        /// <param name="port">端口名称</param>
        /// <returns>得到的端口</returns>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // Unlike SetPortEmulate, this method appends "_Obj" itself, so callers pass the
                // short name. For example, "Y02" resolves to the Y02_Obj property and its
                // OutBitPort.
                PropertyInfo pt = this.GetType().GetProperty(port + "_Obj");
                // An unknown name leaves pt null, and GetValue then throws. A "_Obj" property
                // whose value is not a BitPort fails the cast instead. Both errors are rewrapped
                // by the catch below.
                return (BitPort)pt.GetValue(this, null);
            }
            catch(Exception exp)
            {
                // The rethrown message uses the same prefix as SetPortEmulate, followed by the
                // port name and the original message.
                throw new Exception("设置" + port + "失败，" + exp.Message);
            }
		}
        #region 下面的端口为API直接访问的端口
        /// <summary>
        /// 访问EX30A的X00输入端口
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X00_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的X00输入端口
        /// </summary>
		public bool X00
        {
            get
            {
                // Each read fetches Value from the port object at that moment; nothing is cached
                // in this class.
                return this.X00_Obj.Value;
            }
            // The private setter has an empty body, so assigning X00 inside this class changes
            // nothing. The input's value comes only from X00_Obj.
            private set
            { }
        }
        /// <summary>
        /// 访问EX30A的X01输入端口
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X01_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的X01输入端口
        /// </summary>
		public bool X01
        {
            get
            {
                return this.X01_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// 访问EX30A的X02输入端口
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X02_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的X02输入端口
        /// </summary>
		public bool X02
        {
            get
            {
                return this.X02_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// 访问EX30A的X03输入端口
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X03_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的X03输入端口
        /// </summary>
		public bool X03
        {
            get
            {
                return this.X03_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// 访问EX30A的X04输入端口
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X04_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的X04输入端口
        /// </summary>
		public bool X04
        {
            get
            {
                return this.X04_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// 访问EX30A的X05输入端口
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X05_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的X05输入端口
        /// </summary>
		public bool X05
        {
            get
            {
                return this.X05_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// 访问EX30A的X06输入端口
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X06_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的X06输入端口
        /// </summary>
		public bool X06
        {
            get
            {
                return this.X06_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// 访问EX30A的X07输入端口
        /// </summary>
        [BitPortAttr(true, true, false, IsVisibility = true)]
        public InBitPort X07_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的X07输入端口
        /// </summary>
		public bool X07
        {
            get
            {
                return this.X07_Obj.Value;
            }
            private set
            { }
        }
        /// <summary>
        /// 访问EX30A的PWME0输出端口
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort PWME0_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的PWME0输出端口
        /// </summary>
        public bool PWME0
        {
            get
            {
                // Output getters read Value straight from the port object and have no Online
                // check, unlike the analog output getters further down.
                return this.PWME0_Obj.Value;
            }
            set
            {
                // Writes go straight to the port object's Value. Whether the change reaches the
                // board is up to OutBitPort.
                this.PWME0_Obj.Value = value;
            }
        }
        /// <summary>
        /// 访问EX30A的PWME1输出端口
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort PWME1_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的PWME1输出端口
        /// </summary>
        public bool PWME1
        {
            get
            {
                return this.PWME1_Obj.Value;
            }
            set
            {
                this.PWME1_Obj.Value = value;
            }
        }
        /// <summary>
        /// 访问EX30A的PWME2输出端口
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort PWME2_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的PWME2输出端口
        /// </summary>
        public bool PWME2
        {
            get
            {
                return this.PWME2_Obj.Value;
            }
            set
            {
                this.PWME2_Obj.Value = value;
            }
        }
        /// <summary>
        /// 访问EX30A的Y00输出端口
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y00_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的Y00输出端口
        /// </summary>
        public bool Y00
        {
            // Y00_Obj has a public setter. Replacing the port object changes what Y00 reads and
            // writes, but PortOffset lookups by name still use the "Y00_Obj" key.
            get
            {
                return this.Y00_Obj.Value;
            }
            set
            {
                this.Y00_Obj.Value = value;
            }
        }
        /// <summary>
        /// 访问EX30A的Y01输出端口
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y01_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的Y01输出端口
        /// </summary>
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
        /// 访问EX30A的Y02输出端口
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y02_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的Y02输出端口
        /// </summary>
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
        /// 访问EX30A的Y03输出端口
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y03_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的Y03输出端口
        /// </summary>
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
        /// 访问EX30A的Y04输出端口
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y04_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的Y04输出端口
        /// </summary>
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
        /// 访问EX30A的Y05输出端口
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y05_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的Y05输出端口
        /// </summary>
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
        /// 访问EX30A的Y06输出端口
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y06_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的Y06输出端口
        /// </summary>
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
        /// 访问EX30A的Y07输出端口
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility = true)]
        public OutBitPort Y07_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的Y07输出端口
        /// </summary>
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
        /// 访问EX30A的AIn0输入端口
        /// </summary>
        public InAnalogPort AIn0_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的AIn0输入端口
        /// </summary>
        public double AIn0
        {
            get
            {
                // Analog input getters read DoubleValue without checking Online. When the board is
                // offline they return whatever the port object holds, not 0.
                return (double)this.AIn0_Obj.DoubleValue;
            }
        }
        /// <summary>
        /// 访问EX30A的AIn1输入端口
        /// </summary>
        public InAnalogPort AIn1_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的AIn1输入端口
        /// </summary>
        public double AIn1
        {
            get
            {
                return (double)this.AIn1_Obj.DoubleValue;
            }
        }
        /// <summary>
        /// 访问EX30A的AIn2输入端口
        /// </summary>
        public InAnalogPort AIn2_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的AIn2输入端口
        /// </summary>
        public double AIn2
        {
            get
            {
                return (double)this.AIn2_Obj.DoubleValue;
            }
        }
        /// <summary>
        /// 访问EX30A的AIn3输入端口
        /// </summary>
        public InAnalogPort AIn3_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的AIn3输入端口
        /// </summary>
        public double AIn3
        {
            get
            {
                return (double)this.AIn3_Obj.DoubleValue;
            }
        }
        /// <summary>
        /// 访问EX30A的CapPluse输入端口
        /// </summary>
        public InAnalogPort CapPluse_Obj { get; private set; }

        /// <summary>
        /// 访问EX30A的CapPluse输入端口
        /// </summary>
        public uint CapPluse
        {
            get
            {
                // Int64Value is narrowed to uint. Inside the 0 to 4294967295 range given in the
                // constructor, the value is unchanged; for example, 4294967295 stays 4294967295.
                return (uint)this.CapPluse_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 访问EX30A的AOut0输出端口
        /// </summary>
        public double AOut0
        {
            get
            {
                // Online comes from the base controller. While it is false, the getter returns 0
                // without touching the port.
                if (!Online)
                    return 0;
                return (double)this.AOut0_Obj.DoubleValue;
            }
            set
            {
                // The setter has no Online check. For example, setting AOut0 to 5 while offline
                // stores 5 on the port object, yet AOut0 still reads 0 until Online becomes true.
                this.AOut0_Obj.DoubleValue = value;
            }
        }
        /// <summary>
        /// 访问EX30A的AOut0输出端口
        /// </summary>
        public OutAnalogPort AOut0_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的AOut1输出端口
        /// </summary>
        public double AOut1
        {
            get
            {
                if (!Online)
                    return 0;
                return (double)this.AOut1_Obj.DoubleValue;
            }
            set
            {
                this.AOut1_Obj.DoubleValue = value;
            }
        }
        /// <summary>
        /// 访问EX30A的AOut1输出端口
        /// </summary>
        public OutAnalogPort AOut1_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的AOut2输出端口
        /// </summary>
        public double AOut2
        {
            get
            {
                if (!Online)
                    return 0;
                return (double)this.AOut2_Obj.DoubleValue;
            }
            set
            {
                this.AOut2_Obj.DoubleValue = value;
            }
        }
        /// <summary>
        /// 访问EX30A的AOut2输出端口
        /// </summary>
        public OutAnalogPort AOut2_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的PWMDCYLE输出端口
        /// </summary>
        public double PWMDCYLE
        {
            get
            {
                // PWMDCYLE follows the same rule as AOut0: it reads 0 while offline and accepts
                // writes regardless of Online.
                if (!Online)
                    return 0;
                return (double)this.PWMDCYLE_Obj.DoubleValue;
            }
            set
            {
                this.PWMDCYLE_Obj.DoubleValue = value;
            }
        }
        /// <summary>
        /// 访问EX30A的PWMDCYLE输出端口
        /// </summary>
        public OutAnalogPort PWMDCYLE_Obj { get; set; }

        /// <summary>
        /// 访问EX30A的PWMFRQ输出端口
        /// </summary>
        public double PWMFRQ
        {
            get
            {
                if (!Online)
                    return 0;
                // PWMFRQ also reads 0 while offline, but its constructor bounds are 0 and 255
                // rather than 0 and 10.
                return (double)this.PWMFRQ_Obj.DoubleValue;
            }
            set
            {
                // Writes pass the double value straight to PWMFRQ_Obj. Any use of the 0 to 255
                // bounds happens inside OutAnalogPort, not here.
                this.PWMFRQ_Obj.DoubleValue = value;
            }
        }
        /// <summary>
        /// 访问EX30A的PWMFRQ输出端口
        /// </summary>
        public OutAnalogPort PWMFRQ_Obj { get; set; }
        #endregion
    }
}
