/*
 * Models a 32-channel output board as a Controller subclass. Each channel is an OutBitPort kept in
 * a Yxx_Obj property, with a bool Yxx property that reads and writes that port's Value. The
 * string-keyed methods find ports by reflection on property names: GetBitPort appends "_Obj" to
 * the name it is given, while SetPortEmulate and GetPortOffset use the name exactly as passed.
 * GetPortOffset also reads the base class's PortOffset table. The constructor must finish first,
 * because every port property is null until it runs.
 */
namespace Bravevia.MotionControl
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Carries the class name, assembly file name, full type name, the STANDARDIO controller type,
    /// a Chinese and an English display label, and a final false flag.
    /// </summary>
    [ControllerSubClass("EX35A", "EX35A.dll", "Bravevia.MotionControl.EX35A", Device.ControllerType.STANDARDIO, "标准IO板", "Standard IO", false)]
    public class EX35A : Controller
    {
        private const string INMAP_CIPHER = "..";
        private const string OUTMAP_CIPHER = "......";
        /// <summary>
        /// Static backing field for PortPrefixBases, so all instances share one dictionary; it
        /// stays null until the property is first read.
        /// </summary>
        private static Dictionary<string, int> portPrefixBases;
        /// <summary>
        /// Created in the constructor after all 32 ports and also handed to the base class through
        /// Add, so it is reachable both here and from the base.
        /// </summary>
        public PortConfig PortConfig;

        /// <summary>
        /// Takes a bus, a name and a controller number and forwards them to the base constructor,
        /// adding a fixed false as the last argument.
        /// </summary>
        public EX35A(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum, false)
        {
            // Every output port gets -1 as its third argument and the same value twice after it.
            // That value is 0x10 plus the channel number, so Y00 is 0x10 and Y31 is 0x2f.
            this.Y00_Obj = new OutBitPort(this, "Y00_Obj", -1, 0x10, 0x10);
            this.Y01_Obj = new OutBitPort(this, "Y01_Obj", -1, 0x11, 0x11);
            this.Y02_Obj = new OutBitPort(this, "Y02_Obj", -1, 0x12, 0x12);
            this.Y03_Obj = new OutBitPort(this, "Y03_Obj", -1, 0x13, 0x13);
            // Decimal 20 equals 0x14, so Y04 stays in the 0x10 + n sequence even though the
            // literal is written in decimal.
            this.Y04_Obj = new OutBitPort(this, "Y04_Obj", -1, 20, 20);
            this.Y05_Obj = new OutBitPort(this, "Y05_Obj", -1, 0x15, 0x15);
            this.Y06_Obj = new OutBitPort(this, "Y06_Obj", -1, 0x16, 0x16);
            this.Y07_Obj = new OutBitPort(this, "Y07_Obj", -1, 0x17, 0x17);
            this.Y08_Obj = new OutBitPort(this, "Y08_Obj", -1, 0x18, 0x18);
            this.Y09_Obj = new OutBitPort(this, "Y09_Obj", -1, 0x19, 0x19);
            this.Y10_Obj = new OutBitPort(this, "Y10_Obj", -1, 0x1a, 0x1a);
            this.Y11_Obj = new OutBitPort(this, "Y11_Obj", -1, 0x1b, 0x1b);
            this.Y12_Obj = new OutBitPort(this, "Y12_Obj", -1, 0x1c, 0x1c);
            this.Y13_Obj = new OutBitPort(this, "Y13_Obj", -1, 0x1d, 0x1d);
            // Decimal 30 is 0x1e, which fits channel 14 in the same sequence.
            this.Y14_Obj = new OutBitPort(this, "Y14_Obj", -1, 30, 30);
            this.Y15_Obj = new OutBitPort(this, "Y15_Obj", -1, 0x1f, 0x1f);
            this.Y16_Obj = new OutBitPort(this, "Y16_Obj", -1, 0x20, 0x20);
            this.Y17_Obj = new OutBitPort(this, "Y17_Obj", -1, 0x21, 0x21);
            this.Y18_Obj = new OutBitPort(this, "Y18_Obj", -1, 0x22, 0x22);
            this.Y19_Obj = new OutBitPort(this, "Y19_Obj", -1, 0x23, 0x23);
            this.Y20_Obj = new OutBitPort(this, "Y20_Obj", -1, 0x24, 0x24);
            this.Y21_Obj = new OutBitPort(this, "Y21_Obj", -1, 0x25, 0x25);
            this.Y22_Obj = new OutBitPort(this, "Y22_Obj", -1, 0x26, 0x26);
            this.Y23_Obj = new OutBitPort(this, "Y23_Obj", -1, 0x27, 0x27);
            this.Y24_Obj = new OutBitPort(this, "Y24_Obj", -1, 40, 40);
            this.Y25_Obj = new OutBitPort(this, "Y25_Obj", -1, 0x29, 0x29);
            this.Y26_Obj = new OutBitPort(this, "Y26_Obj", -1, 0x2a, 0x2a);
            this.Y27_Obj = new OutBitPort(this, "Y27_Obj", -1, 0x2b, 0x2b);
            this.Y28_Obj = new OutBitPort(this, "Y28_Obj", -1, 0x2c, 0x2c);
            this.Y29_Obj = new OutBitPort(this, "Y29_Obj", -1, 0x2d, 0x2d);
            this.Y30_Obj = new OutBitPort(this, "Y30_Obj", -1, 0x2e, 0x2e);
            this.Y31_Obj = new OutBitPort(this, "Y31_Obj", -1, 0x2f, 0x2f);
            // Built only after the ports exist, so it receives a fully populated controller; the
            // meaning of 100 is defined by PortConfig.
            this.PortConfig = new PortConfig(this, 100);
            base.Add(this.PortConfig);
        }

        /// <summary>
        /// Returns -1 in three cases: no public property has exactly this name, the name starts
        /// with neither X nor Y, or the base PortOffset table has no "_Obj" key for it. For
        /// example, "Y04" matches the bool property Y04 and is then looked up as "Y04_Obj".
        /// </summary>
        public override int GetPortOffset(string portName)
        {
            // GetType returns the runtime type, so a property declared on a subclass also passes
            // this check. The match is case-sensitive, so "y04" returns -1.
            if (base.GetType().GetProperty(portName) == null)
            {
                return -1;
            }
            // An X name can pass here only if some subclass declares a matching property, because
            // this class defines Y ports only.
            if (portName.StartsWith("X") || portName.StartsWith("Y"))
            {
                // A name that already ends in "_Obj" passes the property check, but then looks up
                // a key ending in "_Obj_Obj".
                string key = portName + "_Obj";
                if (base.PortOffset.ContainsKey(key))
                {
                    return base.PortOffset[key];
                }
            }
            return -1;
        }

        /// <summary>
        /// Maps each port-name prefix to a number: X to -1 and Y to 0x10, which is the offset of
        /// Y00. The dictionary is built on first read and reused after that.
        /// </summary>
        private static Dictionary<string, int> PortPrefixBases
        {
            get
            {
                if (portPrefixBases == null)
                {
                    portPrefixBases = new Dictionary<string, int>();
                    portPrefixBases.Add("X", -1);
                    portPrefixBases.Add("Y", 0x10);
                }
                return portPrefixBases;
            }
        }

        /// <summary>
        /// Needs the full property name, such as "Y04_Obj". A bare "Y04" resolves to the bool
        /// property, so the BitPort cast fails.
        /// </summary>
        public override void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            try
            {
                // A missing property makes GetProperty return null, and a failed cast throws. Both
                // land in the catch below and are rethrown as a plain Exception.
                BitPort port2 = (BitPort) base.GetType().GetProperty(port).GetValue(this, null);
                // NONE clears the override so the port reflects its real value. Any other
                // state pins it to true only for ON and to false otherwise.
                if (EMULATE_STATE.NONE == emulate)
                {
                    port2.Emulate = null;
                }
                else
                {
                    port2.Emulate = new bool?(emulate == EMULATE_STATE.ON);
                }
            }
            catch (Exception exception)
            {
                // The new exception keeps only the port name and the inner message. The original
                // exception object and its type are not passed on.
                throw new Exception($"设置{port}失败，{exception.Message}");
            }
        }

        /// <summary>
        /// Unlike SetPortEmulate, this method takes the bare channel name and appends "_Obj"
        /// itself, so "Y04" returns Y04_Obj.
        /// </summary>
        public override BitPort GetBitPort(string port)
        {
            try
            {
                // If the property exists but was never assigned, the cast of null succeeds and
                // null is returned. If the property does not exist, the call throws.
                return (BitPort) base.GetType().GetProperty(port + "_Obj").GetValue(this, null);
            }
            catch (Exception exception)
            {
                // Reuses the same message format as SetPortEmulate, so any lookup failure surfaces
                // as a plain Exception naming the port.
                throw new Exception($"设置{port}失败，{exception.Message}");
            }
        }

        /// <summary>
        /// Every port property here carries this attribute with three false flags and IsVisibility
        /// set to true.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y00_Obj { get; set; }

        /// <summary>
        /// Reading or writing Y00 goes straight to Y00_Obj.Value. Before the constructor assigns
        /// Y00_Obj, either access throws NullReferenceException.
        /// </summary>
        public bool Y00
        {
            get { return this.Y00_Obj.Value; }
            set { this.Y00_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y01_Obj { get; set; }

        public bool Y01
        {
            get { return this.Y01_Obj.Value; }
            set { this.Y01_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y02_Obj { get; set; }

        public bool Y02
        {
            get { return this.Y02_Obj.Value; }
            set { this.Y02_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y03_Obj { get; set; }

        public bool Y03
        {
            get { return this.Y03_Obj.Value; }
            set { this.Y03_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y04_Obj { get; set; }

        public bool Y04
        {
            get { return this.Y04_Obj.Value; }
            set { this.Y04_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y05_Obj { get; set; }

        public bool Y05
        {
            get { return this.Y05_Obj.Value; }
            set { this.Y05_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y06_Obj { get; set; }

        public bool Y06
        {
            get { return this.Y06_Obj.Value; }
            set { this.Y06_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y07_Obj { get; set; }

        public bool Y07
        {
            get { return this.Y07_Obj.Value; }
            set { this.Y07_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y08_Obj { get; set; }

        public bool Y08
        {
            get { return this.Y08_Obj.Value; }
            set { this.Y08_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y09_Obj { get; set; }

        public bool Y09
        {
            get { return this.Y09_Obj.Value; }
            set { this.Y09_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y10_Obj { get; set; }

        public bool Y10
        {
            get { return this.Y10_Obj.Value; }
            set { this.Y10_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y11_Obj { get; set; }

        public bool Y11
        {
            get { return this.Y11_Obj.Value; }
            set { this.Y11_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y12_Obj { get; set; }

        public bool Y12
        {
            get { return this.Y12_Obj.Value; }
            set { this.Y12_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y13_Obj { get; set; }

        public bool Y13
        {
            get { return this.Y13_Obj.Value; }
            set { this.Y13_Obj.Value = value; }
        }

        /// <summary>
        /// Y14_Obj is built with offset 30 (0x1e), which is midway through the 0x10 + n run.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y14_Obj { get; set; }

        public bool Y14
        {
            get { return this.Y14_Obj.Value; }
            set { this.Y14_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y15_Obj { get; set; }

        public bool Y15
        {
            get { return this.Y15_Obj.Value; }
            set { this.Y15_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y16_Obj { get; set; }

        public bool Y16
        {
            get { return this.Y16_Obj.Value; }
            set { this.Y16_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y17_Obj { get; set; }

        public bool Y17
        {
            get { return this.Y17_Obj.Value; }
            set { this.Y17_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y18_Obj { get; set; }

        public bool Y18
        {
            get { return this.Y18_Obj.Value; }
            set { this.Y18_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y19_Obj { get; set; }

        public bool Y19
        {
            get { return this.Y19_Obj.Value; }
            set { this.Y19_Obj.Value = value; }
        }

        /// <summary>
        /// Y20 maps to offset 0x24 (0x10 + 20). The same pattern gives any channel's offset.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y20_Obj { get; set; }

        public bool Y20
        {
            get { return this.Y20_Obj.Value; }
            set { this.Y20_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y21_Obj { get; set; }

        public bool Y21
        {
            get { return this.Y21_Obj.Value; }
            set { this.Y21_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y22_Obj { get; set; }

        public bool Y22
        {
            get { return this.Y22_Obj.Value; }
            set { this.Y22_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y23_Obj { get; set; }

        public bool Y23
        {
            get { return this.Y23_Obj.Value; }
            set { this.Y23_Obj.Value = value; }
        }

        /// <summary>
        /// Y24_Obj is built with decimal 40, which is 0x28, the next value after Y23's 0x27.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y24_Obj { get; set; }

        public bool Y24
        {
            get { return this.Y24_Obj.Value; }
            set { this.Y24_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y25_Obj { get; set; }

        public bool Y25
        {
            get { return this.Y25_Obj.Value; }
            set { this.Y25_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y26_Obj { get; set; }

        public bool Y26
        {
            get { return this.Y26_Obj.Value; }
            set { this.Y26_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y27_Obj { get; set; }

        public bool Y27
        {
            get { return this.Y27_Obj.Value; }
            set { this.Y27_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y28_Obj { get; set; }

        public bool Y28
        {
            get { return this.Y28_Obj.Value; }
            set { this.Y28_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y29_Obj { get; set; }

        public bool Y29
        {
            get { return this.Y29_Obj.Value; }
            set { this.Y29_Obj.Value = value; }
        }

        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y30_Obj { get; set; }

        public bool Y30
        {
            get { return this.Y30_Obj.Value; }
            set { this.Y30_Obj.Value = value; }
        }

        /// <summary>
        /// The last channel, built with offset 0x2f. That makes 32 Y ports in all, from 0x10 to
        /// 0x2f inclusive.
        /// </summary>
        [BitPortAttr(false, false, false, IsVisibility=true)]
        public OutBitPort Y31_Obj { get; set; }

        /// <summary>
        /// Like every other bool wrapper, this keeps no state of its own. Its value lives entirely
        /// in Y31_Obj.
        /// </summary>
        public bool Y31
        {
            get { return this.Y31_Obj.Value; }
            set { this.Y31_Obj.Value = value; }
        }
    }
}
