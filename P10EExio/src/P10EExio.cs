/*
 * Exposes an analog input/output module on a PhoenixBus as fifteen read-only input channels and
 * five writable output channels of 32-bit integer data. The constructor creates one port object
 * per channel and places each one 4 bytes apart by channel index. Every public property then
 * forwards to its port's 64-bit value, narrowing it to int on read and widening it on write.
 * Output reads depend on the Online state: they report 0 while the module is offline. Input reads
 * and output writes do not check it.
 */
namespace Bravevia.MotionControl
{
    /// <summary>
    /// 模拟量输入输出模块
    /// </summary>
    public class P10EExio : Controller
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bus">所在的总线对象</param>
        /// <param name="name">设备名称</param>
        /// <param name="CtrlNum">设备索引ID</param>
        public P10EExio(PhoenixBus bus, string name, int CtrlNum) : base(bus, name, CtrlNum)
        {
            // Each input port gets its channel index, a byte offset of index times 4 and a width
            // of 4 bytes, so the channels sit back to back without overlap. For example, channel 3
            // starts at offset 12 and ends before 16. The largest offset here is 14 * 4 = 56,
            // which fits the byte parameter. A new channel must follow the same index * 4 pattern,
            // or it will overlap a neighbour.
            In00_Obj = new InAnalogPort(this, "In00_Obj", (byte)0, (byte)(0 * 4), (byte)4, false);
            In01_Obj = new InAnalogPort(this, "In01_Obj", (byte)1, (byte)(1 * 4), (byte)4, false);
            In02_Obj = new InAnalogPort(this, "In02_Obj", (byte)2, (byte)(2 * 4), (byte)4, false);
            In03_Obj = new InAnalogPort(this, "In03_Obj", (byte)3, (byte)(3 * 4), (byte)4, false);
            In04_Obj = new InAnalogPort(this, "In04_Obj", (byte)4, (byte)(4 * 4), (byte)4, false);
            In05_Obj = new InAnalogPort(this, "In05_Obj", (byte)5, (byte)(5 * 4), (byte)4, false);
            In06_Obj = new InAnalogPort(this, "In06_Obj", (byte)6, (byte)(6 * 4), (byte)4, false);
            In07_Obj = new InAnalogPort(this, "In07_Obj", (byte)7, (byte)(7 * 4), (byte)4, false);
            In08_Obj = new InAnalogPort(this, "In08_Obj", (byte)8, (byte)(8 * 4), (byte)4, false);
            In09_Obj = new InAnalogPort(this, "In09_Obj", (byte)9, (byte)(9 * 4), (byte)4, false);
            In10_Obj = new InAnalogPort(this, "In10_Obj", (byte)10, (byte)(10 * 4), (byte)4, false);
            In11_Obj = new InAnalogPort(this, "In11_Obj", (byte)11, (byte)(11 * 4), (byte)4, false);
            In12_Obj = new InAnalogPort(this, "In12_Obj", (byte)12, (byte)(12 * 4), (byte)4, false);
            In13_Obj = new InAnalogPort(this, "In13_Obj", (byte)13, (byte)(13 * 4), (byte)4, false);
            In14_Obj = new InAnalogPort(this, "In14_Obj", (byte)14, (byte)(14 * 4), (byte)4, false);
            // Outputs use the same layout as the inputs. Outputs 0 to 4 get offsets 0, 4, 8, 12
            // and 16, the same offset numbers as inputs 0 to 4.
            Out00_Obj = new OutAnalogPort(this, "Out00_Obj", (byte)0, (byte)(0 * 4), (byte)4, false);
            Out01_Obj = new OutAnalogPort(this, "Out01_Obj", (byte)1, (byte)(1 * 4), (byte)4, false);
            Out02_Obj = new OutAnalogPort(this, "Out02_Obj", (byte)2, (byte)(2 * 4), (byte)4, false);
            Out03_Obj = new OutAnalogPort(this, "Out03_Obj", (byte)3, (byte)(3 * 4), (byte)4, false);
            Out04_Obj = new OutAnalogPort(this, "Out04_Obj", (byte)4, (byte)(4 * 4), (byte)4, false);
        }
        #region 读写输入输出
        /// <summary>
        /// 输入通道0数据
        /// </summary>
        public int In00
        {
            get
            {
                // The 64-bit port value is narrowed with a plain cast, so only its low 32 bits are
                // kept. A value outside the int range wraps rather than failing. For example,
                // 2147483648 reads as -2147483648. Unlike the outputs, inputs return the port
                // value even when the module is offline.
                return (int)In00_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道1数据
        /// </summary>
        public int In01
        {
            get
            {
                // This follows the same narrowing as channel 0, at byte offset 4.
                return (int)In01_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道2数据
        /// </summary>
        public int In02
        {
            get
            {
                return (int)In02_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道3数据
        /// </summary>
        public int In03
        {
            get
            {
                return (int)In03_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道4数据
        /// </summary>
        public int In04
        {
            get
            {
                return (int)In04_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道5数据
        /// </summary>
        public int In05
        {
            get
            {
                return (int)In05_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道6数据
        /// </summary>
        public int In06
        {
            get
            {
                return (int)In06_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道7数据
        /// </summary>
        public int In07
        {
            get
            {
                return (int)In07_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道8数据
        /// </summary>
        public int In08
        {
            get
            {
                return (int)In08_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道9数据
        /// </summary>
        public int In09
        {
            get
            {
                return (int)In09_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道10数据
        /// </summary>
        public int In10
        {
            get
            {
                // Channel 10 reads from byte offset 40.
                return (int)In10_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道11数据
        /// </summary>
        public int In11
        {
            get
            {
               return (int)In11_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道12数据
        /// </summary>
        public int In12
        {
            get
            {
                return (int)In12_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道13数据
        /// </summary>
        public int In13
        {
            get
            {
                return (int)In13_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输入通道14数据
        /// </summary>
        public int In14
        {
            get
            {
                // The last input channel, at offset 56, occupies bytes 56 to 59.
                return (int)In14_Obj.Int64Value;
            }
        }
        /// <summary>
        /// 输出通道0数据
        /// </summary>
        public int Out00
        {
            get
            {
                // While the module is offline, the getter returns 0 without reading the port.
                // Callers therefore cannot tell an offline module from a channel that was set to
                // 0.
                if (!Online)
                    return 0;
                return (int)Out00_Obj.Int64Value;
            }
            set
            {
                // The int value widens to the 64-bit port value with no loss. The write is not
                // gated on Online, so a value set while the module is offline still reaches the
                // port object, even though the getter keeps reporting 0 until the module is back
                // online.
                Out00_Obj.Int64Value = value;
            }
        }
        /// <summary>
        /// 输出通道1数据
        /// </summary>
        public int Out01
        {
            get
            {
                if (!Online)
                    return 0;
                return (int)Out01_Obj.Int64Value;
            }
            set
            {
                // This uses the same unguarded write as output 0, at byte offset 4.
                Out01_Obj.Int64Value = value;
            }
        }
        /// <summary>
        /// 输出通道2数据
        /// </summary>
        public int Out02
        {
            get
            {
                if (!Online)
                    return 0;
                return (int)Out02_Obj.Int64Value;
            }
            set
            {
                Out02_Obj.Int64Value = value;
            }
        }
        /// <summary>
        /// 输出通道3数据
        /// </summary>
        public int Out03
        {
            get
            {
                if (!Online)
                    return 0;
                // When the module is online, the narrowing matches the inputs: only the low 32
                // bits of the stored value come back.
                return (int)Out03_Obj.Int64Value;
            }
            set
            {
                Out03_Obj.Int64Value = value;
            }
        }
        /// <summary>
        /// 输出通道4数据
        /// </summary>
        public int Out04
        {
            get
            {
                if (!Online)
                    return 0;
                return (int)Out04_Obj.Int64Value;
            }
            set
            {
                // The last output channel, at offset 16, follows the same write path as the
                // others.
                Out04_Obj.Int64Value = value;
            }
        }
        #endregion
    }
}
