/*
 * Simulates a multi-axis motion controller for several named models, answering the host's down
 * packages and sending up packages each control period. The constructor picks map strings,
 * port-mapping tables and array sizes from the model name. ProcessDownPackage queues pulse
 * packages in m_PulseQueue and MII commands in m_MIIQueue, and routes app-info commands to the
 * latch, encoder-read, port-protect, cycle and bus-servo handlers. OnControlPeriod drains those
 * queues and sends status, input-map, feedback, latch and encoder replies through UpPort. The last
 * input and output map packages are shared state: latch detection reads port values from them, and
 * port-protect rules patch the stored output map while the up port is down. ProcessConfigAxeInfo
 * and ProcessRecordAxeInfo load axis settings from the axis config XML and save them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using AxisConfigLibrary;

namespace Simulator
{
    /// <summary>
    /// Handlers index Axes up to 16 entries (24 for LDM3) and read InPorts/OutPorts at fixed
    /// offsets, so the constructor counts must be at least that large for the model in use.
    /// </summary>
    internal class Lambda : ControllerSimulator
    {
        /// <summary>
        /// Size of FollowOnOff; OnReceive_DCMD_OUTMAP fills it from one out-map byte for LDNE-04.
        /// </summary>
        private const int FollowEnablePorts = 8;
        // LDM3 联动从轴< 24
        private const int FollowStatusPorts = 24;
        /// <summary>
        /// Size of ExInPorts.
        /// </summary>
        private const int ExInPortNum = 8;
        /// <summary>
        /// Size of both ExOutPorts1 and ExOutPorts2.
        /// </summary>
        private const int ExOutPortNum = 8;

        /// <summary>
        /// Logical input states. Bit i of the input-map word carries InPorts[i], and follow rules
        /// in ProcessDoPortProtect read them by index.
        /// </summary>
        public bool[] InPorts;
        /// <summary>
        /// Output states. Out-map bytes 13, 17 and 18 set them, and port-protect rules rewrite them
        /// while the up port is disconnected.
        /// </summary>
        public bool[] OutPorts;
        /// <summary>
        /// Maps an input config number from a port-protect package to an InPorts index; built only
        /// for LD5M, LDNE and LD21B.
        /// </summary>
        private Dictionary<byte, byte> ConfigNum2IndexInPorts;
        /// <summary>
        /// Maps an output config number to an OutPorts index. ProcessConfigPortProtect also uses
        /// each key to find that output's byte pair in the package.
        /// </summary>
        private Dictionary<byte, byte> ConfigNum2IndexOutPorts;
        /// <summary>
        /// Set by ProcessConfigAxeInfo; while it is null, ProcessRecordAxeInfo writes nothing.
        /// </summary>
        private AxisConfigLibrary.AxisConfigXML axisConfigXML;

        /// <summary>
        /// One protect rule per output port. It is created only for LD5M, LD21B and LDNE; for other
        /// models it stays null and both port-protect methods return false.
        /// </summary>
        public ConfigPortProtect[] Config;
        public bool[] ExInPorts;
        public bool[] ExOutPorts1;
        public bool[] ExOutPorts2;
        /// <summary>
        /// One hold flag per axis, decoded from out-map bytes and echoed back in the input map for
        /// the models that carry them.
        /// </summary>
        public bool[] HoldPorts;
        public Axis[] Axes;
        /// <summary>
        /// Null when the constructor gets zero hand wheels; Transmit_UCMD_INMAP reads element 0.
        /// </summary>
        public HandWheel[] HandWheels;
        /// <summary>
        /// Element 0 is refreshed from the ushort at out-map offset 8.
        /// </summary>
        public int[] AVCs;
        /// <summary>
        /// Last accepted control period, set by the PHX cycle package or derived from the init
        /// package.
        /// </summary>
        public int CYCLEs;
        /// <summary>
        /// Servo count from the last init package; each new PulsePackage receives it.
        /// </summary>
        public int ActNum_OfAxis;
        /// <summary>
        /// Counts UpPort.Write calls that returned false in OnControlPeriod.
        /// </summary>
        public uint NumofLosingMessage;

        /// <summary>
        /// Last input map built in OnControlPeriod; latch setup and CheckLatch read input port
        /// values from it.
        /// </summary>
        private byte[] lastInMapPackage;
        /// <summary>
        /// Holds a reference to the last out map received, not a copy. ProcessUpdateLastOutmap
        /// patches it in place, and latch code reads output port values from it.
        /// </summary>
        private byte[] lastOutMapPackage;

        //NE Series
        public bool[] FollowOnOff;
        /// <summary>
        /// 24 follow-status flags, packed into input-map bytes 24 to 26 for LDNE-04.
        /// </summary>
        public bool[] FollowStatu;

        /// <summary>
        /// Incremented once per period before feedback is built, so the first feedback package
        /// carries 1.
        /// </summary>
        private uint m_PeriodCount;
        /// <summary>
        /// Servo IDs in the order the init package lists them; it is rebuilt under a lock.
        /// </summary>
        private List<byte> servoIDList;
        /// <summary>
        /// Servos in init-package order. Encoder reads and MII commands use a position in this list
        /// as their axis index.
        /// </summary>
        private List<MIIServo> sortedServos;
        /// <summary>
        /// Servos created by AddServo, looked up by ID or by axis index through the GetServo
        /// overloads.
        /// </summary>
        public List<MIIServo> servos;

        /// <summary>
        /// Created on the first encoder read. Replies wait here until the end of the next
        /// OnControlPeriod.
        /// </summary>
        private Queue<byte[]> readEncoderPackages;

        public ServoType servoType { get; set; }
        public string ControllerName { get; set; } //控制器名称

        /// <summary>
        /// On a successful Read, copies each entry's last pulse count and PPRs onto the axis with
        /// the same index. Otherwise it writes one default entry per axis with a zero pulse count.
        /// It then reads encoder data for each axis from a pmtx file whose name comes from the core
        /// TOC file.
        /// </summary>
        public void ProcessConfigAxeInfo(ref string typeName)
        {
            axisConfigXML = new AxisConfigLibrary.AxisConfigXML(typeName, Program.Setting("AxeConfigFile"));
            List<AxisConfigLibrary.AxeConfig> axeInfo;
            if (axisConfigXML.Read(out axeInfo))
            {
                for (int i = 0; i < axeInfo.Count(); i++)
                {
                    Axes[i].CommandPulse128 = axeInfo[i].LastTotaPulses;
                    Axes[i].CommandPPR = (int)axeInfo[i].CommandPPR;
                    Axes[i].EncoderPPR = (int)axeInfo[i].EncoderPPR;
                }
            }
            else
            {
                // Default entries reuse the axes' current PPR, direction and rotate settings, but
                // start the pulse count at 0.
                List<AxisConfigLibrary.AxeConfig> axisConfig = new List<AxisConfigLibrary.AxeConfig>();
                for (int i = 0; i < Axes.Count(); i++)
                {
                    axisConfig.Add(new AxisConfigLibrary.AxeConfig(
                        0,
                        Axes[i].CommandPPR,
                        Axes[i].EncoderPPR,
                        Axes[i].EncoderDirection,
                        Axes[i].RotateMode,
                        Axes[i].AxisDirection));
                }
                axisConfigXML.Write(ref axisConfig);
            }

            List<string> pmtxNames = new List<string>();
            //获取轴类型
            if (!File.Exists(Program.Setting("CoreToc")))
            {
                // Without the TOC file, the axes keep their current encoder data and no pmtx file
                // is read.
                return;
            }
            var content = File.ReadAllLines(Program.Setting("CoreToc"), Encoding.Default);
            foreach (var line in content)
            {
                // Upper-casing the line makes the match case-insensitive. Only lines naming an
                // axes entry contribute a pmtx name, and names are collected in file order.
                if (line.ToUpper().Contains("G[\"AXES\"]["))
                {
                    var strs = new List<string>(line.Split(','));
                    // The second comma-separated field, with backslashes and quotes removed,
                    // becomes the name. For example, the field "SV1" yields SV1 and the file
                    // SV1.pmtx.
                    string pmtType = strs[1].Replace("\\", "").Replace("\"", "");
                    pmtxNames.Add(pmtType);
                }
            }

            // The k-th matching TOC line feeds Axes[k], so line order decides which axis gets
            // which encoder data.
            for (int i = 0; i < pmtxNames.Count; i++)
            {
                Axes[i].GetEncoderData(Path.Combine(Program.Setting("PmtsDir"), pmtxNames[i] + ".pmtx"));
            }
        }

        /// <summary>
        /// Saves each axis's current CommandPulse128 together with its PPRs and direction settings.
        /// This is the same layout ProcessConfigAxeInfo writes, but with the live pulse count in
        /// place of 0.
        /// </summary>
        public void ProcessRecordAxeInfo()
        {
            if (axisConfigXML == null)
            {
                return;
            }
            List<AxisConfigLibrary.AxeConfig> axeCfgs = new List<AxisConfigLibrary.AxeConfig>();

            for (int i = 0; i < Axes.Count(); i++)
            {
                axeCfgs.Add(new AxisConfigLibrary.AxeConfig(Axes[i].CommandPulse128,
                    Axes[i].CommandPPR,
                    Axes[i].EncoderPPR,
                    Axes[i].EncoderDirection,
                    Axes[i].RotateMode,
                    Axes[i].AxisDirection)
                );
            }
            axisConfigXML.Write(ref axeCfgs);
        }

        /// <summary>
        /// Pulse packages from ProcessDownPackage. OnControlPeriod applies one per period, and
        /// FillDynInfo reports the backlog.
        /// </summary>
        public Queue<PulsePackage> m_PulseQueue = new Queue<PulsePackage>();

        // The number of package which have rececived by controller.
        private uint LastSendedSN = uint.MaxValue;

        /// <summary>
        /// Serial numbers of applied pulse packages; SaveSN keeps at most the newest 1000.
        /// </summary>
        public List<uint> m_ListSN = new List<uint>(1023);

        /// <summary>
        /// Parsed M2CMD packages. One is answered per period, and only while the up write pipe is
        /// connected.
        /// </summary>
        public Queue<M2DownPackage> m_MIIQueue = new Queue<M2DownPackage>();

        /// <summary>
        /// Sets up per-model map strings, base info, port arrays, protect tables, axes and servo
        /// lists. A type name not listed in the first chain gets no map strings assigned here.
        /// </summary>
        public Lambda(int numof_axis, int numof_inport, int numof_outport, int numof_handwheel, int numof_avc, int numof_cycle, string typeName)
        {
           
            this.ControllerName = typeName;
            // Map string length sets the input-map package size in Transmit_UCMD_INMAP. For
            // example, this in-map string has 23 characters including the terminator, so the
            // package is 25 bytes.
            if (typeName == "LD5M-04" || typeName == "LDM3-04"  || typeName == "LDNE")
            {
                m_strInMap = "..2#114###............\0";
                m_strOutMap = "..2#112#.........\0";
            }
            else if (typeName == "LDNE-04")
            {
                m_strInMap = "..2#114###...............\0";
                m_strOutMap = "..2#112#..........\0";
            }
            else if (typeName == "LD5M" )
            {
                m_strInMap = "..2#114###..........\0";
                m_strOutMap = "..2#112#.......\0";
            }
            else if (typeName == "LD21B" || typeName == "LD20B")
            {
                m_strInMap = "..2#114###.............\0";
                m_strOutMap = "..2#112#...........\0";
            }
            else if (typeName == "LDM3")
            {
                m_strInMap = "..2#114###...............\0";
                m_strOutMap = "..2#112#.............\0";
            }

            // The three -04 models get their own syn-out map string; all other names share the
            // second one.
            if (typeName == "LD5M-04" || typeName == "LDNE-04" || typeName == "LDM3-04")          //NE系列型号 自定义输出端子映射一个字节
            {
                m_strSynOutMap = "11.....\0";
            }
            else
            {
                m_strSynOutMap = "2#.\0";
            }
            

            // Fixed identity and capability values. nControlPeroid is the starting period, and any
            // PHX cycle request must be a multiple of it.
            m_baseInfo.nFirmwareVersion = 2;
            m_baseInfo.nFirmwareMinorVersion = 60;
            m_baseInfo.nFirmwareBuildNo = 134;
            m_baseInfo.nNccmdFifoLength = 100;
            m_baseInfo.nNumofAxis = (byte)numof_axis;
            m_baseInfo.nControlPeroid = 1000;
            // Each axis later gets MaxPulse128 = 65535 * 64 = 4194240.
            m_baseInfo.nMaxPPC = 65535;
            m_baseInfo.nFlags = 0x01;
            // Copies the encoded name bytes into the fixed szName buffer, one byte per character
            // index of typeName.
            unsafe
            {
                fixed (sbyte* pName = m_baseInfo.szName)
                {
                    var nameBytes = Encoding.Default.GetBytes(typeName);
                    for (int i = 0; i < typeName.Length; i++)
                    {
                        *(pName + i) = (sbyte)nameBytes[i];
                    }
                }
            }
            InPorts = new bool[numof_inport];
            OutPorts = new bool[numof_outport];
            // Only these three models get protect rules. The mapping tables are filled in the
            // branch for each model.
            if (typeName == "LD5M" || typeName == "LD21B" || typeName == "LDNE")
            {
                Config = new ConfigPortProtect[numof_outport];
                for(int i=0; i<numof_outport;i++)
                {
                    Config[i] = new ConfigPortProtect();
                }
                // Config numbers are contiguous here. With 8 outputs and 8 inputs, output keys 44
                // to 51 map to 0 to 7, and input keys 52 to 59 map to 0 to 7.
                if (typeName == "LD5M" || typeName == "LDNE")
                {
                    ConfigNum2IndexOutPorts = new Dictionary<byte, byte>();
                    ConfigNum2IndexInPorts = new Dictionary<byte, byte>();

                    for (int i = 0; i != numof_outport; i++)
                    {
                        ConfigNum2IndexOutPorts.Add((byte)(44 + i), (byte)(i));
                    }

                    for (int i = 0; i != numof_inport; i++)
                    {
                        ConfigNum2IndexInPorts.Add((byte)(52 + i), (byte)(i));
                    }
                }
                else
                {
                    // For LD21B the last two outputs and last six inputs use separate key ranges.
                    // With 18 outputs, keys 44 to 59 map to 0 to 15, and 84, 85 map to 16, 17.
                    // With 38 inputs, keys 52 to 83 map to 0 to 31, and 100 to 105 map to 32 to
                    // 37. The != loops need at least 2 outputs and 6 inputs.
                    ConfigNum2IndexOutPorts = new Dictionary<byte, byte>();
                    ConfigNum2IndexInPorts = new Dictionary<byte, byte>();

                    int i = 0;
                    for (; i != numof_outport - 2; i++)
                    {
                        ConfigNum2IndexOutPorts.Add((byte)(44 + i), (byte)(i));
                    }
                    ConfigNum2IndexOutPorts.Add((byte)(84), (byte)(i++));
                    ConfigNum2IndexOutPorts.Add((byte)(85), (byte)(i));

                    int ii = 0;
                    for (; ii != numof_inport - 6; ii++)
                    {
                        ConfigNum2IndexInPorts.Add((byte)(52 + ii), (byte)(ii));
                    }
                    for (int iii = 0; iii != 6; iii++)
                    {
                        ConfigNum2IndexInPorts.Add((byte)(100 + iii), (byte)(ii++));
                    }
                }
            }
            // Sized by axis count, because hold bits are indexed like axes (up to 24 for LDM3).
            HoldPorts = new bool[numof_axis];

            //NE Follo ON OFF
            FollowOnOff = new bool[FollowEnablePorts];
            FollowStatu = new bool[FollowStatusPorts];

            ExInPorts = new bool[ExInPortNum];
            ExOutPorts1 = new bool[ExOutPortNum];
            ExOutPorts2 = new bool[ExOutPortNum];
            Axes = new Axis[numof_axis];
            for (int i = 0; i < numof_axis; i++)
            {
                Axes[i] = new Axis();
                // Each axis inherits the pulse ceiling derived from nMaxPPC.
                Axes[i].MaxPulse128 = m_baseInfo.nMaxPPC * 64;
            }
            AVCs = new int[numof_avc];
            // m_ZeroPulses is static, so every Lambda shares it, and it is sized by the most
            // recent constructor call.
            PulsePackage.m_ZeroPulses = new int[numof_axis];
            HandWheels = numof_handwheel > 0 ? new HandWheel[numof_handwheel] : null;

            servoType = ServoType.SERVO_TYPE_WISE;
            servoIDList = new List<byte>(numof_axis);
            sortedServos = new List<MIIServo>(numof_axis);
            servos = new List<MIIServo>(numof_axis);
        }

        /// <summary>
        /// Total time is interval times count times 1000, computed in long. The queue backlog is
        /// capped at 255 and the up-port error count at 65535; for example, 300 queued packages
        /// report 255.
        /// </summary>
        protected override unsafe void FillDynInfo(CONTROLLER_DYN_INFO_V1* p1)
        {
            p1->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000L;
            p1->nErrorCode = 0;

            int counter = m_PulseQueue.Count;
            p1->nRemainedNccmdCount = counter > byte.MaxValue ? byte.MaxValue : (byte)counter;

            counter = UpPort.m_nNumofError;
            p1->nErrorCount = counter > ushort.MaxValue ? ushort.MaxValue : (ushort)counter;

        }

        /// <summary>
        /// For each output config number key, reads a byte pair at offsets 4+2*key and 5+2*key. A
        /// first byte of 0 selects hold, close or open by the second byte. A first byte of 1 or 2
        /// selects follow or reverse follow, with the second byte looked up as an input config
        /// number. Config is non-null only when both tables exist.
        /// </summary>
        private bool ProcessConfigPortProtect(byte[] package, ref ConfigPortProtect[]  Config)
        {
            if (Config == null || package == null)
            {
                return false;
            }

            byte toInport = 0;//实际上是Inport逻辑端子的index
            byte pinIndex = 0;//outport的pinIndex
            foreach (var i in ConfigNum2IndexOutPorts)
            {
                // Skips any key whose pair would run past the package, so a short package
                // configures only the lower keys.
                if (5 + 2 * i.Key >= package.Length)
                {
                    continue;
                }
                pinIndex = package[4 + 2 * i.Key];
                toInport = package[5 + 2 * i.Key];

                // A second byte other than 0, 1 or 2 leaves the rule unchanged.
                if (pinIndex == 0x00)//设置解除保持
                {
                    switch (toInport)
                    {
                        case 0x00://输出保持
                            Config[i.Value].Mode = ConfigPortAttribute.PORT_HOLD;
                            break;
                        case 0x01://设为关
                            Config[i.Value].Mode = ConfigPortAttribute.PORT_CLOSE;
                            break;
                        case 0x02://设为开
                            Config[i.Value].Mode = ConfigPortAttribute.PORT_OPEN;
                            break;
                        default:
                            break;
                    }
                    continue;
                }

                //设置联动
                if (0x01 == pinIndex)
                {
                    Config[i.Value].Mode = ConfigPortAttribute.PORT_FOLLOW;
                    // Example for LD5M: key 44 reads bytes 92 and 93. If they are 1 and 53, output
                    // 0 follows InPorts[1]. An input number missing from the table makes the
                    // indexer throw.
                    Config[i.Value].Source = ConfigNum2IndexInPorts[toInport];
                }
                else if (0x02 == pinIndex)
                {
                    Config[i.Value].Mode = ConfigPortAttribute.PORT_REVERSEFOLLOW;
                    Config[i.Value].Source = ConfigNum2IndexInPorts[toInport];
                }

            }

            return true;
        }

        /// <summary>
        /// Writes the current OutPorts back into the stored out map, then passes it to the base
        /// handler only, not to this class's override. Returns false until an out map has arrived.
        /// </summary>
        private bool ProcessUpdateLastOutmap()
        {
            if (lastOutMapPackage == null)
            {
                return false;
            }
            // Every bit of byte 13 is overwritten. For example, 0x0F becomes 0x10 when only
            // OutPorts[4] is set.
            byte Portvalue = lastOutMapPackage[13];
            for (int i = 0; i < 8; i++)
            {
                if (OutPorts[i])
                {
                    Portvalue |= (byte)(1 << i);
                }
                else
                {
                    Portvalue &= (byte)(~(1 << i));
                }
            }
            lastOutMapPackage[13] = Portvalue;

            // LD21B also carries outputs 8 to 15 in byte 17 and outputs 16 and 17 in bits 0 and 1
            // of byte 18. The other bits of byte 18 are kept.
            if (ControllerName == "LD21B"  )
            {
                Portvalue = lastOutMapPackage[17];
                for (int i = 0; i < 8; i++)
                {
                    int flag = OutPorts[8 + i] ? 1 : 0;
                    if (flag == 1)
                    {
                        Portvalue |= (byte)(1 << i);
                    }
                    else
                    {
                        Portvalue &= (byte)(~(1 << i));
                    }
                }
                lastOutMapPackage[17] = Portvalue;

                Portvalue = lastOutMapPackage[18];
                for (int i = 0; i < 2; i++)
                {
                    int flag = OutPorts[16 + i] ? 1 : 0;
                    if (flag == 1)
                    {
                        Portvalue |= (byte)(1 << i);
                    }
                    else
                    {
                        Portvalue &= (byte)(~(1 << i));
                    }
                }
                lastOutMapPackage[18] = Portvalue;
            }
            base.OnReceive_DCMD_OUTMAP(lastOutMapPackage);
            return true;
        }
        //处理输出端子 保持
        private bool ProcessDoPortProtect( ref bool[] OutPorts, bool[] InPorts, ConfigPortProtect[] Config)
        {

            if (Config == null || OutPorts == null || InPorts == null)
            {
                return false;
            }
            for (int i = 0; i != OutPorts.Length; i++)
            {
                switch (Config[i].Mode)
                {
                    case ConfigPortAttribute.PORT_HOLD:
                        break;
                    case ConfigPortAttribute.PORT_CLOSE:
                        OutPorts[i] = false;
                        break;
                    case ConfigPortAttribute.PORT_OPEN:
                        OutPorts[i] = true;
                        break;
                    case ConfigPortAttribute.PORT_FOLLOW:
                        OutPorts[i] = InPorts[Config[i].Source];
                        break;
                    case ConfigPortAttribute.PORT_REVERSEFOLLOW:
                        OutPorts[i] = (!InPorts[Config[i].Source]);
                        break;
                    default:
                        break;
                }
            }
            return true;
        }

        private void PrintPackage(byte[] package)
        {
        }

        /// <summary>
        /// Hex dump of the first package[1] bytes, where package[1] is the length field. For
        /// example, {05, 03, AA} gives "Package:", a newline, then 0503AA.
        /// </summary>
        public string Package2Str(byte[] package)
        {
            StringBuilder sb = new StringBuilder(package[1]*2);
            sb.AppendLine("Package:");
            for (int i = 0; i < package[1]; i++)
            {
                sb.Append(package[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The base class gets the first chance at the package. Pulse commands are queued here, and
        /// anything still unhandled is tried as an MII package.
        /// </summary>
        protected override bool ProcessDownPackage(byte[] package)
        {
            bool rtn = base.ProcessDownPackage(package);
            if (rtn)
            {
                return rtn;
            }

            switch ((DCMD)(package[0]))
            {
                case DCMD.DCMD_ZEROPULSE:
                case DCMD.DCMD_PULSE:
                case DCMD.DCMD_PULSE128:
                    try
                    {
                        m_PulseQueue.Enqueue(new PulsePackage(this.ActNum_OfAxis, package));
                    }
                    catch (Exception e)
                    {
                        Program.ErrorHandler(e.Message);
                        IsError = true;
                    }
                    rtn = true;
                    break;
                default:
                    rtn = false;
                    break;
            }
            if (!rtn)
            {
                rtn = ProcessDownMIIPackage(package);
            }
            return rtn;
        }

        /// <summary>
        /// The base handler must accept the package first. The sub-command is the ushort at offset
        /// 2, read in native byte order. Any sub-command this switch does not handle, or whose
        /// handler returns false, is passed to the MII app-info handler.
        /// </summary>
        protected override unsafe bool OnReceive_DCMD_APPINFO(byte[] package)
        {
            if (!base.OnReceive_DCMD_APPINFO(package))
            {
                return false;
            }
            CMD_APPINFO appcmd;
            fixed (byte* p = package)
            {
                appcmd = (CMD_APPINFO)(*(ushort*)(p + 2));
            }
            bool rtn = false;
            switch (appcmd)
            {
                case CMD_APPINFO.Pnn_Latch_All:
                case CMD_APPINFO.Pnn_Latch_Axis0:
                case CMD_APPINFO.Pnn_Latch_Axis1:
                case CMD_APPINFO.Pnn_Latch_Axis2:
                case CMD_APPINFO.Pnn_Latch_Axis3:
                case CMD_APPINFO.Pnn_Latch_Axis4:
                case CMD_APPINFO.Pnn_Latch_Axis5:
                case CMD_APPINFO.Pnn_Latch_Axis6:
                case CMD_APPINFO.Pnn_Latch_Axis7:
                case CMD_APPINFO.Pnn_Latch_Axis8:
                case CMD_APPINFO.Pnn_Latch_Axis9:
                case CMD_APPINFO.Pnn_Latch_Axis10:
                case CMD_APPINFO.Pnn_Latch_Axis11:
                case CMD_APPINFO.Pnn_Latch_Axis12:
                case CMD_APPINFO.Pnn_Latch_Axis13:
                case CMD_APPINFO.Pnn_Latch_Axis14:
                case CMD_APPINFO.Pnn_Latch_Axis15:
                    rtn = ProcessLatchPackage(package);
                    break;
                case CMD_APPINFO.Pnn_ReadEncoder_All:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis0:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis1:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis2:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis3:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis4:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis5:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis6:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis7:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis8:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis9:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis10:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis11:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis12:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis13:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis14:
                case CMD_APPINFO.Pnn_ReadEncoder_Axis15:
                    rtn = ProcessReadEncoderPackage_MII(package);
                    break;
                case CMD_APPINFO.Pnn_Port_Protect:
                    rtn = ProcessConfigPortProtect(package, ref Config);
                    break;
                case CMD_APPINFO.Pnn_APP_PHX_CYCLE:
                    {
                        rtn = ProcessPhxCyclePackage(package);
                    }
                    break;
            }
            if (!rtn)
            {
                rtn = OnReceive_DCMD_MII_APPINFO(package);
            }
            return rtn;
        }
        /// <summary>
        /// Requires a length field of 7. The requested period, the ushort at offset 4, must be at
        /// least the current period and a multiple of it. For example, at period 1000, 3000 is
        /// accepted; after that, 4000 is refused because 4000 % 3000 != 0.
        /// </summary>
        protected virtual unsafe bool ProcessPhxCyclePackage(byte[] package)
        {
            int pkg_len_expected = 7;
            byte Ret;
            if (package[1] != pkg_len_expected)
            {
                Ret = 0x01;//下装数据长度错误
            }
            else
            {
                fixed (byte* p = package)
                {
                    ushort tmpc = *(ushort*)(p + 4);
                    if (tmpc >= m_baseInfo.nControlPeroid
                       && tmpc % m_baseInfo.nControlPeroid == 0)
                    {
                        CYCLEs = tmpc;
                        m_baseInfo.nControlPeroid = (short)CYCLEs;
                        Ret = 0x00;
                    }
                    else
                    {
                        Ret = 0x02;//下装数据不满足 条件
                    }
                }
            }

            // Reply layout: command byte, length 6, both sub-command bytes, result code (0
            // accepted, 1 bad length, 2 condition not met), then a zero byte. Returns false only
            // when the reply cannot be written.
            byte[] Answer = new byte[6];
            fixed (byte* pointer = Answer)
            {
                *pointer = package[0];
                pointer[1] = (byte)Answer.Length;
                pointer[2] = package[2];
                pointer[3] = package[3];
                pointer[4] = Ret;
            }
            if (!EnsureUpWrite(Answer))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// When byte 2 is 17, configures every axis from byte pairs at 4+2*i. Otherwise byte 2 is
        /// the axis index and the pair is at bytes 4 and 5.
        /// </summary>
        protected virtual bool ProcessLatchPackage(byte[] package)
        {
            if (package[2] == 17)
            {
                // Minimum length is 4 + 2n + 2. With 16 axes that is 38, and only a package of
                // exactly 38 bytes supplies the mode mask at offset 36; longer packages use mask
                // 0.
                if (package.Length < 4 + 2 * Axes.Length + 1 + 1)
                {
                    return false;
                }
                bool advenced = package.Length == 4 + 2 * Axes.Length + 1 + 1;
                ushort latchMode = 0;
                if (advenced)
                {
                    latchMode = package[4 + 2 * Axes.Length];
                }
                for (int i = 0; i < Axes.Length; i++)
                {
                    byte enablePort = package[4 + 2 * i];
                    byte latchPort = package[4 + 2 * i + 1];
                    ConfigLatch(i, enablePort, latchPort, latchMode);
                }
            }
            else
            {
                // Single-axis form: at least 8 bytes. Exactly 8 bytes puts the mode mask at offset
                // 6.
                if (package.Length < 8)
                {
                    return false;
                }
                bool advenced = package.Length == 8;
                ushort latchMode = 0;
                if (advenced)
                {
                    latchMode = package[6];
                }
                byte enablePort = package[4];
                byte latchPort = package[5];
                int axisIndex = package[2];
                if (axisIndex >= Axes.Length)
                {
                    return false;
                }
                ConfigLatch(axisIndex, enablePort, latchPort, latchMode);
            }
            return true;
        }

        /// <summary>
        /// Replaces the axis's latcher. In each port byte, the low 7 bits select the port and the
        /// high bit gives the active level.
        /// </summary>
        private void ConfigLatch(int axisIndex, byte enablePort, byte latchPort, ushort latchMode)
        {
            var latcher = new EncoderLatch();
            latcher.EnablePort = LatchPortInfo.CreateLatchPortInfo(enablePort & 0x7F);
            latcher.EnableValue = false;
            // Enable high bit set means the latch is armed while the port reads true. For example,
            // 0x85 arms on port 5 when it is high.
            if ((enablePort & 0x80) != 0)
            {
                latcher.EnableValue = true;
            }
            latcher.LatchPort = LatchPortInfo.CreateLatchPortInfo(latchPort & 0x7F);
            latcher.LatchValue = false;
            latcher.LatchMode = LatchMode.TrailingEdge;
            // Latch high bit set means latch on the rising edge to true; clear means latch on the
            // trailing edge to false.
            if ((latchPort & 0x80) != 0)
            {
                latcher.LatchValue = true;
                latcher.LatchMode = LatchMode.RisingEdge;
            }
            // Records the current port values from the stored maps as the baseline, so CheckLatch
            // only reacts to changes after configuration.
            if (latcher.EnablePort.Type == PortType.Input)
            {
                latcher.EnablePortLastValue = latcher.EnablePort.GetPortValue(lastInMapPackage);
            }
            else
            {
                latcher.EnablePortLastValue = latcher.EnablePort.GetPortValue(lastOutMapPackage);
            }
            if (latcher.LatchPort.Type == PortType.Input)
            {
                latcher.LatchPortLastValue = latcher.LatchPort.GetPortValue(lastInMapPackage);
            }
            else
            {
                latcher.LatchPortLastValue = latcher.LatchPort.GetPortValue(lastOutMapPackage);
            }
            // A set bit for this axis in the mode mask latches on both edges. For example, mask
            // 0x04 with axis 2 selects AllEdge.
            if ((latchMode & (byte)Math.Pow(2, axisIndex)) != 0)
            {
                latcher.LatchMode = LatchMode.AllEdge;
            }
            Axes[axisIndex].Latcher = latcher;
        }

        /// <summary>
        /// Keeps the package as lastOutMapPackage and decodes it. Bit i of each byte maps to index
        /// i of its group. Bytes 10 to 12 hold enable, servo-on and alarm-reset for axes 0 to 7,
        /// byte 13 holds outputs 0 to 7, and bytes 14 to 16 repeat the three axis flags for axes 8
        /// to 15. For example, byte 11 = 0x05 turns servo on for axes 0 and 2.
        /// </summary>
        protected override unsafe bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            base.OnReceive_DCMD_OUTMAP(package);
            lastOutMapPackage = package;

            fixed (byte* p = package)
            {
                ushort* pavc = (ushort*)(p + 8);
                AVCs[0] = *pavc;
            }
            int flag = 0;
            flag = package[10];

            for (int i = 0; i < 8; i++)
            {
                Axes[i].Enable = ((flag >> i) & 1) != 0;
            }
            flag = package[11];

            for (int i = 0; i < 8; i++)
            {
                Axes[i].ServoOn = ((flag >> i) & 1) != 0;
            }
            flag = package[12];

            for (int i = 0; i < 8; i++)
            {
                Axes[i].AlarmReset = ((flag >> i) & 1) != 0;
            }
            flag = package[13];
            for (int i = 0; i < 8; i++)
            {
                OutPorts[i] = ((flag >> i) & 1) != 0;
            }
            flag = package[14];
            for (int i = 8; i < 16; i++)
            {
                Axes[i].Enable = ((flag >> (i - 8)) & 1) != 0;
            }
            flag = package[15];
            for (int i = 8; i < 16; i++)
            {
                Axes[i].ServoOn = ((flag >> (i - 8)) & 1) != 0;
            }
            flag = package[16];
            for (int i = 8; i < 16; i++)
            {
                Axes[i].AlarmReset = ((flag >> (i - 8)) & 1) != 0;
            }

            // LD21B: byte 17 holds outputs 8 to 15, bits 0 and 1 of byte 18 hold outputs 16 and
            // 17, and bytes 19 and 20 hold hold flags 0 to 15.
            if (ControllerName == "LD21B" )
            {
                flag = package[17];
                for (int i = 0; i < 8; i++)
                {
                    OutPorts[8 + i] = ((flag >> i) & 1) != 0;
                }
                flag = package[18];
                for (int i = 0; i < 2; i++)
                {
                    OutPorts[16 + i] = ((flag >> i) & 1) != 0;
                }
                flag = package[19];
                for (int i = 0; i < 8; i++)
                {
                    HoldPorts[i] = ((flag >> i) & 1) != 0;
                }
                flag = package[20];
                for (int i = 8; i < 16; i++)
                {
                    HoldPorts[i] = ((flag >> (i - 8)) & 1) != 0;
                }
            }
            else if (ControllerName == "LD20B")
            {
                // LD20B uses only bits 0 to 4 of byte 17, for outputs 8 to 12.
                flag = package[17];

                for (int i = 0; i < 5; i++)
                {
                    OutPorts[8 + i] = ((flag >> i) & 1) != 0;
                }
            }
            else if (ControllerName == "LD5M-04" || ControllerName == "LDNE-04" || ControllerName == "LDNE" || ControllerName == "LDM3")
            {
                // NE-type models and LDM3 carry hold flags 0 to 15 in bytes 17 and 18.
                flag = package[17];
                for (int i = 0; i < 8; i++)
                {
                    HoldPorts[i] = ((flag >> i) & 1) != 0;
                }
                flag = package[18];
                for (int i = 8; i < 16; i++)
                {
                    HoldPorts[i] = ((flag >> (i - 8)) & 1) != 0;
                }

                // LDM3 extends to axes 16 to 23: byte 19 holds hold flags, and bytes 20 to 22 hold
                // enable, servo-on and alarm-reset.
                if (ControllerName == "LDM3")
                {
                    flag = package[19];
                    for (int i = 16; i < FollowStatusPorts; i++)
                    {
                        HoldPorts[i] = ((flag >> (i - 16)) & 1) != 0;
                    }

                    flag = package[20];
                    for (int i = 16; i < FollowStatusPorts; i++)
                    {
                        Axes[i].Enable = ((flag >> (i - 16)) & 1) != 0;
                    }
                    flag = package[21];
                    for (int i = 16; i < FollowStatusPorts; i++)
                    {
                        Axes[i].ServoOn = ((flag >> (i - 16)) & 1) != 0;
                    }
                    flag = package[22];
                    for (int i = 16; i < FollowStatusPorts; i++)
                    {
                        Axes[i].AlarmReset = ((flag >> (i - 16)) & 1) != 0;
                    }
                }

                // LDNE-04 carries the eight follow on/off flags in byte 19.
                if (ControllerName == "LDNE-04")
                {
                    flag = package[19];
                    for (int j = 0; j < 8; j++)
                    {
                        FollowOnOff[j] = ((flag >> j) & 1) != 0;
                    }
                }

            }
            return true;
        }

        /// <summary>
        /// Layout: command, length, period count as a uint at 2, serial number as a uint at 6, one
        /// uint encoder pulse per axis from offset 10, then a zero byte. With 16 axes that is 1 + 1
        /// + 4 + 4 + 64 + 1 = 75 bytes.
        /// </summary>
        private unsafe byte[] Transmit_UCMD_FEEDBACK(uint sn)
        {
            byte[] package = new byte[1 + 1 + 4 + 4 + Axes.Length * 4 + 1];
            fixed (byte* ptr = package)
            {
                *ptr = (byte)(UCMD.UCMD_FEEDBACK);
                ptr[1] = (byte)package.Length;
                UInt32* p = (UInt32*)(ptr + 2);
                *p = m_PeriodCount;
                p[1] = sn;
                UInt32* p2 = (UInt32*)(ptr + 1 + 1 + 4 + 4);
                for (int i = 0; i < Axes.Length; i++)
                {
                    p2[i] = (UInt32)Axes[i].EncoderPulse;
                }
            }
            return package;
        }

        /// <summary>
        /// Package size is m_strInMap.Length + 2, and bytes 3 to 7 stay zero. Byte 2 bit 0 reports
        /// the down-port connection and bit 1 is set while IsError is false. Bytes 8 to 13 carry
        /// hand wheel 0. Bytes 14 and 15 carry alarm and zero bits for axes 0 to 7, bytes 16 to 19
        /// the input word, bytes 20 and 21 alarm and zero for axes 8 to 15, and model-specific
        /// fields start at 22.
        /// </summary>
        private unsafe byte[] Transmit_UCMD_INMAP()
        {
            byte[] package = new byte[m_strInMap.Length +2];
            fixed (byte* pt = package)
            {
                *pt = (byte)(UCMD.UCMD_INMAP);
                pt[1] = (byte)package.Length;
                pt[2] |= (byte)(DownPort.IsConnected ? 1 : 0);
                pt[2] |= IsError ? (byte)0 : (byte)2;//at Simulator, this value is always theses.
                Int32* p = (Int32*)(pt + 8);
                *p = HandWheels[0].Counter;
                byte* pWheelRatio = pt + 12;
                *pWheelRatio = (byte)HandWheels[0].Ratio;
                byte* pWheelAxisNo = pt + 13;
                *pWheelAxisNo = (byte)HandWheels[0].AxisNo;

                UInt32* pInPorts = (UInt32*)(pt + 16);
                *pInPorts = 0;
                int Inportsnum;
                // LD21B and LD20B fill all 32 bits of the input word; other models fill 28,
                // leaving bits 28 to 31 zero.
                if (ControllerName == "LD21B" || ControllerName == "LD20B")
                {
                    Inportsnum = 32;
                }
                else
                {
                    Inportsnum = 28;
                }

                for (int i = 0; i < Inportsnum; i++)
                {
                    if (InPorts[i])
                    {
                        *pInPorts |= (UInt32)(1 << i);
                    }
                }

                byte* pAlarm = pt + 14; //alarm
                *pAlarm = 0;
                for (int j = 0; j < 8; j++) //for main axis status alarm
                {
                    if (Axes[j].Alarm)
                    {
                        *pAlarm |= (byte)(1 << j);
                    }
                }
                pAlarm = pt + 15; //zero
                *pAlarm = 0;
                for (int j = 0; j < 8; j++) //for main axis status alarm
                {
                    if (Axes[j].Zero)
                    {
                        *pAlarm |= (byte)(1 << j);
                    }
                }
                pAlarm = pt + 20; //alarm
                *pAlarm = 0;
                for (int j = 8; j < 16; j++) //for main axis status alarm
                {
                    if (Axes[j].Alarm)
                    {
                        *pAlarm |= (byte)(1 << (j - 8));
                    }
                }
                pAlarm = pt + 21; //zero
                *pAlarm = 0;
                for (int j = 8; j < 16; j++) //for main axis status alarm
                {
                    if (Axes[j].Zero)
                    {
                        *pAlarm |= (byte)(1 << (j - 8));
                    }
                }

                // These models carry hold flags 0 to 15 in bytes 22 and 23.
                if (ControllerName == "LD5M-04" || ControllerName == "LDNE-04" || ControllerName == "LDNE" || ControllerName == "LDM3")
                {
                    byte* pHold1 = pt + 22;
                    *pHold1 = 0;
                    for (int i = 0; i < 8; i++)
                    {
                        if (HoldPorts[i])
                        {
                            *pHold1 |= (byte)(1 << i);
                        }
                    }

                    byte* pHold2 = pt + 23;
                    *pHold2 = 0;
                    for (int i = 8; i < 16; i++)
                    {
                        if (HoldPorts[i])
                        {
                            *pHold2 |= (byte)(1 << (i - 8));
                        }
                    }


                    // LDM3 adds hold, alarm and zero bits for axes 16 to 23 in bytes 24 to 26.
                    // Bytes 25 and 26 are not cleared first, but a new array starts at zero.
                    if (ControllerName == "LDM3")
                    {
                        byte* pHold3 = pt + 24 ;
                        *pHold3 = 0;
                        for (int i = 16; i < FollowStatusPorts; i++)
                        {
                            if (HoldPorts[i])
                            {
                                *pHold3 |= (byte)(1 << (i - 16));
                            }
                        }

                        byte* pFollowAlarm = pt + 25;
                        for (int i = 16; i < FollowStatusPorts; i++)
                        {
                            if (Axes[i].Alarm)
                            {
                                *pFollowAlarm |= (byte)(1 << (i - 16));
                            }
                        }

                        byte* pFollowZero = pt + 26 ;
                        for (int i = 16; i < FollowStatusPorts; i++)
                        {
                            if (Axes[i].Zero)
                            {
                                *pFollowZero |= (byte)(1 << (i - 16));
                            }
                        }
                    }

                    // The pointer starts at offset 24 and steps to the next byte at i = 8 and i =
                    // 16, so flags 0 to 7, 8 to 15 and 16 to 23 land in bytes 24, 25 and 26.
                    // Because % binds tighter than <<, each flag goes to bit i % 8.
                    if (ControllerName == "LDNE-04")
                    {
                        byte* pFollowIO = (pt + FollowStatusPorts);
                        *pFollowIO = 0;
                        for (int i = 0; i < FollowStatusPorts; i++)
                        {
                            if (i == 8 | i == 16)
                            {
                                pFollowIO++;
                                *pFollowIO = 0;
                            }
                            *pFollowIO |= (byte)((FollowStatu[i] ? 1 : 0) << i % 8);
                        }
                    }
                }
                // These two models put inputs 32 to 37 in bits 0 to 5 of byte 22. LD21B also puts
                // hold flags 0 to 15 in bytes 23 and 24.
                if (ControllerName == "LD21B" || ControllerName == "LD20B")
                {
                    byte* pInPortsHigh = pt + 22;
                    *pInPortsHigh = 0;
                    for (int i = 0; i < 6; i++)
                    {
                        if (InPorts[32 + i])
                        {
                            *pInPortsHigh |= (byte)(1 << i);
                        }
                    }
                    if (ControllerName == "LD21B")
                    {
                        byte* pHold1 = pt + 23;
                        *pHold1 = 0;
                        for (int i = 0; i < 8; i++)
                        {
                            if (HoldPorts[i])
                            {
                                *pHold1 |= (byte)(1 << i);
                            }
                        }

                        byte* pHold2 = pt + 24;
                        *pHold2 = 0;
                        for (int i = 8; i < 16; i++)
                        {
                            if (HoldPorts[i])
                            {
                                *pHold2 |= (byte)(1 << (i - 8));
                            }
                        }

                    }
                }

            }
            return package;
        }

        /// <summary>
        /// Returns null when no servos exist, so nothing is sent. Length is 2 + 4n + 1; for
        /// example, 3 servos give 15 bytes.
        /// </summary>
        private byte[] Transmit_UCMD_MII_STATUS()
        {
            if (servos.Count == 0)
            {
                return null;
            }
            int package_len = 2 + 4 * servos.Count + 1;
            byte[] package = new byte[package_len];
            package[0] = (byte)MII_U_D_CMD.MIIUCMD;
            package[1] = (byte)package_len;
            for (int i = 0; i < servos.Count; i++)
            {
                Create_MII_STATUS_PACKAGE(package, i);
            }
            return package;
        }

        /// <summary>
        /// Pairs servos[i] with Axes[i] by list position. PON is always set, ALM and SVON mirror
        /// the axis, and ALARMID is reset to 0. The word at 2+4*i packs ALM in bit 0, WARNG in bit
        /// 1, SVON in bit 2 and PON in bit 3. For example, an alarmed axis with servo on and no
        /// warning gives 13.
        /// </summary>
        private unsafe void Create_MII_STATUS_PACKAGE(byte[] Package, int i)
        {
            if (Axes[i].Alarm)
            {
                servos[i].mainStatus.ALM = true;
                servos[i].mainStatus.PON = true;
                Axes[i].ALARMID = 0;
            }
            else
            {
                servos[i].mainStatus.ALM = false;
                servos[i].mainStatus.PON = true;
                Axes[i].ALARMID = 0;
            }
            servos[i].mainStatus.SVON = Axes[i].ServoOn;

            uint ALM = Convert.ToUInt32(servos[i].mainStatus.ALM);
            uint WARN = Convert.ToUInt32(servos[i].mainStatus.WARNG);
            uint PON = Convert.ToUInt32(servos[i].mainStatus.PON);
            uint SVON = Convert.ToUInt32(servos[i].mainStatus.SVON);

            fixed (byte* package = Package)
            {
                *((UInt32*)(package + 2 + 4 * i)) = ALM |
                    (WARN << 1) | (SVON << 2) | (PON << 3) | Axes[i].ALARMID;
            }
        }

        /// <summary>
        /// Per-period order: MII status, period count, one pulse package, then input map, feedback
        /// and one MII reply (only while the write pipe is connected), latch check, encoder
        /// replies, and port protect while disconnected.
        /// </summary>
        protected override void OnControlPeriod()
        {
            byte[] package = null;

            package = Transmit_UCMD_MII_STATUS();
            if (package != null)
            {
                if (!UpPort.Write(package))
                {
                    NumofLosingMessage++;
                }
            }

            // m_PeriodCount must begined with 1
            m_PeriodCount++;

            // MaxValue marks a period in which no pulse package was applied.
            uint SN = uint.MaxValue;

            if (m_PulseQueue.Count > 0)
            {
                try
                {
                    PulsePackage pp = m_PulseQueue.Dequeue();
                    // Element i sets Axes[i]. A package without Pulses128 still records its serial
                    // number.
                    if (pp.Pulses128 != null)
                    {
                        for (int i = 0; i < pp.Pulses128.Length; i++)
                        {
                            Axes[i].SetCommandPulse128(pp.Pulses128[i]);
                        }
                    }
                    SN = pp.SerialNo;
                    SaveSN(SN);
                }
                catch (Exception)
                {
                    // A failure here sets IsError, which clears bit 1 of the next input map's
                    // status byte.
                    IsError = true;
                }
            }

            if (UpPort.m_WritePipe != null && UpPort.m_WritePipe.IsConnected)
            {
                package = Transmit_UCMD_INMAP();
                // Updated before CheckLatch, so latch checks in this period see the inputs just
                // sent. It is not refreshed while the pipe is disconnected.
                lastInMapPackage = package;
                if (package != null)
                {
                    if (!UpPort.Write(package))
                    {
                        NumofLosingMessage++;
                    }
                }
                // With no new package, feedback repeats the last serial number sent. Before the
                // first pulse package that value is 0xFFFFFFFF.
                if (SN == uint.MaxValue)
                {
                    SN = LastSendedSN;
                }
                else
                {
                    LastSendedSN = SN;
                }
                package = Transmit_UCMD_FEEDBACK(SN);
                if (package != null)
                {
                    if (!UpPort.Write(package))
                    {
                        NumofLosingMessage++;
                    }
                }

                // Only one MII command is answered per period; the others wait in the queue.
                if (m_MIIQueue.Count > 0)
                {
                    try
                    {
                        M2DownPackage sv = m_MIIQueue.Dequeue();
                        if (sv != null)
                        {
                            package = Transmit_UCMD_FEEDBACK_MII(sv.SerialNo, sv);
                            if (package != null)
                            {
                                if (!UpPort.Write(package))
                                {
                                    NumofLosingMessage++;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        IsError = true;
                    }
                }
            }
            CheckLatch();

            // Sends queued encoder replies in order. A failed write drops that reply and leaves
            // the rest for the next period.
            while (readEncoderPackages != null && readEncoderPackages.Count > 0)
            {
                byte[] readEncoderPackage = readEncoderPackages.Dequeue();
                if (!EnsureUpWrite(readEncoderPackage))
                {
                    break;
                }
            }
            // While disconnected, protect rules drive OutPorts, and the patched out map is
            // replayed to the base handler so its output state follows.
            if (!UpPort.IsConnected)
            {
                ProcessDoPortProtect(ref OutPorts, InPorts, Config);
                ProcessUpdateLastOutmap();
            }
        }
        /// <summary>
        /// Keeps at most the newest 1000 serial numbers by dropping the oldest.
        /// </summary>
        private void SaveSN(uint curSN)
        {
            m_ListSN.Add(curSN);
            if (m_ListSN.Count > 1000)
            {
                m_ListSN.RemoveAt(0);
            }
        }

        /// <summary>
        /// For each axis with a latcher, the latch is armed while the enable port equals
        /// EnableValue.
        /// </summary>
        private void CheckLatch()
        {
            for (int i = 0; i < Axes.Length; i++)
            {
                Axis axis = Axes[i];
                if (axis.Latcher != null)
                {
                    bool shouldLatch = false;
                    bool currentEnableValue = false;
                    if (axis.Latcher.EnablePort.Type == PortType.Input)
                    {
                        currentEnableValue = axis.Latcher.EnablePort.GetPortValue(lastInMapPackage);
                        shouldLatch = (currentEnableValue == axis.Latcher.EnableValue);
                    }
                    else
                    {
                        currentEnableValue = axis.Latcher.EnablePort.GetPortValue(lastOutMapPackage);
                        shouldLatch = (currentEnableValue == axis.Latcher.EnableValue);
                    }
                    // In the period the enable port changes into its armed level, only the
                    // latch-port baseline is refreshed, so a level already present is not reported
                    // as an edge.
                    if (currentEnableValue != axis.Latcher.EnablePortLastValue && shouldLatch)
                    {
                        if (axis.Latcher.LatchPort.Type == PortType.Input)
                        {
                            axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                        }
                        else
                        {
                            axis.Latcher.LatchPortLastValue = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                        }
                        axis.Latcher.EnablePortLastValue = currentEnableValue;
                    }
                    else
                    {
                        axis.Latcher.EnablePortLastValue = currentEnableValue;
                        if (shouldLatch)
                        {
                            bool currentLatchValue = false;
                            if (axis.Latcher.LatchPort.Type == PortType.Input)
                            {
                                currentLatchValue = axis.Latcher.LatchPort.GetPortValue(lastInMapPackage);
                            }
                            else
                            {
                                currentLatchValue = axis.Latcher.LatchPort.GetPortValue(lastOutMapPackage);
                            }
                            // While armed, any latch-port change updates the baseline. A package
                            // is sent only for AllEdge, or when the new value equals LatchValue.
                            // For example, with LatchValue true, 0 to 1 sends and 1 to 0 is
                            // ignored.
                            if (currentLatchValue != axis.Latcher.LatchPortLastValue)
                            {
                                axis.Latcher.LatchPortLastValue = currentLatchValue;
                                if (axis.Latcher.LatchMode == LatchMode.AllEdge || currentLatchValue == axis.Latcher.LatchValue)
                                {
                                    var latchPackage = GetLatchPackage(currentLatchValue, i);
                                    EnsureUpWrite(latchPackage);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 10-byte package: command, length 10, a ushort code at offset 2, the axis encoder pulse
        /// as a uint at offset 4, an edge byte at offset 8, and a zero byte.
        /// </summary>
        public unsafe byte[] GetLatchPackage(bool edge, int axisIndex)
        {
            byte[] package = new byte[1 + 1 + 2 + 4 + 1 + 1];
            fixed (byte* m = package)
            {
                *m = (byte)(UCMD.UCMD_LATCH);
                m[1] = (byte)package.Length;
                UInt16* p = (UInt16*)(m + 2);
                // Only axes 0 to 4 get a code, 4352 plus the index; for any other axis the code
                // stays 0.
                switch (axisIndex)
                {
                    case 0:
                        *p = 4352;
                        break;
                    case 1:
                        *p = 4353;
                        break;
                    case 2:
                        *p = 4354;
                        break;
                    case 3:
                        *p = 4355;
                        break;
                    case 4:
                        *p = 4356;
                        break;
                }

                UInt32* p1 = (UInt32*)(m + 4);
                *p1 = (UInt32)Axes[axisIndex].EncoderPulse;//编码器
                // For a true edge, byte 8 holds the axis bit. For example, axis 3 gives 8; a false
                // edge leaves 0.
                if (edge)
                {
                    m[1 + 1 + 2 + 4] = (byte)Math.Pow(2, axisIndex);//上升沿
                }
            }
            return package;
        }
        //台达
        public void CreateServos(byte[] ids)
        {
            // After clearing, AddServo gives each ID the lowest free axis index, so ids[k] ends up
            // on axis k.
            servos.Clear();
            foreach (var id in ids)
            {
                AddServo(id);
            }
        }
        /// <summary>
        /// Scans indexes from 0 upward for the first one without a servo, then wraps Axes at that
        /// index. Duplicate IDs each get their own axis, and the method returns true.
        /// </summary>
        public bool AddServo(byte id)
        {
            int j = -1;
            bool flag = true;
            while (flag && j < FollowStatusPorts)    //FollowStatusPorts
            {
                j++;
                if (GetServo(j) == null)
                {
                    flag = false;
                }
            }
            servos.Add(new MIIServo(Axes[j], id, j));
            return true;
        }
        /// <summary>
        /// M2CMD packages are parsed and queued. A parse failure is logged, sets IsError and still
        /// counts as handled. M2CMD_CONTINUE only sets IsError, and other commands return false.
        /// </summary>
        private bool ProcessDownMIIPackage(byte[] package)
        {
            switch ((MII_U_D_CMD)package[0])
            {
                case MII_U_D_CMD.M2CMD:
                    try
                    {
                        m_MIIQueue.Enqueue(new M2DownPackage(package));
                    }
                    catch (Exception e)
                    {
                        Program.ErrorHandler(e.Message);
                        IsError = true;
                    }
                    return true;
                case MII_U_D_CMD.M2CMD_CONTINUE:
                    IsError = true;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the sub-command as the ushort at offset 2, like the general app-info handler, but
        /// interprets it with the MII command set.
        /// </summary>
        private unsafe bool OnReceive_DCMD_MII_APPINFO(byte[] package)
        {
            MIICMD_APPINFO mdc;
            fixed (byte* p = package)
            {
                mdc = (MIICMD_APPINFO)(*(ushort*)(p + 2));
            }
            switch (mdc)
            {
                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_ENABLE_MONITOR:
                    return ProcessEnablePackage(package);
                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_SERVO_MODE:
                    return ProcessServoPackage(package);
                case MIICMD_APPINFO.Pnn_APP_BUSSERVO_INIT:
                    return ProcessInitPackage(package);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sub-command 16 reports every servo in sortedServos order. Any other value is a position
        /// in that list, and an out-of-range position is accepted with no reply. Replies are queued
        /// for OnControlPeriod.
        /// </summary>
        private unsafe bool ProcessReadEncoderPackage_MII(byte[] package)
        {
            if (readEncoderPackages == null)
            {
                readEncoderPackages = new Queue<byte[]>((int)m_baseInfo.nNumofAxis);
            }
            byte sub = package[2];
            if (sub == 16)
            {
                // Each servo takes 7 bytes: flag 1, Int16 turns, Int32 remainder. With PPR 10000
                // and pulse 25300 that gives 2 turns and remainder 5300; -25300 gives -2 and -5300
                // by C# truncation. EncoderPPR must be nonzero.
                int len = 2 + 2 + (1 + 2 + 4) * sortedServos.Count + 1;
                byte[] feedback = new byte[len];
                fixed (byte* ptr = feedback)
                {
                    *ptr = (byte)UCMD.UCMD_READ;
                    ptr[1] = (byte)len;
                    ptr[2] = 16;
                    ptr[3] = 0x00;
                    for (int i = 0; i < sortedServos.Count; i++)
                    {
                        Axis axis = Axes[sortedServos[i].AxisIndex];
                        byte* pEncoderFlag = ptr + 4 + 7 * i;
                        *pEncoderFlag = 1;
                        Int16* pEncoderTurns = (Int16*)(pEncoderFlag + 1);
                        *pEncoderTurns = (Int16)(axis.EncoderPulse / axis.EncoderPPR);
                        Int32* pEncoderValue = (Int32*)(pEncoderTurns + 1);
                        *pEncoderValue = (Int32)(axis.EncoderPulse % axis.EncoderPPR);
                    }
                }
                readEncoderPackages.Enqueue(feedback);
            }
            else
            {
                if (sub >= sortedServos.Count)
                {
                    return true;
                }
                // The single-servo reply echoes the position in byte 2 and puts 16 in byte 3, the
                // reverse of the all-servo form.
                int len = 2 + 2 + (1 + 2 + 4) + 1;
                byte[] feedback = new byte[len];
                fixed (byte* ptr = feedback)
                {
                    *ptr = (byte)UCMD.UCMD_READ;
                    ptr[1] = (byte)len;
                    ptr[2] = sub;
                    ptr[3] = 16;
                    Axis axis = Axes[sortedServos[sub].AxisIndex];
                    ptr[4] = 1;
                    Int16* pEncoderTurns = (Int16*)(ptr + 4 + 1);
                    *pEncoderTurns = (Int16)(axis.EncoderPulse / axis.EncoderPPR);
                    Int32* pEncoderValue = (Int32*)(pEncoderTurns + 1);
                    *pEncoderValue = (Int32)(axis.EncoderPulse % axis.EncoderPPR);

                    readEncoderPackages.Enqueue(feedback);
                }
            }
            return true;
        }

        /// <summary>
        /// Echoes the package back unchanged; returns true even if the write fails.
        /// </summary>
        private bool ProcessEnablePackage(byte[] package)
        {
            EnsureUpWrite(package);
            return true;
        }

        /// <summary>
        /// Echoes the package back unchanged; returns true even if the write fails.
        /// </summary>
        private bool ProcessServoPackage(byte[] package)
        {
            EnsureUpWrite(package);
            return true;
        }

        /// <summary>
        /// The servo count is the length field minus 7 (command, length, two sub-command bytes, two
        /// cycle bytes, trailing byte), and servo IDs start at offset 6. For example, a length
        /// field of 10 gives 3 servos with IDs at offsets 6 to 8. Counts above Axes.Length are
        /// refused.
        /// </summary>
        private unsafe bool ProcessInitPackage(byte[] package)
        {
            if (package.Length < 1 + 1 + 2 + 2 + 1
                || package[1] > package.Length
                || package[1] < 1 + 1 + 2 + 2 + 1
                || package[1] - 1 - 1 - 2 - 2 - 1 > Axes.Length)
            {
                return false;
            }
            ActNum_OfAxis = package[1] - 1 - 1 - 2 - 2 - 1;
            string Tmp = string.Empty;
            foreach (byte id in package)
            {
                Tmp = Tmp + ' ' + id.ToString("X2");
            }
            // Rebuilds the ID list, the servos and sortedServos together under the lock. With a
            // duplicate ID, Find returns the first match, so both positions in sortedServos hold
            // the same servo.
            lock (this.servoIDList)
            {
                this.servoIDList.Clear();
                while (this.servoIDList.Count < this.ActNum_OfAxis)
                {
                    this.servoIDList.Add(package[6 + this.servoIDList.Count]);
                }
                this.CreateServos(servoIDList.ToArray());
                sortedServos.Clear();
                for (int i = 0; i < servoIDList.Count; i++)
                {
                    MIIServo servo = GetServo(servoIDList[i]);
                    sortedServos.Add(servo);
                }
            }
            // The period is the cycle ushort at offset 4 divided by 4; for example, 4000 becomes
            // 1000. Axis addresses come from the ID bytes, for at most 16 axes (24 for LDM3).
            fixed (byte* pp = package)
            {
                ushort cycle = *(UInt16*)(pp + 4);
                CYCLEs = cycle / 4;
                m_baseInfo.nControlPeroid = (short)CYCLEs;
                int axes_count_supported = ControllerName == "LDM3" ? 24 : 16;
                for (int i = 0, count = Math.Min(ActNum_OfAxis, axes_count_supported); i < count; i++)
                {
                    Axes[i].Address = (pp + i)[6];
                }
            }
            // 9-byte reply: command, length 9, both sub-command bytes, a zero Int32 result, and a
            // zero trailing byte.
            byte[] Answer = new byte[9];
            fixed (byte* pointer = Answer)
            {
                *pointer = package[0];
                pointer[1] = (byte)Answer.Length;
                pointer[2] = package[2];
                pointer[3] = package[3];
                *(Int32*)(pointer + 4) = 0;
            }
            EnsureUpWrite(Answer);
            return true;
        }

        /// <summary>
        /// Reply layout: M2CMD, a length byte fixed at 24, the serial number in native byte order,
        /// the axis index, the command type, the bytes from the servo's ProcessMIIServoCmd, and a
        /// trailing zero.
        /// </summary>
        private unsafe byte[] Transmit_UCMD_FEEDBACK_MII(uint sn, M2DownPackage sv)
        {
            List<byte> feedbackPackage_ = new List<byte>();
            feedbackPackage_.Add((byte)MII_U_D_CMD.M2CMD);
            feedbackPackage_.Add(24); //len
            byte[] sn_buffer = new byte[4];
            fixed (byte* pSN = sn_buffer)
            {
                *(uint*)pSN = sn;
            }
            feedbackPackage_.AddRange(sn_buffer);
            feedbackPackage_.Add(sv.AxisIndex);
            feedbackPackage_.Add(sv.CmdType);
            if (sv == null)
            {
                byte[] Answer = new byte[(1 + 1) + (1 + 2 + 1 + 1 + 4) + 4];
                Answer[0] = 0x00;
                Answer[1] = 0x01;
                byte[] tmp = { 0x00, 0x01, 0x00, 0x00, 0x00 };
                Answer[2] = tmp[2];
                Answer[3] = tmp[3];
                feedbackPackage_.AddRange(Answer);
            }
            else
            {
                // Returns null, so nothing is sent, when the index has no entry in sortedServos.
                if (sv.AxisIndex >= sortedServos.Count || sortedServos[sv.AxisIndex] == null)
                {
                    return null;
                }
                feedbackPackage_.AddRange(sortedServos[sv.AxisIndex].ProcessMIIServoCmd(sv));
            }
            feedbackPackage_.Add(0);
            return feedbackPackage_.ToArray();
        }

        /// <summary>
        /// Returns the first servo with this ID, or null.
        /// </summary>
        private MIIServo GetServo(byte id)
        {
            return servos.Find(
                delegate (MIIServo item)
                {
                    if (item.ServoID == id)
                    {
                        return true;
                    }
                    return false;
                });
        }

        /// <summary>
        /// Returns the servo bound to this axis index, or null. AddServo relies on null to find a
        /// free index.
        /// </summary>
        private MIIServo GetServo(int index)
        {
            return servos.Find(
                delegate (MIIServo item)
                {
                    if(item.AxisIndex == index)
                    {
                        return true;
                    }
                    return false;
                }
                );
        }

    }
}
