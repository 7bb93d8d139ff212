/*
 * Describes the 16-byte command frames exchanged with simulated servos as typed views over one
 * byte array per frame. M2Cmd owns the array and reads or writes multi-byte fields with
 * BitConverter, so values use the machine's byte order (little-endian on usual Windows hardware).
 * Each Up class's constructor writes its BUS_CMD or BUS_SUBCMD code into byte 0, while Down
 * classes leave byte 0 untouched. A received frame becomes a typed command through Clone<T>, after
 * which the typed properties read fields at fixed offsets. The status helper classes pack boolean
 * flags into ushort words.
 */
using System;

namespace Simulator
{
    /// <summary>
    /// MECHATROLINK-II main commands (command byte of a 16-byte frame).
    /// </summary>
    public enum BUS_CMD : byte
    {
        /// <summary>
        /// Values are the raw command byte; each M2UpCmd_ constructor below writes the matching
        /// value into CmdData[0].
        /// </summary>
        CMD_NOP = 0x00,
        CMD_PRM_RD = 0x01,
        CMD_PRM_WR = 0x02,
        CMD_ID_RD = 0x03,
        CMD_CONFIG = 0x04,
        CMD_ALM_RD = 0x05,
        CMD_ALM_CLR = 0x06,
        CMD_SYNC_SET = 0x0D,
        CMD_CONNECT = 0x0E,
        CMD_DISCONNECT = 0x0F,
        CMD_PPRM_WR = 0x1C,
        CMD_POS_SET = 0x20,
        CMD_BRK_ON = 0x21,
        CMD_BRK_OFF = 0x22,
        CMD_SENS_ON = 0x23,
        CMD_SENS_OFF = 0x24,
        CMD_HOLD = 0x25,
        CMD_LTMOD_ON = 0x28,
        CMD_LTMOD_OFF = 0x29,
        CMD_SMON = 0x30,
        CMD_SV_ON = 0x31,
        CMD_SV_OFF = 0x32,
        CMD_INTERPOLATE = 0x34,
        CMD_POSING = 0x35,
        CMD_FEED = 0x36,
        CMD_LATCH = 0x38,
        CMD_EX_POSING = 0x39,
        CMD_ZRET = 0x3A,
        CMD_SPINDEX = 0x3B,
        CMD_VELCTRL = 0x3C,
        CMD_TRQCTRL = 0x3D,
        CMD_ADJ = 0x3E,
        CMD_SVCTRL = 0x3F,
        /// <summary>
        /// No frame class below writes this value.
        /// </summary>
        CMD_INVALID = 0xFF
    }

    /// <summary>
    /// MECHATROLINK-II sub commands.
    /// </summary>
    public enum BUS_SUBCMD : byte
    {
        /// <summary>
        /// Codes equal the main commands of the same name, e.g. SUBCMD_SMON and CMD_SMON are both
        /// 0x30.
        /// </summary>
        SUBCMD_NOP = 0x00,
        SUBCMD_PRM_RD = 0x01,
        SUBCMD_PRM_WR = 0x02,
        SUBCMD_ALM_RD = 0x05,
        SUBCMD_PPRM_WR = 0x1C,
        SUBCMD_LTMOD_ON = 0x28,
        SUBCMD_LTMOD_OFF = 0x29,
        SUBCMD_SMON = 0x30,
        SUBCMD_INVALID = 0xFF
    }

    /// <summary>
    /// Monitor selection codes (SEL_MON).
    /// </summary>
    public enum BUS_SMONITOR : byte
    {
        /// <summary>
        /// Implicit values count on from 0x0: SMON_MPOS is 1 and SMON_TPOS is 6, so 7 is left
        /// unassigned.
        /// </summary>
        SMON_POS = 0x0, SMON_MPOS, SMON_PERR, SMON_APOS, SMON_LPOS, SMON_IPOS, SMON_TPOS,
        /// <summary>
        /// Counting restarts at 0x8, giving SMON_CSPD 9 up to SMON_TOTAL 13.
        /// </summary>
        SMON_FSPD = 0x8, SMON_CSPD, SMON_TSPD, SMON_TRQ, SMON_LOADMETER, SMON_TOTAL,
    }

    /// <summary>
    /// One command frame. Up frames: [0] command, [1] alarm, [2..3] status, then the command's
    /// fields; down frames carry the fields at the same places.
    /// </summary>
    public class M2Cmd
    {
        /// <summary>
        /// Typed accessors index up to byte 15 (AdjData[7]), so CmdData must hold at least this
        /// many bytes.
        /// </summary>
        public const int FrameLength = 16;

        /// <summary>
        /// Public and replaceable; assigning a shorter array makes accessors throw once they reach
        /// past its end.
        /// </summary>
        public byte[] CmdData = new byte[FrameLength];

        /// <summary>
        /// The alarm code sits at byte 1 in every frame type.
        /// </summary>
        public byte Alarm { get { return CmdData[1]; } set { CmdData[1] = value; } }

        /// <summary>
        /// Bytes 2–3 as one word; M2UpSubcmd_ALM_RD exposes the same bytes as SubStatus.
        /// </summary>
        public ushort Status { get { return GetUInt16(2); } set { SetUInt16(2, value); } }

        /// <summary>
        /// This frame read as command T (a short frame is padded with zeros).
        /// </summary>
        public T Clone<T>() where T : M2Cmd, new()
        {
            // A null array yields null rather than a frame of zeros.
            if (CmdData == null)
                return null;
            // new T() runs T's constructor, so an Up type first gets its own command byte at
            // position 0.
            T cmd = new T();
            // Copying at most 16 bytes keeps the target length fixed: a 20-byte source loses bytes
            // 16–19, a 10-byte source fills 0–9 and leaves 10–15 zero; byte 0 comes from the
            // source whenever it has any bytes, replacing the code the constructor wrote.
            Array.Copy(CmdData, cmd.CmdData, Math.Min(CmdData.Length, FrameLength));
            return cmd;
        }

        /// <summary>
        /// BitConverter reads in machine byte order, so bytes 0x34, 0x12 at the offset give 0x1234
        /// on a little-endian host.
        /// </summary>
        protected ushort GetUInt16(int offset) { return BitConverter.ToUInt16(CmdData, offset); }

        /// <summary>
        /// Writes exactly two bytes, at offset and offset+1; GetBytes allocates a temporary array
        /// on each call.
        /// </summary>
        protected void SetUInt16(int offset, ushort value) { Array.Copy(BitConverter.GetBytes(value), 0, CmdData, offset, 2); }

        /// <summary>
        /// Offsets need not be aligned: POS_DATA, for instance, reads bytes 5–8.
        /// </summary>
        protected int GetInt32(int offset) { return BitConverter.ToInt32(CmdData, offset); }

        /// <summary>
        /// The uint Value properties pass through an (int) cast; in the default unchecked context
        /// the bit pattern survives, so 0xFFFFFFFF is stored as FF FF FF FF and reads back
        /// unchanged.
        /// </summary>
        protected void SetInt32(int offset, int value) { Array.Copy(BitConverter.GetBytes(value), 0, CmdData, offset, 4); }
    }

    /// <summary>
    /// The bytes of a frame from an offset on.
    /// </summary>
    public class ByteView
    {
        /// <summary>
        /// Holds the caller's array itself, not a copy, so writes through the indexer change the
        /// frame.
        /// </summary>
        private readonly byte[] data;
        private readonly int offset;

        public ByteView(byte[] data, int offset)
        {
            this.data = data;
            this.offset = offset;
        }

        public byte this[int i]
        {
            // The view has no bounds of its own: index i maps to data[offset + i], so on AdjData
            // index 7 is byte 15 and index 8 throws IndexOutOfRangeException.
            get { return data[offset + i]; }
            set { data[offset + i] = value; }
        }
    }

    /// <summary>
    /// Up frame of a motion command: two monitors, their selection and the I/O monitor.
    /// </summary>
    public class M2UpFullCmd : M2Cmd
    {
        /// <summary>
        /// Monitor1 and Monitor2 occupy bytes 4–7 and 8–11; the selection byte at 12 describes
        /// them.
        /// </summary>
        public int Monitor1 { get { return GetInt32(4); } set { SetInt32(4, value); } }
        public int Monitor2 { get { return GetInt32(8); } set { SetInt32(8, value); } }
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
        /// <summary>
        /// IOMonitor spans bytes 13–14, leaving byte 15 as the only byte of these frames without a
        /// property.
        /// </summary>
        public ushort IOMonitor { get { return GetUInt16(13); } set { SetUInt16(13, value); } }
    }

    /// <summary>
    /// STATUS of a servo: ALM, WARNG, CMDRDY, SVON, PON, MLOCK, ZPOINT from bit 0 on.
    /// </summary>
    public class MIIMainStatus
    {
        /// <summary>
        /// Each flag maps to one bit in declaration order, ALM at bit 0 up to ZPOINT at bit 6.
        /// </summary>
        public bool ALM, WARNG, CMDRDY, SVON, PON, MLOCK, ZPOINT;

        public ushort Status
        {
            get
            {
                // The array order fixes the bit positions, so reordering it changes the packed
                // word; with CMDRDY and SVON set, bits 2 and 3 give 0x000C.
                bool[] bits = { ALM, WARNG, CMDRDY, SVON, PON, MLOCK, ZPOINT };
                int s = 0;
                for (int i = 0; i < bits.Length; i++)
                    s |= bits[i] ? 1 << i : 0;
                // Only bits 0–6 can be set, so the value never exceeds 0x7F.
                return (ushort)s;
            }
        }
    }

    /// <summary>
    /// SUBSTATUS: SBALM, SBWRN, SubCmdRdy from bit 0 on.
    /// </summary>
    public class MIISubStatus
    {
        public bool SBALM, SBWRN, SubCmdRdy;

        public ushort Status
        {
            // With SBALM and SubCmdRdy set the word is 1 | 4 = 5; the result stays within 0–7.
            get { return (ushort)((SBALM ? 1 : 0) | (SBWRN ? 2 : 0) | (SubCmdRdy ? 4 : 0)); }
        }
    }

    /// <summary>
    /// IO_MON of a servo.
    /// </summary>
    public class MIIIOMonitor
    {
        /// <summary>
        /// Holds the whole word as given; no per-bit flags are defined for it.
        /// </summary>
        public ushort Status;
    }

    public class M2UpCmd_NOP : M2Cmd
    {
        public M2UpCmd_NOP() { CmdData[0] = 0x00; }
    }

    public class M2UpCmd_PRM_RD : M2Cmd
    {
        public M2UpCmd_PRM_RD() { CmdData[0] = 0x01; }
        /// <summary>
        /// Reply layout: parameter number at bytes 4–5, size at 6 and the 32-bit value at 7–10.
        /// </summary>
        public ushort ID { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Size { get { return CmdData[6]; } set { CmdData[6] = value; } }
        public uint Value { get { return (uint)GetInt32(7); } set { SetInt32(7, (int)value); } }
    }

    /// <summary>
    /// Down classes write no code, so byte 0 is zero in a new instance and holds the source's byte
    /// after Clone.
    /// </summary>
    public class M2DownCmd_PRM_RD : M2Cmd
    {
        public ushort ID { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Size { get { return CmdData[6]; } set { CmdData[6] = value; } }
    }

    public class M2UpCmd_PRM_WR : M2Cmd
    {
        public M2UpCmd_PRM_WR() { CmdData[0] = 0x02; }
        public ushort ID { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Size { get { return CmdData[6]; } set { CmdData[6] = value; } }
        /// <summary>
        /// The layout matches M2UpCmd_PRM_RD field for field, only the code byte differs.
        /// </summary>
        public uint Value { get { return (uint)GetInt32(7); } set { SetInt32(7, (int)value); } }
    }

    public class M2DownCmd_PRM_WR : M2Cmd
    {
        public ushort ID { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Size { get { return CmdData[6]; } set { CmdData[6] = value; } }
        public uint Value { get { return (uint)GetInt32(7); } set { SetInt32(7, (int)value); } }
    }

    public class M2UpCmd_ID_RD : M2Cmd
    {
        public M2UpCmd_ID_RD() { CmdData[0] = 0x03; }
        /// <summary>
        /// Device code, offset and size sit at bytes 4–6, followed by four ID bytes at 7–10.
        /// </summary>
        public byte DeviceCode { get { return CmdData[4]; } set { CmdData[4] = value; } }
        public byte Offset { get { return CmdData[5]; } set { CmdData[5] = value; } }
        public byte Size { get { return CmdData[6]; } set { CmdData[6] = value; } }
        public byte Id0 { get { return CmdData[7]; } set { CmdData[7] = value; } }
        public byte Id1 { get { return CmdData[8]; } set { CmdData[8] = value; } }
        public byte Id2 { get { return CmdData[9]; } set { CmdData[9] = value; } }
        public byte Id3 { get { return CmdData[10]; } set { CmdData[10] = value; } }
    }

    public class M2DownCmd_ID_RD : M2Cmd
    {
        public byte DeviceCode { get { return CmdData[4]; } set { CmdData[4] = value; } }
        public byte Offset { get { return CmdData[5]; } set { CmdData[5] = value; } }
        public byte Size { get { return CmdData[6]; } set { CmdData[6] = value; } }
    }

    public class M2UpCmd_CONFIG : M2Cmd
    {
        public M2UpCmd_CONFIG() { CmdData[0] = 0x04; }
        /// <summary>
        /// CFG_MODE at byte 4 is the only field.
        /// </summary>
        public byte CFG_MODE { get { return CmdData[4]; } set { CmdData[4] = value; } }
    }

    public class M2DownCmd_CONFIG : M2Cmd
    {
        public byte CFG_MODE { get { return CmdData[4]; } set { CmdData[4] = value; } }
    }

    public class M2UpCmd_ALM_RD : M2Cmd
    {
        public M2UpCmd_ALM_RD() { CmdData[0] = 0x05; }
        public byte ALARM_RD_MODE { get { return CmdData[4]; } set { CmdData[4] = value; } }
        /// <summary>
        /// ALM_DATA starts at odd byte 5, right after the one-byte read mode.
        /// </summary>
        public ushort ALM_DATA { get { return GetUInt16(5); } set { SetUInt16(5, value); } }
    }

    public class M2DownCmd_ALM_RD : M2Cmd
    {
        public byte ALARM_RD_MODE { get { return CmdData[4]; } set { CmdData[4] = value; } }
    }

    public class M2UpCmd_ALM_CLR : M2Cmd
    {
        public M2UpCmd_ALM_CLR() { CmdData[0] = 0x06; }
        /// <summary>
        /// ClearMode at byte 4 is the only field.
        /// </summary>
        public byte ClearMode { get { return CmdData[4]; } set { CmdData[4] = value; } }
    }

    public class M2DownCmd_ALM_CLR : M2Cmd
    {
        public byte ClearMode { get { return CmdData[4]; } set { CmdData[4] = value; } }
    }

    public class M2UpCmd_SYNC_SET : M2Cmd
    {
        /// <summary>
        /// Carries no fields beyond the common header bytes 0–3.
        /// </summary>
        public M2UpCmd_SYNC_SET() { CmdData[0] = 0x0D; }
    }

    public class M2UpCmd_CONNECT : M2Cmd
    {
        public M2UpCmd_CONNECT() { CmdData[0] = 0x0E; }
        /// <summary>
        /// Ver at byte 4, CmdMode at 5, CmdTime at 6; the down frame uses the same offsets.
        /// </summary>
        public byte Ver { get { return CmdData[4]; } set { CmdData[4] = value; } }
        public byte CmdMode { get { return CmdData[5]; } set { CmdData[5] = value; } }
        public byte CmdTime { get { return CmdData[6]; } set { CmdData[6] = value; } }
    }

    public class M2DownCmd_CONNECT : M2Cmd
    {
        public byte Ver { get { return CmdData[4]; } set { CmdData[4] = value; } }
        public byte CmdMode { get { return CmdData[5]; } set { CmdData[5] = value; } }
        public byte CmdTime { get { return CmdData[6]; } set { CmdData[6] = value; } }
    }

    public class M2UpCmd_DISCONNECT : M2Cmd
    {
        public M2UpCmd_DISCONNECT() { CmdData[0] = 0x0F; }
    }

    public class M2UpCmd_PPRM_WR : M2Cmd
    {
        public M2UpCmd_PPRM_WR() { CmdData[0] = 0x1C; }
        public ushort ID { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Size { get { return CmdData[6]; } set { CmdData[6] = value; } }
        /// <summary>
        /// Uses the PRM_WR layout under its own code 0x1C.
        /// </summary>
        public uint Value { get { return (uint)GetInt32(7); } set { SetInt32(7, (int)value); } }
    }

    public class M2DownCmd_PPRM_WR : M2Cmd
    {
        public ushort ID { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Size { get { return CmdData[6]; } set { CmdData[6] = value; } }
        public uint Value { get { return (uint)GetInt32(7); } set { SetInt32(7, (int)value); } }
    }

    public class M2UpCmd_POS_SET : M2Cmd
    {
        public M2UpCmd_POS_SET() { CmdData[0] = 0x20; }
        public byte PS_SUBCMD { get { return CmdData[4]; } set { CmdData[4] = value; } }
        /// <summary>
        /// A signed 32-bit value at bytes 5–8, following the PS_SUBCMD byte.
        /// </summary>
        public int POS_DATA { get { return GetInt32(5); } set { SetInt32(5, value); } }
    }

    public class M2DownCmd_POS_SET : M2Cmd
    {
        public byte PS_SUBCMD { get { return CmdData[4]; } set { CmdData[4] = value; } }
        public int POS_DATA { get { return GetInt32(5); } set { SetInt32(5, value); } }
    }

    public class M2UpCmd_ADJ : M2Cmd
    {
        public M2UpCmd_ADJ() { CmdData[0] = 0x3E; }
        public byte AdjCmd { get { return CmdData[4]; } set { CmdData[4] = value; } }
        /// <summary>
        /// The address at bytes 5–6 and size at 7 precede the data bytes from 8 on, reached through
        /// AdjData.
        /// </summary>
        public ushort Address { get { return GetUInt16(5); } set { SetUInt16(5, value); } }
        public byte Size { get { return CmdData[7]; } set { CmdData[7] = value; } }
        /// <summary>
        /// Each get returns a new ByteView over this frame's array, so writes through it land in
        /// CmdData.
        /// </summary>
        public ByteView AdjData { get { return new ByteView(CmdData, 8); } }
    }

    public class M2DownCmd_ADJ : M2Cmd
    {
        public byte AdjCmd { get { return CmdData[4]; } set { CmdData[4] = value; } }
        public ushort Address { get { return GetUInt16(5); } set { SetUInt16(5, value); } }
        public byte Size { get { return CmdData[7]; } set { CmdData[7] = value; } }
        public ByteView AdjData { get { return new ByteView(CmdData, 8); } }
    }

    public class M2UpCmd_SPINDEX : M2Cmd
    {
        public M2UpCmd_SPINDEX() { CmdData[0] = 0x3B; }
    }

    /// <summary>
    /// The motion and state commands from here on derive from M2UpFullCmd and share its monitor
    /// layout; only the code byte differs.
    /// </summary>
    public class M2UpCmd_BRK_ON : M2UpFullCmd
    {
        public M2UpCmd_BRK_ON() { CmdData[0] = 0x21; }
    }

    public class M2DownCmd_BRK_ON : M2Cmd
    {
        /// <summary>
        /// The down frames of these commands expose just the monitor selection byte 12.
        /// </summary>
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_BRK_OFF : M2UpFullCmd
    {
        public M2UpCmd_BRK_OFF() { CmdData[0] = 0x22; }
    }

    public class M2DownCmd_BRK_OFF : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_SENS_ON : M2UpFullCmd
    {
        public M2UpCmd_SENS_ON() { CmdData[0] = 0x23; }
    }

    public class M2DownCmd_SENS_ON : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_SENS_OFF : M2UpFullCmd
    {
        public M2UpCmd_SENS_OFF() { CmdData[0] = 0x24; }
    }

    public class M2DownCmd_SENS_OFF : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_HOLD : M2UpFullCmd
    {
        public M2UpCmd_HOLD() { CmdData[0] = 0x25; }
    }

    public class M2DownCmd_HOLD : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_LTMOD_ON : M2UpFullCmd
    {
        public M2UpCmd_LTMOD_ON() { CmdData[0] = 0x28; }
    }

    public class M2DownCmd_LTMOD_ON : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_LTMOD_OFF : M2UpFullCmd
    {
        public M2UpCmd_LTMOD_OFF() { CmdData[0] = 0x29; }
    }

    public class M2DownCmd_LTMOD_OFF : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_SMON : M2UpFullCmd
    {
        public M2UpCmd_SMON() { CmdData[0] = 0x30; }
    }

    public class M2DownCmd_SMON : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_SV_ON : M2UpFullCmd
    {
        public M2UpCmd_SV_ON() { CmdData[0] = 0x31; }
    }

    public class M2DownCmd_SV_ON : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_SV_OFF : M2UpFullCmd
    {
        public M2UpCmd_SV_OFF() { CmdData[0] = 0x32; }
        /// <summary>
        /// Names the same byte 12 that the inherited SMON_1_2 also reads and writes.
        /// </summary>
        public byte SEL_MON12 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2DownCmd_SV_OFF : M2Cmd
    {
        public byte SEL_MON12 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_INTERPOLATE : M2UpFullCmd
    {
        public M2UpCmd_INTERPOLATE() { CmdData[0] = 0x34; }
    }

    public class M2DownCmd_INTERPOLATE : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_POSING : M2UpFullCmd
    {
        public M2UpCmd_POSING() { CmdData[0] = 0x35; }
    }

    public class M2DownCmd_POSING : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_FEED : M2UpFullCmd
    {
        public M2UpCmd_FEED() { CmdData[0] = 0x36; }
    }

    public class M2DownCmd_FEED : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_LATCH : M2UpFullCmd
    {
        public M2UpCmd_LATCH() { CmdData[0] = 0x38; }
    }

    public class M2DownCmd_LATCH : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_EX_POSING : M2UpFullCmd
    {
        public M2UpCmd_EX_POSING() { CmdData[0] = 0x39; }
    }

    public class M2DownCmd_EX_POSING : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_ZRET : M2UpFullCmd
    {
        public M2UpCmd_ZRET() { CmdData[0] = 0x3A; }
    }

    public class M2DownCmd_ZRET : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_VELCTRL : M2UpFullCmd
    {
        public M2UpCmd_VELCTRL() { CmdData[0] = 0x3C; }
    }

    public class M2DownCmd_VELCTRL : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_TRQCTRL : M2UpFullCmd
    {
        public M2UpCmd_TRQCTRL() { CmdData[0] = 0x3D; }
    }

    public class M2DownCmd_TRQCTRL : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    public class M2UpCmd_SVCTRL : M2UpFullCmd
    {
        public M2UpCmd_SVCTRL() { CmdData[0] = 0x3F; }
    }

    public class M2DownCmd_SVCTRL : M2Cmd
    {
        public byte SMON_1_2 { get { return CmdData[12]; } set { CmdData[12] = value; } }
    }

    /// <summary>
    /// Sub-command frames use the same header offsets; their constructors write BUS_SUBCMD codes
    /// into byte 0.
    /// </summary>
    public class M2UpSubcmd_NOP : M2Cmd
    {
        public M2UpSubcmd_NOP() { CmdData[0] = 0x00; }
    }

    public class M2UpSubcmd_PRM_RD : M2Cmd
    {
        public M2UpSubcmd_PRM_RD() { CmdData[0] = 0x01; }
        /// <summary>
        /// No, Length and Value mirror ID, Size and Value of the main PRM_RD frame at bytes 4–5, 6
        /// and 7–10.
        /// </summary>
        public ushort No { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Length { get { return CmdData[6]; } set { CmdData[6] = value; } }
        public uint Value { get { return (uint)GetInt32(7); } set { SetInt32(7, (int)value); } }
    }

    public class M2DownSubcmd_PRM_RD : M2Cmd
    {
        public ushort No { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Length { get { return CmdData[6]; } set { CmdData[6] = value; } }
    }

    public class M2UpSubcmd_PRM_WR : M2Cmd
    {
        public M2UpSubcmd_PRM_WR() { CmdData[0] = 0x02; }
        public ushort No { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Length { get { return CmdData[6]; } set { CmdData[6] = value; } }
        public uint Value { get { return (uint)GetInt32(7); } set { SetInt32(7, (int)value); } }
    }

    public class M2DownSubcmd_PRM_WR : M2Cmd
    {
        public ushort No { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Length { get { return CmdData[6]; } set { CmdData[6] = value; } }
        public uint Value { get { return (uint)GetInt32(7); } set { SetInt32(7, (int)value); } }
    }

    public class M2UpSubcmd_ALM_RD : M2Cmd
    {
        public M2UpSubcmd_ALM_RD() { CmdData[0] = 0x05; }
        /// <summary>
        /// SubStatus aliases bytes 2–3, the same word as the inherited Status.
        /// </summary>
        public ushort SubStatus { get { return GetUInt16(2); } set { SetUInt16(2, value); } }
        public byte AlarmReadMode { get { return CmdData[4]; } set { CmdData[4] = value; } }
        public byte AlarmIndex { get { return CmdData[5]; } set { CmdData[5] = value; } }
        /// <summary>
        /// AlarmNum at bytes 6–7 follows the read mode at 4 and the index at 5.
        /// </summary>
        public ushort AlarmNum { get { return GetUInt16(6); } set { SetUInt16(6, value); } }
    }

    public class M2DownSubcmd_ALM_RD : M2Cmd
    {
        public byte AlarmReadMode { get { return CmdData[4]; } set { CmdData[4] = value; } }
        public byte AlarmIndex { get { return CmdData[5]; } set { CmdData[5] = value; } }
    }

    public class M2UpSubcmd_PPRM_WR : M2Cmd
    {
        public M2UpSubcmd_PPRM_WR() { CmdData[0] = 0x1C; }
        public ushort No { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Length { get { return CmdData[6]; } set { CmdData[6] = value; } }
        public uint Value { get { return (uint)GetInt32(7); } set { SetInt32(7, (int)value); } }
    }

    public class M2DownSubcmd_PPRM_WR : M2Cmd
    {
        public ushort No { get { return GetUInt16(4); } set { SetUInt16(4, value); } }
        public byte Length { get { return CmdData[6]; } set { CmdData[6] = value; } }
        public uint Value { get { return (uint)GetInt32(7); } set { SetInt32(7, (int)value); } }
    }

    public class M2UpSubcmd_LTMOD_ON : M2Cmd
    {
        public M2UpSubcmd_LTMOD_ON() { CmdData[0] = 0x28; }
        public byte SEL_MON34 { get { return CmdData[4]; } set { CmdData[4] = value; } }
        /// <summary>
        /// MONITOR3 at bytes 5–8 and MONITOR4 at 9–12 follow the SEL_MON34 byte at 4.
        /// </summary>
        public int MONITOR3 { get { return GetInt32(5); } set { SetInt32(5, value); } }
        public int MONITOR4 { get { return GetInt32(9); } set { SetInt32(9, value); } }
    }

    public class M2DownSubcmd_LTMOD_ON : M2Cmd
    {
        public byte SEL_MON34 { get { return CmdData[4]; } set { CmdData[4] = value; } }
    }

    public class M2UpSubcmd_LTMOD_OFF : M2Cmd
    {
        public M2UpSubcmd_LTMOD_OFF() { CmdData[0] = 0x29; }
        public byte SEL_MON34 { get { return CmdData[4]; } set { CmdData[4] = value; } }
        public int MONITOR3 { get { return GetInt32(5); } set { SetInt32(5, value); } }
        public int MONITOR4 { get { return GetInt32(9); } set { SetInt32(9, value); } }
    }

    public class M2DownSubcmd_LTMOD_OFF : M2Cmd
    {
        public byte SEL_MON34 { get { return CmdData[4]; } set { CmdData[4] = value; } }
    }

    public class M2UpSubcmd_SMON : M2Cmd
    {
        public M2UpSubcmd_SMON() { CmdData[0] = 0x30; }
        public byte SEL_MON34 { get { return CmdData[4]; } set { CmdData[4] = value; } }
        public int MONITOR3 { get { return GetInt32(5); } set { SetInt32(5, value); } }
        /// <summary>
        /// Reuses the LTMOD sub-command layout: selection at byte 4, monitors across bytes 5–12.
        /// </summary>
        public int MONITOR4 { get { return GetInt32(9); } set { SetInt32(9, value); } }
    }

    public class M2DownSubcmd_SMON : M2Cmd
    {
        /// <summary>
        /// Only the selection byte is exposed for the down frame.
        /// </summary>
        public byte SEL_MON34 { get { return CmdData[4]; } set { CmdData[4] = value; } }
    }
}
