using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Threading;

namespace Simulator
{
    /// <summary>
    /// 下行命令 (host to board). A package is [command][total length][data...]; the data of
    /// DCMD_OUTMAP is the board's output image from its byte 2 on, that of DCMD_APPINFO is a
    /// feature app's packet ([u16 app command][data]).
    /// </summary>
    public enum DCMD : byte
    {
        DCMD_APPINFO = 0x06,
        DCMD_PULSE = 0x20,
        DCMD_OUTMAP,
        DCMD_ZEROPULSE,
        DCMD_PULSE128,
    }

    /// <summary>
    /// 上行命令 (board to host), framed as DCMD. UCMD_INMAP carries the input image from its byte
    /// 2 on; UCMD_APPINFO answers a DCMD_APPINFO.
    /// </summary>
    public enum UCMD : byte
    {
        UCMD_BASE_INFO = 0x0, UCMD_DYN_INFO, UCMD_INMAP_INFO, UCMD_OUTMAP_INFO, UCMD_SYNOUTMAP_INFO,
        UCMD_SYSINFO, UCMD_APPINFO,
        UCMD_FEEDBACK = 0x20, UCMD_INMAP, UCMD_LATCH, UCMD_READ,
    }

    /// <summary>
    /// 控制器动态信息, sent up once a second.
    /// </summary>
    public struct CONTROLLER_DYN_INFO_V1
    {
        public long nTotalTime;
        public int nErrorCode;
        public byte nRemainedNccmdCount;
        public ushort nErrorCount;
    }

    /// <summary>
    /// The pipe pair between the simulator and the simulated device of the board driver
    /// (Simulator.OpenDevice in Device.dll): "Bravevia.Simulator.&lt;board&gt;.Down" carries the
    /// host's packages here, ".Up" carries this board's packages to the host. The simulator is
    /// the server and waits again after the host went away.
    /// </summary>
    public class PipePort
    {
        public NamedPipeServerStream m_ReadPipe;
        public NamedPipeServerStream m_WritePipe;
        public long m_NumofReadMessage;
        public long m_NumofWrittenMessage;
        public int m_NumofWaittingMessage;
        public int m_nNumofError;

        private readonly string name;
        private readonly Queue<byte[]> received = new Queue<byte[]>();
        private readonly Queue<byte[]> waiting = new Queue<byte[]>();

        public PipePort(string name)
        {
            this.name = name;
        }

        public bool IsConnected
        {
            get
            {
                return m_ReadPipe != null && m_ReadPipe.IsConnected && m_WritePipe != null && m_WritePipe.IsConnected;
            }
        }

        public void Listen()
        {
            Thread thread = new Thread(Receive) { IsBackground = true, Name = name };
            thread.Start();
        }

        /// <summary>
        /// Queues an up package; false when no host is connected (the package is lost).
        /// </summary>
        public bool Write(byte[] package)
        {
            lock (waiting)
            {
                if (!IsConnected)
                    return false;
                waiting.Enqueue(package);
                m_NumofWaittingMessage = waiting.Count;
                return true;
            }
        }

        public bool TryRead(out byte[] package)
        {
            lock (received)
            {
                package = received.Count > 0 ? received.Dequeue() : null;
                return package != null;
            }
        }

        /// <summary>
        /// Sends the queued up packages.
        /// </summary>
        public void Flush()
        {
            lock (waiting)
            {
                try
                {
                    while (waiting.Count > 0 && IsConnected)
                    {
                        byte[] package = waiting.Peek();
                        m_WritePipe.Write(package, 0, package.Length);
                        waiting.Dequeue();
                        m_NumofWrittenMessage++;
                    }
                    if (m_WritePipe != null && m_WritePipe.IsConnected)
                        m_WritePipe.Flush();
                }
                catch (Exception)
                {
                    m_nNumofError++;
                }
                if (!IsConnected)
                    waiting.Clear();
                m_NumofWaittingMessage = waiting.Count;
            }
        }

        private void Receive()
        {
            while (true)
            {
                NamedPipeServerStream read = new NamedPipeServerStream("Bravevia.Simulator." + name + ".Down", PipeDirection.In);
                NamedPipeServerStream write = new NamedPipeServerStream("Bravevia.Simulator." + name + ".Up", PipeDirection.Out);
                m_ReadPipe = read;
                m_WritePipe = write;
                try
                {
                    read.WaitForConnection();
                    write.WaitForConnection();
                    byte[] head = new byte[2];
                    while (ReadAll(read, head, 0, 2))
                    {
                        if (head[1] < 2)
                        {
                            m_nNumofError++;
                            break;
                        }
                        byte[] package = new byte[head[1]];
                        package[0] = head[0];
                        package[1] = head[1];
                        if (!ReadAll(read, package, 2, package.Length - 2))
                            break;
                        lock (received)
                            received.Enqueue(package);
                        m_NumofReadMessage++;
                    }
                }
                catch (Exception)
                {
                    m_nNumofError++;
                }
                lock (waiting)
                {
                    read.Dispose();
                    write.Dispose();
                }
            }
        }

        private static bool ReadAll(NamedPipeServerStream pipe, byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = pipe.Read(buffer, offset, count);
                if (n <= 0)
                    return false;
                offset += n;
                count -= n;
            }
            return true;
        }
    }

    /// <summary>
    /// A simulated board: every control period it takes the host's packages from its pipe port,
    /// lets the board act on them and sends what the board has to say. m_strInMap / m_strOutMap
    /// describe the board's input and output map packages (one character a byte after the
    /// two-byte header: '.' a byte of bits, other characters bytes of values); a newly connected
    /// host gets them first.
    /// </summary>
    public abstract class ControllerSimulator
    {
        public PipePort UpPort;
        public bool IsError;
        protected CONTROLLER_BASE_INFO m_baseInfo;
        protected string m_strInMap = "";
        protected string m_strOutMap = "";
        protected string m_strSynOutMap = "";
        protected int m_nTimerInterval = 10;
        protected long m_nTimerCount;
        private Timer timer;
        private bool mapsSent;

        /// <summary>
        /// The port that brings the host's packages: the same pipe pair as UpPort.
        /// </summary>
        protected PipePort DownPort
        {
            get { return UpPort; }
        }

        /// <summary>
        /// Serves the pipes of the board the host knows as boardName and starts the control period.
        /// </summary>
        public void Start(string boardName)
        {
            // The board starts with its outputs off: an empty output map of its map's length.
            byte[] outMap = new byte[m_strOutMap.Length + 2];
            outMap[0] = (byte)DCMD.DCMD_OUTMAP;
            outMap[1] = (byte)outMap.Length;
            OnReceive_DCMD_OUTMAP(outMap);
            UpPort = new PipePort(boardName);
            UpPort.Listen();
            timer = new Timer(OnTimer, null, m_nTimerInterval, m_nTimerInterval);
        }

        private void OnTimer(object state)
        {
            lock (this)
            {
                m_nTimerCount++;
                byte[] package;
                while (UpPort.TryRead(out package))
                {
                    if (!ProcessDownPackage(package))
                        UpPort.m_nNumofError++;
                }
                if (UpPort.IsConnected != mapsSent)
                {
                    mapsSent = UpPort.IsConnected && SendMap(UCMD.UCMD_INMAP_INFO, m_strInMap) && SendMap(UCMD.UCMD_OUTMAP_INFO, m_strOutMap);
                }
                OnControlPeriod();
                if (m_nTimerCount % (1000 / m_nTimerInterval) == 0)
                    SendDynInfo();
                UpPort.Flush();
            }
        }

        /// <summary>
        /// Tells a newly connected host how this board lays out its map packages.
        /// </summary>
        private bool SendMap(UCMD cmd, string map)
        {
            byte[] package = new byte[2 + map.Length];
            package[0] = (byte)cmd;
            package[1] = (byte)package.Length;
            System.Text.Encoding.ASCII.GetBytes(map, 0, map.Length, package, 2);
            return UpPort.Write(package);
        }

        private unsafe void SendDynInfo()
        {
            CONTROLLER_DYN_INFO_V1 info = new CONTROLLER_DYN_INFO_V1();
            FillDynInfo(&info);
            byte[] package = new byte[2 + sizeof(CONTROLLER_DYN_INFO_V1)];
            package[0] = (byte)UCMD.UCMD_DYN_INFO;
            package[1] = (byte)package.Length;
            fixed (byte* p = package)
            {
                *(CONTROLLER_DYN_INFO_V1*)(p + 2) = info;
            }
            UpPort.Write(package);
        }

        protected bool EnsureUpWrite(byte[] package)
        {
            return UpPort.Write(package);
        }

        protected virtual bool ProcessDownPackage(byte[] package)
        {
            switch ((DCMD)package[0])
            {
                case DCMD.DCMD_OUTMAP:
                    return OnReceive_DCMD_OUTMAP(package);
                case DCMD.DCMD_APPINFO:
                    return OnReceive_DCMD_APPINFO(package);
                default:
                    return false;
            }
        }

        /// <summary>
        /// An app package holds at least its app command.
        /// </summary>
        protected virtual bool OnReceive_DCMD_APPINFO(byte[] package)
        {
            return package.Length >= 4;
        }

        protected virtual bool OnReceive_DCMD_OUTMAP(byte[] package)
        {
            return true;
        }

        protected virtual void OnControlPeriod()
        {
        }

        protected virtual unsafe void FillDynInfo(CONTROLLER_DYN_INFO_V1* p1)
        {
            p1->nTotalTime = m_nTimerInterval * m_nTimerCount * 1000L;
            p1->nErrorCount = (ushort)Math.Min(UpPort.m_nNumofError, ushort.MaxValue);
        }
    }
}
