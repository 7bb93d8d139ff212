/*
 * Simulates one servo station on a command bus: it takes a down package from the master and
 * returns the reply bytes the station would send back. ProcessMIIServoCmd is the entry point. A
 * first data byte of 52 feeds a position into the encoder and the axis and returns null. Otherwise
 * CmdType 0 goes to main-command handling and any other value to sub-command handling. Each
 * handler stores the received command in a field, then a per-command builder fills a typed reply
 * from mainStatus or subStatus, clones the stored command into its typed down form to echo fields,
 * and appends the reply's bytes. Shared state is the status objects, the value array of parameter
 * slots, and EncoderValue, which the position monitor reports.
 */
using System;
using System.Collections.Generic;

namespace Simulator
{
    public class MIIServo
    {
        public byte ServoID { get; private set; }
        public int AxisIndex { get; private set; }
        /// <summary>
        /// Number of encoder bits. SetEncoderValue divides the count by 2^EncoderDigit, so with the
        /// default of 16 a count of 65536 is one revolution. Because the setter is public, a change
        /// takes effect on the next SetEncoderValue call.
        /// </summary>
        public byte EncoderDigit { get; set; }
        /// <summary>
        /// Running 64-bit encoder count. Only SetEncoderValue changes it, and GetMonitor reports
        /// it, truncated to int, for the absolute-position monitor.
        /// </summary>
        public long EncoderValue { get; private set; }

        /// <summary>
        /// Shared axis object. Alarm, Enable and Zero are read from it into mainStatus, Enable is
        /// set on servo-on, and it receives the command-pulse difference from SetEncoderValue.
        /// </summary>
        private Axis servoAxis;
        /// <summary>
        /// Last main command code, taken from the first data byte, or set to CMD_INTERPOLATE by the
        /// position path in ProcessMIIServoCmd.
        /// </summary>
        private BUS_CMD sendMainCmd = BUS_CMD.CMD_INVALID;
        /// <summary>
        /// The main command being answered. Every builder that echoes request fields clones this
        /// object, so ProcessMIIMaincmd assigns it before it dispatches to a builder.
        /// </summary>
        private M2Cmd curMainCmd = null;

        private BUS_SUBCMD sendSubcmd = BUS_SUBCMD.SUBCMD_INVALID;
        /// <summary>
        /// The sub command being answered. It plays the same role for the sub builders as
        /// curMainCmd does for the main ones.
        /// </summary>
        private M2Cmd curSubCmd = null;
        
        /// <summary>
        /// Selector used to fill the monitor fields of the full replies. Its low nibble picks one
        /// monitor, so 0x23 &amp; 0x0f gives 3. The shown code never reassigns it, so the selector
        /// carried by a request is only echoed back.
        /// </summary>
        private byte MonitorSelector1_2 = 35; // 0x23
        /// <summary>
        /// Its Status is packed into every main reply, and its ALM flag decides the alarm byte in
        /// GetMainAlm.
        /// </summary>
        public MIIMainStatus mainStatus = new MIIMainStatus();
        /// <summary>
        /// Its Status is packed into every sub reply, including the NOP reply used for unknown sub
        /// commands.
        /// </summary>
        public MIISubStatus subStatus = new MIISubStatus();
        public MIIIOMonitor ioMonitor = new MIIIOMonitor();
        /// <summary>
        /// Parameter slots shared by the sub PPRM_WR and PRM_RD builders. Slot 0 holds parameter 0,
        /// slot 1 parameter 6, slot 2 parameter 3 and slot 3 parameter 4. Slot 4 is the catch-all
        /// for every other parameter number.
        /// </summary>
        public UInt32[] value = new UInt32[5] { 1, 0xf, 0x10, 100, 0};

        /// <summary>
        /// The axis must be non-null, because its Address is read here and it is used by later
        /// commands. id and index are stored unchanged.
        /// </summary>
        public MIIServo(Axis axis, byte id, int index)
        {
            // Assigned first because the PPR computation just below raises 2 to this power.
            this.EncoderDigit = 16;
            this.ServoID = id;
            this.servoAxis = axis;
            this.AxisIndex = index;
            if (servoAxis.Address < 0x80 && servoAxis.Address > 0x8f)
            {
                this.servoAxis.EncoderPPR = (int)Math.Pow(2, this.EncoderDigit);
            }
            // Runs last, so the ready flags are set once all fields are in place.
            this.Initialize();
        }

        /// <summary>
        /// Marks both the main and sub command channels as ready. No shown code clears these flags
        /// again, so every reply reports ready.
        /// </summary>
        private void Initialize()
        {
            this.mainStatus.CMDRDY = true;
            this.subStatus.SubCmdRdy = true;
        }

        /// <summary>
        /// Moves the encoder to a new 32-bit reading and then hands the axis the command-pulse
        /// difference, scaled by 128, between the encoder-derived position and the axis's current
        /// CommandPulse.
        /// </summary>
        private void SetEncoderValue(int value)
        {
            // (int) keeps the low 32 bits as a signed value, so EncoderValue minus diff is a
            // multiple of 2^32. The high part is therefore kept and the low part replaced by
            // value. For example, with EncoderValue 4294967301 diff is 5, and value 10 gives
            // 4294967306.
            int diff = (int)EncoderValue;
            this.EncoderValue += (value-diff);
            // Counts are turned into revolutions, then into command pulses, then into 1/128 pulse
            // units. With 16 encoder bits, a count of 65536 is one revolution, so if CommandPPR
            // were 10000 this gives 1,280,000.
            Int64 value1 = (Int64)((this.EncoderValue / Math.Pow(2, this.EncoderDigit)) * servoAxis.CommandPPR * 128);
            // The axis's current command position in the same 1/128 units, so that only the change
            // is passed on.
            Int64 value2 = this.servoAxis.CommandPulse * 128L;
            // The axis receives the difference and not an absolute value. If value1 is 1,280,000
            // and CommandPulse is 9000 (1,152,000), it gets 128,000.
            this.servoAxis.SetCommandPulse128((int)(value1-value2));
        }

        /// <summary>
        /// Entry point for one down package. The result is null for the position path, a possibly
        /// empty list for main commands, and a list that is never left empty by the dispatch itself
        /// for sub commands.
        /// </summary>
        public unsafe IEnumerable<byte> ProcessMIIServoCmd(M2DownPackage servocmd)
        {
            // This check comes before the CmdType test, so a first byte of 52 takes this path for
            // both main and sub packages.
            if (servocmd.MIICmd.CmdData[0] == (byte)52)
            {
                this.sendMainCmd = BUS_CMD.CMD_INTERPOLATE;
                fixed (byte* ptr = servocmd.MIICmd.CmdData)
                {
                    // The first four bytes of CmdData, starting at the command byte, are read as
                    // one int in the platform's byte order. The fixed statement pins the array so
                    // that the pointer stays valid during the read.
                    this.SetEncoderValue(*(int*)ptr);
                }
                // No reply bytes are produced, so callers must cope with a null result as well as
                // an empty list.
                return null;
            }
            // CmdType 0 marks a main command, and any other value is handled as a sub command.
            if (servocmd.CmdType == 0)
                return this.ProcessMIIMaincmd(servocmd.MIICmd);
            return this.ProcessMIISubcmd(servocmd.MIICmd);
        }

        private IEnumerable<byte> ProcessMIIMaincmd(M2Cmd maincmd)
        {
            // The first data byte is the command code. It is cast without range checking, so
            // unknown codes fall through the switch below.
            this.sendMainCmd = (BUS_CMD)maincmd.CmdData[0];
            this.curMainCmd = maincmd;

            // 15 is only the initial capacity. Each builder appends its reply's full CmdData.
            List<byte> upcmdbytes = new List<byte>(15);
            // A code with no case here, CMD_INTERPOLATE included, returns an empty list while
            // curMainCmd still holds the received command.
            switch (this.sendMainCmd)
            {
                case BUS_CMD.CMD_NOP:
                    BuildMaincmd_NOP(upcmdbytes);
                    break;
                case BUS_CMD.CMD_PRM_RD:
                    BuildMaincmd_PRM_RD(upcmdbytes);
                    break;
                case BUS_CMD.CMD_PRM_WR:
                    BuildMaincmd_PRM_WR(upcmdbytes);
                    break;
                case BUS_CMD.CMD_ID_RD:
                    BuildMaincmd_ID_RD(upcmdbytes);
                    break;
                case BUS_CMD.CMD_CONFIG:
                    BuildMaincmd_CONFIG(upcmdbytes);
                    break;
                case BUS_CMD.CMD_ALM_RD:
                    BuildMaincmd_ALM_RD(upcmdbytes);
                    break;
                case BUS_CMD.CMD_ALM_CLR:
                    BuildMaincmd_ALM_CLR(upcmdbytes);
                    break;
                case BUS_CMD.CMD_SYNC_SET:
                    BuildMaincmd_SYNC_SET(upcmdbytes);
                    break;
                case BUS_CMD.CMD_CONNECT:
                    BuildMaincmd_CONNECT(upcmdbytes);
                    break;
                case BUS_CMD.CMD_DISCONNECT:
                    BuildMaincmd_DISCONNECT(upcmdbytes);
                    break;
                case BUS_CMD.CMD_PPRM_WR:
                    BuildMaincmd_PPRM_WR(upcmdbytes);
                    break;
                case BUS_CMD.CMD_POS_SET:
                    BuildMaincmd_POS_SET(upcmdbytes);
                    break;
                case BUS_CMD.CMD_BRK_ON:
                    BuildMaincmd_BRK_ON(upcmdbytes);
                    break;
                case BUS_CMD.CMD_BRK_OFF:
                    BuildMaincmd_BRK_OFF(upcmdbytes);
                    break;
                case BUS_CMD.CMD_SENS_ON:
                    BuildMaincmd_SENS_ON(upcmdbytes);
                    break;
                case BUS_CMD.CMD_SENS_OFF:
                    BuildMaincmd_SENS_OFF(upcmdbytes);
                    break;
                case BUS_CMD.CMD_HOLD:
                    BuildMaincmd_HOLD(upcmdbytes);
                    break;
                case BUS_CMD.CMD_LTMOD_ON:
                    BuildMaincmd_LTMOD_ON(upcmdbytes);
                    break;
                case BUS_CMD.CMD_LTMOD_OFF:
                    BuildMaincmd_LTMOD_OFF(upcmdbytes);
                    break;
                case BUS_CMD.CMD_SMON:
                    BuildMaincmd_SMON(upcmdbytes);
                    break;
                case BUS_CMD.CMD_SV_ON:
                    // The axis is enabled and its state copied into mainStatus before the reply is
                    // built, so the reply shows the servo on.
                    this.servoAxis.Enable = true;
                    this.UpdateStatus();
                    BuildMaincmd_SV_ON(upcmdbytes);
                    break;
                case BUS_CMD.CMD_SV_OFF:
                    BuildMaincmd_SV_OFF(upcmdbytes);
                    break;
                case BUS_CMD.CMD_POSING:
                    BuildMaincmd_POSING(upcmdbytes);
                    break;
                case BUS_CMD.CMD_FEED:
                    BuildMaincmd_FEED(upcmdbytes);
                    break;
                case BUS_CMD.CMD_LATCH:
                    BuildMaincmd_LATCH(upcmdbytes);
                    break;
                case BUS_CMD.CMD_EX_POSING:
                    BuildMaincmd_EX_POSING(upcmdbytes);
                    break;
                case BUS_CMD.CMD_ZRET:
                    BuildMaincmd_ZRET(upcmdbytes);
                    break;
                case BUS_CMD.CMD_VELCTRL:
                    BuildMaincmd_VELCTRL(upcmdbytes);
                    break;
                case BUS_CMD.CMD_TRQCTRL:
                    BuildMaincmd_TRQCTRL(upcmdbytes);
                    break;
                case BUS_CMD.CMD_ADJ:
                    BuildMaincmd_ADJ(upcmdbytes);
                    break;
                case BUS_CMD.CMD_SVCTRL:
                    BuildMaincmd_SVCTRL(upcmdbytes);
                    break;
                case BUS_CMD.CMD_SPINDEX:
                    BuildMaincmd_SPINDEX(upcmdbytes);
                    break;
                // The stored command is dropped, so no stale command stays referenced, and an
                // empty reply is returned.
                case BUS_CMD.CMD_INVALID:
                    this.curMainCmd = null;
                    break;
            }
            return upcmdbytes;
        }

        /// <summary>
        /// Same flow as the main handler but for sub commands, using curSubCmd and subStatus.
        /// </summary>
        private IEnumerable<byte> ProcessMIISubcmd(M2Cmd subcmd)
        {
            this.sendSubcmd = (BUS_SUBCMD)subcmd.CmdData[0];
            this.curSubCmd = subcmd;

            List<byte> subupcmd = new List<byte>(15);
            switch (this.sendSubcmd)
            {
                case BUS_SUBCMD.SUBCMD_NOP:
                    this.BuildSubcmd_NOP(subupcmd);
                    break;
                case BUS_SUBCMD.SUBCMD_PRM_RD:
                    this.BuildSubcmd_PRM_RD(subupcmd);
                    break;
                case BUS_SUBCMD.SUBCMD_PRM_WR:
                    this.BuildSubcmd_PRM_WR(subupcmd);
                    break;
                case BUS_SUBCMD.SUBCMD_ALM_RD:
                    this.BuildSubcmd_ALM_RD(subupcmd);
                    break;
                case BUS_SUBCMD.SUBCMD_PPRM_WR:
                    this.BuildSubcmd_PPRM_WR(subupcmd);
                    break;
                case BUS_SUBCMD.SUBCMD_LTMOD_ON:
                    this.BuildSubcmd_LTMOD_ON(subupcmd);
                    break;
                case BUS_SUBCMD.SUBCMD_LTMOD_OFF:
                    this.BuildSubcmd_LTMOD_OFF(subupcmd);
                    break;
                case BUS_SUBCMD.SUBCMD_SMON:
                    this.BuildSubcmd_SMON(subupcmd);
                    break;
                // Unlike the main handler, an unknown sub code still gets a reply, namely the NOP
                // reply carrying the sub status.
                default:
                    this.BuildSubcmd_NOP(subupcmd);
                    break;
            }
            return subupcmd;
        }

        // Set axis status values to MIIMainStatus and MIISubStatus.
        private void UpdateStatus()
        {
            this.mainStatus.ALM = this.servoAxis.Alarm;
            this.mainStatus.SVON = this.servoAxis.Enable;
            this.mainStatus.ZPOINT = this.servoAxis.Zero;
        }

        // GetMainAlm
        private byte GetMainAlm()
        {
            if (this.mainStatus.ALM)
                return 255;
            return 0;
        }

        // DebugError
        private void DebugError(BUS_CMD cmd)
        {
        }

        // It refers to g_sMon.au2Data[][] in gMonData.c.
        private int GetMonitor(byte monitor)
        {
            switch ((BUS_SMONITOR)monitor)
            {
                case BUS_SMONITOR.SMON_PERR:    // P PosErr				(アドレス:80H)
                    return 0;
                case BUS_SMONITOR.SMON_APOS:
                    // Truncation to int keeps only the low 32 bits of the 64-bit encoder count.
                    return (int)(this.EncoderValue);
                case BUS_SMONITOR.SMON_POS:		// Pos
                case BUS_SMONITOR.SMON_MPOS:	// M Pos					(アドレス:84H)
                case BUS_SMONITOR.SMON_LPOS:	// L Pos					(アドレス:88H)
                case BUS_SMONITOR.SMON_TPOS:	// T Pos					(アドレス:8CH)
                case BUS_SMONITOR.SMON_FSPD:	// F SPD					(アドレス:90H)
                case BUS_SMONITOR.SMON_CSPD:	// C SPD					(アドレス:94H)
                case BUS_SMONITOR.SMON_TSPD:	// T SPD					(アドレス:98H)
                case BUS_SMONITOR.SMON_TRQ:		// T TRQ					(アドレス:9CH)
                case BUS_SMONITOR.SMON_LOADMETER:// LoadMeter				(アドレス:A0H)
                case BUS_SMONITOR.SMON_TOTAL:	// Total Pos				(アドレス:A4H)
                default:
                    return 0;
            }
        }

        // BuildUpFullCmd
        private void BuildUpFullCmd(M2UpFullCmd cmd)
        {
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;
            // Low nibble of the selector picks the first monitor. With the value 0x23 this is code
            // 3.
            byte addr = (byte)(MonitorSelector1_2 & 0x0f);
            cmd.Monitor1 = GetMonitor(addr);
            addr = (byte)((MonitorSelector1_2 & 0xf0) << 4);
            cmd.Monitor2 = GetMonitor(addr);
            // The IO monitor word comes straight from ioMonitor. No shown code changes it after
            // construction.
            cmd.IOMonitor = this.ioMonitor.Status;
        }

        // **************************************************
        // MIIモータサイドとのコマンドをシミュレート
        // **************************************************
        
        // BuildMaincmd_NOP
        private void BuildMaincmd_NOP(List<byte> maincmd)
        {
            // Only the alarm and status are sent. No request fields are echoed, so curMainCmd is
            // not read.
            M2UpCmd_NOP cmd = new M2UpCmd_NOP();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_PRM_RD
        private void BuildMaincmd_PRM_RD(List<byte> maincmd)
        {
            M2UpCmd_PRM_RD cmd = new M2UpCmd_PRM_RD();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;

            // When the clone yields null, the method returns before AddRange, so the caller gets
            // an empty reply list.
            M2DownCmd_PRM_RD down = this.curMainCmd.Clone<M2DownCmd_PRM_RD>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_PRM_RD);
                return;
            }
            // Parameter ID and size are echoed from the request. No parameter storage is read for
            // main reads.
            cmd.ID = down.ID;
            cmd.Size = down.Size;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_PRM_WR
        private void BuildMaincmd_PRM_WR(List<byte> maincmd)
        {
            M2UpCmd_PRM_WR cmd = new M2UpCmd_PRM_WR();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;

            M2DownCmd_PRM_WR down = this.curMainCmd.Clone<M2DownCmd_PRM_WR>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_PRM_WR);
                return;
            }
            // The written value is echoed back but not stored, so a later read does not see it.
            cmd.ID = down.ID;
            cmd.Size = down.Size;
            cmd.Value = down.Value;
            maincmd.AddRange(cmd.CmdData);

        }

        // PacketMain_ID_RD
        private void BuildMaincmd_ID_RD(List<byte> maincmd)
        {
            M2UpCmd_ID_RD cmd = new M2UpCmd_ID_RD();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;

            M2DownCmd_ID_RD down = this.curMainCmd.Clone<M2DownCmd_ID_RD>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_ID_RD);
                return;
            }
            cmd.DeviceCode = down.DeviceCode;
            cmd.Offset = down.Offset;
            cmd.Size = down.Size;
            // The four identifier bytes depend on the program-wide servo type. Device code, offset
            // and size are echoed from the request.
            if (Program.lambda.servoType == ServoType.SERVO_TYPE_YASKAWA_7)
            {
                cmd.Id0 = (byte)('S');       // SGDV
                cmd.Id1 = (byte)('G');
                cmd.Id2 = (byte)('D');
                cmd.Id3 = (byte)('V');
            }
            else
            {
                cmd.Id0 = (byte)('W');       // WSLM
                cmd.Id1 = (byte)('S');
                cmd.Id2 = (byte)('L');
                cmd.Id3 = (byte)('M');
            }
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_CONFIG
        private void BuildMaincmd_CONFIG(List<byte> maincmd)
        {
            M2UpCmd_CONFIG cmd = new M2UpCmd_CONFIG();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;

            M2DownCmd_CONFIG down = this.curMainCmd.Clone<M2DownCmd_CONFIG>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_CONFIG);
                return;
            }
            // The configuration mode is echoed, and no simulator state changes.
            cmd.CFG_MODE = down.CFG_MODE;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_ALM_RD
        private void BuildMaincmd_ALM_RD(List<byte> maincmd)
        {
            M2UpCmd_ALM_RD cmd = new M2UpCmd_ALM_RD();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;

            M2DownCmd_ALM_RD down = this.curMainCmd.Clone<M2DownCmd_ALM_RD>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_ALM_RD);
                return;
            }
            cmd.ALARM_RD_MODE = down.ALARM_RD_MODE;
            // A fixed alarm code is returned whatever the state of mainStatus.ALM.
            cmd.ALM_DATA = 0x0550;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_ALM_CLR
        private void BuildMaincmd_ALM_CLR(List<byte> maincmd)
        {
            M2UpCmd_ALM_CLR cmd = new M2UpCmd_ALM_CLR();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;

            M2DownCmd_ALM_CLR down = this.curMainCmd.Clone<M2DownCmd_ALM_CLR>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_ALM_CLR);
                return;
            }
            // The clear mode is echoed, but mainStatus.ALM and the axis alarm are left as they
            // are, so GetMainAlm is unchanged.
            cmd.ClearMode = down.ClearMode;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_SYNC_SET
        private void BuildMaincmd_SYNC_SET(List<byte> maincmd)
        {
            M2UpCmd_SYNC_SET cmd = new M2UpCmd_SYNC_SET();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_CONNECT
        private void BuildMaincmd_CONNECT(List<byte> maincmd)
        {
            M2UpCmd_CONNECT cmd = new M2UpCmd_CONNECT();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;

            M2DownCmd_CONNECT down = this.curMainCmd.Clone<M2DownCmd_CONNECT>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_CONNECT);
                return;
            }
            // Version, mode and cycle time are echoed. Nothing is stored, so later replies do not
            // depend on them.
            cmd.Ver = down.Ver;
            cmd.CmdMode = down.CmdMode;
            cmd.CmdTime = down.CmdTime;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_DISCONNECT
        private void BuildMaincmd_DISCONNECT(List<byte> maincmd)
        {
            M2UpCmd_DISCONNECT cmd = new M2UpCmd_DISCONNECT();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_PPRM_WR
        private void BuildMaincmd_PPRM_WR(List<byte> maincmd)
        {
            M2UpCmd_PPRM_WR cmd = new M2UpCmd_PPRM_WR();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;

            M2DownCmd_PPRM_WR down = this.curMainCmd.Clone<M2DownCmd_PPRM_WR>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_PRM_WR);
                return;
            }
            // As with PRM_WR, the value is echoed only. The value slots are filled only by the sub
            // PPRM_WR.
            cmd.ID = down.ID;
            cmd.Size = down.Size;
            cmd.Value = down.Value;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_POS_SET
        private void BuildMaincmd_POS_SET(List<byte> maincmd)
        {
            M2UpCmd_POS_SET cmd = new M2UpCmd_POS_SET();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;

            M2DownCmd_POS_SET down = this.curMainCmd.Clone<M2DownCmd_POS_SET>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_POS_SET);
                return;
            }
            // Both the position subcommand and the data are echoed, but EncoderValue and the axis
            // are not changed.
            cmd.PS_SUBCMD = down.PS_SUBCMD;
            cmd.POS_DATA = down.POS_DATA;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_BRK_ON
        private void BuildMaincmd_BRK_ON(List<byte> maincmd)
        {
            M2UpCmd_BRK_ON cmd = new M2UpCmd_BRK_ON();
            // Status and monitors are filled before the request is cloned, so if the clone yields
            // null the reply object is built but never appended.
            this.BuildUpFullCmd(cmd);

            M2DownCmd_BRK_ON down = this.curMainCmd.Clone<M2DownCmd_BRK_ON>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SENS_ON);
                return;
            }
            // The reply echoes the requested monitor selector, while the monitor values come from
            // MonitorSelector1_2.
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_BRK_OFF
        private void BuildMaincmd_BRK_OFF(List<byte> maincmd)
        {
            M2UpCmd_BRK_OFF cmd = new M2UpCmd_BRK_OFF();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_BRK_OFF down = this.curMainCmd.Clone<M2DownCmd_BRK_OFF>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SENS_ON);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_SENS_ON
        private void BuildMaincmd_SENS_ON(List<byte> maincmd)
        {
            M2UpCmd_SENS_ON cmd = new M2UpCmd_SENS_ON();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_SENS_ON down = this.curMainCmd.Clone<M2DownCmd_SENS_ON>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SENS_ON);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_SENS_OFF
        private void BuildMaincmd_SENS_OFF(List<byte> maincmd)
        {
            M2UpCmd_SENS_OFF cmd = new M2UpCmd_SENS_OFF();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_SENS_OFF down = this.curMainCmd.Clone<M2DownCmd_SENS_OFF>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SENS_ON);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_HOLD
        private void BuildMaincmd_HOLD(List<byte> maincmd)
        {
            M2UpCmd_HOLD cmd = new M2UpCmd_HOLD();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_HOLD down = this.curMainCmd.Clone<M2DownCmd_HOLD>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_HOLD);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_LTMOD_ON
        private void BuildMaincmd_LTMOD_ON(List<byte> maincmd)
        {
            M2UpCmd_LTMOD_ON cmd = new M2UpCmd_LTMOD_ON();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_LTMOD_ON down = this.curMainCmd.Clone<M2DownCmd_LTMOD_ON>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_HOLD);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_LTMOD_OFF
        private void BuildMaincmd_LTMOD_OFF(List<byte> maincmd)
        {
            M2UpCmd_LTMOD_OFF cmd = new M2UpCmd_LTMOD_OFF();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_LTMOD_OFF down = this.curMainCmd.Clone<M2DownCmd_LTMOD_OFF>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_HOLD);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_SMON
        private void BuildMaincmd_SMON(List<byte> maincmd)
        {
            M2UpCmd_SMON cmd = new M2UpCmd_SMON();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_SMON down = this.curMainCmd.Clone<M2DownCmd_SMON>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SMON);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_SV_ON
        private void BuildMaincmd_SV_ON(List<byte> maincmd)
        {
            M2UpCmd_SV_ON cmd = new M2UpCmd_SV_ON();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_SV_ON down = this.curMainCmd.Clone<M2DownCmd_SV_ON>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SV_ON);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_SV_OFF
        private void BuildMaincmd_SV_OFF(List<byte> maincmd)
        {
            M2UpCmd_SV_OFF cmd = new M2UpCmd_SV_OFF();
            // SVON is cleared before BuildUpFullCmd packs mainStatus.Status, so this reply already
            // shows servo off. servoAxis.Enable is not touched, so a later UpdateStatus would copy
            // the axis value back.
            this.mainStatus.SVON = false;
            this.BuildUpFullCmd(cmd);

            M2DownCmd_SV_OFF down = this.curMainCmd.Clone<M2DownCmd_SV_OFF>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SV_OFF);
                return;
            }
            cmd.SEL_MON12 = down.SEL_MON12;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_INTERPOLATE
        private void BuildMaincmd_INTERPOLATE(List<byte> maincmd)
        {
            M2UpCmd_INTERPOLATE cmd = new M2UpCmd_INTERPOLATE();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_INTERPOLATE down = this.curMainCmd.Clone<M2DownCmd_INTERPOLATE>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SV_OFF);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_POSING
        private void BuildMaincmd_POSING(List<byte> maincmd)
        {
            M2UpCmd_POSING cmd = new M2UpCmd_POSING();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_POSING down = this.curMainCmd.Clone<M2DownCmd_POSING>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SV_OFF);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_FEED
        private void BuildMaincmd_FEED(List<byte> maincmd)
        {
            M2UpCmd_FEED cmd = new M2UpCmd_FEED();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_FEED down = this.curMainCmd.Clone<M2DownCmd_FEED>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SV_OFF);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_LATCH
        private void BuildMaincmd_LATCH(List<byte> maincmd)
        {
            M2UpCmd_LATCH cmd = new M2UpCmd_LATCH();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_LATCH down = this.curMainCmd.Clone<M2DownCmd_LATCH>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SV_OFF);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_EX_POSING
        private void BuildMaincmd_EX_POSING(List<byte> maincmd)
        {
            M2UpCmd_EX_POSING cmd = new M2UpCmd_EX_POSING();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_EX_POSING down = this.curMainCmd.Clone<M2DownCmd_EX_POSING>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SV_OFF);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_ZRET
        private void BuildMaincmd_ZRET(List<byte> maincmd)
        {
            M2UpCmd_ZRET cmd = new M2UpCmd_ZRET();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_ZRET down = this.curMainCmd.Clone<M2DownCmd_ZRET>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SV_OFF);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_VELCTRL
        private void BuildMaincmd_VELCTRL(List<byte> maincmd)
        {
            M2UpCmd_VELCTRL cmd = new M2UpCmd_VELCTRL();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_VELCTRL down = this.curMainCmd.Clone<M2DownCmd_VELCTRL>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SV_OFF);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }
        // PacketMain_TRQCTRL
        private void BuildMaincmd_TRQCTRL(List<byte> maincmd)
        {
            M2UpCmd_TRQCTRL cmd = new M2UpCmd_TRQCTRL();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_TRQCTRL down = this.curMainCmd.Clone<M2DownCmd_TRQCTRL>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SV_OFF);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_ADJ
        private void BuildMaincmd_ADJ(List<byte> maincmd)
        {
            M2UpCmd_ADJ cmd = new M2UpCmd_ADJ();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;

            M2DownCmd_ADJ down = this.curMainCmd.Clone<M2DownCmd_ADJ>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_ADJ);
                return;
            }
            cmd.AdjCmd = down.AdjCmd;
            cmd.Address = down.Address;
            cmd.Size = down.Size;
            // The five adjustment data bytes are copied one by one. Both objects must expose at
            // least five entries, or indexing throws.
            cmd.AdjData[0] = down.AdjData[0];
            cmd.AdjData[1] = down.AdjData[1];
            cmd.AdjData[2] = down.AdjData[2];
            cmd.AdjData[3] = down.AdjData[3];
            cmd.AdjData[4] = down.AdjData[4];
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_SVCTRL
        private void BuildMaincmd_SVCTRL(List<byte> maincmd)
        {
            M2UpCmd_SVCTRL cmd = new M2UpCmd_SVCTRL();
            this.BuildUpFullCmd(cmd);

            M2DownCmd_SVCTRL down = this.curMainCmd.Clone<M2DownCmd_SVCTRL>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_SV_OFF);
                return;
            }
            cmd.SMON_1_2 = down.SMON_1_2;
            maincmd.AddRange(cmd.CmdData);
        }

        // PacketMain_SPINDEX
        private void BuildMaincmd_SPINDEX(List<byte> maincmd)
        {
            M2UpCmd_SPINDEX cmd = new M2UpCmd_SPINDEX();
            cmd.Alarm = GetMainAlm();
            cmd.Status = this.mainStatus.Status;
            // Sends only the alarm and status. No request fields are echoed.
            maincmd.AddRange(cmd.CmdData);
        }

        // ***************************************
        // サブコマンド
        // ***************************************
        // PacketSub_NOP
        private void BuildSubcmd_NOP(List<byte> subcmd)
        {
            // Serves both NOP and every unknown sub command, and carries only subStatus.Status.
            M2UpSubcmd_NOP cmd = new M2UpSubcmd_NOP();
            cmd.Status = this.subStatus.Status;
            subcmd.AddRange(cmd.CmdData);
        }

        // PacketSub_PRM_RD
        private void BuildSubcmd_PRM_RD(List<byte> subcmd)
        {
            M2UpSubcmd_PRM_RD cmd = new M2UpSubcmd_PRM_RD();
            cmd.Status = this.subStatus.Status;

            M2DownSubcmd_PRM_RD down = this.curSubCmd.Clone<M2DownSubcmd_PRM_RD>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_PRM_RD);
                return;
            }
            // Number and length are echoed. The returned value comes from the slot table, not from
            // the request.
            cmd.No = down.No;
            cmd.Length = down.Length;

            // The slot chosen depends on the servo type. For the first type parameters 0 and 6 are
            // served, for any other type 3 and 4, and all other numbers read slot 4. For example,
            // with the other type parameter 6 reads value[4], not value[1].
            if (Program.lambda.servoType == ServoType.SERVO_TYPE_YASKAWA_7)
            {
                switch (cmd.No)
                {
                    case 0:
                        cmd.Value = this.value[0];       // PrmIsPPRMGainOne
                        break;
                    case 6:
                        cmd.Value = this.value[1];       // MIISVPRM_TREF_MODE
                        break;
                    default:
                        cmd.Value = this.value[4];
                        break;
                }
            }
            else
            {
                switch (cmd.No)
                {
                    case 3:
                        cmd.Value = this.value[2];
                        break;
                    case 4:
                        cmd.Value = this.value[3];
                        break;
                    default:
                        cmd.Value = this.value[4];
                        break;
                }
            }
            subcmd.AddRange(cmd.CmdData);
        }

        // PacketSub_PRM_WR
        private void BuildSubcmd_PRM_WR(List<byte> subcmd)
        {
            M2UpSubcmd_PRM_WR cmd = new M2UpSubcmd_PRM_WR();
            cmd.Status = this.subStatus.Status;

            M2DownSubcmd_PRM_WR down = this.curSubCmd.Clone<M2DownSubcmd_PRM_WR>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_PRM_RD);
                return;
            }
            cmd.No = down.No;
            cmd.Length = down.Length;
            // Unlike PPRM_WR, the value is only echoed and not written to a slot, so a following
            // PRM_RD returns the old slot value.
            cmd.Value = down.Value;
            subcmd.AddRange(cmd.CmdData);
        }

        // PacketSub_ALM_RD
        private void BuildSubcmd_ALM_RD(List<byte> subcmd)
        {
            M2UpSubcmd_ALM_RD cmd = new M2UpSubcmd_ALM_RD();
            cmd.SubStatus = this.subStatus.Status;

            M2DownSubcmd_ALM_RD down = this.curSubCmd.Clone<M2DownSubcmd_ALM_RD>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_ALM_RD);
                return;
            }
            cmd.AlarmReadMode = down.AlarmReadMode;
            cmd.AlarmIndex = down.AlarmIndex;
            // A fixed alarm number is sent whatever the alarm state. The read mode and index are
            // echoed.
            cmd.AlarmNum = 0x0550;
            subcmd.AddRange(cmd.CmdData);
        }

        // PacketSub_PPRM_WR
        private void BuildSubcmd_PPRM_WR(List<byte> subcmd)
        {
            M2UpSubcmd_PPRM_WR cmd = new M2UpSubcmd_PPRM_WR();
            cmd.Status = this.subStatus.Status;

            M2DownSubcmd_PPRM_WR down = this.curSubCmd.Clone<M2DownSubcmd_PPRM_WR>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_PPRM_WR);
                return;
            }
            cmd.No = down.No;
            cmd.Length = down.Length;
            cmd.Value = down.Value;

            // Slots are chosen by parameter number alone, whatever the servo type. For example,
            // writing 7 to parameter 6 sets value[1], which PRM_RD returns only for the first
            // servo type.
            switch (cmd.No)
            {
                case 0:
                    this.value[0] = down.Value;
                    break;
                case 6:
                    this.value[1] = down.Value;
                    break;
                case 3:
                    this.value[2] = down.Value;
                    break;
                case 4:
                    this.value[3] = down.Value;
                    break;
                default:
                    // Every unmatched number shares slot 4. Writing 9 to parameter 12 makes a
                    // later read of parameter 20 return 9.
                    this.value[4] = down.Value;
                    break;
            }


            subcmd.AddRange(cmd.CmdData);
        }

        // PacketSub_LTMOD_ON
        private void BuildSubcmd_LTMOD_ON(List<byte> subcmd)
        {
            M2UpSubcmd_LTMOD_ON cmd = new M2UpSubcmd_LTMOD_ON();
            cmd.Status = this.subStatus.Status;

            M2DownSubcmd_LTMOD_ON down = this.curSubCmd.Clone<M2DownSubcmd_LTMOD_ON>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_LTMOD_ON);
                return;
            }
            // The requested selector for monitors 3 and 4 is echoed, while the values are taken
            // with MonitorSelector1_2, just as monitors 1 and 2 are in BuildUpFullCmd.
            cmd.SEL_MON34 = down.SEL_MON34;
            byte addr = (byte)(MonitorSelector1_2 & 0x0f);
            cmd.MONITOR3 = GetMonitor(addr);
            addr = (byte)((MonitorSelector1_2 & 0xf0) << 4);
            cmd.MONITOR4 = GetMonitor(addr);
            subcmd.AddRange(cmd.CmdData);

        }

        // PacketSub_LTMOD_OFF
        private void BuildSubcmd_LTMOD_OFF(List<byte> subcmd)
        {
            M2UpSubcmd_LTMOD_OFF cmd = new M2UpSubcmd_LTMOD_OFF();
            cmd.Status = this.subStatus.Status;

            M2DownSubcmd_LTMOD_OFF down = this.curSubCmd.Clone<M2DownSubcmd_LTMOD_OFF>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_LTMOD_ON);
                return;
            }
            // Same monitor filling as LTMOD_ON. No latch state is kept between the two commands.
            cmd.SEL_MON34 = down.SEL_MON34;
            byte addr = (byte)(MonitorSelector1_2 & 0x0f);
            cmd.MONITOR3 = GetMonitor(addr);
            addr = (byte)((MonitorSelector1_2 & 0xf0) << 4);
            cmd.MONITOR4 = GetMonitor(addr);
            subcmd.AddRange(cmd.CmdData);
        }

        // PacketSub_SMON
        private void BuildSubcmd_SMON(List<byte> subcmd)
        {
            M2UpSubcmd_SMON cmd = new M2UpSubcmd_SMON();
            cmd.Status = this.subStatus.Status;

            M2DownSubcmd_SMON down = this.curSubCmd.Clone<M2DownSubcmd_SMON>();
            if (down == null)
            {
                this.DebugError(BUS_CMD.CMD_LTMOD_ON);
                return;
            }
            // Same reply layout as the latch builders: the selector is echoed and the monitor
            // values come from the fixed field.
            cmd.SEL_MON34 = down.SEL_MON34;
            byte addr = (byte)(MonitorSelector1_2 & 0x0f);
            cmd.MONITOR3 = GetMonitor(addr);
            addr = (byte)((MonitorSelector1_2 & 0xf0) << 4);
            cmd.MONITOR4 = GetMonitor(addr);
            subcmd.AddRange(cmd.CmdData);

        }
    }
}
