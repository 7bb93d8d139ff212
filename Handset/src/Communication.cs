/*
 * Wraps a handset link driven through PHBXHelper calls in a small state machine: Initialize moves
 * Disconnected to Initialized, Connect moves it to Connected, and any reported fault moves it to
 * Error. Write and Read only talk to the device while Connected, passing pinned buffers made by
 * IntPtrHelper and freeing them after each call. Every result code goes through
 * DisplayErrInfomation, which remembers the last code, retracts the previous warning and raises a
 * new one. ReConnect uses that remembered code to choose between a quick read retry and a full
 * close, init and open cycle.
 */
using System;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Handset
{
    public class Communication
    {
        /// <summary>
        /// Read only in the HandShankLosed case, to skip the warning for the handset named
        /// "BT3.0-T".
        /// </summary>
        private Handset owner;
        private bool isConnected;
        /// <summary>
        /// Starts as Unknown, so the first reported code that differs from Unknown always gets
        /// through the duplicate check in DisplayErrInfomation.
        /// </summary>
        private HandsetErr lastErrCode = HandsetErr.Unknown;
        /// <summary>
        /// Logging delegates bound once in the constructor; the Information, WarningIn and
        /// WarningOut lambdas invoke these.
        /// </summary>
        private Action<string, string, string, string> logStateInAction;
        private Action<string, string, string, string> logStateOutAction;
        private Action<string, string> logInformationAction;

        /// <summary>
        /// 手柄命令的状态
        /// </summary>
        private HandsetCommuState state = HandsetCommuState.Invalid;

        #region Constructors

        /// <summary>
        /// 构造函数 
        /// </summary>
        public Communication(Handset handset)
        {
            logStateInAction = Log.StateIn;
            logStateOutAction = Log.StateOut;
            logInformationAction = Log.Information;
            // Overrides the Invalid field initializer, so Initialize can run straight after
            // construction.
            this.state = HandsetCommuState.Disconnected;
            this.owner = handset;
        }

        #endregion

        #region Initialize/Connect/Disconnect

        /// <summary>
        /// 初始化
        /// </summary>
        public void Initialize()
        {
            // Initialize only acts from Disconnected; calling it again while Initialized,
            // Connected or in Error does nothing.
            if (state != HandsetCommuState.Disconnected)
                return;

            // A result of zero or below counts as success; a positive result leaves the state
            // Disconnected, so a later Connect returns false.
            if (PHBXHelper.Xinit() <= 0)
            {
                this.state = HandsetCommuState.Initialized;
            }
        }

        /// <summary>
        /// 与手柄建立通讯
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            // Connect needs a prior successful Initialize; otherwise it returns false without
            // calling XOpen.
            if (this.state != HandsetCommuState.Initialized)
                return false;

            int errcode = 0;
            errcode = PHBXHelper.XOpen(1);
            // The code is reported whatever its value, so a success can retract an earlier warning
            // and a failure switches the state to Error through DisplayErrInfomation.
            this.DisplayErrInfomation((HandsetErr)errcode);

            if (errcode == 0)
            {
                this.state = HandsetCommuState.Connected;
                this.isConnected = true;
                return true;
            }

            this.isConnected = false;
            return false;
        }

        /// <summary>
        /// 是否已连接
        /// </summary>
        public bool IsConnected
        {
            get { return isConnected; }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        /// <returns></returns>
        public bool DisConnect()
        {
            // The state is not checked first; any result of zero or below resets the state to
            // Disconnected so Initialize can run again.
            if (PHBXHelper.XClose() <= 0)
            {
                this.state = HandsetCommuState.Disconnected;
                this.isConnected = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 重连
        /// </summary>
        /// <returns></returns>
        public bool ReConnect()
        {
            // With a weak-signal fault, the link is probed with one read instead of being
            // reopened.
            if (this.state == HandsetCommuState.Error
                && this.lastErrCode == HandsetErr.ErrSignalWeak)
            {
                int[] control = new int[4];
                // Read only talks to the device when the state is Connected, so the state is set
                // first; on failure it goes back to Error.
                this.state = HandsetCommuState.Connected;
                if (this.Read(control))
                {
                    // Reporting SuccessCode retracts the weak-signal warning through
                    // ClearErrorInformation and logs the reconnect message.
                    this.DisplayErrInfomation(HandsetErr.SuccessCode);
                    this.isConnected = true;
                    return true;
                }

                this.state = HandsetCommuState.Error;
                return false;
            }

            // For any other state or fault, a full cycle follows: close, then Initialize (which
            // needs Disconnected), then Connect (which needs Initialized).
            if (!this.DisConnect())
            {
                return false;
            }

            this.Initialize();
            return this.Connect();
        }

        #endregion

        #region 读写

        /// <summary>
        /// 写指令到手柄
        /// </summary>
        /// <param name="data">写入数据</param>
        /// <returns></returns>
        public bool Write(byte[] data)
        {
            // Refused unless Connected, and for a null or empty buffer.
            if (this.state != HandsetCommuState.Connected)
                return false;

            if (data == null || data.Length == 0)
                return false;

            IntPtrHelper pCmdHelper = new IntPtrHelper(data);
            IntPtr pCmd = pCmdHelper.MakePtr();

            // The length is boxed and pinned too, because XSendOutput takes it by pointer.
            IntPtrHelper lenHelper = new IntPtrHelper(data.Length);
            IntPtr dataLength = lenHelper.MakePtr();

            // Both handles are freed on every path, so no buffer stays pinned after the call.
            if (pCmd == IntPtr.Zero || dataLength == IntPtr.Zero)
            {
                pCmdHelper.Free();
                lenHelper.Free();
                return false;
            }

            var ret = PHBXHelper.XSendOutput(pCmd, dataLength);
            pCmdHelper.Free();
            lenHelper.Free();

            // Only a zero return counts as a successful send.
            return ret == 0;
        }

        /// <summary>
        /// 从handset中获取数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Read(int[] data)
        {
            // A read in the Error state only clears isConnected and returns false.
            if (this.state == HandsetCommuState.Error)
            {
                this.isConnected = false;
            }

            if (this.state == HandsetCommuState.Connected)
            {
                // The device read is fixed at four bytes.
                byte[] bytes = new byte[4];
                IntPtrHelper dataHelper = new IntPtrHelper(bytes);
                IntPtr pData = dataHelper.MakePtr();
                IntPtrHelper lenHelper = new IntPtrHelper(bytes.Length);
                IntPtr pLen = lenHelper.MakePtr();

                if (pData == IntPtr.Zero || pLen == IntPtr.Zero)
                {
                    dataHelper.Free();
                    lenHelper.Free();
                    data = null;
                    return false;
                }

                int readFlag = 0;
                readFlag = PHBXHelper.XGetInput(pData, pLen);

                // Both 0 and 105 are treated as a successful read.
                if (readFlag == 0 || (int)(readFlag) == 105)
                {
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        // Each byte is widened to an int, so the caller's array must hold at least
                        // four elements.
                        data[i] = bytes[i];
                    }

                    dataHelper.Free();
                    lenHelper.Free();

                    return true;
                }
                else
                {
                    // On any other read result the link is reopened at once; only a nonzero reopen
                    // result is reported, which can switch the state to Error.
                    readFlag = PHBXHelper.XOpen(1);

                    if (readFlag != 0)
                    {
                        this.DisplayErrInfomation((HandsetErr)readFlag);
                    }
                }

                dataHelper.Free();
                lenHelper.Free();
            }

            return false;
        }

        #endregion

        /// <summary>
        /// 获取手柄版本号
        /// </summary>
        /// <returns></returns>
        public int GetVersion()
        {
            // Returns -1 when not Connected, without calling the device.
            if (this.state == HandsetCommuState.Connected)
            {
                return PHBXHelper.XGetVersion();
            }

            return -1;
        }

        #region Information

        /// <summary>
        /// 告警错误代码的枚举
        /// </summary>
        private enum WarningID
        {
            /// <summary>
            /// Only the member names are used, as alarm IDs: Enum.GetName turns WarningID.E006_1
            /// into the string "E006_1".
            /// </summary>
            E006_1 = 1,
            E006_2 = 2,
            E006_3 = 3,
            E006_4 = 4,
            E015_2 = 5,
            E034_1 = 6,  //手柄类型配置错误
        }

        /// <summary>
        /// 显示环境检查息
        /// </summary>
        public void DisplayErrInfomation(HandsetErr err)
        {
            // Repeating the last code does nothing, so a fault seen on every poll raises its
            // warning once.
            if (err == this.lastErrCode)
            {
                return;
            }

            // The previous warning is retracted before the new code is handled, so at most one of
            // these alarms is raised at a time.
            this.ClearErrorInformation(this.lastErrCode);

            switch (err)
            {
                case HandsetErr.UsbClosed:
                    this.lastErrCode = err;
                    this.state = HandsetCommuState.Error;
                    this.WarningIn(Localizer.LS("Handset.CommunicationException5", "手柄通讯异常，请检查手柄USB天线是否正常插入!"),
                        Enum.GetName(typeof(WarningID), WarningID.E006_1));
                    break;

                case HandsetErr.UsbLoosed:
                    this.lastErrCode = err;
                    this.state = HandsetCommuState.Error;
                    this.WarningIn(Localizer.LS("Handset.CommunicationException1", "手柄通讯异常，请检查手柄USB天线是否松动!"),
                        Enum.GetName(typeof(WarningID), WarningID.E006_2));
                    break;

                case HandsetErr.HandShankLosed:
                    // For this handset no warning is raised and lastErrCode is not set here.
                    if (owner.HandsetBase.Name == "BT3.0-T") //无线手柄正常关机
                        break;
                    this.lastErrCode = err;
                    this.state = HandsetCommuState.Error;
                    this.WarningIn(Localizer.LS("Handset.CommunicationException2", "手柄无线信号连接异常!"),
                      Enum.GetName(typeof(WarningID), WarningID.E015_2));
                    break;

                case HandsetErr.ErrSignalWeak:
                    this.lastErrCode = err;
                    this.state = HandsetCommuState.Error;
                    this.WarningIn(Localizer.LS("Handset.CommunicationException3", "手柄信号强度差，请确保手柄接收器放在电气柜外!"),
                      Enum.GetName(typeof(WarningID), WarningID.E006_3));
                    break;

                case HandsetErr.SuccessCode:
                    this.lastErrCode = err;
                    this.Information(Localizer.LS("Handset.ReconnectSuc", "手柄连接成功。"));
                    break;

                case HandsetErr.ConfigErr:
                    this.lastErrCode = err;
                    this.state = HandsetCommuState.Error;
                    this.WarningIn(Localizer.LS("Handset.ConfigErr", "手柄类型与软件不匹配，请更换手柄并重启软件!"),
                      Enum.GetName(typeof(WarningID), WarningID.E034_1));
                    break;

                // A sleeping handset raises no warning and leaves the state unchanged.
                case HandsetErr.HandleSleep:
                    break;

                default:
                    this.lastErrCode = err;
                    this.state = HandsetCommuState.Error;
                    this.WarningIn(String.Format(Localizer.LS("Handset.CommunicationException4", "手柄通讯异常，原因未知! 错误代码为{0}。"), (int)err),
                      Enum.GetName(typeof(WarningID), WarningID.E006_4));
                    break;
            }
        }

        /// <summary>
        /// 清除错误信息
        /// </summary>
        public void ClearErrorInformation(HandsetErr err)
        {
            // Only ConfigErr, SuccessCode and unlisted codes reach the reset to SuccessCode at the
            // end; the other listed cases return early and leave lastErrCode for
            // DisplayErrInfomation to overwrite. Example: ClearErrorInformation(UsbLoosed) logs
            // the retraction and lastErrCode stays UsbLoosed until the new code replaces it.
            switch (err)
            {
                case HandsetErr.UsbClosed:
                    this.WarningOut(Localizer.LS("Handset.ExitUsbClosedWarning", "退出手柄USB天线未正常插入告警!"),
                      Enum.GetName(typeof(WarningID), WarningID.E006_1));

                    return;

                case HandsetErr.UsbLoosed:
                    this.WarningOut(Localizer.LS("Handset.ExitUsbLoosedWarning", "退出手柄USB天线松动告警!"),
                      Enum.GetName(typeof(WarningID), WarningID.E006_2));

                    return;

                case HandsetErr.HandShankLosed:
                    this.WarningOut(Localizer.LS("Handset.ExitHandShankLosedWarning", "退出手柄无线信号连接异常告警!"),
                      Enum.GetName(typeof(WarningID), WarningID.E015_2));

                    return;

                case HandsetErr.ErrSignalWeak:
                    this.WarningOut(Localizer.LS("Handset.ExitHandShankSignalWeakWarning", "退出手柄无线信号强度差告警!"),
                      Enum.GetName(typeof(WarningID), WarningID.E006_3));

                    return;

                case HandsetErr.ConfigErr:
                    this.WarningOut(Localizer.LS("Handset.ExitConfigErr", "退出手柄类型配置错误告警!"),
                     Enum.GetName(typeof(WarningID), WarningID.E034_1));
                    this.lastErrCode = HandsetErr.SuccessCode;
                    break;

                case HandsetErr.SuccessCode:
                    break;

                case HandsetErr.HandleSleep:
                    return;

                default:
                    break;
            }

            this.lastErrCode = HandsetErr.SuccessCode;
        }

        internal void Information(string msg)
        {
            // Logging is handed to Runtime.Instance.Application.SendMajor instead of being called
            // directly on this thread.
            Runtime.Instance.Application.SendMajor((t) =>
            {
                this.logInformationAction.Invoke(msg, null);
            }, null);
        }

        public void WarningIn(string msg, string errID)
        {
            Runtime.Instance.Application.SendMajor((t) =>
            {
                this.logStateInAction.Invoke("Warning", errID, msg, null);
            }, null);
        }

        public void WarningOut(string msg, string errID)
        {
            Runtime.Instance.Application.SendMajor((t) =>
            {
                // The retraction uses the same errID as WarningIn but with state "Information", so
                // each raised alarm can be paired with its clearing entry.
                this.logStateOutAction.Invoke("Information", errID, msg, null);
            }, null);
        }

        #endregion

        /// <summary>
        /// Exposes the last reported HandsetErr as its int value.
        /// </summary>
        public int ErrorCode { get { return (int)this.lastErrCode; } }
    }

    /// <summary>
    /// Pins one object so its address can be passed as an IntPtr; every instance must be freed, or
    /// the object stays pinned.
    /// </summary>
    internal class IntPtrHelper
    {
        private GCHandle gcHandle;

        internal IntPtrHelper(object buf)
        {
            // With a null buffer the handle stays unallocated, so MakePtr on it throws
            // InvalidOperationException.
            if (buf == null)
                return;

            gcHandle = GCHandle.Alloc(buf, GCHandleType.Pinned);
        }

        internal void Free()
        {
            // The IsAllocated check makes a second Free call harmless.
            if (gcHandle.IsAllocated)
            {
                gcHandle.Free();
            }
        }

        internal IntPtr MakePtr()
        {
            // For a boxed value such as an int length, this is the address of the boxed copy, not
            // of the caller's variable.
            return gcHandle.AddrOfPinnedObject();
        }
    }
}
