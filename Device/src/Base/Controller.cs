using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// Base of every board description. The driver keeps the board's I/O image (input and output
    /// bits, input and output data bytes, one attribute byte per input bit); the controller takes
    /// the addresses of that image from the driver and its ports read and write through them.
    /// Feature apps added with Add send their packets through WriteAppInfo and get the board's
    /// replies through Dispatch when Update runs on the app thread.
    /// </summary>
    public abstract unsafe partial class Controller : IDisposable
    {
        /// <summary>
        /// Attribute byte of an input bit: the driver inverts the level of the input.
        /// </summary>
        public const byte PORT_ATTR_INVERT = 0x01;

        /// <summary>
        /// 仿真状态: NONE clears the emulation of a port, ON forces it on, OFF forces it off.
        /// </summary>
        public enum EMULATE_STATE
        {
            NONE = 0,
            OFF,
            ON,
        }

        private readonly CONTROLLER* m_pControllerSW;
        private readonly List<IControllerApp> apps = new List<IControllerApp>();
        private readonly List<Action> updates = new List<Action>();
        private ushort lastErrorCount;

        /// <summary>
        /// One attribute byte per input bit, index = the bit's index in the input image.
        /// </summary>
        protected byte* m_pInPortAttributes;

        /// <summary>
        /// Port object name ("X00_Obj") to its bit index in the image; filled as the ports are made.
        /// </summary>
        public Dictionary<string, int> PortOffset { get; private set; }

        protected Controller(PhoenixBus bus, string name, int ctrlNum, bool isMotionController = false)
        {
            Owner = bus;
            FnapName = name;
            CtrlNo = ctrlNum;
            IsMotionController = isMotionController;
            PortOffset = new Dictionary<string, int>();

            FNAP_CONTROLLER_CONFIGURE conf = new FNAP_CONTROLLER_CONFIGURE();
            FNAP_HEADER.Initialize(out conf.Header, sizeof(FNAP_HEADER), sizeof(FNAP_CONTROLLER_CONFIGURE),
                name, "FnapControllerConfigure");
            bus.Owner.Owner.DeviceIoControl(&conf.Header);
            if (conf.nSizeofControllerSW != sizeof(CONTROLLER))
            {
                throw new System.IO.IOException();
            }
            m_pControllerSW = conf.pControllerSW;
            m_pInPortAttributes = m_pControllerSW->pInPortAttributes;
        }

        public PhoenixBus Owner { get; private set; }

        public string FnapName { get; private set; }

        public int CtrlNo { get; private set; }

        /// <summary>
        /// True for the Lambda motion controllers, which take part in the synchronous packages.
        /// </summary>
        public bool IsMotionController { get; private set; }

        /// <summary>
        /// An external controller (EXIO slave) is left out of the adapter's error log.
        /// </summary>
        public bool ExCtrl { get; set; }

        public bool Online { get { return m_pControllerSW->bOnline != 0; } }

        public bool HasGotInMap { get { return m_pControllerSW->bHasGotInMap != 0; } }

        public string TypeName
        {
            get { return new string(m_pControllerSW->szTypeName); }
        }

        public int NumofAxis { get { return m_pControllerSW->nNumofAxis; } }

        public byte FirmwareVersion { get { return m_pControllerSW->nFirmwareVersion; } }

        public byte FirmwareBuildNo { get { return m_pControllerSW->nFirmwareBuildNo; } }

        internal byte* InBits { get { return m_pControllerSW->pInBits; } }
        internal byte* OutBits { get { return m_pControllerSW->pOutBits; } }
        internal byte* InData { get { return m_pControllerSW->pInData; } }
        internal byte* OutData { get { return m_pControllerSW->pOutData; } }

        /// <summary>
        /// True once the board's error count moved since the adapter last logged it.
        /// </summary>
        internal bool isErrorCountChanged
        {
            get { return m_pControllerSW->nErrorCount != lastErrorCount; }
        }

        internal string GetDynInfoStr()
        {
            lastErrorCount = m_pControllerSW->nErrorCount;
            return string.Format("Controller {0} ({1}) dynInfo: ErrorCount={2}, ErrorCode={3}.",
                FnapName, TypeName, m_pControllerSW->nErrorCount, m_pControllerSW->nErrorCode);
        }

        #region apps
        /// <summary>
        /// An app with a public Update() is also run on every controller update.
        /// </summary>
        public void Add(IControllerApp app)
        {
            apps.Add(app);
            MethodInfo update = app.GetType().GetMethod("Update", Type.EmptyTypes);
            if (update != null)
                updates.Add((Action)Delegate.CreateDelegate(typeof(Action), app, update));
        }

        public IControllerApp GetApp(string appName)
        {
            foreach (IControllerApp app in apps)
            {
                if (app.AppName == appName)
                    return app;
            }
            return null;
        }

        /// <summary>
        /// Sends one app packet ([len][u16 cmd][data], len = whole packet) to the board. outLen is
        /// the reply length the board is asked for. False when the board is offline or refuses it.
        /// </summary>
        public bool WriteAppInfo(byte[] package, int outLen)
        {
            if (package == null || package.Length == 0 || package.Length > FNAP_APPINFO.c_nMaxLength)
                return false;
            FNAP_APPINFO info = new FNAP_APPINFO();
            FNAP_HEADER.Initialize(out info.Header, sizeof(FNAP_APPINFO), sizeof(FNAP_APPINFO),
                FnapName, "FnapWriteAppInfo");
            info.nLength = (byte)package.Length;
            info.nOutLength = (byte)outLen;
            for (int i = 0; i < package.Length; i++)
                info.Data[i] = package[i];
            Owner.Owner.Owner.DeviceIoControl(&info.Header);
            return info.bResult != 0;
        }

        /// <summary>
        /// Runs on the app thread timer: lets every app send what it has pending, then hands each
        /// reply the board sent back to every app (each one picks the replies of its own command).
        /// </summary>
        public virtual void Update()
        {
            foreach (Action update in updates.ToArray())
            {
                update();
            }
            while (true)
            {
                FNAP_APPINFO info = new FNAP_APPINFO();
                FNAP_HEADER.Initialize(out info.Header, sizeof(FNAP_APPINFO), sizeof(FNAP_APPINFO),
                    FnapName, "FnapReadAppInfo");
                Owner.Owner.Owner.DeviceIoControl(&info.Header);
                if (info.nLength == 0)
                    break;
                byte[] package = new byte[info.nLength];
                for (int i = 0; i < package.Length; i++)
                    package[i] = info.Data[i];
                foreach (IControllerApp app in apps.ToArray())
                {
                    app.Dispatch(package);
                }
            }
        }
        #endregion

        #region configuration
        /// <summary>
        /// Tells the driver how many bus servos the board drives and whether they are absolute;
        /// their monitor (ServoMonitor) joins the apps.
        /// </summary>
        protected void ConfigureBusServo(int numofServo, bool isAbsolute)
        {
            FNAP_BUSSERVO_CONFIGURE conf = new FNAP_BUSSERVO_CONFIGURE();
            FNAP_HEADER.Initialize(out conf.Header, sizeof(FNAP_BUSSERVO_CONFIGURE), 0,
                FnapName, "FnapConfigureBusServo");
            conf.nNumofServo = numofServo;
            conf.bAbsolute = (byte)(isAbsolute ? 1 : 0);
            Owner.Owner.Owner.DeviceIoControl(&conf.Header);
            Add(new ServoMonitor(this, m_pControllerSW->pMonitorUpFifo));
        }

        /// <summary>
        /// Address of the board's special memory (Spruce) map, 80 bytes.
        /// </summary>
        protected void* ConfigureSpruce()
        {
            return GetSpruceMap("FnapConfigureSpruce");
        }

        /// <summary>
        /// Address of the CTS copy of the special memory map, or null when the driver keeps none.
        /// </summary>
        protected void* GetCtsSpruceMap()
        {
            return GetSpruceMap("FnapGetCtsSpruceMap");
        }

        private void* GetSpruceMap(string function)
        {
            FNAP_SPRUCE_MAP map = new FNAP_SPRUCE_MAP();
            FNAP_HEADER.Initialize(out map.Header, sizeof(FNAP_HEADER), sizeof(FNAP_SPRUCE_MAP),
                FnapName, function);
            Owner.Owner.Owner.DeviceIoControl(&map.Header);
            return map.pMap;
        }
        #endregion

        #region ports by name
        /// <summary>
        /// Bit index of the port named portName ("X00"), -1 when there is none.
        /// </summary>
        public virtual int GetPortOffset(string portName)
        {
            int offset;
            if (portName != null && PortOffset.TryGetValue(portName + "_Obj", out offset))
                return offset;
            return -1;
        }

        /// <summary>
        /// port is the port object's property name ("X00_Obj").
        /// </summary>
        public virtual void SetPortEmulate(string port, EMULATE_STATE emulate)
        {
            BitPort bit = (BitPort)GetType().GetProperty(port).GetValue(this, null);
            bit.Emulate = emulate == EMULATE_STATE.NONE ? (bool?)null : emulate == EMULATE_STATE.ON;
        }

        /// <summary>
        /// port is the short name ("Y03").
        /// </summary>
        public virtual BitPort GetBitPort(string port)
        {
            PropertyInfo info = GetType().GetProperty(port + "_Obj");
            return info == null ? null : info.GetValue(this, null) as BitPort;
        }

        internal void RegisterPort(string name, int index)
        {
            if (name != null)
                PortOffset[name] = index;
        }
        #endregion

        public virtual void Dispose()
        {
            apps.Clear();
            updates.Clear();
        }
    }
}
