/*
 * Exposes a controller on a PhoenixBus as thirteen input ports and five output ports, all created
 * once in the constructor, with one typed property per port. In00 to In04 read each port's real
 * float value. The other inputs read its integer value, cast to uint or, for In11, to int. Output
 * properties write the integer value straight to the port and read back 0 whenever the controller
 * is not Online.
 */
namespace Bravevia.MotionControl
{
    /// <summary>
    /// 力控执行器
    /// </summary>     
    public class PoLeader : Controller
    {
        /// <summary>
        /// Every port object is created here, so each property getter and setter relies on this
        /// constructor having run.
        /// </summary>
        public PoLeader(PhoenixBus bus, string name, int CtrlNum)
            : base(bus, name, CtrlNum, false)
        {
            // Each input port's fourth argument equals the previous port's fourth plus fifth
            // arguments (0, 4, 8, 12, 16, 20, 21, 22, 23, 24, 25, 26, 28), so widening or
            // reordering one port means shifting every port after it.
            In00_Obj = new InAnalogPort(this, "In00_Obj", 0, 0, 4, false, 0, 0, 0, 4294967295);
            In01_Obj = new InAnalogPort(this, "In01_Obj", 1, 4, 4, false, 0, 0, 0, 4294967295);
            In02_Obj = new InAnalogPort(this, "In02_Obj", 2, 8, 4, false, 0, 0, 0, 4294967295);
            In03_Obj = new InAnalogPort(this, "In03_Obj", 3, 12, 4, false, 0, 0, 0, 4294967295);
            In04_Obj = new InAnalogPort(this, "In04_Obj", 4, 16, 4, false, 0, 0, 0, 4294967295);
            In05_Obj = new InAnalogPort(this, "In05_Obj", 5, 20, 1, false, 0, 0, 0, 255);
            In06_Obj = new InAnalogPort(this, "In06_Obj", 6, 21, 1, false, 0, 0, 0, 255);
            In07_Obj = new InAnalogPort(this, "In07_Obj", 7, 22, 1, false, 0, 0, 0, 255);
            In08_Obj = new InAnalogPort(this, "In08_Obj", 8, 23, 1, false, 0, 0, 0, 1);
            In09_Obj = new InAnalogPort(this, "In09_Obj", 9, 24, 1, false, 0, 0, 0, 1);
            In10_Obj = new InAnalogPort(this, "In10_Obj", 10, 25, 1, false, 0, 0, 0, 1);
            // In11 is the only input given the range -5000 to 5000, and its property casts to int
            // so negative readings keep their sign.
            In11_Obj = new InAnalogPort(this, "In11_Obj", 11, 26, 2, false, -5000, 5000, 0, 0);
            In12_Obj = new InAnalogPort(this, "In12_Obj", 12, 28, 2, false, 0, 0, 0, 255);
            // Output ports follow the same rule on their own numbering: fourth arguments 0, 2, 3,
            // 4, 6 with fifth arguments 2, 1, 1, 2, 2.
            Out00_Obj = new OutAnalogPort(this, "Out00_Obj", 0, 0, 2, false, 0, 65535, 0, 65535);
            Out01_Obj = new OutAnalogPort(this, "Out01_Obj", 1, 2, 1, false, 0, 1, 0, 1);
            Out02_Obj = new OutAnalogPort(this, "Out02_Obj", 2, 3, 1, false, 0, 1, 0, 1);
            // Out03 matches In11's -5000 to 5000 range, and its property is an int for that
            // reason.
            Out03_Obj = new OutAnalogPort(this, "Out03_Obj", 3, 4, 2, false, -5000, 5000, 0, 0);
            Out04_Obj = new OutAnalogPort(this, "Out04_Obj", 4, 6, 2, false, 0, 5, 0, 5);
        }

        /// <summary>
        /// 输入端口 某个输入端口的值(电压信号，单位为mV)
        /// </summary>
        public float In00 { get { return (float)In00_Obj.RealFloatValue; } }
        /// <summary>
        /// 输入端口 某个输入端口的值(电压信号，单位为mV)
        /// </summary>
        public float In01 { get { return (float)In01_Obj.RealFloatValue; } }
        /// <summary>
        /// 输入端口 某个输入端口的值(电压信号，单位为mV)
        /// </summary>
        public float In02 { get { return (float)In02_Obj.RealFloatValue; } }
        /// <summary>
        /// 输入端口 某个输入端口的值(电压信号，单位为mV)
        /// </summary>
        public float In03 { get { return (float)In03_Obj.RealFloatValue; } }
        /// <summary>
        /// 输入端口 某个输入端口的值(电压信号，单位为mV)
        /// </summary>
        public float In04 { get { return (float)In04_Obj.RealFloatValue; } }
        /// <summary>
        /// 输入端口 某个输入端口的原始值(未处理的原始数据)
        /// </summary>
        public uint In05 { get { return (uint)In05_Obj.Int64Value; } }
        /// <summary>
        /// 输入端口 某个输入端口的原始值(未处理的原始数据)
        /// </summary>
        public uint In06 { get { return (uint)In06_Obj.Int64Value; } }
        /// <summary>
        /// 输入端口 某个输入端口的原始值(未处理的原始数据)
        /// </summary>
        public uint In07 { get { return (uint)In07_Obj.Int64Value; } }
        /// <summary>
        /// 输入端口 某个输入端口的原始值(未处理的原始数据)
        /// </summary>
        public uint In08 { get { return (uint)In08_Obj.Int64Value; } }
        /// <summary>
        /// 输入端口 某个输入端口的原始值(未处理的原始数据)
        /// </summary>
        public uint In09 { get { return (uint)In09_Obj.Int64Value; } }
        /// <summary>
        /// 输入端口 某个输入端口的原始值(未处理的原始数据)
        /// </summary>
        public uint In10 { get { return (uint)In10_Obj.Int64Value; } }
        /// <summary>
        /// 输入端口 某个输入端口的原始值(未处理的原始数据)
        /// </summary>
        public int In11 { get { return (int)In11_Obj.Int64Value; } }
        /// <summary>
        /// 输入端口 某个输入端口的原始值(未处理的原始数据)
        /// </summary>
        public uint In12 { get { return (uint)In12_Obj.Int64Value; } }
        /// <summary>
        /// 输出端口 某个输出端口的值(电压信号，单位为mV)
        /// </summary>
        public uint Out00
        {
            // While offline the getter returns 0 instead of the port's value, so a caller cannot
            // tell an offline controller from a real 0.
            get { if (!Online) return 0; return (uint)Out00_Obj.Int64Value; }
            // The setter has no Online check, so the write reaches the port object even while the
            // getter would still report 0.
            set { Out00_Obj.Int64Value = value; }
        }
        /// <summary>
        /// 输出端口 某个输出端口的值(电压信号，单位为mV)
        /// </summary>
        public uint Out01
        {
            // Same offline rule as Out00: 0 is returned whenever Online is false.
            get { if (!Online) return 0; return (uint)Out01_Obj.Int64Value; }
            set { Out01_Obj.Int64Value = value; }
        }
        /// <summary>
        /// 输出端口 某个输出端口的值(电压信号，单位为mV)
        /// </summary>
        public uint Out02
        {
            // Same offline rule as Out00: 0 is returned whenever Online is false.
            get { if (!Online) return 0; return (uint)Out02_Obj.Int64Value; }
            set { Out02_Obj.Int64Value = value; }
        }
        /// <summary>
        /// 输出端口 某个输出端口的值(电压信号，单位为mV)
        /// </summary>
        public int Out03
        {
            // Casting to int rather than uint keeps a negative value such as -200 as -200 instead
            // of wrapping it to a large unsigned number.
            get { if (!Online) return 0; return (int)Out03_Obj.Int64Value; }
            // A negative int is written unchanged, matching the port's signed range.
            set { Out03_Obj.Int64Value = value; }
        }
        /// <summary>
        /// 输出端口 某个输出端口的值(电压信号，单位为mV)
        /// </summary>
        public uint Out04
        {
            // Same offline rule as Out00: 0 is returned whenever Online is false.
            get { if (!Online) return 0; return (uint)Out04_Obj.Int64Value; }
            // Like the other setters, this one does not clamp or check the value against the 0 to
            // 5 range given to the port.
            set { Out04_Obj.Int64Value = value; }
        }
    }
}
