/*
 * EX40A is a standard IO board controller with 24 input bits and 18 output bits, each exposed as a
 * port object (the *_Obj property) plus a bool wrapper that reads or writes that port's Value. The
 * constructor creates every port with a fixed index: SX00–SX15 take inputs 0–15 and X00–X07 take
 * 16–23, while SY00–SY15 take outputs 0–15 and PSOEnable and Mode take 16 and 17. It also creates
 * a PSOProc bound to this controller. The base-class overrides find ports by reflection on
 * property names, so renaming a property changes which strings callers must pass.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Bravevia.MotionControl
{	
	/// <summary>
	/// Registers the class under the "EX40A" name with its DLL and full type name, as a STANDARDIO
	/// controller, with Chinese and English display names.
	/// </summary>
	[ControllerSubClassAttribute("EX40A", "EX40A.dll", "Bravevia.MotionControl.EX40A", Device.ControllerType.STANDARDIO, "标准IO板","Standard IO", false)]
	public class EX40A : Controller
	{
		/// <summary>
		/// The input-map and output-map cipher constants both hold the same ParamCipher.STRING
		/// value.
		/// </summary>
		const string INMAP_CIPHER = ParamCipher.STRING;
		const string OUTMAP_CIPHER = ParamCipher.STRING;
		/// <summary>
		/// Backing store for PortPrefixBases; it stays null until that property is first read, and
		/// being static it is shared by every EX40A instance.
		/// </summary>
		static Dictionary<string, int> portPrefixBases = null;

		/// <summary>
		/// The constructor is unsafe because each input port receives a pointer offset into the
		/// base class's m_pInPortAttributes block.
		/// </summary>
		public unsafe EX40A(PhoenixBus bus, string name, int CtrlNum)
			: base(bus, name, CtrlNum, false)
		{
			// For each input, the index argument and the attribute pointer offset are the same
			// number, so port n reads attribute slot n. Changing one without the other would pair
			// a port with another port's attributes.
			SX00_Obj = new InBitPort(this, "SX00_Obj", -1, -1, 0, m_pInPortAttributes);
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
			// The X inputs continue after the 16 SX inputs, so X00 is index 16 and X07 is 23. This
			// matches the base of 16 stored for the "X" prefix in PortPrefixBases.
			X00_Obj = new InBitPort(this, "X00_Obj", -1, -1, 16, m_pInPortAttributes + 16);
			X01_Obj = new InBitPort(this, "X01_Obj", -1, -1, 17, m_pInPortAttributes + 17);
			X02_Obj = new InBitPort(this, "X02_Obj", -1, -1, 18, m_pInPortAttributes + 18);
			X03_Obj = new InBitPort(this, "X03_Obj", -1, -1, 19, m_pInPortAttributes + 19);
			X04_Obj = new InBitPort(this, "X04_Obj", -1, -1, 20, m_pInPortAttributes + 20);
			X05_Obj = new InBitPort(this, "X05_Obj", -1, -1, 21, m_pInPortAttributes + 21);
			X06_Obj = new InBitPort(this, "X06_Obj", -1, -1, 22, m_pInPortAttributes + 22);
			X07_Obj = new InBitPort(this, "X07_Obj", -1, -1, 23, m_pInPortAttributes + 23);
			// Output ports receive null instead of an attribute pointer, and the SY outputs take
			// indices 0–15.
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
			//PSO端口
			PSOEnable_Obj = new OutBitPort(this, "PSOEnable_Obj", -1, -1, 16, null);
			// Mode takes output index 17, directly after PSOEnable at 16.
			Mode_Obj = new OutBitPort(this, "Mode_Obj", -1, -1, 17, null);
			//添加PSO应用
			PSOProc = new PSOProc(this);
			// Hands the PSOProc to the base class's Add, after all ports exist, so it is attached
			// to a fully built controller.
			Add(PSOProc);
		}
		#region PSO参数
		/// <summary>
		/// Public field that the constructor assigns once; it is the same instance that was passed
		/// to Add.
		/// </summary>
		public PSOProc PSOProc;
		#endregion
		#region 继承Controller
		/// <summary>
		/// Returns an offset only for names that are both an existing property and start with "X"
		/// or "Y"; every other name gives -1. For example, "X03" matches the bool property X03, so
		/// "X03_Obj" is looked up in PortOffset and its value is returned if present. "SX00" is a
		/// property but starts with "S", so it gives -1, and "Y00" matches no property and also
		/// gives -1. A null name throws from GetProperty.
		/// </summary>
		public override int GetPortOffset(string portName)
		{
			if (this.GetType().GetProperty(portName) == null)
			{
				return -1;
			}
			if (portName.StartsWith("X") || portName.StartsWith("Y"))
			{
				// PortOffset is keyed by the port-object name, so the suffix is added to the short
				// name before the lookup.
				string _portName = portName + "_Obj";
				if (PortOffset.ContainsKey(_portName))
				{
					return PortOffset[_portName];
				}
			}
			return -1;
		}
		/// <summary>
		/// Lazily builds the prefix table on first access: "X" maps to 16, the index of X00, and
		/// "Y" maps to -1.
		/// </summary>
		private static Dictionary<string, int> PortPrefixBases
		{
			get
			{
				if (EX40A.portPrefixBases == null)
				{
					EX40A.portPrefixBases = new Dictionary<string, int>();
					EX40A.portPrefixBases.Add("X", 16);
					EX40A.portPrefixBases.Add("Y", -1);
				}
				return EX40A.portPrefixBases;
			}
		}
		/// <summary>
		/// Expects the full port-object name, for example "X00_Obj". A short name such as "X00"
		/// resolves to the bool wrapper, and the cast to BitPort then throws.
		/// </summary>
		public override void SetPortEmulate(string port, EMULATE_STATE emulate)
		{
			try
			{
				BitPort bp = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
				// EMULATE_STATE.NONE clears emulation by setting it to null. Any other state
				// forces a fixed value: true only for ON, and false for everything else.
				if (EMULATE_STATE.NONE == emulate)
				{
					bp.Emulate = null;
				}
				else
				{
					bp.Emulate = emulate == EMULATE_STATE.ON;
				}
			}
			catch (System.Exception ex)
			{
				// Both a missing property (null from GetProperty) and a failed cast end up here.
				// They are rethrown as a plain Exception whose message puts the port name in front
				// of the original message.
				throw new System.Exception("设置" + port + "失败，" + ex.Message);
			}
		}
		/// <summary>
		/// Unlike SetPortEmulate, this takes the short name and appends "_Obj" itself, so "SY03"
		/// returns SY03_Obj. An unknown name fails and is rethrown with the same message format.
		/// </summary>
		public override BitPort GetBitPort(string port)
		{
			try
			{
				return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
			}
			catch (System.Exception ex)
			{
				throw new System.Exception("设置" + port + "失败，" + ex.Message);
			}
		}
		#endregion

		#region 端口成员
		//输入
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX00_Obj { get; private set; }//SX00
		/// <summary>
		/// The bool input wrappers read the port's current Value. Their private setters are empty,
		/// so assigning to them inside the class has no effect.
		/// </summary>
		public bool SX00 { get { return this.SX00_Obj.Value; } private set { } }
		/// <summary>
		/// The SX inputs carry IsVisibility = false, while the X inputs are marked visible.
		/// </summary>
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX01_Obj { get; private set; }//SX01
		public bool SX01 { get { return this.SX01_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX02_Obj { get; private set; }//SX02
		public bool SX02 { get { return this.SX02_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX03_Obj { get; private set; }//SX03
		public bool SX03 { get { return this.SX03_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX04_Obj { get; private set; }//SX04
		public bool SX04 { get { return this.SX04_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX05_Obj { get; private set; }//SX05
		public bool SX05 { get { return this.SX05_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX06_Obj { get; private set; }//SX06
		public bool SX06 { get { return this.SX06_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX07_Obj { get; private set; }//SX07
		public bool SX07 { get { return this.SX07_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX08_Obj { get; private set; }//SX08
		public bool SX08 { get { return this.SX08_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX09_Obj { get; private set; }//SX09
		public bool SX09 { get { return this.SX09_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX10_Obj { get; private set; }//SX10
		public bool SX10 { get { return this.SX10_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX11_Obj { get; private set; }//SX11
		public bool SX11 { get { return this.SX11_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX12_Obj { get; private set; }//SX12
		public bool SX12 { get { return this.SX12_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX13_Obj { get; private set; }//SX13
		public bool SX13 { get { return this.SX13_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX14_Obj { get; private set; }//SX14
		public bool SX14 { get { return this.SX14_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX15_Obj { get; private set; }//SX15
		public bool SX15 { get { return this.SX15_Obj.Value; } private set { } }
		/// <summary>
		/// From X00 onward, the inputs set IsVisibility = true.
		/// </summary>
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X00_Obj { get; private set; }//X00
		public bool X00 { get { return this.X00_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X01_Obj { get; private set; }//X01
		public bool X01 { get { return this.X01_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X02_Obj { get; private set; }//X02
		public bool X02 { get { return this.X02_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X03_Obj { get; private set; }//X03
		public bool X03 { get { return this.X03_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X04_Obj { get; private set; }//X04
		public bool X04 { get { return this.X04_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X05_Obj { get; private set; }//X05
		public bool X05 { get { return this.X05_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X06_Obj { get; private set; }//X06
		public bool X06 { get { return this.X06_Obj.Value; } private set { } }
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X07_Obj { get; private set; }//X07
		public bool X07 { get { return this.X07_Obj.Value; } private set { } }

		//输出
		[BitPortAttr(false, false, false, IsVisibility = false)]
		public OutBitPort SY00_Obj { get; set; }
		/// <summary>
		/// The output wrappers pass both reads and writes through to the port object, so setting
		/// SY00 changes SY00_Obj.Value.
		/// </summary>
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
		//PSO端口
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort PSOEnable_Obj { get; set; }
		/// <summary>
		/// PSOEnable is an ordinary output bit at index 16, readable and writable like the SY
		/// outputs but marked visible.
		/// </summary>
		public bool PSOEnable { get { return this.PSOEnable_Obj.Value; } set { this.PSOEnable_Obj.Value = value; } }
		
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public OutBitPort Mode_Obj { get; set; }
		/// <summary>
		/// Mode is the output bit at index 17, visible and read or written through Mode_Obj.Value.
		/// </summary>
		public bool Mode { get { return this.Mode_Obj.Value; } set { this.Mode_Obj.Value = value; } }
		#endregion
	}
}
