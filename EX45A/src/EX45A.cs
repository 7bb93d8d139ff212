/*
 * Models the EX45A board as a controller with digital inputs, digital outputs, analog inputs and
 * analog outputs, plus a set of function modules. The constructor builds every port object with a
 * fixed index and registers each module with the base class. Each port is then exposed twice: as
 * an "_Obj" property holding the port object, and as a plain wrapper that reads or writes that
 * object's value. The string-based lookups (GetPortOffset, SetPortEmulate, GetBitPort) find ports
 * by reflecting over these property names, so renaming a property changes which strings those
 * methods accept.
 */
using System; 
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.MotionControl
{
	/// <summary>
	/// Registers the class with its display names "标准IO板" and "Standard IO", its assembly file, its
	/// full type name and the STANDARDIO controller type; the type name string must match the
	/// namespace and class declared here.
	/// </summary>
	[ControllerSubClassAttribute("EX45A", "EX45A.dll", "Bravevia.MotionControl.EX45A", Device.ControllerType.STANDARDIO,
	"标准IO板",
	"Standard IO",
	false)]
	public class EX45A : Controller
	{
    	private const string INMAP_CIPHER = "..4###2#2#2#2#2#2#2#."; 
    	private const string OUTMAP_CIPHER = "..2#2#2#2#.2#2#...";       

	 
    	private const int NUMOF_AXIS = 0;  
    	/// <summary>
    	/// Cache behind PortPrefixBases; it stays null until that property is first read.
    	/// </summary>
    	private static Dictionary<string, int> portPrefixBases;
		
		/// <summary>
		/// Module fields are assigned once in the constructor and also passed to Add there, so
		/// these references and the base-class registration point to the same objects.
		/// </summary>
		public AdvancedCommands AdvancedCommands;
		public CommunicationCycle CommunicationCycle;
		public EXFlyCut FlyCut;
		public DemarcateCurve DemarcateCurve;
		public MinPulseWidth MinPulseWidth;
		public PortConfig PortConfig;
		public RS232 RS232;
		public PWM PWM;

		/// <summary>
		/// Marked unsafe because the input ports receive pointers computed from
		/// m_pInPortAttributes. The base constructor runs first, so that pointer is set before any
		/// port uses it.
		/// </summary>
		public unsafe EX45A(PhoenixBus bus, string name, int CtrlNum)
			:base(bus, name, CtrlNum, false)
		{
			#region "Port"
			// X00–X07 take indices 16–23 and the attribute entry at the same offset, with the
			// fourth argument running 36–43 alongside. When adding an input, keep the index and
			// the pointer offset equal.
			X00_Obj = new InBitPort(this,"X00_Obj", -1, 36, 16, m_pInPortAttributes + 16);
			X01_Obj = new InBitPort(this,"X01_Obj", -1, 37, 17, m_pInPortAttributes + 17);
			X02_Obj = new InBitPort(this,"X02_Obj", -1, 38, 18, m_pInPortAttributes + 18);
			X03_Obj = new InBitPort(this,"X03_Obj", -1, 39, 19, m_pInPortAttributes + 19);
			X04_Obj = new InBitPort(this,"X04_Obj", -1, 40, 20, m_pInPortAttributes + 20);
			X05_Obj = new InBitPort(this,"X05_Obj", -1, 41, 21, m_pInPortAttributes + 21);
			X06_Obj = new InBitPort(this,"X06_Obj", -1, 42, 22, m_pInPortAttributes + 22);
			X07_Obj = new InBitPort(this,"X07_Obj", -1, 43, 23, m_pInPortAttributes + 23);
			// SX00–SX15 pass -1 as the fourth argument and use indices and attribute entries 0–15.
			// Together with X00–X07 they cover entries 0–23 with no overlap.
			SX00_Obj = new InBitPort(this,"SX00_Obj", -1, -1, 0, m_pInPortAttributes);
			SX01_Obj = new InBitPort(this,"SX01_Obj", -1, -1, 1, m_pInPortAttributes + 1);
			SX02_Obj = new InBitPort(this,"SX02_Obj", -1, -1, 2, m_pInPortAttributes + 2);
			SX03_Obj = new InBitPort(this,"SX03_Obj", -1, -1, 3, m_pInPortAttributes + 3);
			SX04_Obj = new InBitPort(this,"SX04_Obj", -1, -1, 4, m_pInPortAttributes + 4);
			SX05_Obj = new InBitPort(this,"SX05_Obj", -1, -1, 5, m_pInPortAttributes + 5);
			SX06_Obj = new InBitPort(this,"SX06_Obj", -1, -1, 6, m_pInPortAttributes + 6);
			SX07_Obj = new InBitPort(this,"SX07_Obj", -1, -1, 7, m_pInPortAttributes + 7);
			SX08_Obj = new InBitPort(this,"SX08_Obj", -1, -1, 8, m_pInPortAttributes + 8);
			SX09_Obj = new InBitPort(this,"SX09_Obj", -1, -1, 9, m_pInPortAttributes + 9);
			SX10_Obj = new InBitPort(this,"SX10_Obj", -1, -1, 10, m_pInPortAttributes + 10);
			SX11_Obj = new InBitPort(this,"SX11_Obj", -1, -1, 11, m_pInPortAttributes + 11);
			SX12_Obj = new InBitPort(this,"SX12_Obj", -1, -1, 12, m_pInPortAttributes + 12);
			SX13_Obj = new InBitPort(this,"SX13_Obj", -1, -1, 13, m_pInPortAttributes + 13);
			SX14_Obj = new InBitPort(this,"SX14_Obj", -1, -1, 14, m_pInPortAttributes + 14);
			SX15_Obj = new InBitPort(this,"SX15_Obj", -1, -1, 15, m_pInPortAttributes + 15);
			// Output bits receive null instead of an attribute pointer. Their indices are PWME
			// 16–18, Y00–Y08 24–32 (fourth argument 20–28), SY 0–15 and Voltage_Select 40, so no
			// two output bits share an index.
			PWME0_Obj = new OutBitPort(this,"PWME0_Obj", -1, -1, 16,null);
			PWME1_Obj = new OutBitPort(this,"PWME1_Obj", -1, -1, 17,null);
			PWME2_Obj = new OutBitPort(this,"PWME2_Obj", -1, -1, 18,null);
			Y00_Obj = new OutBitPort(this,"Y00_Obj", -1, 20, 24,null);
			Y01_Obj = new OutBitPort(this,"Y01_Obj", -1, 21, 25,null);
			Y02_Obj = new OutBitPort(this,"Y02_Obj", -1, 22, 26,null);
			Y03_Obj = new OutBitPort(this,"Y03_Obj", -1, 23, 27,null);
			Y04_Obj = new OutBitPort(this,"Y04_Obj", -1, 24, 28,null);
			Y05_Obj = new OutBitPort(this,"Y05_Obj", -1, 25, 29,null);
			Y06_Obj = new OutBitPort(this,"Y06_Obj", -1, 26, 30,null);
			Y07_Obj = new OutBitPort(this,"Y07_Obj", -1, 27, 31,null);
			Y08_Obj = new OutBitPort(this,"Y08_Obj", -1, 28, 32,null);
			SY00_Obj = new OutBitPort(this,"SY00_Obj", -1, -1, 0,null);
			SY01_Obj = new OutBitPort(this,"SY01_Obj", -1, -1, 1,null);
			SY02_Obj = new OutBitPort(this,"SY02_Obj", -1, -1, 2,null);
			SY03_Obj = new OutBitPort(this,"SY03_Obj", -1, -1, 3,null);
			SY04_Obj = new OutBitPort(this,"SY04_Obj", -1, -1, 4,null);
			SY05_Obj = new OutBitPort(this,"SY05_Obj", -1, -1, 5,null);
			SY06_Obj = new OutBitPort(this,"SY06_Obj", -1, -1, 6,null);
			SY07_Obj = new OutBitPort(this,"SY07_Obj", -1, -1, 7,null);
			SY08_Obj = new OutBitPort(this,"SY08_Obj", -1, -1, 8,null);
			SY09_Obj = new OutBitPort(this,"SY09_Obj", -1, -1, 9,null);
			SY10_Obj = new OutBitPort(this,"SY10_Obj", -1, -1, 10,null);
			SY11_Obj = new OutBitPort(this,"SY11_Obj", -1, -1, 11,null);
			SY12_Obj = new OutBitPort(this,"SY12_Obj", -1, -1, 12,null);
			SY13_Obj = new OutBitPort(this,"SY13_Obj", -1, -1, 13,null);
			SY14_Obj = new OutBitPort(this,"SY14_Obj", -1, -1, 14,null);
			SY15_Obj = new OutBitPort(this,"SY15_Obj", -1, -1, 15,null);
			Voltage_Select_Obj = new OutBitPort(this,"Voltage_Select_Obj", -1, -1, 40,null);
			// The upper bound 4294967295 is uint.MaxValue, which matches the cast in the CapPluse
			// getter. For these input ports, each fourth argument equals the previous port's
			// fourth plus fifth argument: 2+4=6, 6+2=8, continuing up to 18.
			CapPluse_Obj = new InAnalogPort(this, "CapPluse_Obj", 0, 2, 4, false,0L, 0L, 0, 4294967295);
			ADS8332Data0_Obj = new InAnalogPort(this, "ADS8332Data0_Obj", 1, 6, 2, false,0L, 4096L, 0, 4096);
			ADS8332Data1_Obj = new InAnalogPort(this, "ADS8332Data1_Obj", 2, 8, 2, false,0L, 4096L, 0, 4096);
			TEMP_FREQ_Obj = new InAnalogPort(this, "TEMP_FREQ_Obj", 3, 10, 2, false,230L, 400L, 230, 400);
			// AIn0–AIn3 use the overload that takes only two bounds. AIn3's range is 0 to 0.02,
			// while the other three run 0 to 10.
			AIn0_Obj = new InAnalogPort(this, "AIn0_Obj", 4, 12, 2, false,0, 10);
			AIn1_Obj = new InAnalogPort(this, "AIn1_Obj", 5, 14, 2, false,0, 10);
			AIn2_Obj = new InAnalogPort(this, "AIn2_Obj", 6, 16, 2, false,0, 10);
			AIn3_Obj = new InAnalogPort(this, "AIn3_Obj", 7, 18, 2, false,0, 0.02);
			// Analog outputs take indices 0–5. PWMDCYLE and PWMFRQ are bounded 0 to 65535, while
			// AOut0–AOut3 are bounded 0 to 10.
			AOut0_Obj= new OutAnalogPort(this, "AOut0_Obj", 0, 2, 2, false, 0,10);
			AOut1_Obj= new OutAnalogPort(this, "AOut1_Obj", 1, 4, 2, false, 0,10);
			AOut2_Obj= new OutAnalogPort(this, "AOut2_Obj", 2, 6, 2, false, 0,10);
			AOut3_Obj= new OutAnalogPort(this, "AOut3_Obj", 3, 8, 2, false, 0,10);
			PWMDCYLE_Obj= new OutAnalogPort(this, "PWMDCYLE_Obj", 4, 11, 2, false, 0,65535);
			PWMFRQ_Obj= new OutAnalogPort(this, "PWMFRQ_Obj", 5, 13, 2, false, 0,65535);
			#endregion
			// Each module is built with this controller and then handed to Add. A new module needs
			// both steps to be known to the base class as well as to the field.
			AdvancedCommands = new AdvancedCommands(this);
			Add(AdvancedCommands);
			CommunicationCycle = new CommunicationCycle(this);
			Add(CommunicationCycle);
			FlyCut = new EXFlyCut(this);
			Add(FlyCut);
			DemarcateCurve = new DemarcateCurve(this);
			Add(DemarcateCurve);
			MinPulseWidth = new MinPulseWidth(this);
			Add(MinPulseWidth);
			PortConfig = new PortConfig(this,64);
			Add(PortConfig);
			RS232 = new RS232(this,0);
			Add(RS232);
			PWM = new PWM(this);
			Add(PWM);
		}

		/// <summary>
		/// Returns the offset recorded in PortOffset for a plain X or Y port name, and -1 in every
		/// other case. For example, "X00" passes the reflection check and is looked up as
		/// "X00_Obj". "SX00" exists as a property but fails the prefix test, so it gets -1.
		/// "X00_Obj" also exists, but is looked up as "X00_Obj_Obj" and gets -1 unless that key is
		/// present.
		/// </summary>
		public override int GetPortOffset(string portName)
		{
			//首先判断是否是有意义的端口
			//再判断是否是I/O端口
			if (GetType().GetProperty(portName) == null)
				return -1; //非IO端口或特殊功能端口
			int offset = -1;
			// Only names beginning with X or Y are looked up. This excludes SX, SY, PWME,
			// Voltage_Select and the analog ports even though they exist as properties.
			if (portName.StartsWith("X") || portName.StartsWith("Y"))
			{
				// PortOffset is keyed by the "_Obj" property name, so the suffix is added here
				// rather than expected from the caller.
				string oname =  portName + "_Obj";
				if (PortOffset.ContainsKey(oname))
					offset = PortOffset[oname];
			}
			// The result is -1 when the key is missing; no exception is raised for unknown names.
			return offset;
		}

		/// <summary>
		/// Maps the X and Y prefixes to 16 and 24, the indices given to X00 and Y00 in the
		/// constructor. The map is built on first read and the same instance is returned after
		/// that.
		/// </summary>
		private static Dictionary<string, int> PortPrefixBases
		{
			get
			{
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
        /// Looks up the property named exactly by port, without adding "_Obj", so callers must pass
        /// names such as "Y00_Obj". Passing "Y00" reaches the bool wrapper, and the cast to BitPort
        /// fails.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                //设置仿真
                BitPort p = (BitPort)GetType().GetProperty(port).GetValue(this, null);
                // NONE clears emulation to null. ON sets it to true, and every other state
                // sets it to false.
                if (EMULATE_STATE.NONE == emulate)
                    p.Emulate = null;
                else
                    p.Emulate = (emulate == EMULATE_STATE.ON);
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a plain Exception: a missing property, a value that
                // is not a BitPort, or an error from the Emulate setter. Only the original message
                // text is carried over into the new exception.
                throw new Exception("设置" + port + "失败，" + e.Message);
            }
        }

		/// <summary>
		/// Unlike SetPortEmulate, this method appends "_Obj" itself, so callers pass the short
		/// name, for example "SX03". Analog port names fail here because their objects are not
		/// BitPort.
		/// </summary>
		public override BitPort GetBitPort(string port)
		{
			try
			{
				// Reflection finds only public properties, so every bit port property must stay
				// public to be reachable by name.
				BitPort p = (BitPort)GetType().GetProperty(port + "_Obj").GetValue(this, null);
                return p;
			}
			catch (Exception e)
			{
                // Wraps failures the same way SetPortEmulate does, keeping only the inner message
                // text.
                throw new Exception("设置" + port + "失败，" + e.Message);
			}
		}
		/// <summary>
		/// The visible X inputs carry BitPortAttr(true, true, false) with IsVisibility true. The SX
		/// inputs below use the same flags with visibility false.
		/// </summary>
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X00_Obj{ private set; get; }
		/// <summary>
		/// Reads the current value from the port object. The object is created in the constructor,
		/// so this wrapper is only valid after construction.
		/// </summary>
		public bool X00
		{
			get { return X00_Obj.Value; }
			// Assignments to input wrappers are discarded. The private setter exists only so the
			// property has both accessors and never changes the port.
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X01_Obj{ private set; get; }
		public bool X01
		{
			get { return X01_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X02_Obj{ private set; get; }
		public bool X02
		{
			get { return X02_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X03_Obj{ private set; get; }
		public bool X03
		{
			get { return X03_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X04_Obj{ private set; get; }
		public bool X04
		{
			get { return X04_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X05_Obj{ private set; get; }
		public bool X05
		{
			get { return X05_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X06_Obj{ private set; get; }
		public bool X06
		{
			get { return X06_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X07_Obj{ private set; get; }
		public bool X07
		{
			get { return X07_Obj.Value; }
			private set { return; }
		}
		/// <summary>
		/// The SX inputs are hidden through IsVisibility false, but they stay reachable by name
		/// through GetBitPort.
		/// </summary>
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX00_Obj{ private set; get; }
		public bool SX00
		{
			get { return SX00_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX01_Obj{ private set; get; }
		public bool SX01
		{
			get { return SX01_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX02_Obj{ private set; get; }
		public bool SX02
		{
			get { return SX02_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX03_Obj{ private set; get; }
		public bool SX03
		{
			get { return SX03_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX04_Obj{ private set; get; }
		public bool SX04
		{
			get { return SX04_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX05_Obj{ private set; get; }
		public bool SX05
		{
			get { return SX05_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX06_Obj{ private set; get; }
		public bool SX06
		{
			get { return SX06_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX07_Obj{ private set; get; }
		public bool SX07
		{
			get { return SX07_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX08_Obj{ private set; get; }
		public bool SX08
		{
			get { return SX08_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX09_Obj{ private set; get; }
		public bool SX09
		{
			get { return SX09_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX10_Obj{ private set; get; }
		public bool SX10
		{
			get { return SX10_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX11_Obj{ private set; get; }
		public bool SX11
		{
			get { return SX11_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX12_Obj{ private set; get; }
		public bool SX12
		{
			get { return SX12_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX13_Obj{ private set; get; }
		public bool SX13
		{
			get { return SX13_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX14_Obj{ private set; get; }
		public bool SX14
		{
			get { return SX14_Obj.Value; }
			private set { return; }
		}
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX15_Obj{ private set; get; }
		public bool SX15
		{
			get { return SX15_Obj.Value; }
			private set { return; }
		}
		/// <summary>
		/// Output bits carry BitPortAttr(false, false, false). Their object properties have public
		/// setters, unlike the private setters on the inputs.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort PWME0_Obj{ get;  set; }
		public bool PWME0
		{
			get { return PWME0_Obj.Value; }
			// Writes go straight to the port object's Value, and reads return the same property.
			set { PWME0_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort PWME1_Obj{ get;  set; }
		public bool PWME1
		{
			get { return PWME1_Obj.Value; }
			set { PWME1_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort PWME2_Obj{ get;  set; }
		public bool PWME2
		{
			get { return PWME2_Obj.Value; }
			set { PWME2_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y00_Obj{ get;  set; }
		public bool Y00
		{
			get { return Y00_Obj.Value; }
			set { Y00_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y01_Obj{ get;  set; }
		public bool Y01
		{
			get { return Y01_Obj.Value; }
			set { Y01_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y02_Obj{ get;  set; }
		public bool Y02
		{
			get { return Y02_Obj.Value; }
			set { Y02_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y03_Obj{ get;  set; }
		public bool Y03
		{
			get { return Y03_Obj.Value; }
			set { Y03_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y04_Obj{ get;  set; }
		public bool Y04
		{
			get { return Y04_Obj.Value; }
			set { Y04_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y05_Obj{ get;  set; }
		public bool Y05
		{
			get { return Y05_Obj.Value; }
			set { Y05_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y06_Obj{ get;  set; }
		public bool Y06
		{
			get { return Y06_Obj.Value; }
			set { Y06_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y07_Obj{ get;  set; }
		public bool Y07
		{
			get { return Y07_Obj.Value; }
			set { Y07_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Y08_Obj{ get;  set; }
		public bool Y08
		{
			get { return Y08_Obj.Value; }
			set { Y08_Obj.Value = value; }
		}
		/// <summary>
		/// The SY outputs share indices 0–15 with the SX inputs but belong to the separate output
		/// set. They are hidden through IsVisibility false.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY00_Obj{ get;  set; }
		public bool SY00
		{
			get { return SY00_Obj.Value; }
			set { SY00_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY01_Obj{ get;  set; }
		public bool SY01
		{
			get { return SY01_Obj.Value; }
			set { SY01_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY02_Obj{ get;  set; }
		public bool SY02
		{
			get { return SY02_Obj.Value; }
			set { SY02_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY03_Obj{ get;  set; }
		public bool SY03
		{
			get { return SY03_Obj.Value; }
			set { SY03_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY04_Obj{ get;  set; }
		public bool SY04
		{
			get { return SY04_Obj.Value; }
			set { SY04_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY05_Obj{ get;  set; }
		public bool SY05
		{
			get { return SY05_Obj.Value; }
			set { SY05_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY06_Obj{ get;  set; }
		public bool SY06
		{
			get { return SY06_Obj.Value; }
			set { SY06_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY07_Obj{ get;  set; }
		public bool SY07
		{
			get { return SY07_Obj.Value; }
			set { SY07_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY08_Obj{ get;  set; }
		public bool SY08
		{
			get { return SY08_Obj.Value; }
			set { SY08_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY09_Obj{ get;  set; }
		public bool SY09
		{
			get { return SY09_Obj.Value; }
			set { SY09_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY10_Obj{ get;  set; }
		public bool SY10
		{
			get { return SY10_Obj.Value; }
			set { SY10_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY11_Obj{ get;  set; }
		public bool SY11
		{
			get { return SY11_Obj.Value; }
			set { SY11_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY12_Obj{ get;  set; }
		public bool SY12
		{
			get { return SY12_Obj.Value; }
			set { SY12_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY13_Obj{ get;  set; }
		public bool SY13
		{
			get { return SY13_Obj.Value; }
			set { SY13_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY14_Obj{ get;  set; }
		public bool SY14
		{
			get { return SY14_Obj.Value; }
			set { SY14_Obj.Value = value; }
		}
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY15_Obj{ get;  set; }
		public bool SY15
		{
			get { return SY15_Obj.Value; }
			set { SY15_Obj.Value = value; }
		}
		/// <summary>
		/// Voltage_Select uses index 40, the highest output bit index set in the constructor.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Voltage_Select_Obj{ get;  set; }
		public bool Voltage_Select
		{
			get { return Voltage_Select_Obj.Value; }
			set { Voltage_Select_Obj.Value = value; }
		}

        /// <summary>
        /// The analog inputs have no BitPortAttr and getter-only wrappers. They are read-only from
        /// outside and are not BitPort, so GetBitPort and SetPortEmulate cannot return them or
        /// change their emulation.
        /// </summary>
        public InAnalogPort CapPluse_Obj { private set; get; }
        public uint CapPluse
        {
            // Narrows Int64Value to uint. This fits the 0 to 4294967295 range the port was given
            // in the constructor.
            get { return (uint)(CapPluse_Obj.Int64Value); }
        }
        public InAnalogPort ADS8332Data0_Obj { private set; get; }
        public double ADS8332Data0
        {
            // The analog input wrappers return DoubleValue unchanged. Any scaling to the ranges
            // set in the constructor is done by InAnalogPort.
            get { return (ADS8332Data0_Obj.DoubleValue); }
        }
        public InAnalogPort ADS8332Data1_Obj { private set; get; }
        public double ADS8332Data1
        {
            get { return (ADS8332Data1_Obj.DoubleValue); }
        }
        public InAnalogPort TEMP_FREQ_Obj { private set; get; }
        public double TEMP_FREQ
        {
            get { return (TEMP_FREQ_Obj.DoubleValue); }
        }
        public InAnalogPort AIn0_Obj { private set; get; }
        public double AIn0
        {
            get { return (AIn0_Obj.DoubleValue); }
        }
        public InAnalogPort AIn1_Obj { private set; get; }
        public double AIn1
        {
            get { return (AIn1_Obj.DoubleValue); }
        }
        public InAnalogPort AIn2_Obj { private set; get; }
        public double AIn2
        {
            get { return (AIn2_Obj.DoubleValue); }
        }
        public InAnalogPort AIn3_Obj { private set; get; }
        public double AIn3
        {
            get { return (AIn3_Obj.DoubleValue); }
        }

        /// <summary>
        /// Reports 0 whenever Online is false, whatever was last written. Reading back a just-set
        /// value therefore gives 0 while the controller is offline.
        /// </summary>
        public double AOut0
        {
            get
            {
                if (false == Online)
                    return 0;
                return AOut0_Obj.DoubleValue;
            }
            // The setter writes to the port object whether or not the controller is online, so a
            // value set while offline is kept. It is reported by the getter once Online becomes
            // true.
            set { AOut0_Obj.DoubleValue = value; }
        }
        /// <summary>
        /// The analog output objects have public setters, so replacing one changes what the
        /// matching wrapper reads and writes.
        /// </summary>
        public OutAnalogPort AOut0_Obj { set; get; }
        public double AOut1
        {
            get
            {
                if (false == Online)
                    return 0;
                return AOut1_Obj.DoubleValue;
            }
            set { AOut1_Obj.DoubleValue = value; }
        }
        public OutAnalogPort AOut1_Obj { set; get; }
        public double AOut2
        {
            get
            {
                if (false == Online)
                    return 0;
                return AOut2_Obj.DoubleValue;
            }
            set { AOut2_Obj.DoubleValue = value; }
        }
        public OutAnalogPort AOut2_Obj { set; get; }
        public double AOut3
        {
            get
            {
                if (false == Online)
                    return 0;
                return AOut3_Obj.DoubleValue;
            }
            set { AOut3_Obj.DoubleValue = value; }
        }
        public OutAnalogPort AOut3_Obj { set; get; }
        /// <summary>
        /// Reads as 0 while offline, like the AOut wrappers. Its port was bounded 0 to 65535 in the
        /// constructor.
        /// </summary>
        public double PWMDCYLE
        {
            get
            {
                if (false == Online)
                    return 0;
                return PWMDCYLE_Obj.DoubleValue;
            }
            set { PWMDCYLE_Obj.DoubleValue = value; }
        }
        public OutAnalogPort PWMDCYLE_Obj { set; get; }
        /// <summary>
        /// Follows the same offline-zero rule as PWMDCYLE and shares its 0 to 65535 bounds. Its
        /// port uses index 5, the last analog output.
        /// </summary>
        public double PWMFRQ
        {
            get
            {
                if (false == Online)
                    return 0;
                return PWMFRQ_Obj.DoubleValue;
            }
            set { PWMFRQ_Obj.DoubleValue = value; }
        }
        public OutAnalogPort PWMFRQ_Obj { set; get; }
	}
}
