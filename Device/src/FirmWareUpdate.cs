/*
 * Drives a firmware download as a state machine that Update polls and Dispatch feeds. Set checks
 * the image on the application thread and moves the step from SET to WRITTING. While writing,
 * Update sends blocks; acknowledgements that Dispatch accepts in READING advance the confirmed
 * count, return to WRITTING once every sent block is confirmed, and finish at IDLE after the last
 * one. Controller error codes and timeouts end at IDLE with the reason in ErrorCode, and Schedule
 * gives the confirmed share as a whole percentage.
 */
using System;
using System.Windows.Forms;
namespace Bravevia.MotionControl
{
    public partial class FirmWareUpdate : IControllerApp
    {
        public enum SEND_FRAME_ERROR
        {
            SEND_FRAME_NOERROR = 0,
            SEND_FRAME_ERROR_UPDATE_FAILED = 1,
            SEND_FRAME_ERROR_OVERTIME = 2,
            SEND_FRAME_FILE_INVALID = 3,
            SEND_FRAME_ERROR_WRITE_PACKET = 4,
            SEND_FRAME_STEP_ERROR = 5,
            SEND_FRAME_INVALID = 16
        }
        public enum UpdateStep
        {
            SET = 0,
            IDLE,
            READING,   //发送FRAME_GET_CONTROLLER_BASE_INFO命令，判断能否升级
            WRITTING   //正在写入升级文件
        }

        public string AppName { get; private set; }
        private Controller owner;

        private int totalCount { get; set; }
        private int sendCount { get; set; }
        private int updateCount { get; set; }
        private byte[] buffer { get; set; }
        private UInt32 updateGetResTime { get; set; }

        private UpdateStep step = UpdateStep.IDLE;
        /// <summary>
        /// Gets or sets the step.
        /// </summary>
        /// <value>
        /// The step.
        /// </value>
        public UpdateStep Step
        {
            get
            {
                // Reading Step has a side effect: while the controller is offline, every read
                // overwrites ErrorCode and reports IDLE, but the stored step is kept and reappears
                // once the controller is back online.
                if (!owner.Online)
                {
                    ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_ERROR_WRITE_PACKET;
                    return UpdateStep.IDLE;
                }
                else
                {
                    return step;
                }
            }
            set
            {
                step = value;
            }
        }
        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>
        /// The error code.
        /// </value>
        public SEND_FRAME_ERROR ErrorCode { get; private set; }
        /// <summary>
        /// Gets the schedule.
        /// </summary>
        /// <value>
        /// The schedule.
        /// </value>
        public int Schedule { get; private set; }
        public FirmWareUpdate(Controller controller)
        {
            owner = controller;
            AppName = "FirmWareupdate";
            sendCount = 0;
            updateCount = 0;
            totalCount = 0;
            updateGetResTime = 0;
            Step = UpdateStep.IDLE;
            ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_NOERROR;
        }
        class FirmWareUpdatePara
        {
            public byte[] Buffer;
            public ApplicationException StepException { get; set; }
        }
        /// <summary>
        /// 
        /// Sets the specified buf for FirmwareUpdate.
        /// </summary>
        /// <param name="buf">The buf.</param>
        /// <exception cref="System.ApplicationException"></exception>
        public void Set(byte[] buf)
        {
            // Only an idle updater is claimed here; any other step is left for SetCallBack to
            // reject with SEND_FRAME_STEP_ERROR.
            if (Step == UpdateStep.IDLE)
            {
                Step = UpdateStep.SET;
            }
            FirmWareUpdatePara para = new FirmWareUpdatePara();
            para.Buffer = buf;
            owner.Owner.Owner.appThread.appSynchronizationContext.Send(SetCallBack, para);
            if (para.StepException != null)
            {
                // The exception is created on the application thread and rethrown here so that the
                // caller sees it.
                throw para.StepException;
            }
        }

        /// <summary>
        /// 设置回调函数
        /// </summary>
        /// <param name="obj">The object.</param>
        private void SetCallBack(object obj)
        {
            FirmWareUpdatePara para = (FirmWareUpdatePara)obj;
            int len = para.Buffer == null ? 0 : para.Buffer.Length;
            // The image must be a whole number of 256-byte blocks, from one block up to 100 MiB;
            // for example, 2560 bytes passes as 10 blocks, while 1000 bytes fails because 1000 %
            // 256 is 232.
            if (para.Buffer == null || (len % FirmWareUpdate.BLOCK_SIZE != 0) || len < FirmWareUpdate.BLOCK_SIZE || len > MAX_FILE_LEGTH)
            {
                ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_FILE_INVALID;
                para.StepException = new ApplicationException("文件错误");
                // Releases the SET claim made by Set so that a later call can start again.
                if (Step == UpdateStep.SET)
                {
                    Step = UpdateStep.IDLE;
                }
                return;
            }
            if (Step != UpdateStep.SET)
            {
                ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_STEP_ERROR;
                para.StepException = new ApplicationException("不可设置状态");
                return;
            }
            sendCount = 0;
            updateCount = 0;
            ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_NOERROR;
            // The caller's array is kept by reference, so it must not change while the download is
            // running.
            buffer = para.Buffer;
            totalCount = len / FirmWareUpdate.BLOCK_SIZE;
            updateGetResTime = GetTickCount();
            Step = UpdateStep.WRITTING;  //开始读取升级文件
        }

        private const Int32 BLOCK_SIZE = 256;
        private const Int32 MAX_FILE_LEGTH = 1024 * 1024 * 100;
        private const Int32 OVER_TIME_1000MS = 1000;
        /// <summary>
        /// 获得板卡信息.
        /// </summary>
        const ushort CMD_FRAME_GET_CONTROLLER_BASE_INFO = 0x62;
        public void Update()
        {
            if (Step == UpdateStep.WRITTING)
            {
                SendUpdatePackage();
            }
            if (Step == UpdateStep.READING)
            {
                // Sixty seconds without an acknowledgement ends the update; Dispatch refreshes
                // updateGetResTime on every good reply.
                if (GetTickCount() - updateGetResTime > 1000 * 30 * 2)  //升级超时
                {
                    ErrorCode = SEND_FRAME_ERROR.SEND_FRAME_ERROR_OVERTIME;
                    Step = UpdateStep.IDLE;
                    return;
                }
            }
        }
        private static uint GetTickCount()
        {
            // Casting to uint keeps the unsigned subtraction in Update correct when
            // Environment.TickCount wraps to a negative value.
            return (UInt32)System.Environment.TickCount;
        }

        public unsafe bool Dispatch(byte[] package)
        {

            // Replies are handled only while waiting for acknowledgements; in READING every packet
            // returns true, even one with an unrecognised id.
            if (Step != UpdateStep.READING)
            {
                return false;
            }
            fixed (byte* fixed_package = package)
            {
                UInt16 id = *((UInt16*)(fixed_package + 1));
                if (id == 0xff00 || id == 0xff01 || id == 0xff02)
                {
                    // Byte 3 holds the controller's status, cast directly to SEND_FRAME_ERROR; any
                    // nonzero value stops the update.
                    ErrorCode = (SEND_FRAME_ERROR)(fixed_package[3]);
                    if (ErrorCode != SEND_FRAME_ERROR.SEND_FRAME_NOERROR)
                    {
                        Step = UpdateStep.IDLE;
                        return false;
                    }

                    updateGetResTime = GetTickCount();
                    updateCount++;
                    if (updateCount < totalCount)
                    {
                        // Example: 3 of 10 blocks confirmed gives 30; even the largest image,
                        // 409600 blocks, keeps updateCount * 100 within Int32.
                        Schedule = updateCount * 100 / totalCount;
                        // Writing resumes only once every block sent so far has been confirmed.
                        if (updateCount == sendCount)
                        {
                            Step = UpdateStep.WRITTING; //继续发送升级内容
                        }
                    }
                    else
                    {
                        // At this point updateCount has reached totalCount, so Schedule becomes
                        // 100.
                        Schedule = updateCount * 100 / totalCount;
                        Step = UpdateStep.IDLE;
                    }
                }
            }
            return true;
        }
    }
}
