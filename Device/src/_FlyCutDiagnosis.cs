/*
 * Runs a diagnosis session on one controller as a state machine. Configure stores two or three
 * axis orders, and TryStartDiagnose and TryStopDiagnose request transitions; each runs its
 * callback synchronously through the app thread's synchronization context and reports the
 * callback's result. Update is called periodically. It sends the start or stop package, abandons a
 * start acknowledgement that takes longer than 5000 ms, and sends a heartbeat after each 5000 ms
 * while ON_WORK. Dispatch consumes the start acknowledgement and moves to ON_WORK or back to IDLE.
 * The FIFO pointer is exposed only while ON_WORK.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Bravevia.Phoenix;


namespace Bravevia.MotionControl
{
    #region FlyCutDiagnosisParaMeters
    /// <summary>
    /// Carries Configure's input into the callback and its result back. It is a class, so the
    /// callback's write to Result reaches the caller after Send returns.
    /// </summary>
    public class FlyCutDiagnosisParaMeters
    {
        public byte[] AxisOrders
        {
            get;
            set;
        }
        public int AxisNum
        {
            get;
            set;
        }
        public bool Result
        { 
            get; 
            set;
        }
    }
    #endregion
    #region FlyCutDiagnosisControllResult
    /// <summary>
    /// A class for the same reason: the callback's Result must be visible to the caller after Send.
    /// </summary>
    public class FlyCutDiagnosisControllResult
    {
        public bool Result
        {
            get;
            set;
        }
    }
    #endregion
    public partial class FlyCutDiagnosis : IControllerApp
    {
        #region enum
        /// <summary>
        /// Records why the last transition failed, and is reset to NO_ERROR by each successful one.
        /// </summary>
        public enum DIAGNOSIS_ERRCODE
        {
            NO_ERROR = 0,
            INVALID_CONFIG_PARAM = 1,
            SEND_START_PACKAGE_ERROR = 2,
            SEND_STOP_PACKAGE_ERROR = 3,
            RECEIVE_START_ACK_OVERTIME = 4,
            RECEIVE_START_ACK_ERROR = 5
        }



        /// <summary>
        /// IDLE or CONFIGURED moves to CONFIGURED on a valid Configure, then to WAIT_SEND_START and
        /// on to WAIT_ACK_START once the package is sent. From there it moves to ON_WORK on a good
        /// acknowledgement, and a stop request leads through WAIT_SEND_STOP back to CONFIGURED.
        /// </summary>
        public enum DIAGNOSIS_STEP
        {
            IDLE = 0,
            CONFIGURED = 1,
            WAIT_SEND_START = 2,
            WAIT_ACK_START = 3,
            ON_WORK = 4,
            WAIT_SEND_STOP = 5
        }
        #endregion

        #region Member Variables
        private DIAGNOSIS_STEP diagnosisState;

        private DIAGNOSIS_ERRCODE errorCode;

        /// <summary>
        /// Sequential layout with 8-byte packing fixes the field order and offsets: header, FIFO
        /// pointer, FIFO size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        unsafe struct FNAP_FLYCUT_DIAGNOSIS_CONFIGURE
        {
            public FNAP_HEADER Header;
            public BLOCKRINGBUFFER* pFlyCutDiagnosisFifo;
            public int nSizeofFlyCutDiagnosisFifo;
        }

        /// <summary>
        /// Only the first AxisNum entries of AxisOrders hold configured values; the constructor
        /// allocates three slots.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct FlycutDiagnosisConfig
        {
            public int AxisNum;
            public byte[] AxisOrders;
        }

        unsafe BLOCKRINGBUFFER* m_pFlyCutDiagnosisFifo = null;

        FlycutDiagnosisConfig diagnosisConfig;
        /// <summary> 
        /// Sub pnn
        /// </summary>
        const byte SUB_PNN = 0x4C;

        const byte MAX_AXIS_NUM = 3;

        const byte MIN_AXIS_NUM = 2;

        Controller Owner;

        /// <summary>
        /// Starts at 0, so the first ON_WORK update sends a heartbeat at once if the tick count is
        /// already past 5000.
        /// </summary>
        uint sendHeartBeatTime = 0;

        uint sendStartTime = 0;

        const uint MAX_WAIT_ACK_TIME = 5000;

        const uint SEND_HEARTBEAT_PERIOD = 5000;

        /// <summary>
        /// Failed sends accumulate here. When a counter exceeds MAX_SEND_FAIL_NUM, Update abandons
        /// the attempt.
        /// </summary>
        uint sendStartErrCnt = 0;

        uint sendStopErrCnt = 0;

        const byte MAX_SEND_FAIL_NUM = 10;
        #endregion

        #region Properties
        public string AppName { get; private set; }
        public DIAGNOSIS_STEP DiagnosisState
        {
            get
            {
                return diagnosisState;
            }
            set
            {
                diagnosisState = value;
            }
        }

        public DIAGNOSIS_ERRCODE ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }
        #endregion

        #region Constructor
        public FlyCutDiagnosis(Controller controller)
        {
            AppName                 = "FlyCutDiagnosis";
            Owner                   = controller;            
            DiagnosisState          = DIAGNOSIS_STEP.IDLE;
            ErrorCode               = DIAGNOSIS_ERRCODE.NO_ERROR;
            diagnosisConfig.AxisNum = 0;
            // A fixed array of three slots lets BuildPackage always read indices 0–2. With two
            // axes the third slot keeps whatever it held before, 0 at first.
            diagnosisConfig.AxisOrders = new byte[MAX_AXIS_NUM];
            InitFlyCutDiagnosisFifo(controller.FnapName);
        }
        #endregion

        #region Member Functions

        /// <summary>
        /// Gets FlyCutDiagnosisFifo
        /// </summary>
        public unsafe IntPtr FlyCutDiagnosisFifo
        {
            // Returns IntPtr.Zero in every state except ON_WORK.
            get
            {
                if (DiagnosisState != DIAGNOSIS_STEP.ON_WORK)
                {
                    return IntPtr.Zero;
                }

                else
                {
                    return (IntPtr)m_pFlyCutDiagnosisFifo;
                }
            }
        }


        /// <summary>
        /// Configure IDLE > CONFIGURED
        /// </summary>
        /// <param name="axisOrders">from 1 to N</param>
        /// <returns></returns>
        public bool Configure(byte[] axisOrders)
        {
            // At most three orders are copied, but AxisNum is set to the full length so the
            // callback's range check sees the real count. For example, four orders give AxisNum 4,
            // which the callback rejects with INVALID_CONFIG_PARAM.
            FlyCutDiagnosisParaMeters parameters = new FlyCutDiagnosisParaMeters();
            int copyLen = axisOrders.Length > MAX_AXIS_NUM ? MAX_AXIS_NUM : axisOrders.Length;
            parameters.AxisNum = axisOrders.Length;
            parameters.AxisOrders = new byte[copyLen];
            Array.Copy(axisOrders, parameters.AxisOrders, copyLen);
            parameters.Result = false;
            Owner.Owner.Owner.appThread.appSynchronizationContext.Send(ConfigureCallBack, parameters);
            return parameters.Result;
        }

        private void ConfigureCallBack(object obj)
        {
            FlyCutDiagnosisParaMeters _obj = (FlyCutDiagnosisParaMeters)obj;

            // Accepted only in IDLE or CONFIGURED; in any other state the callback returns false
            // and leaves the state and ErrorCode untouched. A count outside 2–3 sets IDLE, so an
            // earlier valid configuration is dropped.
            if ((DiagnosisState == DIAGNOSIS_STEP.IDLE) || (DiagnosisState == DIAGNOSIS_STEP.CONFIGURED))
            {
                if (_obj.AxisNum >= MIN_AXIS_NUM && _obj.AxisNum <= MAX_AXIS_NUM)
                {
                    diagnosisConfig.AxisNum = _obj.AxisNum;

                    for (int i = 0; i < diagnosisConfig.AxisNum; i++)
                    {
                        diagnosisConfig.AxisOrders[i] = _obj.AxisOrders[i];
                    }

                    ErrorCode = DIAGNOSIS_ERRCODE.NO_ERROR;
                    DiagnosisState = DIAGNOSIS_STEP.CONFIGURED;
                    _obj.Result = true;
                    return;
                }
                else
                {
                    ErrorCode = DIAGNOSIS_ERRCODE.INVALID_CONFIG_PARAM;
                    DiagnosisState = DIAGNOSIS_STEP.IDLE;
                    _obj.Result = false;
                    return;
                }

            }
            else
            {
                _obj.Result = false;
            }
        }


        /// <summary>
        /// TryStart FlyCut Diagnoisis
        /// </summary>
        /// <returns></returns>
        public bool TryStartDiagnose()
        {
            // Only CONFIGURED moves to WAIT_SEND_START, and the package goes out on the next
            // Update. A true result therefore means the start is queued, not acknowledged.
            FlyCutDiagnosisControllResult result = new FlyCutDiagnosisControllResult();
            result.Result = false;
            Owner.Owner.Owner.appThread.appSynchronizationContext.Send(TryStartDiagnoseCallBack, result);
            return result.Result;
        }

        /// <summary>
        /// Callback of try start diagnose
        /// </summary>
        /// <param name="state"></param>
        private void TryStartDiagnoseCallBack(object state)
        {
            FlyCutDiagnosisControllResult result = (FlyCutDiagnosisControllResult)state;

            if (DiagnosisState == DIAGNOSIS_STEP.CONFIGURED)
            {
                DiagnosisState = DIAGNOSIS_STEP.WAIT_SEND_START;
                result.Result = true;
                return;
            }
            else
            {
                result.Result = false;
            }
        }


        /// <summary>
        /// Try stop diagnose
        /// </summary>
        /// <returns></returns>
        public bool TryStopDiagnose()
        {
            // Only ON_WORK moves to WAIT_SEND_STOP. Update then sends the stop package and returns
            // to CONFIGURED without waiting for an acknowledgement.
            FlyCutDiagnosisControllResult result = new FlyCutDiagnosisControllResult();
            result.Result = false;
            Owner.Owner.Owner.appThread.appSynchronizationContext.Send(TryStopDiagnoseCallBack, result);
            return result.Result;
        }

        /// <summary>
        /// Callback of try stop diagnose
        /// </summary>
        /// <param name="state"></param>
        private void TryStopDiagnoseCallBack(object state)
        {
            FlyCutDiagnosisControllResult result = (FlyCutDiagnosisControllResult)state;

            if (DiagnosisState == DIAGNOSIS_STEP.ON_WORK)
            {
                DiagnosisState = DIAGNOSIS_STEP.WAIT_SEND_STOP;
                result.Result = true;
                return;
            }
            else
            {
                result.Result = false;
            }
        }


        /// <summary>
        /// Does at most one action per call, chosen by the current state; IDLE, CONFIGURED and a
        /// pending acknowledgement within its time limit do nothing.
        /// </summary>
        public void Update()
        {
            uint tickCount = GetTickCount();

            if (DiagnosisState == DIAGNOSIS_STEP.WAIT_SEND_START)
            {
                byte[] package;
                BuildPackage(true, out package);

                // On failure the state stays WAIT_SEND_START, so the next Update tries again. Once
                // failures exceed 10 it falls back to CONFIGURED with SEND_START_PACKAGE_ERROR.
                if (!Owner.WriteAppInfo(package,0x06))
                {
                    sendStartErrCnt++;

                    if (sendStartErrCnt > MAX_SEND_FAIL_NUM)
                    {
                        ErrorCode = DIAGNOSIS_ERRCODE.SEND_START_PACKAGE_ERROR;
                        DiagnosisState = DIAGNOSIS_STEP.CONFIGURED;
                    }

                    return;
                }
                else
                {
                    // Sets the start point of the acknowledgement timeout checked in
                    // WAIT_ACK_START.
                    sendStartTime = GetTickCount();
                    ErrorCode = DIAGNOSIS_ERRCODE.NO_ERROR;
                    DiagnosisState = DIAGNOSIS_STEP.WAIT_ACK_START;
                    return;
                }

            }

            else if (DiagnosisState == DIAGNOSIS_STEP.WAIT_SEND_STOP)
            {
                byte[] package;
                BuildPackage(false, out package);

                if (!Owner.WriteAppInfo(package, 0x06))
                {
                    sendStopErrCnt++;

                    // Once failures exceed 10, the state returns to ON_WORK with
                    // SEND_STOP_PACKAGE_ERROR, and the session stays running.
                    if (sendStopErrCnt > MAX_SEND_FAIL_NUM)
                    {
                        ErrorCode = DIAGNOSIS_ERRCODE.SEND_STOP_PACKAGE_ERROR;
                        DiagnosisState = DIAGNOSIS_STEP.ON_WORK;
                    }

                    return;
                }
                else
                {
                    ErrorCode = DIAGNOSIS_ERRCODE.NO_ERROR;
                    DiagnosisState = DIAGNOSIS_STEP.CONFIGURED;
                    return;
                }

            }

            else if (DiagnosisState == DIAGNOSIS_STEP.WAIT_ACK_START)
            {
                // Unsigned subtraction keeps working when the tick count wraps. For example,
                // sendStartTime 0xFFFFFF00 and tickCount 0x100 give 0x200, or 512 ms, which is not
                // a timeout.
                if (tickCount - sendStartTime > MAX_WAIT_ACK_TIME)
                {
                    ErrorCode = DIAGNOSIS_ERRCODE.RECEIVE_START_ACK_OVERTIME;
                    DiagnosisState = DIAGNOSIS_STEP.CONFIGURED;
                    return;
                }
            }
            else if (DiagnosisState == DIAGNOSIS_STEP.ON_WORK)
            {
                // Sends a heartbeat when more than 5000 ms have passed since the last one, and
                // records the current tick as the new reference.
                if (tickCount - sendHeartBeatTime > SEND_HEARTBEAT_PERIOD)
                {
                    sendHeartBeatTime = tickCount;
                    SendHeartBeat();
                    return;
                }
            }
        }


        /// <summary>
        /// Acts only while waiting for the start acknowledgement, and in that state returns true
        /// for any package of at least 4 bytes. The state changes only when byte 2 equals SUB_PNN
        /// and byte 1 equals 0xf1.
        /// </summary>
        public unsafe bool Dispatch(byte[] package)
        {
            if (DiagnosisState != DIAGNOSIS_STEP.WAIT_ACK_START)
            {
                return false;
            }

            if (package == null || package.Length < 4)
            {
                return false;
            }

            fixed (byte* p = package)
            {
                byte messageCode = p[1];
                byte pnn = p[2];

                if ((pnn == SUB_PNN) && (messageCode == 0xf1))
                {
                    //receive ACK_START
                    if (p[3] == 0x01)//start failed
                    {
                        ErrorCode = DIAGNOSIS_ERRCODE.RECEIVE_START_ACK_ERROR;
                        DiagnosisState = DIAGNOSIS_STEP.IDLE;
                    }
                    else
                    {
                        ErrorCode = DIAGNOSIS_ERRCODE.NO_ERROR;
                        DiagnosisState = DIAGNOSIS_STEP.ON_WORK;

                    }
                }


            }
            
            return true;
        }

        /// <summary>
        /// Three bytes: length 3, message code 0, SUB_PNN.
        /// </summary>
        private void SendHeartBeat()
        {
            byte[] package = new byte[3];
            package[0] = 3;
            package[1] = 0x00;
            package[2] = SUB_PNN;
            Owner.WriteAppInfo(package, 0x06);
        }

        /// <summary>
        /// The length byte is 6 for two axes and 7 for three, but the array always has 7 bytes.
        /// Byte 3 is 1 to start and 0 to stop, and bytes 4–6 carry the axis orders. For any other
        /// AxisNum the method returns with the array still all zero.
        /// </summary>
        private void BuildPackage(bool isStartDiagnose, out byte[] package)
        {
            package = new byte[7];
            if (diagnosisConfig.AxisNum == MIN_AXIS_NUM)
            {
                package[0] = 6;
            }
            else if (diagnosisConfig.AxisNum == MAX_AXIS_NUM)
            {
                package[0] = 7;
            }
            else
            {
                return;
            }

            package[1] = 0x01;
            package[2] = SUB_PNN;

            if (isStartDiagnose)
            {
                package[3] = 0x01;
            }
            else
            {
                package[3] = 0x00;
            }

            package[4] = diagnosisConfig.AxisOrders[0];
            package[5] = diagnosisConfig.AxisOrders[1];
            package[6] = diagnosisConfig.AxisOrders[2];
        }

        /// <summary>
        /// Environment.TickCount is a signed millisecond count that wraps around. Casting it to
        /// uint lets the unsigned differences in Update stay correct across the wrap.
        /// </summary>
        private static uint GetTickCount()
        {
            return (uint)Environment.TickCount;
        }
        #endregion
    }
}
