/*
 * Wraps a native adapter record reached through a raw pointer. The constructor builds the adapter
 * bus and one PhoenixBus per axis bus in the record, then asks the owning device for the addresses
 * of a dynamic-info structure and of a flag that says when it may be read. Configure hooks Update
 * to the app thread's timer. Each tick updates the controllers and calls LogRecord, which on every
 * 51st call compares the error counters with the last logged snapshot. When any counter has
 * changed it writes a log entry, up to 100 entries while the flag stays set. The indexer exposes
 * the same counters by name.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using Bravevia.Phoenix;

namespace Bravevia.MotionControl
{
	public partial class Adapter
	{

        #region member
        /// <summary>
        /// Max num of log
        /// </summary>
        public const Int32 MAX_NUM_OF_LOG = 100;
        /// <summary>
        /// Num of update per second
        /// </summary>
        public const Int32 NUM_OF_UPDATE_PER_SECOND = 50;

        /// <summary>
        /// Max num of phoenix bus
        /// </summary>
        public const Int32 MAX_NUM_OF_PHOENIXBUS = 4;
        /// <summary>
        /// Name of Fnap channel
        /// </summary>
		public readonly string FnapName;
        /// <summary>
        /// Pointer of adapter
        /// </summary>
        private unsafe ADAPTER* m_pAdapterSW = null;
        /// <summary>
        /// Its timer drives Update once Configure has registered it.
        /// </summary>
        internal ControllerAppThread appThread = new ControllerAppThread();
        /// <summary>
        /// Its owner device
        /// </summary>
        public readonly Device Owner;
        /// <summary>
        /// Adapter bus
        /// </summary>
        public PhoenixBus AdapterBus;
        /// <summary>
        /// Axis buses
        /// </summary>
        public PhoenixBus[] Buses;
        /// <summary>
        /// Adapter dyn info switch pointer
        /// </summary>
        unsafe bool* m_pAdapterDynSwith = null;
        /// <summary>
        /// Adapter dyn info pointer
        /// </summary>
        IntPtr m_pAdapterDynInfo = IntPtr.Zero;
        /// <summary>
        /// Reconnect switch
        /// </summary>
        public bool IsReconnect;
        /// <summary>
        /// Last adapter dyninfo
        /// </summary>
        ADAPTER_DYN_INFO_V2 LastAdapterDynInfo { get; set; }
        /// <summary>
        /// Num of logs
        /// </summary>
        ushort logNumber { get; set; }
        /// <summary>
        /// Num of updates
        /// </summary>
        byte updateCount { get; set; }
        #endregion

        #region constructor
        /// <summary>
        /// pAdapter must point to a valid record, because Configure reads its bus count straight
        /// away. The fallback snapshot is set before Configure so the indexer and LogRecord always
        /// have four zeroed bus entries to use. DynInfoConfigure runs last to fetch the
        /// dynamic-info pointers.
        /// </summary>
        public unsafe Adapter(Device device, string name, ADAPTER* pAdapter)
        {
            FnapName         = name;
            Owner            = device;
            m_pAdapterSW     = pAdapter;
            // One entry for each of the MAX_NUM_OF_PHOENIXBUS buses, so lookups at indices 0–3
            // work before the first snapshot is logged.
            BusErrorInfo[] _errItems = new BusErrorInfo[4] {new BusErrorInfo() { nErrorCode=0,nErrorCount=0}
                                                            ,new BusErrorInfo() { nErrorCode=0,nErrorCount=0}
                                                            ,new BusErrorInfo() { nErrorCode=0,nErrorCount=0}
                                                            ,new BusErrorInfo() { nErrorCode=0,nErrorCount=0}
                                                               };
            LastAdapterDynInfo = new ADAPTER_DYN_INFO_V2() { nLength = 0, Ctrls = _errItems, nAdapterBusErrorCode = 0, nAdapterBusErrorCount = 0 };

            logNumber       =0;
            updateCount     = 0;
            Configure();
            DynInfoConfigure();
        }

		public unsafe ADAPTER* pADAPTER
		{
			get
			{
				return m_pAdapterSW;
			}
		}
        #endregion

        /// <summary>
        /// Adpter dynamics info switch.indicate that it is ok to read dynamics info.
        /// </summary>
        public unsafe bool DynInfoSwitch { get { return *m_pAdapterDynSwith; } set { *m_pAdapterDynSwith = value; } }
        /// <summary>
        /// Marshals a new managed copy from the native address on every access.
        /// </summary>
        ADAPTER_DYN_INFO_V2 AdapterDynInfo { get { return (ADAPTER_DYN_INFO_V2)Marshal.PtrToStructure(m_pAdapterDynInfo, typeof(ADAPTER_DYN_INFO_V2)); } }
        /// <summary>
        /// Get dynamics property by name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ushort this[string name]
        {
            // Reads live counters only while DynInfoSwitch is set, and otherwise reads the last
            // logged snapshot. For example, "ErrorCode2" returns Ctrls[2].nErrorCode, and an
            // unknown name returns 65535.
            get
            {
                ADAPTER_DYN_INFO_V2 dynInfo = DynInfoSwitch ? AdapterDynInfo : LastAdapterDynInfo;
                switch (name)
                {
                    case "ErrorCount0"        :   return dynInfo.Ctrls[0].nErrorCount;
                    case "ErrorCount1"        :   return dynInfo.Ctrls[1].nErrorCount;
                    case "ErrorCount2"        :   return dynInfo.Ctrls[2].nErrorCount;
                    case "ErrorCount3"        :   return dynInfo.Ctrls[3].nErrorCount;
                    case "AdapterBusErrorCount":  return dynInfo.nAdapterBusErrorCount;
                    case "ErrorCode0"         :   return dynInfo.Ctrls[0].nErrorCode;
                    case "ErrorCode1"         : return dynInfo.Ctrls[1].nErrorCode;
                    case "ErrorCode2"         : return dynInfo.Ctrls[2].nErrorCode;
                    case "ErrorCode3"         : return dynInfo.Ctrls[3].nErrorCode;
                    case "AdapterBusErrorCode": return dynInfo.nAdapterBusErrorCode;
                    default:
                        { return 65535; }
                }
            }
        }

        /// <summary>
        /// Check whether this version is valid for using Spruce encoder
        /// </summary>
		public bool IsSpruceValid
		{
			get
			{
				// Firmware major version 4 or higher gives true; for example, version 3 gives
				// false.
				if ((FirmwareVersion < 4))
				{
					return false; 
				}
                return true;
            }
		}

        /// <summary>
        /// Address of Adapter Bus
        /// </summary>
		public PhoenixBus AddressAdapterBus
		{
			get{ return AdapterBus; }
		}
        /// <summary>
        /// Address of Buses
        /// </summary>
        public PhoenixBus[] AddressBuses
        {
            get { return Buses; }
        }

        #region member function: Configure
        /// <summary>
        /// Configure
        /// </summary>
        unsafe void Configure()
        {
      
			// Both a failed construction and an adapter bus with no active controller leave
			// AdapterBus null, and Update checks for that before using it.
			try
			{
				AdapterBus    = new PhoenixBus(this, "AdapterBus");
            }
            catch (Exception)
            {
                AdapterBus = null;
            }

            if (AdapterBus != null && AdapterBus.NumofActiveController == 0)
            {
                AdapterBus = null;
            }

			// A bus count of 0 leaves Buses null, and Update then does nothing. Otherwise each bus
			// is named from FnapName plus ".Bus" and its index; for example, FnapName "A1" with
			// two buses gives "A1.Bus0" and "A1.Bus1".
			if (m_pAdapterSW->nNumofBus == 0)
			{
                Buses = null;
			}
			else
			{
                Buses = new PhoenixBus[m_pAdapterSW->nNumofBus];
				
				for (int i = 0; i < m_pAdapterSW->nNumofBus; i++)
				{
					Buses[i] = new PhoenixBus(this, FnapName + ".Bus" + i);
				}
			}

            // Update is hooked to the timer only after the buses exist.
            appThread.AddEventOnTimer(Update);
        }

        /// <summary>
        /// Configure to get adapter dynamics information
        /// </summary>
        unsafe void DynInfoConfigure()
        {
            // Sends a request whose header names this adapter and "FnapDynInfo" through the owning
            // device. The reply fills in the two pointers that DynInfoSwitch and AdapterDynInfo
            // dereference from then on.
            FNAP_ADAPTER_DYNINFO FNAPDynInfo = new FNAP_ADAPTER_DYNINFO();
            FNAP_HEADER.Initialize(out FNAPDynInfo.Header, sizeof(FNAP_HEADER), sizeof(FNAP_ADAPTER_DYNINFO), FnapName, "FnapDynInfo");
            Owner.DeviceIoControl(&FNAPDynInfo.Header);//get dynamics information address.
            m_pAdapterDynInfo = FNAPDynInfo.pAdapterDynInfo;
            m_pAdapterDynSwith = FNAPDynInfo.pAdapterDynSwith;
        }
        #endregion

        #region member function: IsErrorCountChanged
        /// <summary>
        /// Check whether the error count is changed
        /// </summary>
        /// <returns></returns>
        internal bool IsErrorCountChanged()
        {
            // Returns true at the first difference found. It checks the adapter-bus error count,
            // then the four per-bus counts against the last snapshot, then any online controller
            // not marked ExCtrl that reports a changed count.
            if (LastAdapterDynInfo.nAdapterBusErrorCount != AdapterDynInfo.nAdapterBusErrorCount)
            {
                return true;
            }

            for (int i = 0; i < MAX_NUM_OF_PHOENIXBUS; i++)
            {
                if (LastAdapterDynInfo.Ctrls[i].nErrorCount != AdapterDynInfo.Ctrls[i].nErrorCount)
                {
                    return true;
                }
            }

            foreach (PhoenixBus bus in Buses)
            {
                if (bus != null&& bus.Controllers != null)
                {
                    foreach (Controller controller in bus.Controllers)
                    {
                        if (controller!=null&&controller.Online && (!controller.ExCtrl) && controller.isErrorCountChanged)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        #endregion

        #region member function: LogRecord
        /// <summary>
        /// Record device log
        /// </summary>
        internal void LogRecord()
        {
            // While the switch is clear both counters restart, so when it is set again logging
            // gets a fresh allowance of 100 entries and waits a full interval first.
            if (!(DynInfoSwitch))
            {
                logNumber  = 0;
                updateCount = 0;
                return;
            }

            // Once 100 entries have been logged, nothing more is checked until the switch clears.
            // Because of the post-increment, calls with updateCount 0 to 49 return; the 51st call
            // passes, and updateCount is then reset.
            if (logNumber >= MAX_NUM_OF_LOG || ((updateCount++) < NUM_OF_UPDATE_PER_SECOND))
			{
				return;
			}

            updateCount = 0;
			
			if (!IsErrorCountChanged())
            {
                return;
            }

            StringBuilder sb = new StringBuilder();
            
            sb.AppendLine(string.Format("Adapter {0} dynInfo: AdapterBusErrorCount={1}, AdapterBusErrorCode={2}.", TypeName, AdapterDynInfo.nAdapterBusErrorCount, AdapterDynInfo.nAdapterBusErrorCode));

            for (int i = 0; i < MAX_NUM_OF_PHOENIXBUS; i++)
            {
                sb.AppendLine(string.Format("Adapter {0} dynInfo: ErrorCount={1}, ErrorCode={2}.", TypeName, AdapterDynInfo.Ctrls[i].nErrorCount, AdapterDynInfo.Ctrls[i].nErrorCode));
            }

            foreach (PhoenixBus bus in Buses)
            {
                if (bus != null && bus.Controllers != null)
                {
                    foreach (Controller contrl in bus.Controllers)
                    {
                        if (contrl !=  null &&contrl.Online && !contrl.ExCtrl)
                        {
                            sb.AppendLine(contrl.GetDynInfoStr());                           
                        }
                    }
                }
            }

            // The snapshot is refreshed only after a log entry, so later comparisons are against
            // the last logged state rather than the previous tick.
            LastAdapterDynInfo = AdapterDynInfo;
            Phoenix.LogService.Log.Information(sb.ToString());
            logNumber++;
        }
        #endregion

        #region member function: Update
        /// <summary>
        /// Update controllers on timer and record log
        /// </summary>
        void Update(object sender, EventArgs e)
        {
            // Without axis buses the adapter bus is not updated either, and no log is recorded.
            if (Buses == null)
            {
                return;
            }
            //deal adapter bus
            if (AdapterBus != null)
            {
                // Only the adapter bus's first controller is updated, and the Online check used
                // for axis controllers is not applied to it.
                AdapterBus.Controllers[0].Update();
            }

            //Deal axis bus
            foreach (PhoenixBus bus in Buses)
            {
                if ((bus != null) && (bus.Controllers != null))
                {
                    foreach (Controller contrl in bus.Controllers)
                    {
                        if ((contrl != null) && (contrl.Online))
                        {
                            contrl.Update();                            
                        }
                    }
                }
            }

            //Record log
            LogRecord();
        }
        #endregion

        #region adapter information
        /// <summary>
        /// Firmware version
        /// </summary>
        public unsafe byte FirmwareVersion
        {
            get { return pADAPTER->nFirmwareVersion; }
        }

        /// <summary>
        /// Firmware minor version
        /// </summary>
        public unsafe byte FirmwareMinorVersion
        {
            get { return pADAPTER->nFirmwareMinorVersion; }
        }

        /// <summary>
        /// Firmware build number
        /// </summary>
        public unsafe byte FirmwareBuildNo
        {
            get { return pADAPTER->nFirmwareBuildNo; }
        }

        /// <summary>
        /// Num of buses
        /// </summary>
        public unsafe byte NumofBus
        {
            // Read live from the native record; Configure used the same field once to size Buses.
            get { return pADAPTER->nNumofBus; }
        }

        /// <summary>
        /// Error code of adapter
        /// </summary>
        public unsafe ushort ErrorCode
        {
            get { return pADAPTER->nErrorCode; }
        }
        #endregion
	}

	/// <summary>
	/// Base for objects backed by a native struct at a fixed address. The unmanaged constraint
	/// allows T*, and the pointer is stored as given and cannot be changed afterwards.
	/// </summary>
	public abstract class BaseSwitchAreaObject<T> where T : unmanaged
	{
		#region Fields and Properties
		internal unsafe T* Pointer { get; }
		#endregion
		#region Constructor
		public unsafe BaseSwitchAreaObject(T* pointer)
		{
			Pointer = pointer;
		}
		#endregion
	}
    
}
