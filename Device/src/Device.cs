/*
 * Wraps one motion-control device: Open chooses a hardware or simulator handle by OpenOrder and
 * configures it, Connect builds the Adapter (plus RTCNC and RTPLC when the runtime's major version
 * is 6 or more), Initiate starts it, and Halt and Close undo those steps. Every request to the
 * device goes through DeviceIoControl with a struct whose FNAP_HEADER carries FnapName and a
 * command name. The handle m_hDevice and the flag m_bInitiated together drive IsOpened and
 * IsInitiated, which the public methods test before acting. SynIrql can only change while not
 * initiated and OpenOrder only while closed. Static helpers cache the runtime version, expose the
 * last constructed Device, and find controller plugin assemblies on disk.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using Bravevia.MotionControl.Properties;
using System.Diagnostics;

using System.Reflection;
using System.IO;

using IO = System.IO;

namespace Bravevia.MotionControl
{
    public unsafe partial class Device : IDisposable
    {
        /// <summary>
        /// Holds the last text set through SendAppInfoPackage; the setter only stores it, and
        /// StartCallBack reads it later on the application thread, so this field is how the value
        /// gets there.
        /// </summary>
        string szAppInfo;

        /// <summary>
        /// Emergency-stop flag reached through a pointer; Estop reads and writes the pointed-to
        /// memory directly, so the pointer must be valid before Estop is used.
        /// </summary>
        bool* isEstop;
        //  记录上电是每条总线取到的合法可用的控制器数量
        public byte[] NumOfControllerOnEveryBus;

        /// <summary>
        /// Set by Open from its argument, then counted per bus and passed to
        /// ConfigureControllerInfo.
        /// </summary>
        public ControllerInfo[] ControllerInfoCFG;//记录每个轴对应的总线号与控制器号

        /// <summary>
        /// Like enablePlc, a flag reached through a pointer; the EnablePrint and EnablePlc setters
        /// write through them, so they must point at valid memory first.
        /// </summary>
        bool* enablePrint;
        bool* enablePlc;

        /// <summary>
        /// The delegate is held in a field so it stays reachable while native code may keep the
        /// function pointer handed out by ClearMotionBufferAddr.
        /// </summary>
        Delegate ClearMotionBufferCallBack = null;
        private delegate void ClearMotionBufferDelegate();

        /// <summary>
        /// Parsed into Guid by the constructor; Open passes that Guid to DoOpen, which hands it to
        /// Simulator.OpenDevice.
        /// </summary>
        private const string GuidValue = "DF1944F0-10DF-4d80-896F-C337A8DBC3D0";

        /// <summary>
        /// Set true by Initiate only after its request returns, and false by Halt; IsInitiated also
        /// needs an open handle.
        /// </summary>
        bool m_bInitiated = false;
        /// <summary>
        /// Default 1; Initiate copies it into the request's nUserSynIrql, so a change only takes
        /// effect at the next Initiate.
        /// </summary>
        byte m_nSynIrql = 1;
        /// <summary>
        /// Picks the DoOpen branch; the default tries hardware first and falls back to the
        /// simulator.
        /// </summary>
        DeviceOpenOrder m_nDeviceOpenOrder =  DeviceOpenOrder.PhysicalDeviceFirst;
        /// <summary>
        /// IntPtr.Zero means closed; IsOpened tests nothing else, and Close resets it to zero.
        /// </summary>
        IntPtr m_hDevice = IntPtr.Zero;
        /// <summary>
        /// The Win32 INVALID_HANDLE_VALUE; DoOpen treats it like a zero handle in the two fallback
        /// branches.
        /// </summary>
        IntPtr invalidHandle = new IntPtr(-1);
        /// <summary>
        /// Cache for GetVersion, filled on the first read and shared by all instances.
        /// </summary>
        static Version version = null;
        /// <summary>
        /// Each constructor overwrites this, so with several Device objects Instance returns the
        /// most recently built one.
        /// </summary>
        static Device device = null;
        /// <summary>
        /// Exposed through pDEVICE; Close sets it back to null.
        /// </summary>
        DEVICE* m_pDeviceSW = null;
        /// <summary>
        /// Handed to the Adapter constructor in Connect.
        /// </summary>
        ADAPTER* pAdapter = null;
        /// <summary>
        /// Read by NumOfBusController through the pointer.
        /// </summary>
        internal int* numOfBusController = null;
        internal List<int> axesNum = new List<int>();

        /// <summary>
        /// When true, Open checks integrity and signature before touching the device and stops on
        /// the first failure.
        /// </summary>
        internal bool CheckWhenOpen { get; set; }

        /// <summary>
        /// A null name leaves FnapName null, and that value goes into every request header; the
        /// default is "Device0". SpruceNum is fixed at 2 here, which bounds the controller loop in
        /// Dispose.
        /// </summary>
        public Device(string name = "Device0")
        {
            if (name != null)
            {
                FnapName = name;
            }
            SpruceNum = 2;
            Guid = new System.Guid(GuidValue);
            ClearMotionBufferCallBack = new ClearMotionBufferDelegate(() => //需要构造委托，否则构造函数return的过程中该函数会被释放
                {
                    ClearMotionBuffer();
                });
            CheckWhenOpen = true;
            device = this;
        }

        /// <summary>
        /// Runs Dispose(false), which skips Close and only disposes the controllers of the adapter
        /// found at that moment.
        /// </summary>
        ~Device()
        {
            Dispose(false);
        }

        /// <summary>
        /// 透传的功能码
        /// </summary>
        public unsafe string SendAppInfoPackage
        {
            get { return szAppInfo; }
            // A null value is ignored and keeps the previous text. Otherwise Send runs
            // StartCallBack synchronously on the application thread's synchronization context, so
            // Adapter must already exist and the setter returns only after the packet is written.
            set
            {
                if (value == null)
                    return;
                szAppInfo = value;
                Adapter.appThread.appSynchronizationContext.Send(new SendOrPostCallback(StartCallBack), null);
            }
        }
        /// <summary>
        /// The UTF-8 bytes of the text are decoded by CPacket.DecodePacket. The first decoded byte
        /// is kept as the expected output length and then replaced by the array's total length: a
        /// 6-byte result starting with 3 is sent with first byte 6 and outLen 3. It always goes to
        /// controller 0 on bus 0.
        /// </summary>
        void StartCallBack(object obj)
        {
            byte[] command = CPacket.DecodePacket(System.Text.Encoding.UTF8.GetBytes(szAppInfo));
            byte outLen = command[0];
            command[0] = (byte)command.Length;

            Adapter.Buses[0].Controllers[0].WriteAppInfo(command, outLen);
        }
        /// <summary>
        /// 急停
        /// </summary>
        public bool Estop
        {
            get { return *isEstop; }
            set { *isEstop = value; }
        }

        /// <summary>
        /// 同步包限定的轴数
        /// </summary>
        /// <returns></returns>
        public int SynPackageLimit()
        {
            // The first controller of the first bus decides the limit for the whole device, so the
            // Adapter and its buses must already be built.
            Controller controller = Adapter.Buses[0].Controllers[0];
            // A simulator is always limited to 4 axes, whatever controller type it reports.
            if (!IsPhysicalDevice)
            {
                return 4;
            }
            switch (controller.TypeName)
            {
                // Both tests must pass separately, so firmware version 2 with build 10 still gets
                // 4; version 1 with build 55 or later gets 8.
                case "LD21E-04":
                    if (controller.FirmwareVersion >= 1 &&
                        controller.FirmwareBuildNo >= 55)
                    {
                        return 8;
                    }
                    break;
                case "LD22E-04":
                    if (controller.FirmwareVersion >= 1 &&
                            controller.FirmwareBuildNo >= 19)
                    {
                        return 8;
                    }
                    break;
                default:
                    break;
            }

            // Other controller types, and older firmware of the two listed types, fall back to 4.
            return 4;
        }

        /// <summary>
        /// Fixed at 2 by the constructor; Dispose visits this many controller slots.
        /// </summary>
        public byte SpruceNum { get; private set; }

        /// <summary>
        /// Put into the header of each request, naming the target of DeviceIoControl.
        /// </summary>
        public string FnapName { get; protected set; }

        public System.Guid Guid { get; protected set; }

        public Adapter Adapter { get; set; }

        public DriverDiagnosis DriverDiagnosis { get; set; }

        public ConfigUserSpace AdapterSpace { get; protected set; }

        /// <summary>
        /// True whenever the handle is nonzero, so a -1 handle stored by DoOpen would also count as
        /// open.
        /// </summary>
        public bool IsOpened
        {
            get { return m_hDevice != IntPtr.Zero; }
        }

        public bool IsPhysicalDevice { get; protected set; }
        /// <summary>
        /// Needs both an open handle and a completed Initiate; clearing the handle in Close makes
        /// this false as well.
        /// </summary>
        public bool IsInitiated
        {
            get { return IsOpened && m_bInitiated; }
        }

        public RegisterInfo RegInfo { get; protected set; }

        /// <summary>
        /// The new value is used by the next Initiate; changing it while initiated throws, so Halt
        /// must come first.
        /// </summary>
        public byte SynIrql
        {
            get
            {
                return m_nSynIrql;
            }
            set
            {
                if (IsInitiated)
                {
                    throw new InvalidOperationException(
                        "SynIrql:Device_IsInitiated");
                }

                m_nSynIrql = value;
            }
        }

        /// <summary>
        /// Only read by DoOpen, so it may only change while the handle is closed; otherwise
        /// InvalidOperationException is thrown.
        /// </summary>
        public DeviceOpenOrder OpenOrder
        {
            get
            {
                return m_nDeviceOpenOrder;
            }
            set
            {
                if (IsOpened)
                {
                    throw new InvalidOperationException();
                }

                m_nDeviceOpenOrder = value;
            }
        }

        public DEVICE* pDEVICE
        {
            get
            {
                return m_pDeviceSW;
            }
        }

        /// <summary>
        /// 是否正在重连中。
        /// 重连中停止设备时不停止应用线程。
        /// </summary>
        bool isReconnecting = false;

        #region Device events

        /// <summary>
        /// Open fills only IsExpired and IsCompatibile for OpenedEventHandler; IsLimited and
        /// IsBoardMatched are set only for ExpiredEventHandler.
        /// </summary>
        public class RegisterInfoArgs : EventArgs
        {
            public bool IsCompatibile { get; set; }
            public bool IsExpired { get; set; }
            public bool IsLimited { get; set; }
            public bool IsBoardMatched { get; set; }
            public RegisterInfoArgs()
                : base()
            { }
        }

        /// <summary>
        /// 设备已成功打开后发生
        /// </summary>
        public event EventHandler<RegisterInfoArgs> OpenedEventHandler;

        /// <summary>
        /// 设备达到试用时限后备发生
        /// </summary>
        public event EventHandler<RegisterInfoArgs> ExpiredEventHandler;

        /// <summary>
        /// Each raise sets one flag: Open sets CheckCtsFailed or CheckSignatureFailed, and Initiate
        /// sets CheckPermissonFailed.
        /// </summary>
        public class CheckArgs : EventArgs
        {
            public bool CheckCtsFailed { get; set; }
            public bool CheckSignatureFailed { get; set; }
            public bool CheckPermissonFailed { get; set; }
            public CheckArgs()
                : base()
            { }
        }
        /// <summary>
        /// 通讯检查时发生
        /// </summary>
        public event EventHandler<CheckArgs> CheckEventHandler;

        /// <summary>
        /// 打开模拟器设备前发生,用户可在此关联自已的模拟器对象
        /// 
        /// 用户调用Device.Open()方法
        ///   --> Device.DoOpen()
        ///         ----> 调用Simulator.OpenDevice()之前发生。
        /// </summary>
        public event EventHandler SimulatorDeviceOpening;

        #endregion

        /// <summary>
        /// Set only through UsePhoenixAddressing, which returns this so the call can be chained
        /// after construction.
        /// </summary>
        internal Func<string, object> PhoenixAddressing { get; private set; }

        internal Device UsePhoenixAddressing(Func<string, object> del)
        {
            PhoenixAddressing = del;
            return this;
        }

        /// <summary>
        /// 计算每条总线中控制器的数量
        /// </summary>
        /// <param name="info"></param>
        private void GetNumOfControllerOnEveryBus(ControllerInfo[] info)
        {
            // With null input every count stays zero.
            if (info == null)
                return;
            for (int i = 0; i < info.Length; i++)
            {
                //<editor-fold Desc="计算每条总线的控制器数量">
                switch (info[i].BusNo)
                {
                    case 0:
                        NumOfControllerOnEveryBus[0]++;
                        break;
                    case 1:
                        NumOfControllerOnEveryBus[1]++;
                        break;
                    case 2:
                        NumOfControllerOnEveryBus[2]++;
                        break;
                    case 3:
                        NumOfControllerOnEveryBus[3]++;
                        break;
                }
                //</editor-fold>
            }
        }
        /// <summary>
        /// 打开设备
        /// </summary>
        public void Open(ControllerInfo[] controllerInfo)
        {
            // A second Open on an open device does nothing: it raises no events and keeps the old
            // controller list.
            if (this.IsOpened)
            {
                return;
            }
            // A failed check returns before any handle is opened, so IsOpened stays false and the
            // caller learns of it only through CheckEventHandler, with no exception.
            if (CheckWhenOpen)
            {
                CheckArgs checkArgs = new CheckArgs();
                if (!NativeMethods.CheckCtsIntegrity())
                {
                    checkArgs.CheckCtsFailed = true;
                    if (this.CheckEventHandler != null)
                    {
                        this.CheckEventHandler(this, checkArgs);
                    }
                    return;
                }

                if (!NativeMethods.CheckSignature())
                {
                    checkArgs.CheckSignatureFailed = true;
                    if (this.CheckEventHandler != null)
                    {
                        this.CheckEventHandler(this, checkArgs);
                    }
                    return;
                }
            }

            ControllerInfoCFG = controllerInfo;
            // A fresh zeroed array on each Open keeps counts from adding up across Close and
            // reopen. Counting runs before DoOpen, so it is already done if DoOpen throws.
            NumOfControllerOnEveryBus = new byte[4];
            GetNumOfControllerOnEveryBus(ControllerInfoCFG);
            DoOpen(Guid);

            // Configuration runs only after DoOpen has produced a handle; an exception from DoOpen
            // skips it and both events.
            ConfigureControllerInfo(ControllerInfoCFG);

            this.Configure();

            // RegInfo is read here, so it must be set by now; it is only read when a handler is
            // subscribed.
            if (this.OpenedEventHandler != null)
            {
                RegisterInfoArgs e = new RegisterInfoArgs();
                e.IsExpired = RegInfo.IsExpired;
                e.IsCompatibile = RegInfo.IsCompatibile;
                this.OpenedEventHandler(this, e);
            }

            if (this.ExpiredEventHandler != null)
            {
                RegisterInfoArgs e = new Device.RegisterInfoArgs();
                e.IsLimited = RegInfo.IsLimited;
                e.IsExpired = RegInfo.IsExpired;
                e.IsCompatibile = RegInfo.IsCompatibile;
                // A simulator is always reported as a matched board.
                if (this.IsPhysicalDevice)
                {
                    e.IsBoardMatched = RegInfo.IsBoardMatched;
                }
                else
                {
                    e.IsBoardMatched = true;
                }                
                this.ExpiredEventHandler(this, e);
            }

            //注：以下代码与 StartedChecking 有关系
            RegisterInfo_old.StartedChecking = false;

            // 驱动错误诊断与预警对象
            DriverDiagnosis = new DriverDiagnosis(this, FnapName);
        }

        /// <summary>
        /// Sends FnapConnectController with a header-only request, then builds a new Adapter from
        /// pAdapter, replacing any earlier one. With runtime major version 6 or more, RTCNC is
        /// created and configured before RTPLC.
        /// </summary>
        public void Connect()
        {
            {
                FNAP_CONNECT_CONTROLLER config = new FNAP_CONNECT_CONTROLLER();
                FNAP_HEADER.Initialize(out config.Header,
                    sizeof(FNAP_HEADER), 0, FnapName, "FnapConnectController");
                DeviceIoControl(&config.Header);

                Adapter = new Adapter(this, FnapName + ".Adapter",
                                    pAdapter);

                // Reads the file version of ncch365.dll the first time, then uses the cached
                // value.
                if (isMCCK)
                {
                    RTCNC = new RTCNC(this, FnapName + ".RTCNC");
                    RTCNC.Configure();

                    this.RTPLC = new RTPLC(this, FnapName + ".RTPLC");
                    this.RTPLC.Configure();
                }


            }
        }

        /// <summary>
        /// 获取总线、适配器对象
        /// </summary>
        /// <param name="fnapName"></param>
        /// <returns>适配器对象或错误代码</returns>
        ADAPTER* GetAdapter(string fnapName)
        {
            FNAP_ADAPTER_CONFIGURE conf = new FNAP_ADAPTER_CONFIGURE();
            FNAP_HEADER.Initialize(out conf.Header, sizeof(FNAP_HEADER),
                sizeof(FNAP_ADAPTER_CONFIGURE),
                fnapName, "FnapConfigure");
            DeviceIoControl(&conf.Header);
            if (conf.nSizeofAdapterSW != sizeof(ADAPTER))
            {
                throw new IO.IOException();
            }
            return conf.pAdapterSW;
        }

        /// <summary>
        /// 按打开顺序打开物理设备或模拟器设备
        /// </summary>
        /// <param name="guid"></param>
        private void DoOpen(System.Guid guid)
        {
            switch (m_nDeviceOpenOrder)
            {
                // IsPhysicalDevice starts false so any hardware failure, including a zero or -1
                // handle thrown inside the try, leads to the simulator attempt.
                case DeviceOpenOrder.PhysicalDeviceFirst:
                    try
                    {
                        IsPhysicalDevice = false;
                        m_hDevice = NativeMethods.OpenDevice();
                        if (m_hDevice == IntPtr.Zero || m_hDevice == invalidHandle)
                        {
                            throw new Exception(Resources.Msg_OpenHardwareFailed);
                        }
                        IsPhysicalDevice = true;
                    }
                    catch (Exception)
                    {
                    }

                    if (!IsPhysicalDevice)
                    {
                        try
                        {
                            if (this.SimulatorDeviceOpening != null)
                            {
                                this.SimulatorDeviceOpening(this, EventArgs.Empty);
                            }
                            // A simulator failure is swallowed too; only a zero handle left
                            // afterwards is reported, as Msg_NotFindDevice, and the Win32 error
                            // code is not passed on.
                            m_hDevice = Simulator.OpenDevice(guid);
                            if (m_hDevice == IntPtr.Zero)
                            {
                                throw new Win32Exception(Marshal.GetLastWin32Error());
                            }
                        }
                        catch (Exception)
                        {
                        }

                        if (m_hDevice == IntPtr.Zero)
                        {
                            throw new Exception(Resources.Msg_NotFindDevice);
                        }
                    }
                    break;

                // No fallback: any exception from OpenDevice reaches the caller of Open, and the
                // returned handle is stored without the zero or -1 checks of the other branches.
                case DeviceOpenOrder.PhysicalDeviceOnly:
                    m_hDevice = NativeMethods.OpenDevice();
                    IsPhysicalDevice = true;
                    break;

                // Mirror of the first branch: IsPhysicalDevice starts true and is cleared only
                // when the simulator returns a nonzero handle.
                case DeviceOpenOrder.SimulatingDeviceFirst:
                    try
                    {
                        IsPhysicalDevice = true;
                        if (this.SimulatorDeviceOpening != null)
                        {
                            this.SimulatorDeviceOpening(this, EventArgs.Empty);
                        }
                        m_hDevice = Simulator.OpenDevice(guid);
                        if (m_hDevice == IntPtr.Zero)
                        {
                            throw new Win32Exception(Marshal.GetLastWin32Error());
                        }
                        IsPhysicalDevice = false;
                    }
                    catch (Exception)
                    {
                    }

                    if (IsPhysicalDevice)
                    {
                        try
                        {
                            m_hDevice = NativeMethods.OpenDevice();
                            // A -1 handle is turned into zero so the single zero test below covers
                            // both failure values.
                            if (m_hDevice == invalidHandle)
                            {
                                m_hDevice = IntPtr.Zero;
                            }
                            if (m_hDevice == IntPtr.Zero)
                            {
                                throw new Exception(Resources.Msg_OpenHardwareFailed);
                            }
                        }
                        catch (Exception)
                        {
                        }

                        if (m_hDevice == IntPtr.Zero)
                        {
                            throw new Exception(Resources.Msg_NotFindDevice);
                        }
                    }
                    break;

                // No fallback; a zero handle throws Win32Exception built from the last Win32
                // error.
                case DeviceOpenOrder.SimulatingDeviceOnly:
                    if (this.SimulatorDeviceOpening != null)
                    {
                        this.SimulatorDeviceOpening(this, EventArgs.Empty);
                    }
                    m_hDevice = Simulator.OpenDevice(guid);
                    if (m_hDevice == IntPtr.Zero)
                    {
                        throw new Win32Exception(Marshal.GetLastWin32Error());
                    }
                    IsPhysicalDevice = false;
                    break;

                // An unknown order value leaves the handle as it was, so the device stays closed.
                default:
                    break;
            }
        }

        /// <summary>
        /// 关闭设备释放硬件占用的资源-例如,内存映射。
        /// </summary>
        public void Close()
        {
            // Does nothing when closed. The application thread is stopped before Halt, and the
            // handle is closed by the side that opened it.
            if (!IsOpened)
                return;

            Adapter.appThread.ThreadStop();

            if (this.IsInitiated)
            {
                Halt();
            }

            if (IsPhysicalDevice)
            {
                NativeMethods.CloseDeviceHandle();
            }
            else
            {
                Simulator.CloseHandle(m_hDevice);
            }
            // With the handle cleared, IsOpened and IsInitiated both read false. Adapter is also
            // cleared, so Connect must run again after reopening.
            m_hDevice = IntPtr.Zero;
            m_pDeviceSW = null;
            Adapter = null;

            if (RegInfo != null)
            {//显式释放CRegister对象引用的非托管内存
                RegInfo.Dispose();
                RegInfo = null;
            }
        }

        /// <summary>
        /// 小心,做Initiate之前需要ClearMotionSpace,否则运动空间中残留的数据可能会影响新的运动
        /// 请使用Halt的时候调用ClearMotionSpace
        /// </summary>

        public void Initiate()
        {
            // Throws when closed and does nothing when already initiated.
            if (!IsOpened)
            {
                throw new InvalidOperationException();
            }

            if (IsInitiated)
            {
                return;
            }
            {
                FNAP_DEVICE_INITIATE init = new FNAP_DEVICE_INITIATE();
                init.nUserSynIrql = m_nSynIrql;
                FNAP_HEADER.Initialize(out init.Header, sizeof(FNAP_DEVICE_INITIATE),
                    0, FnapName, "FnapInitiate");
                DeviceIoControl(&init.Header);

                // Reached only if DeviceIoControl did not throw, so a failed request leaves the
                // device not initiated.
                m_bInitiated = true;

                CheckArgs checkArgs = new CheckArgs();
                // A failed permission check only raises the event; the device stays initiated.
                // Simulators skip the check.
                if (this.IsPhysicalDevice)
                {
                    if (!CheckPermission())
                    {
                        checkArgs.CheckPermissonFailed = true;
                        if (this.CheckEventHandler != null)
                            this.CheckEventHandler(this, checkArgs);
                    }
                }
            }
        }

        public bool EnablePrint
        {
            set { *enablePrint = value; }
        }

        /// <summary>
        /// 停止设备。
        /// 只有停止后的设备才可以做配置工作,
        /// 例如使能内存映射,CTS映射等功能.
        /// </summary>
        public void Halt()
        {
            // During Reconnect the application thread is left running. m_bInitiated is cleared
            // only after FnapHalt returns, so a failed request leaves the device marked initiated.
            if (!IsInitiated)
                return;
            if (!isReconnecting)
            {
                Adapter.appThread.ThreadStop();
            }
            {

                FNAP_HEADER fnap = new FNAP_HEADER();
                FNAP_HEADER.Initialize(out fnap, sizeof(FNAP_HEADER), 0, FnapName, "FnapHalt");
                DeviceIoControl(&fnap);
                m_bInitiated = false;
            }
        }

        /// <summary>
        /// 网络IO设备清除系统缓存中残余数据,不允许软件层调用
        /// </summary>
        public void ClearMotionBuffer()
        {
            {
                FNAP_MOTIONBUFFER_CLEAR motionBufferClear = new FNAP_MOTIONBUFFER_CLEAR();
                FNAP_HEADER.Initialize(out motionBufferClear.Header,
                    sizeof(FNAP_HEADER), sizeof(FNAP_MOTIONBUFFER_CLEAR),
                    FnapName, "FnapClearMotionBuffer");
                DeviceIoControl(&motionBufferClear.Header);
            }
        }
        /// <summary>
        /// Plc是否启用专用线程
        /// </summary>
        public bool EnablePlc
        {
            set { *enablePlc = value; }
            get { return *enablePlc; }
        }

        public int* PlcInternalMap { get; private set; }

        public int ClearMotionBufferAddr
        {
            // The native-callable address of ClearMotionBufferCallBack, returned as a 32-bit
            // integer.
            get { return Marshal.GetFunctionPointerForDelegate(ClearMotionBufferCallBack).ToInt32(); }
        }

        public static bool GetCtsInfo(ref DA_CtsInfo ci)
        {
            return NativeMethods.GetCtsInfo(ref ci);
        }
        private bool CheckPermission()
        {

            object maxAxis = AppDomain.CurrentDomain.GetData("MAXAXIS");
            object maxChannel = AppDomain.CurrentDomain.GetData("MAXCHANNEL");
            object modules = AppDomain.CurrentDomain.GetData("MODULES");

            int axis, channel;
            string modulestr = modules == null ? null : modules.ToString();
            if (modulestr == null) {
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (!a.IsDynamic)
                    {
                        object[] as_CopyrightObj = a.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                        if (as_CopyrightObj.Length > 0)
                        {
                            string copyrightStr = (as_CopyrightObj[0] as AssemblyCopyrightAttribute).Copyright;
                            if (!string.IsNullOrEmpty(copyrightStr))
                            {
                                int index = copyrightStr.IndexOf('$');
                                if (index != -1)
                                {
                                    int index2 = copyrightStr.IndexOf('$', index + 1);
                                    if (index2 != -1)
                                    {
                                        string module = copyrightStr.Substring(index + 1, index2 - index - 1);
                                        if (modulestr == null)
                                        {
                                            modulestr = module;
                                        }
                                        else
                                        {
                                            modulestr = modulestr + "," + module;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // With no limits and no module names the check passes without calling the native
            // overload.
            if (maxAxis == null && maxChannel==null && modulestr == null)
            {
                return true;
            }
            // The unboxing casts need the stored data to be boxed ints; any other type throws
            // InvalidCastException. A missing limit becomes 0.
            axis = maxAxis == null ? 0 : (Int32)maxAxis;
            channel = maxChannel == null ? 0 : (Int32)maxChannel;
            if (modulestr == null)
            {
                modulestr = string.Empty;
            }
            // Trace calls are compiled only when TRACE is defined, which the #define at the top of
            // the file ensures.
            Trace.WriteLine(string.Format("CheckPermission. MaxAxis={0};MaxChannel={1};Modules={2}.", axis, channel, modulestr));

            return CheckPermission(axis, channel, modulestr);
        }
        /// <summary>
        /// The file version of ncch365.dll in the executing assembly's folder, read once and then
        /// cached.
        /// </summary>
        public static Version RTVersion
        {
            get
            {
                return GetVersion();
            }
        }

        bool isMCCK
        {
            get
            {
                // Major version 6 or more makes Connect create RTCNC and RTPLC and makes Reconnect
                // call RTMCC.OnReconnect.
                return RTVersion.Major >= 6;
            }
        }
        /// <summary>
        /// The cache is static, so every Device shares one value. Version(string) throws if
        /// FileVersion is null or badly formatted.
        /// </summary>
        static Version GetVersion()
        {
            if (version != null)
                return version;
            FileVersionInfo faassFV =
                FileVersionInfo.GetVersionInfo(
                                Path.Combine(Path.GetDirectoryName(
                                             Assembly.GetExecutingAssembly().Location),
                                                "ncch365.dll"
                                             ));

            version = new Version(faassFV.FileVersion);
            return version;
        }

        /// <summary>
        /// Throws ApplicationException until a Device has been built.
        /// </summary>
        public static Device Instance
        {
            get
            {
                if (device == null)
                {
                    throw new ApplicationException("Device Instance is null");
                }
                return device;
            }
        }

        /// <summary>
        /// 2015年1月16日 11:37:39
        /// 获取加载电机配置PDO成功后的控制器数量
        /// 在此其间，未加载到PDO的控制器数量不计入计算结果
        /// 注：此方法只应该在上电成功后才能调用
        /// </summary>
        public int NumOfBusController
        {
            // Dereferences the pointer on every read, so the value follows the native memory it
            // points to.
            get { return *numOfBusController; }
        }

        #region Mendocino
        public RTCNC RTCNC { get; private set; }

        public RTPLC RTPLC { get; private set; }

        public MCCKInfo RTMCCKInfo { get; set; }

        /// <summary>
        /// 一轴对一控的情况才会尝试重连，否则直接重新上电
        /// </summary>
        /// <returns></returns>
        public bool Reconnect()
        {
            try
            {
                isReconnecting = true;
                this.Halt();
                this.Adapter.OnReconnect();
                if (isMCCK)
                {
                     this.RTCNC.RTMCC.OnReconnect();
                }
                this.Initiate();
                isReconnecting = false;
                return true;
            }
            catch (Exception)
            {
                isReconnecting = false;
                throw;
            }
        }
        #endregion

        /// <summary>
        /// IO设备所支持的控制器
        /// </summary>
        public enum ControllerType : int
        {
            CONTROLLER = 1,//控制器
            BOARDCARD = 2,//伺服板卡
            PANEL = 3,//手摇板
            PS2PANEL = 4,//手摇板ps2
            EXIO = 5, //扩展ExIO
            PANELADAPTOR = 6,    //手轮适配器
            STANDARDIO = 7,    //标准IO
        }

        /// <summary>
        /// 通用I0设备MOTIONIO信息
        /// </summary>
        public struct MCCKInfo
        {
            public double T;	//cycletime(ms)
            public int NumOfController;
            public int NumOfAxis;
            public CtrlIdBuffer CtrlIds;	//ControlId
            public AxisNoBuffer AxisNos;	//轴号
            public unsafe int GetCtrlId(int index)
            {
                fixed (int* f = &CtrlIds.FixedElementField)
                {
                    return f[index];
                }
            }
            public unsafe void SetCtrlId(int index, int value)
            {
                fixed (int* f = &CtrlIds.FixedElementField)
                {
                    f[index] = value;
                }
            }
            public unsafe int GetAxisNo(int index)
            {
                fixed (int* f = &AxisNos.FixedElementField)
                {
                    return f[index];
                }
            }
            public unsafe void SetAxisNo(int index, int value)
            {
                fixed (int* f = &AxisNos.FixedElementField)
                {
                    f[index] = value;
                }
            }

            /// <summary>
            /// 标准IO有许多数据类型无法支持。
            /// 类似c++ fixedbuffer
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 128)]
            [UnsafeValueType]
            public struct AxisNoBuffer
            {
                /// <summary>
                /// Only the first int is declared; the struct's Size of 128 pads it, and the other
                /// elements live in that padding, reached through the accessors.
                /// </summary>
                public int FixedElementField;
            }
            /// <summary>
            /// 标准IO有许多数据类型无法支持。
            /// 类似c++ fixedbuffer
            /// </summary>
            [StructLayout(LayoutKind.Sequential, Size = 128)]
            [UnsafeValueType]
            public struct CtrlIdBuffer
            {
                public int FixedElementField;
            }
        }

        /// <summary>
        /// The process is killed in both branches; Application.Exit only runs first when AllowQuit
        /// is true.
        /// </summary>
        private void CloseWindow()
        {
            if (Application.AllowQuit)
            {
                Application.Exit();
                Process.GetCurrentProcess().Kill();
            }
            else
            {
                Process.GetCurrentProcess().Kill();
            }
        }

        /// <summary>
        /// Sequential layout with Pack 8 fixes field order and alignment in memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct RTCNCInfo
        {
            /// <summary>
            /// 运动空间的总轴数。
            /// 由D1810_06_EnableMotionSpace方法的offset_NumOfAxis进行设置
            /// </summary>
            public int NumOfAxis;

            /// <summary>
            /// 包含的轴数量:NcCmdIssuer+JogIssuer+HandwheelIssuer+IncreaseIssuer
            /// </summary>
            public int NumOfIssuerAxis;

            /// <summary>
            /// 数据指令发布器的数量, 管理多个数据指令轴
            /// </summary>
            public int NumOfNccmdIssuer;

            /// <summary>
            /// 用于点动操作的IssuerAxes连续点动轴数量
            /// </summary>
            public int NumOfJogIssuer;

            /// <summary>
            /// 电子手轮轴发布器的数量
            /// </summary>
            public int NumOfHWIssuer;

            /// <summary>
            /// 增量轴发布器的数量;
            /// </summary>
            public int NumOfIncIssuer;

            /// <summary>
            /// 包含的特殊Group数量
            /// denso机器人算单个轴,因此统计上为一个group+一个axis
            /// </summary>
            public int NumOfGroup;
        }

        //
        //一期phoenix版本,不建议使用start
        //

        [StructLayout(LayoutKind.Sequential, Pack = 8)]
        public struct IssuerInfo
        {
            /// <summary>
            /// 数据指令发布器的数量, 管理多个数据指令轴
            /// </summary>
            public int NumOfNccmdIssuer;

            /// <summary>
            /// 用于点动操作的IssuerAxes连续点动轴数量
            /// </summary>
            public int NumOfJogIssuer;

            /// <summary>
            /// 电子手轮轴发布器的数量
            /// </summary>
            public int NumOfHandwheelIssuer;

            /// <summary>
            /// 增量轴发布器的数量;
            /// </summary>
            public int NumOfIncreaseIssuer;
        }

        //
        //一期phoenix版本,不建议使用end
        //

        public class ControllerInfo
        {
            /// <summary>
            /// GetNumOfControllerOnEveryBus only counts the values 0 to 3.
            /// </summary>
            public byte BusNo;
            public byte ControllerNo;
            public string ControllerName;
            public int NumOfExio;
            public List<ExioInfo> ExioCtrl;//当BusNo=1，针对Exio。0停止，1启用ExioCtrl

            /// <summary>
            /// ExioCtrl starts as an empty list, so it is never null on a new instance.
            /// </summary>
            public ControllerInfo()
            {
                NumOfExio = 0;
                ExioCtrl = new List<ExioInfo>();
            }
        }

        public struct ExioInfo
        {
            public UInt16 BusType;
            public UInt16 SlaveAddr;
            public string ExioName;
        }

        /// <summary>
        /// IO通讯阈值信息对象
        /// </summary>
        public class Threshold
        {
            /// <summary>
            /// 开关
            /// </summary>
            public bool IsEnable;

            /// <summary>
            /// 几个中断周期更改中断发送频率
            /// </summary>
            public int InterruptInterval;

            /// <summary>
            /// 中断计数消耗
            /// </summary>
            public int InterruptCost;

            /// <summary>
            /// 每个轴对应的脉冲阈值
            /// </summary>
            public int[][] PulseThreshold;

            /// <summary>
            /// 带宽统计时间
            /// </summary>
            public uint BandwidthStatisticsTime;
        }

        /// <summary>
        /// The four-argument constructor leaves both descriptors null and HasHandwheel false.
        /// </summary>
        public class ControllerAssembly
        {

            public ControllerAssembly(string name, string dll, string type, ControllerType ctype)
            {
                this.Name = name;
                this.Dll = dll;
                this.Type = type;
                this.CType = ctype;
            }

            public ControllerAssembly(string name, string dll, string type, ControllerType ctype,
                string descriptorCH, string descriptorEN, bool hasHandwheel)
            {
                this.Name = name;
                this.Dll = dll;
                this.Type = type;
                this.CType = ctype;

                this.DescriptorCH = descriptorCH;
                this.DescriptorEN = descriptorEN;

                this.HasHandwheel = hasHandwheel;
            }


            public string Name { get; set; }

            public string Dll { get; set; }

            public string Type { get; set; }

            public ControllerType CType { get; set; }

            public bool HasHandwheel { get; set; }

            public string DescriptorCH { get; set; }

            public string DescriptorEN { get; set; }
        }

        public static ControllerAssembly[] GetControllers()
        {
            // Searches the application's startup folder.
            return GetControllers(Application.StartupPath);
        }

        /// <summary>
        /// Prefers a DriverCH365 subfolder and falls back to the given path. Every type in every
        /// DLL is checked for ControllerSubClassAttribute. Filled entries come first and the
        /// remaining slots of the 100-element array stay null, so callers stop at the first null.
        /// Any DLL that fails to load or reflect is skipped silently.
        /// </summary>
        public static ControllerAssembly[] GetControllers(string path)
        {
            int index = 0;
            ControllerAssembly[] result = new ControllerAssembly[100];

            string subpath = Path.Combine(path, "DriverCH365");
            if (Directory.Exists(subpath) == false)
            {
                subpath = path;
            }
            string[] files = Directory.GetFiles(subpath, "*.dll");

            for (int i = 0; i < files.Length; i++)
            {
                // Keeps only the part after the last backslash, then joins it back onto subpath.
                int indexOf = files[i].LastIndexOf(@"\");
                string file = files[i].Substring(indexOf + 1);
                //加载程序集
 

                try
                {

                    Assembly assembly = Assembly.LoadFrom(Path.Combine(subpath, file));
 

				    //取出所有的类型
				    Type[] types = assembly.GetTypes();
 
				    foreach (Type st in types)
				    {
					    ControllerSubClassAttribute[] subClassAttributes = (ControllerSubClassAttribute[])Attribute.GetCustomAttributes(st, typeof(ControllerSubClassAttribute));
					    for (int j = 0; j < subClassAttributes.Length; j++)
					    {
						    if (subClassAttributes[j] != null)
						    {
							    result[index++] = subClassAttributes[j].GetAssembly();
						    }
					    }
				    }
                }catch
                {
                }
            }
            return result;
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes fully, then suppresses the finalizer because that cleanup is done.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Adapter is captured before Close, which sets Adapter to null; without this copy the
            // loop below would find no controllers when disposing.
            var adapter = Adapter;
            if (disposing)
            {
                Close();
            }

            // Visits SpruceNum slots and skips any beyond the array or null. Example: with one
            // controller only index 0 is disposed.
            for (int i = 0; i < SpruceNum; i++)
            {
                if (adapter != null && adapter.AdapterBus != null && i < adapter.AdapterBus.Controllers.Length
                    && adapter.AdapterBus.Controllers[i] != null)
                {
                    adapter.AdapterBus.Controllers[i].Dispose();
                }
            }
        }

        #endregion
    }
}
