/*
 * Maps the controller's port names to BitPort objects by reflection and exposes its input bits as
 * pairs of properties. Each input is an InBitPort held in a property whose name ends in _Obj, plus
 * a bool property with the bare name that reads that object's Value. GetPortOffset, SetPortEmulate
 * and GetBitPort each find these properties by string name on the runtime type, so renaming a
 * property changes which strings the lookups accept. GetPortOffset also needs the PortOffset
 * table, which is keyed by the _Obj name, and returns -1 for any name it cannot resolve. Failures
 * in the two BitPort lookups are rethrown as a plain Exception whose message includes the port
 * name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
namespace Bravevia.MotionControl
{
	public partial class LD22E_04 : Controller
	{
		/// <summary>
		/// Backing store for PortPrefixBases. Because it is static, one table is shared by every
		/// instance of the class, and it stays null until that property is first read.
		/// </summary>
		private static Dictionary<string, int> portPrefixBases = null;

		/// <summary>
		/// Returns the PortOffset entry for an X or Y port given by its bare name, or -1. For
		/// example, "X05" passes the property check, starts with X, and yields
		/// PortOffset["X05_Obj"] if that key is present. "SX05" and "Axis0_Alarm" exist as
		/// properties but fail the prefix test, so both give -1.
		/// </summary>
		public override int GetPortOffset(string portName)
		{
            // GetProperty with only a name matches public properties by exact, case-sensitive name
            // on the runtime type. So "x05", or any name with no matching property, returns -1
            // before the table is consulted.
            if (this.GetType().GetProperty(portName) == null)
            {
                return -1;
            }

			// Only the first character is tested here. An _Obj name such as "X05_Obj" also passes
			// both checks, and then looks up the key "X05_Obj_Obj".
			if (portName.StartsWith("X") || portName.StartsWith("Y"))
			{
				// PortOffset is keyed by the _Obj property name, not by the bare name the caller
				// passes in.
				string obj = portName + "_Obj";
				// Checking ContainsKey before using the indexer keeps a missing key from throwing
				// KeyNotFoundException; the method falls through to -1 instead.
				if (PortOffset.ContainsKey(obj))
				{
					return PortOffset[obj];
				}
			}
			// -1 covers every miss: an absent property, a prefix other than X or Y, or a missing
			// key. Callers cannot tell these cases apart from the return value.
			return -1;
		}

		/// <summary>
		/// Lazily built table that gives the base 16 to both the X and the Y prefix. The first read
		/// creates and fills the dictionary, and every later read returns that same instance.
		/// </summary>
		private static Dictionary<string, int> PortPrefixBases
		{
			get
			{
				if (portPrefixBases == null)
				{
					portPrefixBases = new Dictionary<string, int>();
					portPrefixBases.Add("X", 16);
					portPrefixBases.Add("Y", 16);
				}

				return portPrefixBases;
			}
		}

		/// <summary>
		/// Sets or clears the emulated value of a port. Unlike GetBitPort, port must be the full
		/// property name, such as "X05_Obj", because the value found is cast to BitPort. Passing
		/// the bool name "X05" makes that cast fail, and the wrapping exception is thrown.
		/// </summary>
		public override void SetPortEmulate(string port, EMULATE_STATE emulate)
		{
			try
			{
				// For an unknown name GetProperty returns null, and calling GetValue on that
				// throws inside the try. A property whose value is not a BitPort fails at the cast
				// instead; both cases reach the catch below.
				BitPort portObj = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);

				// NONE clears the override by storing null rather than a bool. It returns early so
				// that the assignment below is not reached.
				if (EMULATE_STATE.NONE == emulate)
				{
					portObj.Emulate = null;
					return;
				}

				// Only ON stores true; any other state that is not NONE stores false.
				portObj.Emulate = (emulate == EMULATE_STATE.ON);
			}
			catch (System.Exception ee)
			{
				// Only the inner exception's message text is carried over, in the form "设置" + port
				// + "失败，" + reason. The original exception is not attached, so its type and stack
				// trace are not available to the caller.
				throw new System.Exception("设置" + port + "失败，" + ee.Message);
			}
		}

		/// <summary>
		/// Returns the BitPort behind a bare port name by appending _Obj, so "X05" reads X05_Obj.
		/// An unknown name makes GetProperty return null, and the call made on that null throws.
		/// That failure, or a failed cast, is rethrown with the same message format that
		/// SetPortEmulate uses.
		/// </summary>
		public override BitPort GetBitPort(string port)
		{
			try
			{
				return (BitPort)this.GetType().GetProperty(port+"_Obj").GetValue(this, null);
			}
			catch (System.Exception ee)
			{
				throw new System.Exception("设置" + port + "失败，" + ee.Message);
			}
		}

		/// <summary>
		/// SX00 to SX15 are 16 inputs with the same first three attribute arguments as the X group,
		/// but with IsVisibility = false. Their names start with S, so GetPortOffset returns -1 for
		/// them. GetBitPort("SX03") and SetPortEmulate("SX03_Obj", …) still resolve, because those
		/// methods apply no prefix test.
		/// </summary>
		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX00_Obj { get; private set; }

		/// <summary>
		/// Each bool wrapper reads Value from its _Obj property, which has a private setter. That
		/// property must therefore be assigned inside the class before the bool is read; otherwise
		/// the getter throws NullReferenceException. The empty private setter discards any value
		/// written to it.
		/// </summary>
		public bool SX00
		{
			get { return SX00_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX01_Obj { get; private set; }

		public bool SX01
		{
			get { return SX01_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX02_Obj { get; private set; }

		public bool SX02
		{
			get { return SX02_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX03_Obj { get; private set; }

		public bool SX03
		{
			get { return SX03_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX04_Obj { get; private set; }

		public bool SX04
		{
			get { return SX04_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX05_Obj { get; private set; }

		public bool SX05
		{
			get { return SX05_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX06_Obj { get; private set; }

		public bool SX06
		{
			get { return SX06_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX07_Obj { get; private set; }

		public bool SX07
		{
			get { return SX07_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX08_Obj { get; private set; }

		public bool SX08
		{
			get { return SX08_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX09_Obj { get; private set; }

		public bool SX09
		{
			get { return SX09_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX10_Obj { get; private set; }

		public bool SX10
		{
			get { return SX10_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX11_Obj { get; private set; }

		public bool SX11
		{
			get { return SX11_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX12_Obj { get; private set; }

		public bool SX12
		{
			get { return SX12_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX13_Obj { get; private set; }

		public bool SX13
		{
			get { return SX13_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX14_Obj { get; private set; }

		public bool SX14
		{
			get { return SX14_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = false)]
		public InBitPort SX15_Obj { get; private set; }

		public bool SX15
		{
			get { return SX15_Obj.Value; }
			private set { }
		}



		/// <summary>
		/// X00 to X37 are 38 visible inputs, and they are the names that GetPortOffset accepts.
		/// Each resolves through the key formed by appending _Obj; for example, X00 is looked up as
		/// "X00_Obj".
		/// </summary>
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X00_Obj { get; private set; }

		/// <summary>
		/// The wrapper reads Value on every call and stores nothing of its own, so its result
		/// always follows the current state of X00_Obj.
		/// </summary>
		public bool X00
		{
			get { return X00_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X01_Obj { get; private set; }

		public bool X01
		{
			get { return X01_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X02_Obj { get; private set; }

		public bool X02
		{
			get { return X02_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X03_Obj { get; private set; }

		public bool X03
		{
			get { return X03_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X04_Obj { get; private set; }

		public bool X04
		{
			get { return X04_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X05_Obj { get; private set; }

		public bool X05
		{
			get { return X05_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X06_Obj { get; private set; }

		public bool X06
		{
			get { return X06_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X07_Obj { get; private set; }

		public bool X07
		{
			get { return X07_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X08_Obj { get; private set; }

		public bool X08
		{
			get { return X08_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X09_Obj { get; private set; }

		public bool X09
		{
			get { return X09_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X10_Obj { get; private set; }

		public bool X10
		{
			get { return X10_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X11_Obj { get; private set; }

		public bool X11
		{
			get { return X11_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X12_Obj { get; private set; }

		public bool X12
		{
			get { return X12_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X13_Obj { get; private set; }

		public bool X13
		{
			get { return X13_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X14_Obj { get; private set; }

		public bool X14
		{
			get { return X14_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X15_Obj { get; private set; }

		public bool X15
		{
			get { return X15_Obj.Value; }
			private set { }
		}

		/// <summary>
		/// From X16 on, the numbering continues past 15 with the same attribute and pattern. The
		/// offset for each port still comes only from the PortOffset table; the number in the name
		/// is never parsed.
		/// </summary>
		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X16_Obj { get; private set; }

		public bool X16
		{
			get { return X16_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X17_Obj { get; private set; }

		public bool X17
		{
			get { return X17_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X18_Obj { get; private set; }

		public bool X18
		{
			get { return X18_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X19_Obj { get; private set; }

		public bool X19
		{
			get { return X19_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X20_Obj { get; private set; }

		public bool X20
		{
			get { return X20_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X21_Obj { get; private set; }

		public bool X21
		{
			get { return X21_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X22_Obj { get; private set; }

		public bool X22
		{
			get { return X22_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X23_Obj { get; private set; }

		public bool X23
		{
			get { return X23_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X24_Obj { get; private set; }

		public bool X24
		{
			get { return X24_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X25_Obj { get; private set; }

		public bool X25
		{
			get { return X25_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X26_Obj { get; private set; }

		public bool X26
		{
			get { return X26_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X27_Obj { get; private set; }

		public bool X27
		{
			get { return X27_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X28_Obj { get; private set; }

		public bool X28
		{
			get { return X28_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X29_Obj { get; private set; }

		public bool X29
		{
			get { return X29_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X30_Obj { get; private set; }

		public bool X30
		{
			get { return X30_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X31_Obj { get; private set; }

		public bool X31
		{
			get { return X31_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X32_Obj { get; private set; }

		public bool X32
		{
			get { return X32_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X33_Obj { get; private set; }

		public bool X33
		{
			get { return X33_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X34_Obj { get; private set; }

		public bool X34
		{
			get { return X34_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X35_Obj { get; private set; }

		public bool X35
		{
			get { return X35_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X36_Obj { get; private set; }

		public bool X36
		{
			get { return X36_Obj.Value; }
			private set { }
		}

		[BitPortAttr(true, true, false, IsVisibility = true)]
		public InBitPort X37_Obj { get; private set; }

		/// <summary>
		/// X37 is the last X input. A name such as "X38" fails the property check in GetPortOffset
		/// and returns -1, while GetBitPort("X38") throws the wrapped exception.
		/// </summary>
		public bool X37
		{
			get { return X37_Obj.Value; }
			private set { }
		}



		#region I8 Axis相关信号
		/// <summary>
		/// Axis0 to Axis31 alarm inputs, 32 in all, use the attribute arguments false, false, false
		/// with IsVisibility = true. GetPortOffset returns -1 for them because their names begin
		/// with A. GetBitPort("Axis3_Alarm"), by contrast, reaches Axis3_Alarm_Obj.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis0_Alarm_Obj { get; private set; }
		public bool Axis0_Alarm
		{
			get { return Axis0_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis1_Alarm_Obj { get; private set; }
		public bool Axis1_Alarm
		{
			get { return Axis1_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis2_Alarm_Obj { get; private set; }
		public bool Axis2_Alarm
		{
			get { return Axis2_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis3_Alarm_Obj { get; private set; }
		public bool Axis3_Alarm
		{
			get { return Axis3_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis4_Alarm_Obj { get; private set; }
		public bool Axis4_Alarm
		{
			get { return Axis4_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis5_Alarm_Obj { get; private set; }
		public bool Axis5_Alarm
		{
			get { return Axis5_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis6_Alarm_Obj { get; private set; }
		public bool Axis6_Alarm
		{
			get { return Axis6_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis7_Alarm_Obj { get; private set; }
		public bool Axis7_Alarm
		{
			get { return Axis7_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis8_Alarm_Obj { get; private set; }
		public bool Axis8_Alarm
		{
			get { return Axis8_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis9_Alarm_Obj { get; private set; }
		public bool Axis9_Alarm
		{
			get { return Axis9_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis10_Alarm_Obj { get; private set; }
		public bool Axis10_Alarm
		{
			get { return Axis10_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis11_Alarm_Obj { get; private set; }
		public bool Axis11_Alarm
		{
			get { return Axis11_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis12_Alarm_Obj { get; private set; }
		public bool Axis12_Alarm
		{
			get { return Axis12_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis13_Alarm_Obj { get; private set; }
		public bool Axis13_Alarm
		{
			get { return Axis13_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis14_Alarm_Obj { get; private set; }
		public bool Axis14_Alarm
		{
			get { return Axis14_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis15_Alarm_Obj { get; private set; }
		public bool Axis15_Alarm
		{
			get { return Axis15_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis16_Alarm_Obj { get; private set; }
		public bool Axis16_Alarm
		{
			get { return Axis16_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis17_Alarm_Obj { get; private set; }
		public bool Axis17_Alarm
		{
			get { return Axis17_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis18_Alarm_Obj { get; private set; }
		public bool Axis18_Alarm
		{
			get { return Axis18_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis19_Alarm_Obj { get; private set; }
		public bool Axis19_Alarm
		{
			get { return Axis19_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis20_Alarm_Obj { get; private set; }
		public bool Axis20_Alarm
		{
			get { return Axis20_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis21_Alarm_Obj { get; private set; }
		public bool Axis21_Alarm
		{
			get { return Axis21_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis22_Alarm_Obj { get; private set; }
		public bool Axis22_Alarm
		{
			get { return Axis22_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis23_Alarm_Obj { get; private set; }
		public bool Axis23_Alarm
		{
			get { return Axis23_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis24_Alarm_Obj { get; private set; }
		public bool Axis24_Alarm
		{
			get { return Axis24_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis25_Alarm_Obj { get; private set; }
		public bool Axis25_Alarm
		{
			get { return Axis25_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis26_Alarm_Obj { get; private set; }
		public bool Axis26_Alarm
		{
			get { return Axis26_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis27_Alarm_Obj { get; private set; }
		public bool Axis27_Alarm
		{
			get { return Axis27_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis28_Alarm_Obj { get; private set; }
		public bool Axis28_Alarm
		{
			get { return Axis28_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis29_Alarm_Obj { get; private set; }
		public bool Axis29_Alarm
		{
			get { return Axis29_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis30_Alarm_Obj { get; private set; }
		public bool Axis30_Alarm
		{
			get { return Axis30_Alarm_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis31_Alarm_Obj { get; private set; }
		public bool Axis31_Alarm
		{
			get { return Axis31_Alarm_Obj.Value; }
			private set { }
		}

		/// <summary>
		/// Axis0 to Axis26 zero inputs, 27 in all, follow the same attribute and naming pattern as
		/// the alarm group. Axis numbers 27 to 31 have an alarm property but no zero property, so
		/// GetBitPort("Axis27_Zero") throws, while GetBitPort("Axis27_Alarm") resolves.
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis0_Zero_Obj { get; private set; }
		/// <summary>
		/// Like every other wrapper in this class, this bool is read-only in effect: its getter
		/// forwards to Axis0_Zero_Obj.Value, and its setter does nothing.
		/// </summary>
		public bool Axis0_Zero
		{
			get { return Axis0_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis1_Zero_Obj { get; private set; }
		public bool Axis1_Zero
		{
			get { return Axis1_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis2_Zero_Obj { get; private set; }
		public bool Axis2_Zero
		{
			get { return Axis2_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis3_Zero_Obj { get; private set; }
		public bool Axis3_Zero
		{
			get { return Axis3_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis4_Zero_Obj { get; private set; }
		public bool Axis4_Zero
		{
			get { return Axis4_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis5_Zero_Obj { get; private set; }
		public bool Axis5_Zero
		{
			get { return Axis5_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis6_Zero_Obj { get; private set; }
		public bool Axis6_Zero
		{
			get { return Axis6_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis7_Zero_Obj { get; private set; }
		public bool Axis7_Zero
		{
			get { return Axis7_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis8_Zero_Obj { get; private set; }
		public bool Axis8_Zero
		{
			get { return Axis8_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis9_Zero_Obj { get; private set; }
		public bool Axis9_Zero
		{
			get { return Axis9_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis10_Zero_Obj { get; private set; }
		public bool Axis10_Zero
		{
			get { return Axis10_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis11_Zero_Obj { get; private set; }
		public bool Axis11_Zero
		{
			get { return Axis11_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis12_Zero_Obj { get; private set; }
		public bool Axis12_Zero
		{
			get { return Axis12_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis13_Zero_Obj { get; private set; }
		public bool Axis13_Zero
		{
			get { return Axis13_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis14_Zero_Obj { get; private set; }
		public bool Axis14_Zero
		{
			get { return Axis14_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis15_Zero_Obj { get; private set; }
		public bool Axis15_Zero
		{
			get { return Axis15_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis16_Zero_Obj { get; private set; }
		public bool Axis16_Zero
		{
			get { return Axis16_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis17_Zero_Obj { get; private set; }
		public bool Axis17_Zero
		{
			get { return Axis17_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis18_Zero_Obj { get; private set; }
		public bool Axis18_Zero
		{
			get { return Axis18_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis19_Zero_Obj { get; private set; }
		public bool Axis19_Zero
		{
			get { return Axis19_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis20_Zero_Obj { get; private set; }
		public bool Axis20_Zero
		{
			get { return Axis20_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis21_Zero_Obj { get; private set; }
		public bool Axis21_Zero
		{
			get { return Axis21_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis22_Zero_Obj { get; private set; }
		public bool Axis22_Zero
		{
			get { return Axis22_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis23_Zero_Obj { get; private set; }
		public bool Axis23_Zero
		{
			get { return Axis23_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis24_Zero_Obj { get; private set; }
		public bool Axis24_Zero
		{
			get { return Axis24_Zero_Obj.Value; }
			private set { }
		}
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis25_Zero_Obj { get; private set; }
		public bool Axis25_Zero
		{
			get { return Axis25_Zero_Obj.Value; }
			private set { }
		}
		/// <summary>
		/// Axis26_Zero is the last zero input. SetPortEmulate needs the full name "Axis26_Zero_Obj"
		/// for it, while GetBitPort takes "Axis26_Zero".
		/// </summary>
		[BitPortAttr(false, false, false, IsVisibility = true)]
		public InBitPort Axis26_Zero_Obj { get; private set; }
		public bool Axis26_Zero
		{
			get { return Axis26_Zero_Obj.Value; }
			private set { }
		}

		#endregion I8 Axis相关信号
	}
}
