/*
 * Owns one SerialPort behind a lazily created single instance and turns incoming serial data into
 * scan results. The constructor sets the port options and attaches the DataReceived handler before
 * any port name is set. Callers then set PortName, call OpenPort, and finish with ClosePort or
 * Dispose. Each chunk that is not an Eof event and passes a TimeTolerance debounce, 80 ms by
 * default, is read as UTF-8 text, logged, passed to FileHandler's Import and raised through
 * ScanFinished. Data arriving inside the window is discarded from the input buffer and not queued.
 */
using System;
using System.IO.Ports;
using System.Text;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.LogService.Interface;
using Bravevia.Phoenix.Localization;

namespace ScanCode
{
    /// <summary>
    /// 串口辅助类
    /// </summary>
    public class SerialPortHelper : IDisposable
    {
        /// <summary>
        /// 串口
        /// </summary>
        private SerialPort serialPort;

        /// <summary>
        /// 文件操作
        /// </summary>
        private FileHandler handler;

        /// <summary>
        /// 实例化的对象
        /// </summary>
        private static SerialPortHelper instance;

        /// <summary>
        /// 是否为初次扫描
        /// </summary>
        private bool isFirstScan;

        /// <summary>
        /// 最近一次的扫描时间
        /// </summary>
        private DateTime lastScanTime;

        /// <summary>
        /// 公开功能
        /// </summary>
        public static SerialPortHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SerialPortHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// 公开设置串口
        /// </summary>
        public string PortName
        {
            // The property is write-only, and SerialPort refuses a new PortName while the port is
            // open, so set it before OpenPort.
            set
            {
                serialPort.PortName = value;
            }
        }

        /// <summary>
        /// 检测串口是否开启
        /// 如果关闭，需要手动开起串口
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return serialPort.IsOpen;
            }
        }

        /// <summary>
        /// 时间公差
        /// </summary>
        public double TimeTolerance { get; set; }

        /// <summary>
        /// 公开扫描完成的事件
        /// </summary>
        public event EventHandler<string> ScanFinished;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        private SerialPortHelper()
        {
            serialPort = new SerialPort();
            handler = FileHandler.Instance;

            // Running this once here attaches the DataReceived handler exactly once.
            ConfigBaseParams();

            isFirstScan = true;
            lastScanTime = new DateTime();
            // The value can be changed at any time through the property, and the next comparison
            // in DataReciver uses it.
            TimeTolerance = 80.0d;
        }

        /// <summary>
        /// 配置串口的基础参数
        /// 配置接受的比特数，及数据的接收事件
        /// </summary>
        private void ConfigBaseParams()
        {
            //设置接收到的最小字节数量为1个字节
            serialPort.ReceivedBytesThreshold = 1;
            //启动请求发送
            serialPort.RtsEnable = true;
            //数据端子准备就绪
            serialPort.DtrEnable = true;
            //设置编码方式
            serialPort.Encoding = Encoding.UTF8;
            //串口接收到数据就会出发接受的事件
            serialPort.DataReceived += DataReciver;
        }

        /// <summary>
        /// 获取串口的列表
        /// </summary>
        /// <returns></returns>
        public string[] GetPorts()
        {
            // Lists the port names the system currently reports, which can be an empty array.
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// 数据接收
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataReciver(object sender, SerialDataReceivedEventArgs e)
        {
            int length = serialPort.BytesToRead;
            // An Eof event returns without reading, so those bytes stay in the buffer until a
            // later event reads or discards them.
            if (e.EventType == SerialData.Eof)
            {
                return;
            }

            if (isFirstScan)
            {
                //将第一次扫描到的结果视为合法的结果
                lastScanTime = DateTime.Now;
                isFirstScan = false;
            }
            else
            {
                // DataReceived is raised on a secondary thread, so this comparison and the
                // ScanFinished handlers below run there. For example, if the last result was
                // accepted at 10.000 s and the new one comes at 10.050 s, the interval of 50 is
                // below 80 and the data is dropped.
                var timeSpan = DateTime.Now.Subtract(lastScanTime).TotalMilliseconds;
                if (timeSpan < TimeTolerance)
                {
                    // Discarding keeps the rejected bytes from being read as the start of the next
                    // accepted scan.
                    serialPort.DiscardInBuffer();
                    return;
                }
            }
            var result = "";
            try
            {
                // ReadExisting returns only the characters available right now. A scan split
                // across two events gives two results, and the second part is discarded if it
                // comes within TimeTolerance of the first.
                result = serialPort.ReadExisting();
            }
            catch (Exception ex)
            {
                // When the read fails, lastScanTime is not updated and nothing is imported.
                Log.Information(ex.ToString());
                return;
            }

            Log.Information(result);
            // Clears any bytes that arrived after ReadExisting so they are not joined to the next
            // scan.
            serialPort.DiscardInBuffer();
            lastScanTime = DateTime.Now;
            handler.Import(result);
            ScanFinished?.Invoke(this, result);
        }

        /// <summary>
        /// 开启串口
        /// </summary>
        public bool OpenPort()
        {
            try
            {
                // Returns true when the port was already open. Any exception from Open is logged
                // and reported as false.
                if (!serialPort.IsOpen)
                {
                    serialPort.Open();
                }
                Log.Information(Localizer.LS("UI.PortOpenSuccess", "端口打开成功"));
                return true;
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("UI.PortOpenFailed", "端口打开失败"));
                Log.Inner($"Port open failed, the reson: {ex.Message},and the stacktrace infomation:{ex.StackTrace}", nameof(SerialPortHelper));
                return false;
            }
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <returns></returns>
        public bool ClosePort()
        {
            try
            {
                // Returns true when the port was already closed.
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Warning(Localizer.LS("UI.PortCloseFailed", "端口关闭失败"));
                Log.Inner($"Port closing failed, the reson: {ex.Message},and the stacktrace infomation:{ex.StackTrace}", nameof(SerialPortHelper));
                return false;
            }

        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Only the port is closed. The static instance stays in place, so Instance keeps
            // returning this same object afterwards.
            ClosePort();
        }
    }
}
