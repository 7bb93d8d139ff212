/*
 * Polls a device over a serial port once a second. Each timer tick writes a fixed 8-byte request,
 * reads a 21-byte reply, and passes the reply to OnComReceiveDataHandler only when CRC.IsValidData
 * accepts it. Initialize builds the request, creates the port and starts the timer, so it must run
 * before OpenPort. Ticks that come before the port opens, or after ClosePort, do nothing.
 */
using System;
using System.IO.Ports;
using System.Timers;
using System.Windows;
using Bravevia.Phoenix.Localization;

namespace ExternalDeviceMonitor
{
    public class SerialPortHelper : IDisposable
    {
        #region 属性

        public bool IsPortOpen { get; set; }

        #endregion

        #region 字段

        private SerialPort serialPort;

        private byte[] sendBuffer;

        private Timer timer;

        private bool disposed = false;

        public delegate void ComReceiveDataHandler(byte[] data);

        /// <summary>
        /// Subscribers run on a thread-pool thread, not the UI thread, because System.Timers.Timer
        /// raises Elapsed there.
        /// </summary>
        public ComReceiveDataHandler OnComReceiveDataHandler;

        private const byte ANOLOG_MONITOR_STATION_ADDRESS = 0x01;

        public const int REFRESH_INTERVAL = 1000;
        public const int WRITE_BUFFER_LENGTH = 8;
        public const int READ_BUFFER_LENGTH = 21;

        #endregion

        #region 方法

        public SerialPortHelper()
        {

        }

        public void Initialize()
        {
            InitializeSendBuffer();

            serialPort = new SerialPort();

            timer = new Timer(REFRESH_INTERVAL);
            timer.Elapsed += WriteAndRead;
            timer.Start();
        }

        //获取可用串口名称
        public static string[] GetPortNames()
        {
            return SerialPort.GetPortNames();
        }

        private void InitializeSendBuffer()
        {
            // The frame is laid out as station address, function code 0x04, data address 0x0100,
            // register count 0x0008, then two checksum bytes.
            sendBuffer = new byte[WRITE_BUFFER_LENGTH];
            //站号
            sendBuffer[0] = ANOLOG_MONITOR_STATION_ADDRESS;
            //功能码
            sendBuffer[1] = 0x04;
            //数据地址
            sendBuffer[2] = 0x01;
            sendBuffer[3] = 0x00;
            //待读出的寄存器数量
            sendBuffer[4] = 0x00;
            sendBuffer[5] = 0x08;
            //校验码
            sendBuffer[6] = 0xF0;
            sendBuffer[7] = 0x30;

            sendBuffer[0] = ANOLOG_MONITOR_STATION_ADDRESS;
            // The checksum is computed over the first six bytes and replaces the placeholder bytes
            // 6 and 7, with the low byte first.
            ushort CRCcode = CRC.GetCRC(sendBuffer, 6);
            byte high = (byte)(CRCcode >> 8);
            byte low = (byte)CRCcode;
            sendBuffer[6] = low;
            sendBuffer[7] = high;
        }

        private void WriteAndRead(object sender, EventArgs e)
        {
            // The timer starts before any port is opened, so ticks are skipped until OpenPort
            // succeeds.
            if (!serialPort.IsOpen)
            {
                return;
            }

            WriteData();

            // Read returns once any bytes are available, or throws TimeoutException after
            // ReadTimeout (50000 ms by default from OpenPort). Any bytes of the 21-byte buffer
            // that are not received stay zero.
            byte[] data = ReadData();

            //串口模块关闭、串口线掉落时，数据格式错误
            if (CRC.IsValidData(data))
            {
                OnComReceiveDataHandler?.Invoke(data);
            }
        }

        private void WriteData()
        {
            try
            {
                //发送8位长数据
                serialPort.Write(sendBuffer, 0, 8);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private byte[] ReadData()
        {
            //接收数据Buffer：21位
            byte[] GetData = new byte[SerialPortHelper.READ_BUFFER_LENGTH];

            try
            {
                //接收信息
                serialPort.Read(GetData, 0, SerialPortHelper.READ_BUFFER_LENGTH);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return GetData;
        }

        //打开串口
        public void OpenPort(string portName, int boudRate, int dataBit = 8, int stopBit = 1, int timeout = 50000)
        {
            try
            {
                // serialPort is created in Initialize; if this is called earlier, the setters
                // throw and the failure is shown as a warning instead of propagating.
                serialPort.PortName = portName;
                serialPort.BaudRate = boudRate;
                serialPort.DataBits = dataBit;
                // The number is cast directly to the enum: 1 gives StopBits.One and 2 gives
                // StopBits.Two.
                serialPort.StopBits = (StopBits)stopBit;
                serialPort.ReadTimeout = timeout;

                serialPort.Open();
                // IsPortOpen is set only after Open succeeds; on failure it keeps its previous
                // value, and the caller learns of it only through the message box.
                IsPortOpen = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(Localizer.LS("UI.PortCannotOpen", "串口开启失败，原因：{0}。"), ex.Message),
            "",
            MessageBoxButton.OK,
            MessageBoxImage.Warning
            );
            }
        }

        //关闭串口
        public void ClosePort()
        {
            try
            {
                serialPort.Close();
                IsPortOpen = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // A second Dispose does nothing because disposed stays true, and the timer is
                // closed only when disposing is true.
                if (disposing && timer != null)
                {
                    timer.Elapsed -= WriteAndRead;
                    timer.Close();
                }
            }
            disposed = true;  //表明此对象析构过了
        }

        #endregion
    }
}
