/*
 * Exposes key-based reads and writes for one named device through an inner CdmDeviceImp that
 * exists only while the device is enabled. Setting Enabled to true builds a new inner instance
 * from the owner and device name and starts it. Setting it to false stops that instance and drops
 * it. Reads and writes forward to the inner instance and throw CdmForbidOperationException while
 * there is none.
 */
using System;
using System.Threading.Tasks;

namespace Bravevia.Phoenix.CommunicationDevice
{
    /// <summary>
    /// 对外提供读写功能
    /// </summary>
    public class CdmDevice : IAccessByKey
    {
        /// <summary>
        /// Null whenever the device is disabled; Enabled reports whether it is set.
        /// </summary>
        CdmDeviceImp _devInner = null;
        CdmDeviceManager _owner;
        string _cmtDeviceName;
        /// <summary>
        /// While disabled there is no inner device to ask, so this reports AccessWhenDisabled and
        /// LastError is empty.
        /// </summary>
        public EnumDeviceError ErrorStatus => _devInner?.ErrorStatus ?? EnumDeviceError.AccessWhenDisabled;
        public string LastError => _devInner?.LastError??"";
        public CdmDevice(CdmDeviceManager owner, string cmtDeviceName)
        {
            _owner = owner;
            _cmtDeviceName = cmtDeviceName;
        }
        public string Name => _devInner?.Name;
        /// <summary>
        /// Returns false instead of throwing while disabled.
        /// </summary>
        public bool IsKeyExists(string accessKey)
        {
            return _devInner?.IsKeyExists(accessKey) ?? false;
        }
        public T ReadByKey<T>(string accessKey)
        {
            if (_devInner == null)
                throw new CdmForbidOperationException("不允许在未Enabled的情况下对设备读写", "ACCESS_WHEN_DISABLED");
            return _devInner.ReadByKey<T>(accessKey);
        }

        public bool WriteByKey<T>(string accessKey, T value)
        {
            if (_devInner == null)
                throw new CdmForbidOperationException("不允许在未Enabled的情况下对设备读写", "ACCESS_WHEN_DISABLED");
            return _devInner.WriteByKey<T>(accessKey, value);
        }

        /// <summary>
        /// Goes through ReadByKey, so it throws in the same way when disabled.
        /// </summary>
        public object ReadObjByKey(string accessKey)
        {
            return ReadByKey<object>(accessKey);
        }

        public bool WriteObjByKey(string accessKey, object value)
        {
            return WriteByKey<object>(accessKey, value);
        }

        public bool Enabled
        {
            get => _devInner != null;
            set
            {
                if (value)
                    Start();
                else
                    Stop();
            }
        }

        /// <summary>
        /// Returns false without restarting when already enabled. The new inner instance is kept
        /// even if its own Start returns false, so Enabled still reads true afterwards.
        /// </summary>
        internal bool Start()
        {
            if (_devInner != null)
                return false;
            _devInner = new CdmDeviceImp(_owner, _cmtDeviceName);
            return _devInner.Start();
            
        }
        /// <summary>
        /// Clears the inner instance whatever its Stop returns, so a later Start builds a fresh
        /// one.
        /// </summary>
        internal bool Stop()
        {
            if (_devInner == null)
                return false;
            var b=_devInner.Stop();
            _devInner = null;
            return b;
        }
        /// <summary>
        /// IsHighPriority and the token pass through unchanged to the inner device.
        /// </summary>
        public async Task<T> ReadByKeyAsync<T>(string accessKey, bool IsHighPriority, System.Threading.CancellationToken cts=default(System.Threading.CancellationToken))
        {
            if (_devInner == null)
                throw new CdmForbidOperationException("不允许在未Enabled的情况下对设备读写", "ACCESS_WHEN_DISABLED");
           return await  _devInner.ReadByKeyAsync<T>(accessKey, IsHighPriority, cts);
        }

        internal async Task<bool> WriteByKeyAsync<T>(string accessKey, T value,bool isHighPriority,System.Threading.CancellationToken cts)
        {
            if (_devInner == null)
                throw new CdmForbidOperationException("不允许在未Enabled的情况下对设备读写", "ACCESS_WHEN_DISABLED");
            return await _devInner.WriteByKeyAsync<T>(accessKey, value, isHighPriority, cts);
        }
    }
}
