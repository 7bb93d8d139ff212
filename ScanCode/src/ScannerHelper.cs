/*
 * Wraps a CScanCode device in a lazily created single instance and passes each accepted scan
 * result first to the shared FileHandler's Import and then to ScanFinished subscribers. A result
 * is ignored when it arrives sooner than the scanner's TimeTolerance in milliseconds after the
 * last accepted one, while the very first result is always accepted. StartScanner and StopScanner
 * only switch the scanner's EnableScanner flag.
 */
using System;

namespace ScanCode
{
    /// <summary>
    /// 扫描枪辅助类
    /// </summary>
    public class ScannerHelper
    {
        /// <summary>
        /// 扫描枪
        /// </summary>
        private CScanCode scanner;

        /// <summary>
        /// 文件处理器
        /// </summary>
        private FileHandler handler;

        /// <summary>
        /// 单例
        /// </summary>
        private static ScannerHelper instance;

        /// <summary>
        /// 默认为第一次操作
        /// </summary>
        private bool isFirstScan;

        /// <summary>
        /// 上一次扫描的时间
        /// </summary>
        private DateTime lastScanTime;

        /// <summary>
        /// 公开单例
        /// </summary>
        public static ScannerHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ScannerHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// 扫描完成事件
        /// </summary>
        public event EventHandler<string> ScanFinished;

        /// <summary>
        /// 构造函数
        /// </summary>
        private ScannerHelper()
        {
            scanner = new CScanCode();
            handler = FileHandler.Instance;
            isFirstScan = true;
            lastScanTime = new DateTime();
            // The constructor is reachable only through Instance, so DataReceiver is attached to
            // the scanner once for the life of the singleton.
            scanner.DataReceived += DataReceiver;
        }

        /// <summary>
        /// 端口是否开启
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return scanner.IsOpen;
            }
        }

        /// <summary>
        /// 启动扫描枪
        /// </summary>
        public void StartScanner()
        {
            scanner.EnableScanner = true;
        }

        /// <summary>
        /// 关闭扫描枪
        /// </summary>
        public void StopScanner()
        {
            scanner.EnableScanner = false;
        }

        /// <summary>
        /// 接收数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="result"></param>
        private void DataReceiver(object sender, string result)
        {
            // On the first result lastScanTime still holds the default DateTime, so no interval is
            // compared and the result is accepted.
            if (isFirstScan)
            {
                lastScanTime = DateTime.Now;
                isFirstScan = false;
            }
            else
            {
                // With the last result accepted at 10.000 s, a new one at 10.050 s and a tolerance
                // of 80, the interval of 50 is below 80 and the result is dropped. Because
                // lastScanTime is left unchanged, the window keeps counting from the last accepted
                // result and not from the dropped one.
                var timeSpan = DateTime.Now.Subtract(lastScanTime).TotalMilliseconds;
                if (timeSpan < scanner.TimeTolerance)
                {
                    return;
                }
            }
            lastScanTime = DateTime.Now;
            // Import runs before the event is raised, so subscribers are notified only after
            // Import has returned.
            handler.Import(result);
            ScanFinished?.Invoke(this, result);
        }

    }
}
