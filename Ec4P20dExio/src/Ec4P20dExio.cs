/*
 * Exposes one bus controller as named I/O channels: sixteen digital inputs, sixteen digital
 * outputs, five analog inputs and three analog outputs. The constructor builds one port object per
 * channel. Each channel is then reachable in two ways: through the port object itself (the *_Obj
 * property), and through a plain value property that reads or writes that object's Value or
 * Int64Value. The value properties keep no state of their own, so every port object must exist
 * before any of them is used; the constructor creates all of them before it returns. Analog
 * outputs read back as 0 while the inherited Online flag is false.
 */
namespace Bravevia.MotionControl
{
	/// <summary>
	/// 模块混合IO模块(16in, 16out, 5AIn, 3AOut)
	/// </summary>
	public class Ec4P20dExio : Controller
	{		
		/// <summary>
		/// 模块构造函数，请从 ControllerConfigInfo （控制器配置信息） 中获得具体参数值
		/// </summary>
		/// <param name="bus">控制器所在总线</param>
		/// <param name="name">控制器名称</param>
		/// <param name="CtrlNum">控制器ID，取决于拨码开关或者软件设定值</param>
		public unsafe Ec4P20dExio(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {
			// Each input bit gets its index 0 to 15 and the matching element of the inherited
			// m_pInPortAttributes pointer, reached by pointer arithmetic (index 5 uses
			// m_pInPortAttributes + 5). That pointer arithmetic is why the constructor is declared
			// unsafe. Changing one index without the other would pair a bit with another bit's
			// attribute slot.
			InBit00_Obj = new InBitPort(this, "InBit00_Obj", -1, -1, 0, m_pInPortAttributes);		
			InBit01_Obj = new InBitPort(this, "InBit01_Obj", -1, -1, 1, m_pInPortAttributes + 1);		
			InBit02_Obj = new InBitPort(this, "InBit02_Obj", -1, -1, 2, m_pInPortAttributes + 2);		
			InBit03_Obj = new InBitPort(this, "InBit03_Obj", -1, -1, 3, m_pInPortAttributes + 3);		
			InBit04_Obj = new InBitPort(this, "InBit04_Obj", -1, -1, 4, m_pInPortAttributes + 4);		
			InBit05_Obj = new InBitPort(this, "InBit05_Obj", -1, -1, 5, m_pInPortAttributes + 5);		
			InBit06_Obj = new InBitPort(this, "InBit06_Obj", -1, -1, 6, m_pInPortAttributes + 6);		
			InBit07_Obj = new InBitPort(this, "InBit07_Obj", -1, -1, 7, m_pInPortAttributes + 7);		
			InBit08_Obj = new InBitPort(this, "InBit08_Obj", -1, -1, 8, m_pInPortAttributes + 8);		
			InBit09_Obj = new InBitPort(this, "InBit09_Obj", -1, -1, 9, m_pInPortAttributes + 9);		
			InBit10_Obj = new InBitPort(this, "InBit10_Obj", -1, -1, 10, m_pInPortAttributes + 10);		
			InBit11_Obj = new InBitPort(this, "InBit11_Obj", -1, -1, 11, m_pInPortAttributes + 11);		
			InBit12_Obj = new InBitPort(this, "InBit12_Obj", -1, -1, 12, m_pInPortAttributes + 12);		
			InBit13_Obj = new InBitPort(this, "InBit13_Obj", -1, -1, 13, m_pInPortAttributes + 13);		
			InBit14_Obj = new InBitPort(this, "InBit14_Obj", -1, -1, 14, m_pInPortAttributes + 14);		
			InBit15_Obj = new InBitPort(this, "InBit15_Obj", -1, -1, 15, m_pInPortAttributes + 15);		
			// Output bits take the same index scheme as the inputs but pass null where the inputs
			// pass an attribute pointer.
			OutBit00_Obj = new OutBitPort(this, "OutBit00_Obj", -1, -1, 0, null);		
			OutBit01_Obj = new OutBitPort(this, "OutBit01_Obj", -1, -1, 1, null);		
			OutBit02_Obj = new OutBitPort(this, "OutBit02_Obj", -1, -1, 2, null);		
			OutBit03_Obj = new OutBitPort(this, "OutBit03_Obj", -1, -1, 3, null);		
			OutBit04_Obj = new OutBitPort(this, "OutBit04_Obj", -1, -1, 4, null);		
			OutBit05_Obj = new OutBitPort(this, "OutBit05_Obj", -1, -1, 5, null);		
			OutBit06_Obj = new OutBitPort(this, "OutBit06_Obj", -1, -1, 6, null);		
			OutBit07_Obj = new OutBitPort(this, "OutBit07_Obj", -1, -1, 7, null);		
			OutBit08_Obj = new OutBitPort(this, "OutBit08_Obj", -1, -1, 8, null);		
			OutBit09_Obj = new OutBitPort(this, "OutBit09_Obj", -1, -1, 9, null);		
			OutBit10_Obj = new OutBitPort(this, "OutBit10_Obj", -1, -1, 10, null);		
			OutBit11_Obj = new OutBitPort(this, "OutBit11_Obj", -1, -1, 11, null);		
			OutBit12_Obj = new OutBitPort(this, "OutBit12_Obj", -1, -1, 12, null);		
			OutBit13_Obj = new OutBitPort(this, "OutBit13_Obj", -1, -1, 13, null);		
			OutBit14_Obj = new OutBitPort(this, "OutBit14_Obj", -1, -1, 14, null);		
			OutBit15_Obj = new OutBitPort(this, "OutBit15_Obj", -1, -1, 15, null);		
			// For the analog inputs, the fourth argument goes 2, 6, 10, 14, 18, so each value is
			// the previous one plus the previous port's fifth argument. Ports with fifth argument
			// 4 get limits 0 to 4294967295 (uint.MaxValue), and the port with 2 gets 0 to 65535
			// (ushort.MaxValue). A new channel added after In04 would follow the same rule and
			// start at 18 + 2 = 20.
			In00_Obj = new InAnalogPort(this, "In00_Obj", 0, 2, 4, false, 0L, 4294967295L, 0.0, 4294967295.0);		
			In01_Obj = new InAnalogPort(this, "In01_Obj", 1, 6, 4, false, 0L, 4294967295L, 0.0, 4294967295.0);		
			In02_Obj = new InAnalogPort(this, "In02_Obj", 2, 10, 4, false, 0L, 4294967295L, 0.0, 4294967295.0);		
			In03_Obj = new InAnalogPort(this, "In03_Obj", 3, 14, 4, false, 0L, 4294967295L, 0.0, 4294967295.0);		
			// This is the only analog input with fifth argument 2, so its limits stop at 65535
			// instead of 4294967295.
			In04_Obj = new InAnalogPort(this, "In04_Obj", 4, 18, 2, false, 0L, 65535L, 0.0, 65535.0);		
			// The analog outputs restart the same layout at 2: 2, then 2 + 4 = 6, then 6 + 4 = 10.
			// Out02 has width 2 and limits up to 65535.
			Out00_Obj = new OutAnalogPort(this, "Out00_Obj", 0, 2, 4, false, 0L, 4294967295L, 0.0, 4294967295.0);		
			Out01_Obj = new OutAnalogPort(this, "Out01_Obj", 1, 6, 4, false, 0L, 4294967295L, 0.0, 4294967295.0);		
			Out02_Obj = new OutAnalogPort(this, "Out02_Obj", 2, 10, 2, false, 0L, 65535L, 0.0, 65535.0);        
        }

        #region
        /// <summary>
        /// The setter is private, so this port object can only be replaced inside the class. The
        /// constructor is the only place that assigns it. The same holds for the other fifteen
        /// InBitXX_Obj properties.
        /// </summary>
        public InBitPort InBit00_Obj
        {
            get;
            private set;
        }
        /// <summary>
        /// The private setter has an empty body, so an assignment inside the class is silently
        /// discarded. Reads always come from InBit00_Obj.Value, and the other fifteen input bits
        /// behave the same way.
        /// </summary>
        public bool InBit00
        {
            get { return InBit00_Obj.Value; }
            private set { }
        }

        public InBitPort InBit01_Obj
        {
            get;
            private set;
        }
        public bool InBit01
        {
            get { return InBit01_Obj.Value; }
            private set { }
        }

        public InBitPort InBit02_Obj
        {
            get;
            private set;
        }
        public bool InBit02
        {
            get { return InBit02_Obj.Value; }
            private set { }
        }

        public InBitPort InBit03_Obj
        {
            get;
            private set;
        }
        public bool InBit03
        {
            get { return InBit03_Obj.Value; }
            private set { }
        }

        public InBitPort InBit04_Obj
        {
            get;
            private set;
        }
        public bool InBit04
        {
            get { return InBit04_Obj.Value; }
            private set { }
        }

        public InBitPort InBit05_Obj
        {
            get;
            private set;
        }
        public bool InBit05
        {
            get { return InBit05_Obj.Value; }
            private set { }
        }

        public InBitPort InBit06_Obj
        {
            get;
            private set;
        }
        public bool InBit06
        {
            get { return InBit06_Obj.Value; }
            private set { }
        }

        public InBitPort InBit07_Obj
        {
            get;
            private set;
        }
        public bool InBit07
        {
            get { return InBit07_Obj.Value; }
            private set { }
        }

        public InBitPort InBit08_Obj
        {
            get;
            private set;
        }
        public bool InBit08
        {
            get { return InBit08_Obj.Value; }
            private set { }
        }

        public InBitPort InBit09_Obj
        {
            get;
            private set;
        }
        public bool InBit09
        {
            get { return InBit09_Obj.Value; }
            private set { }
        }

        public InBitPort InBit10_Obj
        {
            get;
            private set;
        }
        public bool InBit10
        {
            get { return InBit10_Obj.Value; }
            private set { }
        }

        public InBitPort InBit11_Obj
        {
            get;
            private set;
        }
        public bool InBit11
        {
            get { return InBit11_Obj.Value; }
            private set { }
        }

        public InBitPort InBit12_Obj
        {
            get;
            private set;
        }
        public bool InBit12
        {
            get { return InBit12_Obj.Value; }
            private set { }
        }

        public InBitPort InBit13_Obj
        {
            get;
            private set;
        }
        public bool InBit13
        {
            get { return InBit13_Obj.Value; }
            private set { }
        }

        public InBitPort InBit14_Obj
        {
            get;
            private set;
        }
        public bool InBit14
        {
            get { return InBit14_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// This is the last digital input port, index 15. It is paired with m_pInPortAttributes +
        /// 15.
        /// </summary>
        public InBitPort InBit15_Obj
        {
            get;
            private set;
        }
        public bool InBit15
        {
            get { return InBit15_Obj.Value; }
            private set { }
        }

        /// <summary>
        /// Unlike the input ports, this property has a public setter. Replacing the object
        /// redirects every later read and write of OutBit00. Setting it to null makes OutBit00
        /// throw NullReferenceException. The other OutBitXX_Obj properties work the same way.
        /// </summary>
        public OutBitPort OutBit00_Obj { get; set; }
        /// <summary>
        /// Both accessors pass straight through to OutBit00_Obj.Value. Any buffering or bus
        /// transfer is done by the port object, not here.
        /// </summary>
        public bool OutBit00
        {
            get { return OutBit00_Obj.Value; }
            set { OutBit00_Obj.Value = value; }
        }

        public OutBitPort OutBit01_Obj { get; set; }
        public bool OutBit01
        {
            get { return OutBit01_Obj.Value; }
            set { OutBit01_Obj.Value = value; }
        }

        public OutBitPort OutBit02_Obj { get; set; }
        public bool OutBit02
        {
            get { return OutBit02_Obj.Value; }
            set { OutBit02_Obj.Value = value; }
        }

        public OutBitPort OutBit03_Obj { get; set; }
        public bool OutBit03
        {
            get { return OutBit03_Obj.Value; }
            set { OutBit03_Obj.Value = value; }
        }

        public OutBitPort OutBit04_Obj { get; set; }
        public bool OutBit04
        {
            get { return OutBit04_Obj.Value; }
            set { OutBit04_Obj.Value = value; }
        }

        public OutBitPort OutBit05_Obj { get; set; }
        public bool OutBit05
        {
            get { return OutBit05_Obj.Value; }
            set { OutBit05_Obj.Value = value; }
        }

        public OutBitPort OutBit06_Obj { get; set; }
        public bool OutBit06
        {
            get { return OutBit06_Obj.Value; }
            set { OutBit06_Obj.Value = value; }
        }

        public OutBitPort OutBit07_Obj { get; set; }
        public bool OutBit07
        {
            get { return OutBit07_Obj.Value; }
            set { OutBit07_Obj.Value = value; }
        }

        public OutBitPort OutBit08_Obj { get; set; }
        public bool OutBit08
        {
            get { return OutBit08_Obj.Value; }
            set { OutBit08_Obj.Value = value; }
        }

        public OutBitPort OutBit09_Obj { get; set; }
        public bool OutBit09
        {
            get { return OutBit09_Obj.Value; }
            set { OutBit09_Obj.Value = value; }
        }

        public OutBitPort OutBit10_Obj { get; set; }
        public bool OutBit10
        {
            get { return OutBit10_Obj.Value; }
            set { OutBit10_Obj.Value = value; }
        }

        public OutBitPort OutBit11_Obj { get; set; }
        public bool OutBit11
        {
            get { return OutBit11_Obj.Value; }
            set { OutBit11_Obj.Value = value; }
        }

        public OutBitPort OutBit12_Obj { get; set; }
        public bool OutBit12
        {
            get { return OutBit12_Obj.Value; }
            set { OutBit12_Obj.Value = value; }
        }

        public OutBitPort OutBit13_Obj { get; set; }
        public bool OutBit13
        {
            get { return OutBit13_Obj.Value; }
            set { OutBit13_Obj.Value = value; }
        }

        public OutBitPort OutBit14_Obj { get; set; }
        public bool OutBit14
        {
            get { return OutBit14_Obj.Value; }
            set { OutBit14_Obj.Value = value; }
        }

        /// <summary>
        /// This is the last digital output, index 15, and it follows the same pass-through pattern
        /// as OutBit00.
        /// </summary>
        public OutBitPort OutBit15_Obj { get; set; }
        public bool OutBit15
        {
            get { return OutBit15_Obj.Value; }
            set { OutBit15_Obj.Value = value; }
        }

        /// <summary>
        /// Int64Value is a long, and the cast to uint runs unchecked by default, so only the low 32
        /// bits are kept. Values inside the port's declared 0 to 4294967295 range come through
        /// unchanged.
        /// </summary>
        public uint In00
        {
            get { return (uint)In00_Obj.Int64Value; }
        }


        public uint In01
        {
            get { return (uint)In01_Obj.Int64Value; }
        }


        public uint In02
        {
            get { return (uint)In02_Obj.Int64Value; }
        }


        public uint In03
        {
            get { return (uint)In03_Obj.Int64Value; }
        }


        /// <summary>
        /// In04's declared range ends at 65535, so a value in that range fits in uint without
        /// change.
        /// </summary>
        public uint In04
        {
            get { return (uint)In04_Obj.Int64Value; }
        }


        /// <summary>
        /// While Online is false the getter returns 0 without touching Out00_Obj. When Online is
        /// true it returns the port's value cast to uint in the same unchecked way as the inputs.
        /// </summary>
        public uint Out00
        {
            get 
            {
                if (Online==false)
                    return 0;
                else
                    return (uint)Out00_Obj.Int64Value; 
            }
            // The setter does not check Online. A value written while offline still reaches
            // Out00_Obj, but reads of Out00 return 0 until Online becomes true. The uint widens to
            // long implicitly, so a negative value can never be written through this property.
            set {Out00_Obj.Int64Value = value; }
        }

        /// <summary>
        /// This follows the same Online rule as Out00 and applies to port Out01_Obj, whose fourth
        /// argument is 6 and fifth argument 4.
        /// </summary>
        public uint Out01
        {
            get 
            {
                if (Online == false)
                    return 0;
                else
                    return (uint)Out01_Obj.Int64Value; 
            }
            set {Out01_Obj.Int64Value = value; }
        }

        /// <summary>
        /// Out02 follows the same Online rule as the other analog outputs. Its port was built with
        /// limits 0 to 65535, but this property accepts any uint and passes it on unchanged.
        /// Keeping the value within that range is left to Out02_Obj.
        /// </summary>
        public uint Out02
        {
            get 
            {
                if (Online == false)
                    return 0;
                else
                    return (uint)Out02_Obj.Int64Value; 
            }
            // Like the other analog output setters, this one writes even while the controller is
            // offline.
            set {Out02_Obj.Int64Value = value; }
        }

        #endregion
    }
}
