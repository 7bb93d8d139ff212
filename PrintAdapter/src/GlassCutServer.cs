/*
 * Runs a TCP server that a printer connects to as a client, and prints image files on that client.
 * Each image is turned into 1-bit raster rows and sent as fixed-height packets, followed by a cut
 * command. Setting Start creates the server, attaches the connect, close, full and receive
 * handlers, and starts a timer. The timer's callback polls the same client with three status
 * queries and stores the answers in fields, which PrinterState, PaperState and GetPaperState
 * expose as ints. The sessions list is shared state: socket callbacks add and remove entries,
 * while printing and polling use its last entry. Settings are restored from persistence in the
 * constructor and written back when Save is set to true.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Drawing;
using Bravevia.Tcp;
using Timer = System.Timers.Timer;
using System.IO;
using System.Collections.Generic;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using System.Linq;

namespace PrintAdapter
{
    /// <summary>
    /// Reported through PrinterState as an int; ABNORMAL (0) is also the value used when no client
    /// is connected or a status query throws.
    /// </summary>
    public enum PrinterStateEnum //打印机状态
    {
        ABNORMAL = 0,//打印机状态异常
        NORMAL,//打印机状态正常
    }
    /// <summary>
    /// Reported through PaperState as an int; UNKNOWN (0) is used when there is no client, no
    /// reply, or an exception.
    /// </summary>
    public enum PaperStateEnum //纸张状态
    {
        UNKNOWN = 0,//未知状态
        HASPAPER,//有纸
        NOPAPER,//无纸
    }
    /// <summary>
    /// Reported through GetPaperState as an int; UNKNOWN (0) has the same meaning as in
    /// PaperStateEnum.
    /// </summary>
    public enum GetPaperStateEnum //取纸状态
    {
        UNKNOWN = 0,//未知状态
        TAKEN,//已取走
        NOTTAKEN,//未取走
    }


    public class GlassCutServer : ISerializableObject
    {
        private TcpSvr svr;
        /// <summary>
        /// Written by the socket callbacks under a lock and read by the timer callback and
        /// PrintPicture, so it is reached from more than one thread.
        /// </summary>
        private List<Session> sessions = new List<Session>();
        private Timer timer;
        private PrinterStateEnum printerState;
        private PaperStateEnum paperState;
        private GetPaperStateEnum getPaperState;
        private int pictureSize;
        /// <summary>
        /// Defaults: 96 raster rows per packet, 512 dots per row (64 bytes), 6 mm left margin and 3
        /// mm paper return.
        /// </summary>
        private int separateRows = 96;
        private int columns = 512;
        private double leftMargin = 6.0;
        private double backDistance = 3.0;

        [Param("Control")]
        public string ServerIP { get; set; } = "127.0.0.1";

        [Param("Control")]
        public UInt16 RemotePort { get; set; } = 8100;

        public int TimerPeriod { get; set; } = 1000;

        public GlassCutServer()
        {
            // Field initializers have already run before this line, so stored values replace the
            // defaults above.
            Load = true;
        }

        /// <summary>
        /// 当前连接的客户端
        /// </summary>
        private Session CurrentSession
        {
            get
            {
                // Callers inside try blocks catch this exception and log it or reset the status
                // fields. The list is locked: socket callbacks change it while the timer reads it.
                lock (sessions)
                {
                if (sessions.Count == 0)
                {
                    Log.Warning(Localizer.LS("GlassCutTcp.NoConnectedClient", "当前没有已连接的客户端，请检查！"));
                    throw new Exception("当前没有已连接的客户端，请检查！");
                }
                // ClientConnect appends to the list, so the last entry is the client that
                // connected most recently; older connections stay in the list but are not
                // addressed.
                return sessions[sessions.Count - 1];
                }
            }
        }

        /// <summary>
        /// 获取打印机状态
        /// </summary>
        public int PrinterState => (int)printerState;

        /// <summary>
        /// 获取纸张状态
        /// </summary>
        public int PaperState => (int)paperState;

        /// <summary>
        /// 获取取纸状态
        /// </summary>
        public int GetPaperState => (int)getPaperState;

        /// <summary>
        /// 设置打印尺寸
        /// </summary>
        public int PictureSize
        {
            get => pictureSize;
            set
            {
                // Only 0 to 3 are accepted; any other value is dropped and the previous size is
                // kept. The value is sent as byte 3 of every raster header.
                if (value > 3 || value < 0) return;
                pictureSize = value;
            }
        }
        /// <summary>
        /// 每幅图像的打印行数 单位为行 1为8列
        /// </summary>
        public int SeparateRows
        {
            get => separateRows;
            set
            {
                // Not validated; together with Columns this sets the packet size, for example 64
                // bytes × 96 rows = 6144 bytes of image data per packet.
                separateRows = value;
            }
        }
        /// <summary>
        /// 行长度
        /// </summary>
        public int Columns
        {
            get => columns;
            set
            {
                // Not validated; GetImageData packs this many pixels per image row, and
                // PrintPicture divides it by 8 to get the row width in bytes.
                columns = value;
            }
        }
        /// <summary>
        /// 左边距 单位为mm
        /// </summary>
        public double LeftMargin
        {
            get => leftMargin;
            set
            {
                // Negative margins are ignored and the old value stays.
                if (value < 0) return;
                leftMargin = value;
            }
        }

        public double BackDistance
        {
            get => backDistance;
            set
            {
                // Negative distances are ignored. The value is multiplied by 8 and reduced modulo
                // 256, so 3 mm gives 24 and 32 mm wraps to 0.
                if (value < 0) return;
                backDistance = value;
            }
        }

        public bool Start
        {
            // The assigned bool is not checked, so assigning either true or false starts the
            // server.
            set
            {
                try
                {
                    svr = new TcpSvr(IPAddress.Parse(ServerIP), RemotePort, 50, new Coder(Coder.EncodingMothord.ASCII), "D:\\")
                    {
                        Resovlver = new DatagramResolver("\r\n")
                    };
                    // Handlers are attached before svr.Start so that a client connecting right
                    // after the server begins listening is not missed.
                    svr.ServerFull += ServerFull;
                    svr.ClientConnect += ClientConnect;
                    svr.ClientClose += ClientClose;
                    svr.RecvData += RecvData;
                    svr.Start();
                    // The polling timer starts only after the server. System.Timers.Timer raises
                    // Elapsed on a thread-pool thread, so the status fields are written off the
                    // caller's thread.
                    timer = new Timer();
                    timer.Interval = TimerPeriod;
                    timer.Elapsed += GetPrintState;
                    timer.Start();
                    CLogHelper.WriteLog($"启动GlassCutServer服务，等待客户端连接。");

                    Log.Information(Localizer.LS("GlassCutTcp.ServerStart", "LabelServer服务已启动！"));
                }
                catch (SocketException ex)
                {
                    CLogHelper.WriteLog(string.Format("Start SocketException: {0}, Error code: {1}", ex.Message, ex.ErrorCode));
                }
                catch (Exception ex)
                {
                    CLogHelper.WriteLog("Start Exception: " + ex.Message);
                }
            }
        }

        public bool Stop
        {
            set
            {
                try
                {
                    // The null-conditional calls make Stop a no-op for a server or timer that was
                    // never created.
                    svr?.Stop();
                    timer?.Stop();
                    CLogHelper.WriteLog("停止服务");
                    Log.Information(Localizer.LS("GlassCutTcp.ServerStop", "LabelServer服务已停止！"));
                }
                catch (SocketException ex)
                {
                    CLogHelper.WriteLog(string.Format("Stop SocketException: {0}, Error code: {1}", ex.Message, ex.ErrorCode));
                }
                catch (Exception ex)
                {
                    CLogHelper.WriteLog("Stop Exception: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// 打印文件 传入文件的完整路径
        /// </summary>
        public string PrintPicture
        {
            set
            {
                // A missing client, an empty path or a missing file ends the call with a log
                // entry; nothing is sent.
                if (sessions.Count == 0)
                {
                    Log.Warning(Localizer.LS("GlassCutTcp.NoConnectedClient", "当前没有已连接的客户端，请检查！"));
                    CLogHelper.WriteLog("当前没有已连接的客户端，请检查！");
                    return;
                }
                if (string.IsNullOrEmpty(value))
                {
                    CLogHelper.WriteLog("PrintPicture不能传入空值");
                    return;
                }
                if (!System.IO.File.Exists(value))
                {
                    CLogHelper.WriteLog("PrintPicture打印失败。" + value + "文件不存在，请检查！");
                    return;
                }
                try
                {
                    byte[] imageData;
                    // The bitmap is converted and disposed before any bytes are sent.
                    using (Bitmap bitmap = new Bitmap(value))
                    {
                        imageData = GetImageData(bitmap);
                    }

                    // Converts millimetres to dots at 0.125 mm per dot: 6.0 mm gives 48 dots, so
                    // the low byte is 48 and the high byte is (byte)(48 / 256.0) = 0. For 40 mm,
                    // 320 dots give a low byte of 64 and a high byte of 1, because the cast
                    // truncates.
                    double min_left_margin = LeftMargin / 0.125;//打印机的进纸宽度往左边距，0.125为分辨率，单位为mm
                    double min_left_margin_low = min_left_margin % 256;
                    double min_left_margin_high = min_left_margin / 256;

                    byte[] bCmdL = { 27, 64, 29, 76, (byte)min_left_margin_low, (byte)min_left_margin_high };

                    // 3.0 mm × 8 = 24 dots, which is sent as the single parameter byte.
                    double feed_distance = BackDistance * 8 % 256;
                    byte[] aCmdC = { 27, 75, (byte)feed_distance };//设置返纸

                    // With the defaults, 96 rows give a height low byte of 96 and a high byte of
                    // 0, and 512 columns give a width of aw = 64 bytes (low 64, high 0).
                    int height_p1 = SeparateRows % 256;
                    int height_p2 = SeparateRows / 256;
                    int aw = Columns / 8;
                    int Bit = aw % 256;
                    int BYTE = aw / 256;

                    byte[] rasterHeader = { 29, 118, 48, (byte)PictureSize, (byte)Bit, (byte)BYTE, (byte)height_p1, (byte)height_p2 };//单行切的格式

                    byte[] cutCommand = { 29, 12 };  //执行切纸命令

                    // Splits the image bytes into whole packets of aw × SeparateRows bytes. For a
                    // 200-row image at 64 bytes per row, 12800 bytes become 6144, 6144 and 512.
                    List<byte[]> result = GetListByMaxLength(imageData, aw * SeparateRows);

                    // The margin and feed commands go first, then a 200 ms pause before any raster
                    // data.
                    svr.SendBytes(CurrentSession, bCmdL);
                    svr.SendBytes(CurrentSession, aCmdC);
                    System.Threading.Thread.Sleep(200);
                    foreach (var item in result)
                    {
                        // Only the final chunk can be short. In the 200-row example, 512 / 64 = 8
                        // rows, so header bytes 6 and 7 become 8 and 0. rasterHeader is a local
                        // array, so the change does not carry over to the next print.
                        if (item.Length < aw * SeparateRows)
                        {
                            // 当提取的数据长度小于预设的行数时，重新计算字节数，并重新赋值
                            int newByteCount = item.Length / aw;
                            int newLowByte = newByteCount % 256;
                            int newHighByte = newByteCount / 256;

                            // 更新 C# 字节数组中的最后两个字节
                            rasterHeader[6] = (byte)newLowByte;
                            rasterHeader[7] = (byte)newHighByte;
                        }

                        // Each packet is the 8-byte header followed directly by that chunk's
                        // bitmap bytes, with a 40 ms pause between packets.
                        var packet = rasterHeader.Concat(item).ToArray();
                        svr.SendBytes(CurrentSession, packet);
                        System.Threading.Thread.Sleep(40);
                    }
                    // The cut command is sent once, after the last raster packet.
                    svr.SendBytes(CurrentSession, cutCommand);

                }
                catch (SocketException ex)
                {
                    CLogHelper.WriteLog(string.Format("PrintPicture SocketException: {0}, Error code: {1}", ex.Message, ex.ErrorCode));
                }
                catch (Exception ex)
                {
                    CLogHelper.WriteLog("PrintPicture Exception: " + ex.Message);
                }
            }
        }

        public string Name => "GlassCutServer";

        public bool Load
        {
            set
            {
                // Assigning false does nothing. The constructor assigns true, so saved settings
                // are applied on every construction.
                if (!value) return;
                SerializationContext.GetContext(this).Deserialize(PresistenceService.Load(this));
            }
        }

        public bool Save
        {
            set
            {
                // Serializes the current property values through this object's serialization
                // context and hands the result to persistence; assigning false does nothing.
                if (!value) return;
                SerializationContext context = SerializationContext.GetContext(this);
                PresistenceService.Save(this, context.Serialize());
            }
        }

        /// <summary>
        /// 获取打印机状态
        /// </summary>
        private void GetPrintState(object sender, System.Timers.ElapsedEventArgs e)
        {
            // With no client, all three states fall back to their defaults without sending
            // anything.
            if (sessions.Count == 0)
            {
                printerState = PrinterStateEnum.ABNORMAL;
                paperState = PaperStateEnum.UNKNOWN;
                getPaperState = GetPaperStateEnum.UNKNOWN;
                return;
            }
            try
            {
                byte[] printerInf = new byte[1];
                byte[] getPaperInf = new byte[1];
                byte[] paperInf = new byte[1];
                // The printer counts as NORMAL whenever this query gets a reply; the reply byte
                // itself is not examined.
                bool flag = svr.SendAndReceive(CurrentSession, new byte[] { 16, 4, 1 }, ref printerInf);
                if (flag)
                {
                    printerState = PrinterStateEnum.NORMAL;
                }
                else
                {
                    printerState = PrinterStateEnum.ABNORMAL;
                }
                // 50 ms pauses separate the three queries, so each poll takes at least 100 ms plus
                // the round trips.
                System.Threading.Thread.Sleep(50);
                bool flag1 = svr.SendAndReceive(CurrentSession, new byte[] { 16, 4, 5 }, ref getPaperInf);
                if (flag1)
                {
                    // Bit 0x04 of the reply decides the state: clear means TAKEN, set means
                    // NOTTAKEN. A reply of 0x00 gives TAKEN and 0x04 gives NOTTAKEN.
                    if ((getPaperInf[0] & 0x04) == 0)
                    {
                        getPaperState = GetPaperStateEnum.TAKEN;
                    }
                    else
                    {
                        getPaperState = GetPaperStateEnum.NOTTAKEN;
                    }
                }
                else
                {
                    getPaperState = GetPaperStateEnum.UNKNOWN;
                }
                System.Threading.Thread.Sleep(50);
                bool flag2 = svr.SendAndReceive(CurrentSession, new byte[] { 16, 4, 2 }, ref paperInf);
                if (flag2)
                {
                    // Bit 0x20 of the reply decides the state: clear means HASPAPER, set means
                    // NOPAPER. For example, 0x20 gives NOPAPER.
                    if ((paperInf[0] & 0x20) == 0)
                    {
                        paperState = PaperStateEnum.HASPAPER;
                    }
                    else
                    {
                        paperState = PaperStateEnum.NOPAPER;
                    }
                }
                else
                {
                    paperState = PaperStateEnum.UNKNOWN;
                }
            }
            catch (SocketException ex)
            {
                CLogHelper.WriteLog(string.Format("GetPrintState SocketException: {0}, Error code: {1}", ex.Message, ex.ErrorCode));
                // After any failure during polling, all three states are reset, so callers see the
                // same values as when no client is connected.
                printerState = PrinterStateEnum.ABNORMAL;
                paperState = PaperStateEnum.UNKNOWN;
                getPaperState = GetPaperStateEnum.UNKNOWN;
            }
            catch (Exception ex)
            {
                CLogHelper.WriteLog("GetPrintState Exception: " + ex.Message);
                printerState = PrinterStateEnum.ABNORMAL;
                paperState = PaperStateEnum.UNKNOWN;
                getPaperState = GetPaperStateEnum.UNKNOWN;
            }
        }

        /// <summary>
        /// 判断像素是否为打印点
        /// </summary>
        private bool IsDot(Color color)
        {
            //根据灰度来判断一个点是否是黑点
            if (color.R * 0.3 + color.G * 0.59 + color.B * 0.11 > 127 || color.A == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        //生成打印数据
        private byte[] GetImageData(Bitmap bitmap)
        {
            // Packs pixels most-significant bit first. The first pixel of each group of 8 ends up
            // in bit 7 after seven left shifts, and a dot sets its bit to 1.
            List<byte> result = new List<byte>();

            int count = 0;
            int bitData = 0;

            for (int i = 0; i < bitmap.Height; i++)
            {
                // Each image row produces Columns bits. Pixels to the right of the bitmap's width
                // are left blank, and pixels beyond Columns are not read.
                for (int j = 0; j < Columns; j++)
                {
                    if (count != 0)
                    {
                        bitData <<= 1;
                    }

                    int value = 0;
                    if (j < bitmap.Width)
                    {
                        Color color = bitmap.GetPixel(j, i);
                        value = IsDot(color) ? 1 : 0;
                    }
                    bitData |= value;
                    // Once 8 bits have been collected, a byte is emitted and the accumulator
                    // resets. With 512 columns, each row yields exactly 64 bytes.
                    count++;
                    if (count == 8)
                    {
                        result.Add((byte)bitData);
                        bitData = 0;
                        count = 0;
                    }
                }
            }
            return result.ToArray();
        }
        private List<byte[]> GetListByMaxLength(byte[] data, int maxLength)
        {
            List<byte[]> result1 = new List<byte[]>();
            // Consecutive, non-overlapping chunks of maxLength bytes are produced; only the last
            // can be shorter, and an empty array yields an empty list. maxLength is expected to be
            // positive.
            int remainingBytes = data.Length;
            int currentIndex = 0;

            while (remainingBytes > 0)
            {
                int bytesToCopy;
                if (currentIndex + maxLength > data.Length)
                {
                    bytesToCopy = data.Length - currentIndex;
                }
                else
                {
                    bytesToCopy = maxLength;
                }
                byte[] go = new byte[bytesToCopy];

                // 将数据从源数组拷贝到目标数组
                Array.ConstrainedCopy(data, currentIndex, go, 0, bytesToCopy);

                result1.Add(go);

                currentIndex += bytesToCopy;
                remainingBytes -= bytesToCopy;
            }
            return result1;
        }

        /// <summary>
        /// 客户端连接事件
        /// </summary>
        private void ClientConnect(object sender, NetEventArgs e)
        {
            string msg = string.Format("A Client:{0} connect server Session:{1}. Socket Handle:{2}",
                e.Client.ClientSocket.RemoteEndPoint.ToString(), e.Client.ID, e.Client.ClientSocket.Handle);
            // The lock keeps this insertion from interleaving with the timer and print code that
            // read the list.
            lock (sessions) sessions.Add(e.Client);

            Log.Information(string.Format(Localizer.LS("GlassCutTcp.NewClientConnect", "新客户端已连接：{0}"), e.Client.ClientSocket.RemoteEndPoint.ToString()));
            CLogHelper.WriteLog(msg);
        }
        private void ServerFull(object sender, NetEventArgs e)
        {
            string msg = string.Format("Server is full.the Client:{0} is refused",
                e.Client.ClientSocket.RemoteEndPoint.ToString());
            // The refused client is closed and never enters sessions.
            e.Client.Close();
            CLogHelper.WriteLog(msg);
        }
        private void ClientClose(object sender, NetEventArgs e)
        {
            string msg = string.Empty;
            // The exit type only changes the log message; both kinds of exit remove the session.
            if (e.Client.TypeOfExit == Session.ExitType.ExceptionExit)
            {
                msg = string.Format("A Client Session:{0} Exception Closed.", e.Client.ID);
            }
            else
            {
                msg = string.Format("A Client Session:{0} Normal Closed.", e.Client.ID);
            }
            // Removing the client makes CurrentSession fall back to the previous connection, or
            // throw if none is left.
            lock (sessions) sessions.Remove(e.Client);

            Log.Information(string.Format(Localizer.LS("GlassCutTcp.ClientClosed", "客户端已断开：{0}"), e.Client.ClientSocket.RemoteEndPoint.ToString()));
            CLogHelper.WriteLog(msg);
        }
        //读完某客户端的数据后的事件处理程序
        private void RecvData(object sender, NetEventArgs e)
        {
            try
            {
                // Data from clients other than the newest one is ignored. With no client,
                // CurrentSession throws and the general catch logs it.
                if (e.Client != CurrentSession) return;
                CLogHelper.WriteLog("RecvData: " + e.Client.Datagram);
            }
            catch (SocketException ex)
            {
                CLogHelper.WriteLog(string.Format("RecvData SocketException: {0}, Error code: {1}", ex.Message, ex.ErrorCode));
            }
            catch (Exception ex)
            {
                CLogHelper.WriteLog("RecvData Exception: " + ex.Message);
            }
        }
    }
}
