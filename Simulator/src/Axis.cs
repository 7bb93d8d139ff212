using System;
using System.IO;
using System.Xml;

namespace Simulator
{
    /// <summary>
    /// Servo drives the Lambda simulator answers as (the radio's TabIndex is the value).
    /// </summary>
    public enum ServoType
    {
        SERVO_TYPE_WISE = 0,
        SERVO_TYPE_YASKAWA_7 = 1,
    }

    /// <summary>
    /// Package commands of the bus-servo tunnel: M2CMD carries one servo command frame.
    /// </summary>
    public enum MII_U_D_CMD : byte
    {
        M2CMD = 0x70,
        M2CMD_CONTINUE = 0x71,
        MIIUCMD = 0x72,
    }

    /// <summary>
    /// App commands (the u16 after [command][length]) of the Lambda boards: the latch of axis n is
    /// 0x1100 + n, reading the encoder of axis n 0x1200 + n; the low byte 0x11 / 0x10 means all
    /// axes.
    /// </summary>
    public enum CMD_APPINFO : ushort
    {
        Pnn_Latch_Axis0 = 0x1100,
        Pnn_Latch_Axis1 = 0x1101,
        Pnn_Latch_Axis2 = 0x1102,
        Pnn_Latch_Axis3 = 0x1103,
        Pnn_Latch_Axis4 = 0x1104,
        Pnn_Latch_Axis5 = 0x1105,
        Pnn_Latch_Axis6 = 0x1106,
        Pnn_Latch_Axis7 = 0x1107,
        Pnn_Latch_Axis8 = 0x1108,
        Pnn_Latch_Axis9 = 0x1109,
        Pnn_Latch_Axis10 = 0x110A,
        Pnn_Latch_Axis11 = 0x110B,
        Pnn_Latch_Axis12 = 0x110C,
        Pnn_Latch_Axis13 = 0x110D,
        Pnn_Latch_Axis14 = 0x110E,
        Pnn_Latch_Axis15 = 0x110F,
        Pnn_Latch_All = 0x1111,
        Pnn_ReadEncoder_Axis0 = 0x1200,
        Pnn_ReadEncoder_Axis1 = 0x1201,
        Pnn_ReadEncoder_Axis2 = 0x1202,
        Pnn_ReadEncoder_Axis3 = 0x1203,
        Pnn_ReadEncoder_Axis4 = 0x1204,
        Pnn_ReadEncoder_Axis5 = 0x1205,
        Pnn_ReadEncoder_Axis6 = 0x1206,
        Pnn_ReadEncoder_Axis7 = 0x1207,
        Pnn_ReadEncoder_Axis8 = 0x1208,
        Pnn_ReadEncoder_Axis9 = 0x1209,
        Pnn_ReadEncoder_Axis10 = 0x120A,
        Pnn_ReadEncoder_Axis11 = 0x120B,
        Pnn_ReadEncoder_Axis12 = 0x120C,
        Pnn_ReadEncoder_Axis13 = 0x120D,
        Pnn_ReadEncoder_Axis14 = 0x120E,
        Pnn_ReadEncoder_Axis15 = 0x120F,
        Pnn_ReadEncoder_All = 0x1210,
        Pnn_Port_Protect = 0x0044,
        Pnn_APP_PHX_CYCLE = 0x0060,
    }

    /// <summary>
    /// App commands of the bus servos.
    /// </summary>
    public enum MIICMD_APPINFO : ushort
    {
        Pnn_APP_BUSSERVO_INIT = 0x0070,
        Pnn_APP_BUSSERVO_ENABLE_MONITOR = 0x0071,
        Pnn_APP_BUSSERVO_SERVO_MODE = 0x0072,
    }

    /// <summary>
    /// What a protected output does: hold, off, on, follow an input or its inverse.
    /// </summary>
    public enum ConfigPortAttribute : byte
    {
        PORT_HOLD = 0,
        PORT_CLOSE,
        PORT_OPEN,
        PORT_FOLLOW,
        PORT_REVERSEFOLLOW,
    }

    /// <summary>
    /// Protection of one output: its mode and, when following, the input it follows.
    /// </summary>
    public class ConfigPortProtect
    {
        public ConfigPortAttribute Mode = ConfigPortAttribute.PORT_HOLD;
        public byte Source;
    }

    /// <summary>
    /// 控制器基本信息.
    /// </summary>
    public unsafe struct CONTROLLER_BASE_INFO
    {
        public byte nFirmwareVersion;
        public byte nFirmwareMinorVersion;
        public ushort nFirmwareBuildNo;
        public ushort nNccmdFifoLength;
        public byte nNumofAxis;
        public byte nFlags;
        public short nControlPeroid;
        public int nMaxPPC;
        public fixed sbyte szName[32];
    }

    /// <summary>
    /// One simulated axis. Positions are kept in 1/128 pulse; the encoder follows the command,
    /// scaled by EncoderPPR / CommandPPR and signed by EncoderDirection.
    /// </summary>
    public class Axis
    {
        public long CommandPulse128;
        public int MaxPulse128;
        public int CommandPPR { get; set; } = 10000;
        public int EncoderPPR { get; set; } = 10000;
        public int EncoderDirection { get; set; } = 1;
        public int RotateMode { get; set; }
        public int AxisDirection { get; set; } = 1;
        public bool Enable, ServoOn, AlarmReset, Alarm, Zero;
        public byte Address;
        public uint ALARMID;
        public EncoderLatch Latcher;

        public long CommandPulse
        {
            get { return CommandPulse128 / 128; }
        }

        public long EncoderPulse
        {
            get { return CommandPulse * EncoderPPR / CommandPPR * EncoderDirection; }
        }

        /// <summary>
        /// Moves the command by one period's pulses (1/128 pulse), at most MaxPulse128 either way.
        /// </summary>
        public void SetCommandPulse128(int pulse128)
        {
            if (MaxPulse128 > 0)
            {
                pulse128 = Math.Max(-MaxPulse128, Math.Min(MaxPulse128, pulse128));
            }
            CommandPulse128 += pulse128;
        }

        /// <summary>
        /// Takes CommandPPR, EncoderPPR and EncoderDirection from the axis's parameter file (an XML
        /// file whose elements or attributes carry those names), when it exists.
        /// </summary>
        public void GetEncoderData(string pmtxFile)
        {
            if (!File.Exists(pmtxFile))
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(pmtxFile);
            CommandPPR = ReadInt(doc, "CommandPPR", CommandPPR);
            EncoderPPR = ReadInt(doc, "EncoderPPR", EncoderPPR);
            EncoderDirection = ReadInt(doc, "EncoderDirection", EncoderDirection);
        }

        private static int ReadInt(XmlDocument doc, string name, int value)
        {
            XmlNode node = doc.SelectSingleNode("//" + name + "|//@" + name);
            int read;
            return node != null && int.TryParse(node.InnerText.Trim(), out read) ? read : value;
        }
    }

    /// <summary>
    /// The handwheel: its count, ratio (1, 2 or 4 = X1, X10, X100) and selected axis bit.
    /// </summary>
    public struct HandWheel
    {
        public int Counter;
        public int Ratio;
        public int AxisNo;
        public bool IsHandWheelMode;
    }

    /// <summary>
    /// One interpolation package: [command][length][u32 serial number][per axis: i16 pulses
    /// (DCMD_PULSE) or i32 1/128 pulses (DCMD_PULSE128)]; DCMD_ZEROPULSE moves no axis.
    /// </summary>
    public class PulsePackage
    {
        public static int[] m_ZeroPulses;

        public uint SerialNo;
        public int[] Pulses128;

        public PulsePackage(int numofAxis, byte[] package)
        {
            if (package.Length < 6)
            {
                throw new ArgumentException("Pulse package is too short.");
            }
            SerialNo = BitConverter.ToUInt32(package, 2);
            DCMD cmd = (DCMD)package[0];
            if (cmd == DCMD.DCMD_ZEROPULSE)
            {
                Pulses128 = m_ZeroPulses;
                return;
            }
            int width = cmd == DCMD.DCMD_PULSE128 ? 4 : 2;
            int count = numofAxis > 0 ? numofAxis : m_ZeroPulses.Length;
            if (package.Length < 6 + count * width)
            {
                throw new ArgumentException("Pulse package is shorter than its axes.");
            }
            Pulses128 = new int[count];
            for (int i = 0; i < count; i++)
            {
                Pulses128[i] = width == 4 ? BitConverter.ToInt32(package, 6 + 4 * i) : BitConverter.ToInt16(package, 6 + 2 * i) * 128;
            }
        }
    }

    public enum PortType
    {
        Input,
        Output,
    }

    public enum LatchMode
    {
        RisingEdge,
        TrailingEdge,
        AllEdge,
    }

    /// <summary>
    /// A port a latch watches: ports 0..63 are inputs, 64..127 outputs, as bits of the input
    /// (output) map package from its byte 16 on.
    /// </summary>
    public class LatchPortInfo
    {
        public PortType Type;
        public int Index;

        public static LatchPortInfo CreateLatchPortInfo(int port)
        {
            return new LatchPortInfo { Type = port < 64 ? PortType.Input : PortType.Output, Index = port % 64 };
        }

        public bool GetPortValue(byte[] mapPackage)
        {
            int i = 16 + Index / 8;
            return mapPackage != null && i < mapPackage.Length && ((mapPackage[i] >> (Index % 8)) & 1) != 0;
        }
    }

    /// <summary>
    /// An axis's encoder latch: the enable port and value that arm it, the port whose edge latches.
    /// </summary>
    public class EncoderLatch
    {
        public LatchPortInfo EnablePort;
        public bool EnableValue;
        public bool EnablePortLastValue;
        public LatchPortInfo LatchPort;
        public bool LatchValue;
        public bool LatchPortLastValue;
        public LatchMode LatchMode;
    }
}
