/*
 * Defines a Controller subclass that exposes two analog output ports and thirty-one analog input
 * ports. Each port is built once in the constructor with a reference back to this controller.
 * Every port has an _Obj property holding the port object and a plain property that reads its
 * Int64Value as int or uint; for outputs, that property also writes it. GetBitPort, SetPortEmulate
 * and GetPortOffset find ports by name through reflection on this type, so the property names are
 * part of what callers may pass. Output reads return 0 while the controller is offline, and input
 * reads never check Online.
 */
using System;



namespace Bravevia.MotionControl
{
    /// <summary>
    /// EtherCAT从站I/O设备
    /// </summary>
    [ControllerSubClassAttribute("EMPOWERExio", "EMPOWERExio.dll", "Bravevia.MotionControl.EMPOWERExio", Device.ControllerType.EXIO, "EC从站设备", "EtherCat Slave Device", false)]
    public class EMPOWERExio : Controller
    {
        const string OUTMAP_CIPHER = "14###";
        const string INMAP_CIPHER = "14###2#2#2#12#2#12#2#12#2#12#2#12#2#2#2#2#114###4###4###4###4###2#";

        /// <summary>
        /// Passes bus, name and CtrlNum straight to the base constructor, then creates every port
        /// object, so the _Obj properties are non-null once construction finishes.
        /// </summary>
        public EMPOWERExio(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            #region 输出端口初始化
            // Both outputs follow the same chaining of the second and third numbers that the input
            // list below uses: Out01's 1 equals Out00's 0 plus 1.
            Out00_Obj = new OutAnalogPort(this, "Out00_Obj", 0, 0, 1, false, 0, 80, 0, 80);
            Out01_Obj = new OutAnalogPort(this, "Out01_Obj", 1, 1, 4, false, -50000, 50000, 0, 0);

            #endregion

            #region 输入端口初始
            // Across the list, each port's second number equals the previous port's second plus
            // its third. For example, In01's 1 + 4 gives In02's 5, and the chain ends with In30 at
            // 64. Changing one port's third number therefore breaks the chain for every later port
            // unless they are shifted too.
            In00_Obj = new InAnalogPort(this, "In00_Obj", 0, 0, 1, false, 0, 10, 0, 1);
            In01_Obj = new InAnalogPort(this, "In01_Obj", 1, 1, 4, false, -50000, 50000, 0, 0);
            // Math.Pow returns a double, so 2^16 - 1 is passed as 65535.0.
            In02_Obj = new InAnalogPort(this, "In02_Obj", 2, 5, 2, false, 0, Math.Pow(2, 16) - 1, 0, Math.Pow(2, 16) - 1);
            In03_Obj = new InAnalogPort(this, "In03_Obj", 3, 7, 2, false, -5000, 5000, 0, 0);
            In04_Obj = new InAnalogPort(this, "In04_Obj", 4, 9, 2, false, 0, 115000, 0, 0);
            In05_Obj = new InAnalogPort(this, "In05_Obj", 5, 11, 1, false, 0, 1, 0, 0);
            In06_Obj = new InAnalogPort(this, "In06_Obj", 6, 12, 2, false, 0, 115000, 0, 0);
            In07_Obj = new InAnalogPort(this, "In07_Obj", 7, 14, 2, false, 0, 115000, 0, 0);
            In08_Obj = new InAnalogPort(this, "In08_Obj", 8, 16, 1, false, 0, 1, 0, 0);
            In09_Obj = new InAnalogPort(this, "In09_Obj", 9, 17, 2, false, 0, 115000, 0, 0);
            In10_Obj = new InAnalogPort(this, "In10_Obj", 10, 19, 2, false, 0, 115000, 0, 0);
            In11_Obj = new InAnalogPort(this, "In11_Obj", 11, 21, 1, false, 0, 1, 0, 0);
            In12_Obj = new InAnalogPort(this, "In12_Obj", 12, 22, 2, false, 0, 115000, 0, 0);
            In13_Obj = new InAnalogPort(this, "In13_Obj", 13, 24, 2, false, 0, 115000, 0, 0);
            In14_Obj = new InAnalogPort(this, "In14_Obj", 14, 26, 1, false, 0, 1, 0, 0);
            In15_Obj = new InAnalogPort(this, "In15_Obj", 15, 27, 2, false, 0, 115000, 0, 0);
            In16_Obj = new InAnalogPort(this, "In16_Obj", 16, 29, 2, false, 0, 50, 0, 0);
            In17_Obj = new InAnalogPort(this, "In17_Obj", 17, 31, 1, false, 0, 1, 0, 0);
            In18_Obj = new InAnalogPort(this, "In18_Obj", 18, 32, 2, false, 0, 50, 0, 0);
            In19_Obj = new InAnalogPort(this, "In19_Obj", 19, 34, 2, false, 0, 300, 0, 0);
            In20_Obj = new InAnalogPort(this, "In20_Obj", 20, 36, 2, false, -1800, 1800, 0, 0);
            In21_Obj = new InAnalogPort(this, "In21_Obj", 21, 38, 2, false, -1800, 1800, 0, 0);
            In22_Obj = new InAnalogPort(this, "In22_Obj", 22, 40, 2, false, -1800, 1800, 0, 0);
            In23_Obj = new InAnalogPort(this, "In23_Obj", 23, 42, 1, false, 0, 1, 0, 0);
            In24_Obj = new InAnalogPort(this, "In24_Obj", 24, 43, 1, false, 0, 1, 0, 0);
            // In25 to In29 take 2^32 - 1, which is 4294967295. Only the uint getters below can
            // return that value without wrapping.
            In25_Obj = new InAnalogPort(this, "In25_Obj", 25, 44, 4, false, 0, 0, 0, Math.Pow(2, 32) - 1);
            In26_Obj = new InAnalogPort(this, "In26_Obj", 26, 48, 4, false, 0, 0, 0, Math.Pow(2, 32) - 1);
            In27_Obj = new InAnalogPort(this, "In27_Obj", 27, 52, 4, false, 0, 0, 0, Math.Pow(2, 32) - 1);
            In28_Obj = new InAnalogPort(this, "In28_Obj", 28, 56, 4, false, 0, 0, 0, Math.Pow(2, 32) - 1);
            In29_Obj = new InAnalogPort(this, "In29_Obj", 29, 60, 4, false, 0, 0, 0, Math.Pow(2, 32) - 1);
            In30_Obj = new InAnalogPort(this, "In30_Obj", 30, 64, 2, false, 0, 0, 0, Math.Pow(2, 16) - 1);
            #endregion
        }
        public override int GetPortOffset(string portName)
        {
            // Type.GetProperty with one string argument matches only a public property whose name
            // exactly equals portName. An unknown name returns -1 here, before PortOffset is
            // consulted.
            if (this.GetType().GetProperty(portName) == null)
            {
                return -1;
            }
            // None of the Out or In properties declared in this class pass this prefix test, so
            // their names fall through to -1.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // The lookup key is the port name plus the "_Obj" suffix, matching the naming of
                // the port-object properties.
                string objName = portName + "_Obj";
                if (PortOffset.ContainsKey(objName))
                {
                    return PortOffset[objName];
                }

            }
            return -1;
        }
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {

            try
            {
                // Unlike GetBitPort, no "_Obj" suffix is added, so port must be the exact name of
                // a property whose value is a BitPort. A missing property causes a null
                // dereference, and any other value type fails the cast; both cases end in the
                // catch below.
                BitPort bit_port = (BitPort)this.GetType().GetProperty(port).GetValue(this, null);
                // NONE clears the override with null. Any other state sets true only for
                // ON, so every remaining state sets false.
                if (EMULATE_STATE.NONE == emulate)
                {
                    // Null is the state used for NONE; any non-NONE state stores a bool instead.
                    bit_port.Emulate = null;
                }
                else
                {
                    bit_port.Emulate = emulate == EMULATE_STATE.ON;
                }
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as a plain Exception whose message holds the port name
                // and the inner message. The original exception is not attached as InnerException,
                // so its stack trace is lost.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }

        }
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // The suffix is appended here, so callers pass the short name. For example,
                // "Out00" looks up Out00_Obj, but that property is an OutAnalogPort, so the cast
                // fails and the catch rethrows.
                return (BitPort)this.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception ex)
            {
                // This reuses the same failure wording as SetPortEmulate, even though this method
                // only reads.
                throw new Exception("设置" + port + "失败，" + ex.Message);
            }
        }
        #region 输出端口对象
        public int Out00
        {
            // While Online is false, the getter returns 0 without reading the port. When online,
            // the long value is narrowed to int.
            get { if (!Online) return 0; else return (int)Out00_Obj.Int64Value; }
            // The setter writes to the port object regardless of Online, so a value written while
            // offline still reads back as 0 until the controller is online.
            set { Out00_Obj.Int64Value = value; }
        }
        public OutAnalogPort Out00_Obj { get; set; }
        public int Out01
        {
            // Out01 follows the same Online rule as Out00.
            get { if (!Online) return 0; else return (int)Out01_Obj.Int64Value; }
            set { Out01_Obj.Int64Value = value; }
        }
        public OutAnalogPort Out01_Obj { get; set; }

        #endregion

        #region 输入端口对象
        /// <summary>
        /// The setter is private, so the port objects created in the constructor cannot be replaced
        /// from outside. Output _Obj properties have public setters.
        /// </summary>
        public InAnalogPort In00_Obj { get; private set; }
        /// <summary>
        /// In the default unchecked context, the cast keeps only the low 32 bits of Int64Value, so
        /// values outside the int range wrap instead of throwing.
        /// </summary>
        public int In00 { get { return (int)In00_Obj.Int64Value; } }
        public InAnalogPort In01_Obj { get; private set; }
        public int In01 { get { return (int)In01_Obj.Int64Value; } }
        public InAnalogPort In02_Obj { get; private set; }
        public int In02 { get { return (int)In02_Obj.Int64Value; } }
        public InAnalogPort In03_Obj { get; private set; }
        public int In03 { get { return (int)In03_Obj.Int64Value; } }
        public InAnalogPort In04_Obj { get; private set; }
        public int In04 { get { return (int)In04_Obj.Int64Value; } }
        public InAnalogPort In05_Obj { get; private set; }
        public int In05 { get { return (int)In05_Obj.Int64Value; } }
        public InAnalogPort In06_Obj { get; private set; }
        public int In06 { get { return (int)In06_Obj.Int64Value; } }
        public InAnalogPort In07_Obj { get; private set; }
        public int In07 { get { return (int)In07_Obj.Int64Value; } }
        public InAnalogPort In08_Obj { get; private set; }
        public int In08 { get { return (int)In08_Obj.Int64Value; } }
        public InAnalogPort In09_Obj { get; private set; }
        public int In09 { get { return (int)In09_Obj.Int64Value; } }
        public InAnalogPort In10_Obj { get; private set; }
        public int In10 { get { return (int)In10_Obj.Int64Value; } }
        public InAnalogPort In11_Obj { get; private set; }
        public int In11 { get { return (int)In11_Obj.Int64Value; } }
        public InAnalogPort In12_Obj { get; private set; }
        public int In12 { get { return (int)In12_Obj.Int64Value; } }
        public InAnalogPort In13_Obj { get; private set; }
        public int In13 { get { return (int)In13_Obj.Int64Value; } }
        public InAnalogPort In14_Obj { get; private set; }
        public int In14 { get { return (int)In14_Obj.Int64Value; } }
        public InAnalogPort In15_Obj { get; private set; }
        public int In15 { get { return (int)In15_Obj.Int64Value; } }
        public InAnalogPort In16_Obj { get; private set; }
        public int In16 { get { return (int)In16_Obj.Int64Value; } }
        public InAnalogPort In17_Obj { get; private set; }
        public int In17 { get { return (int)In17_Obj.Int64Value; } }
        public InAnalogPort In18_Obj { get; private set; }
        public int In18 { get { return (int)In18_Obj.Int64Value; } }
        public InAnalogPort In19_Obj { get; private set; }
        public int In19 { get { return (int)In19_Obj.Int64Value; } }
        public InAnalogPort In20_Obj { get; private set; }
        public int In20 { get { return (int)In20_Obj.Int64Value; } }
        public InAnalogPort In21_Obj { get; private set; }
        public int In21 { get { return (int)In21_Obj.Int64Value; } }
        public InAnalogPort In22_Obj { get; private set; }
        public int In22 { get { return (int)In22_Obj.Int64Value; } }
        public InAnalogPort In23_Obj { get; private set; }
        public int In23 { get { return (int)In23_Obj.Int64Value; } }
        public InAnalogPort In24_Obj { get; private set; }
        public int In24 { get { return (int)In24_Obj.Int64Value; } }
        public InAnalogPort In25_Obj { get; private set; }
        /// <summary>
        /// Casting to uint keeps the low 32 bits, which covers the 0 to 4294967295 range given to
        /// In25 to In29 in the constructor. An int getter would show the upper half of that range
        /// as negative.
        /// </summary>
        public uint In25 { get { return (uint)In25_Obj.Int64Value; } }
        public InAnalogPort In26_Obj { get; private set; }
        public uint In26 { get { return (uint)In26_Obj.Int64Value; } }
        public InAnalogPort In27_Obj { get; private set; }
        public uint In27 { get { return (uint)In27_Obj.Int64Value; } }
        public InAnalogPort In28_Obj { get; private set; }
        public uint In28 { get { return (uint)In28_Obj.Int64Value; } }
        public InAnalogPort In29_Obj { get; private set; }
        public uint In29 { get { return (uint)In29_Obj.Int64Value; } }
        public InAnalogPort In30_Obj { get; private set; }
        /// <summary>
        /// In30 was given 65535 as its bound, which fits in either type, but it uses the uint
        /// getter like In25 to In29.
        /// </summary>
        public uint In30 { get { return (uint)In30_Obj.Int64Value; } }
        #endregion

    }
}
