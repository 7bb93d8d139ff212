/*
 * Runs servo data monitoring on the controller. It keeps a per-axis table of monitoring options,
 * sends that table and an on/off command, and tracks the controller's replies. SetOption only
 * edits the local table on the app thread and refuses while monitoring is on. Start sends the
 * table (ID 0x3003) and then the enable (ID 0x3004); Stop sends the disable. Dispatch records the
 * option error code and the monitoring state from replies. It switches monitoring back off if the
 * controller turned it on after a nonzero option code. Public calls use synchronous Send, so their
 * callbacks finish before they return.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    public class ServoMonitor : IControllerApp
    {
        #region 数据域
        /// <summary>
        /// 两个配置寄存器
        /// </summary>
        private const int NUMOF_MON_OPTION = 2;

        /// <summary>
        /// 两个配置寄存器  + 两个返回寄存器
        /// </summary>
        private const int NUMOF_MON_TOTAL = 4;

        private unsafe BLOCKRINGBUFFER* pMonitorUpFifo = null;


        /// <summary>
        ///  pdo-边沿触发 采样周期，us
        /// </summary>
        private int cycleUs = 1000;

        /// <summary>
        ///配置数组：配置消息，要采集数据是命令指令数据还是反馈数据
        /// </summary>
        private byte[][] m_nMonOption = new byte[NUMOF_MON_OPTION][];
        /// <summary>
        /// 采集数据内存区
        /// </summary>
        private int[][] monData = new int[NUMOF_MON_TOTAL][];
        private ICollector m_pCollector;

        private bool IsBusServo = false;

        private Controller owner;

        /// <summary>
        ///  设置采集选项失败的错误码。0 就是成功，其他就是失败
        /// </summary>
        private int MonitorOptionErrorCode = 0;
        #endregion

        #region 构造函数
        internal unsafe ServoMonitor(Controller controller, BLOCKRINGBUFFER* pMonitorUpFifo)
        { 
            // The arrays are sized from owner.NumofAxis here, once, and every option starts as
            // MON_OPTION_INVALID.
            owner = controller;
            this.pMonitorUpFifo = pMonitorUpFifo;
            UpdateAxisCount(owner.NumofAxis);
            this.FeedbackSN = uint.MaxValue;
            this.MonSN = uint.MaxValue;
            this.SendTotalSN = uint.MaxValue;
            IsMonitoring = false;
            AppName = "ServoMonitor";
        }

        private void UpdateAxisCount(int axisCount)
        { 
             // monData gets four rows and m_nMonOption two, each with one slot per axis; for
             // example, 3 axes give 4×3 ints and 2×3 option bytes.
             for (int i = 0; i < NUMOF_MON_TOTAL; ++i) monData[i] = new int[axisCount];
                for (int i = 0; i < NUMOF_MON_OPTION; ++i)
                {
                    m_nMonOption[i] = new byte[axisCount];

                    for (int y = 0; y < axisCount; ++y)
                        m_nMonOption[i][y] = (byte)MONITOR_OPTION.MON_OPTION_INVALID;
                }
        }
        #endregion

        #region 接收线程
        /// <summary>
        /// 要等配置采集选项完成后再次使用
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private unsafe struct BUSSERVO_INIT_PKG
        {
            /// <summary>
            /// With Pack = 1 the struct is exactly 7 bytes: cmd at 0, len at 1, pnn at 2-3, cycle
            /// at 4-5 and crc at 6.
            /// </summary>
            internal byte cmd;
            internal byte len;


            internal fixed byte pnn[2];   // 检查此临时节点号与 Phoenix 连接的轴个数必须相同
            internal fixed byte cycle[2]; // 检查此 cycle 和 Phoenix 的周期相同

            internal byte crc;
        }

        public uint FeedbackSN { get; private set; }
        /// <summary>
        /// 设置采集选项的返回消息的 SN
        /// </summary>
        public uint MonSN { get; private set; }

        public uint SendTotalSN { get; private set; }

        /// <summary>
        /// 当前是否正在采集
        /// </summary>
        public bool IsMonitoring { get; private set; }

        public unsafe bool Dispatch(byte[] package)
        {
            fixed (byte* p = package)
            {
                UInt16 pnn = *(UInt16*)(p + 1);
                if (pnn == 0x3003)
                {
                    // The code in a 0x3003 reply is read as an Int32 from bytes 3-6.
                    MonitorOptionErrorCode = *(int*)(p + 3);
                    return true;
                }
                else if (pnn == 0x3004)
                {
                    byte OnOffFlag = p[3];
                    IsMonitoring = (OnOffFlag != 0x00) ? true : false;
                    // If monitoring came on after a nonzero option code, a disable is sent at
                    // once. IsMonitoring stays true until the matching 0x3004 reply clears it.
                    if (IsMonitoring && MonitorOptionErrorCode != 0)
                    {
                        SendEnable(false);
                    }
                    return true;
                }
                else return false;
            }
        }
        #endregion

        #region 对外公开的操作
        public String AppName { get; private set; }
        public bool Stop()
        {
            MonParam param = new MonParam();
            param.StepException = null;
             // Send waits for the disable write, but IsMonitoring changes only when the
             // controller's 0x3004 reply is dispatched.
             owner.Owner.Owner.appThread.appSynchronizationContext.Send(StopCallBack, param);
            return param.Result;
        }

        private void StopCallBack(object obj)
        {
            MonParam param = (MonParam)obj;
            param.Result = SendEnable(false);
        }

        private bool SendEnable(bool enable)
        {
            // 4 bytes: bytes 1-2 are ID 0x3004 written low byte first, and byte 3 is 1 to start or
            // 0 to stop.
            byte[] package = new byte[4];
            package[0] = (byte)package.Length;
            package[1] = 0x04;
            package[2] = 0x30;

            package[3] = enable ? (byte)1 : (byte)0;
            return owner.WriteAppInfo(package, 6);
        }

        #endregion

        #region 配置采集选项

        public void SetOption(int axis, MONITOR_SLOT slot, byte option)
        {
            if (axis < 0 || axis >= owner.NumofAxis)
            {
                throw new ArgumentException("数据采集配置错误：轴 = " + axis);
            }

            // Slots below MONITOR_SLOT_CMD are refused because the option table is indexed from
            // that slot.
            if (!Enum.IsDefined(typeof(MONITOR_SLOT), slot) || slot < MONITOR_SLOT.MONITOR_SLOT_CMD)
            {
                throw new ArgumentException("数据采集配置错误：功能监视项 = " + slot);
            }
            MonParam param = new MonParam();
            param.Axis = axis;
            param.Slot = slot;
            param.Option = option;
            param.StepException = null;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetOptionCallBack, param);
            // The exception is created on the app thread and rethrown here on the caller's thread.
            if (param.StepException != null) throw param.StepException;
        }

        private void SetOptionCallBack(object obj)
        {
            MonParam param = (MonParam)obj;
            if (this.IsMonitoring)
            {
                param.StepException = new ApplicationException("正在监视，禁止设置监视项");
                return;
            }          

            // The row is slot minus MONITOR_SLOT_CMD; nothing is sent to the controller until
            // Start.
            m_nMonOption[(int)param.Slot - (int)MONITOR_SLOT.MONITOR_SLOT_CMD][param.Axis] = param.Option;
        }

        private bool SendOption()
        {
            // Two bytes per axis follow the 3-byte header; for example, 4 axes give 11 bytes, with
            // row 0 at bytes 3-6 and row 1 at bytes 7-10.
            byte[] package = new byte[3 + owner.NumofAxis * sizeof(byte) * 2];
            package[0] = (byte)(3 + owner.NumofAxis * sizeof(byte) * 2);
            package[1] = 0x03;
            package[2] = 0x30;

            for (int i = 0; i < NUMOF_MON_OPTION; i++)
            {
                for (int y = 0; y < owner.NumofAxis; y++)
                {
                    package[3 + y + i * owner.NumofAxis] = m_nMonOption[i][y];
                }
            }
            // Cleared before the write so that an error code from an earlier run cannot make
            // Dispatch stop the new one; the new 0x3003 reply sets it again.
            MonitorOptionErrorCode = 0;
            return owner.WriteAppInfo(package, 6);
        }
        #endregion

        #region 配置采集选项
        public bool Start(ICollector collector)
        {
            MonParam param = new MonParam();
            param.collector = collector;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(StartCallBack, param);
            return param.Result;
        }

        private void StartCallBack(object obj)
        {
            MonParam param = (MonParam)obj;
            // Any running session gets a disable before the new options are sent.
            if (IsMonitoring)
            {
                SendEnable(false);
            }

            // If the options cannot be written, no enable is sent and Start returns false.
            if (!SendOption())
            {
                param.Result = false;
                return;
            }
            param.Result = SendEnable(true);
            if (param.Result)
            {
                // The collector is kept only when the enable write succeeds.
                this.m_pCollector = param.collector;
            }
        }
        #endregion

        #region 返回 采集数据
        public int GetLastData(int axis, MONITOR_SLOT slot)
        {
            if (axis < 0 || axis >= owner.NumofAxis)
            {
                throw new ArgumentException("数据采集配置错误：轴 = " + axis);
            }

            if (!Enum.IsDefined(typeof(MONITOR_SLOT), slot))
            {
                throw new ArgumentException("数据采集配置错误：类型 = " + slot);
            }
            // Unlike the option table, monData is indexed by the raw slot value, across all four
            // rows.
            return monData[(int)slot][axis];
        }
        #endregion

    }
}
