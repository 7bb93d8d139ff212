/*
 * Loads an XML list of device entries, builds one CdmDevice per entry in a dictionary keyed by the
 * lower-cased key, and sends key-based reads and writes to whichever devices report owning the
 * access key. Calls must run in the order constructor, Initialize, Launch, because Launch reads
 * Cfg and only Initialize assigns it. Launch also starts a long-running loop that raises
 * Event_CacheFresh_Tick round after round. Each round is stretched to at least the configured base
 * period, and TimerFault is recorded if the loop faults. Terminate stops each device and cancels
 * the loop.
 */
using Bravevia.Phoenix.CommunicationDevice.CmtCore;
using Bravevia.Phoenix.CommunicationDevice.CmtContract;
using PaketVersionTool;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Remoting.Channels;

namespace Bravevia.Phoenix.CommunicationDevice
{
    public class CdmDeviceManager
    {
        /// <summary>
        /// CdmLogger is static, so the log passed here becomes the sink for all CdmLogger calls and
        /// replaces any log set by an earlier manager.
        /// </summary>
        public CdmDeviceManager(string configDir, ICncInCmt cncInCmt, ILog log)
        {
            this.ConfigDir = configDir;
            this.CncInCmt = cncInCmt;
            CdmLogger.SetInterface(log);

        }

        //初始化控制接口--------------------------------------------------------

        public string ConfigDir { get; } = @".\CdmConfigs";
        public readonly string ConfigExtension = ".xml";

        public ICncInCmt CncInCmt { get; }

        /// <summary>
        /// A missing file is not an error: Cfg becomes an empty device list with
        /// CacheFreshBasePeriod set to int.MaxValue, which StartCacheFresh treats as no refresh
        /// loop. Keys are compared after ToLower, so entries Axis and axis count as duplicates and
        /// throw CdmConfigFault.
        /// </summary>
        public void Initialize()
        {
            var path = Path.Combine(this.ConfigDir, "CdmConfig.xml");
            if (!File.Exists(path))
            {
                CdmLogger.Inner("未找到Cdm配置文件" + path);
                Cfg = new CdmDeviceManagerConfig()
                {
                    DeviceArr = new List<CdmDeviceConfigItem>(),
                    CacheFreshBasePeriod = int.MaxValue
                };
                return;
            }

            Cfg = CmtCoreHelper.ReadConfig<CdmDeviceManagerConfig>(path);
            CdmLogger.Inner("已经载入Cdm配置文件" + path);

            //排查DeviceKey重复
            var list = Cfg.DeviceArr.Select(x => x.Key.ToLower()).ToList();
            // For keys A, b, a the lower-cased list groups into a:2 and b:1, so repList is [a] and
            // the message lists only a.
            var repList = list.GroupBy(x => x).Where(g => g.Count() > 1).Select(g => g.Key).ToList();
            if (repList.Count > 0)
            {
                var msg = string.Join(";", repList);
                throw new CdmConfigFault("cdmDevice key重复:" + msg, "DEVICE_KEY_DUMPLICATION");
            }
        }

        /// <summary>
        /// Devices must already be in _deviceDict when StartCmtDeviceByAutoConfig looks them up;
        /// otherwise GetCmtDevice throws for the first enabled key.
        /// </summary>
        public void Launch()
        {
            CreateAllCmtDevice();
            StartCacheFresh();
            StartCmtDeviceByAutoConfig();
        }

        /// <summary>
        /// Each device gets a Stop call even after an earlier one returns false, and the result is
        /// true only if all of them returned true.
        /// </summary>
        public bool Terminate()
        {
            bool rst = true;
            foreach (var x in this._deviceDict.Keys)
            {
                var tmp = this.Stop(x);
                rst &= tmp;
            }

            this._ctsCacheFresh.Cancel();
            return rst;
        }


        private void CreateAllCmtDevice()
        {
            // Clearing first lets a later Launch rebuild the set; without it, Dictionary.Add would
            // throw on the first key already present.
            _deviceDict.Clear();
            foreach (var x in Cfg.DeviceArr)
            {
                string key = x.Key;
                CdmDevice device = new CdmDevice(this, key);
                this._deviceDict.Add(key.ToLower(), device);
            }
        }

        private void StartCmtDeviceByAutoConfig()
        {
            Cfg.DeviceArr.Where(x => x.Enabled).ToList().ForEach(x =>
            {
                this.StartCmtDevice(x.Key);
            });
        }

        //设备启动控制接口--------------------
        public List<string> EnumAvailableDeviceConfig()
        {
            return this.Cfg.DeviceArr.Select(x => x.Key).ToList();
        }

        

        public bool StartCmtDevice(string cmtDeviceKey)
        {
            var device = GetCmtDevice(cmtDeviceKey);
            var rst = device.Start();
            return rst;
        }

        /// <summary>
        /// Keys are matched through ToLower, the same way CreateAllCmtDevice stored them. An
        /// unknown key throws CdmForbidOperationException, so this method, the indexer,
        /// StartCmtDevice and Stop never hand back a missing device.
        /// </summary>
        public CdmDevice GetCmtDevice(string cmtDeviceKey)
        {
            string key = cmtDeviceKey.ToLower();
            if (!this._deviceDict.ContainsKey(key))
            {
                throw new CdmForbidOperationException("访问了一个不存在的DeviceKey:" + cmtDeviceKey, "ACCESS_DEVICE_KEY_NOT_EXISTS");
            }
            return this._deviceDict[key];
        }

        public CdmDevice this[string cmtDeviceKey]
        {
            get { return GetCmtDevice(cmtDeviceKey); }
        }

        public bool Stop(string cmtDeviceKey)
        {
            var device = GetCmtDevice(cmtDeviceKey);
            return device.Stop();
        }


        // 业务数据传递过程--------------------------------
        public T ReadByKey<T>(string accessKey)
        {
            //找出存有改key的CMTDevice
            var rstDevice = this._deviceDict.Where(x => x.Value.IsKeyExists(accessKey)).ToList();
            // A read needs exactly one owning device, because the value must come from a single
            // device: no owner throws KEY_NOT_EXISTS and several owners throw KEY_TOO_MUCH. Each
            // call asks every device through IsKeyExists.
            if (rstDevice.Count == 0)
            {
                throw new CdmKeyException($"Key<{accessKey}> is NOT Exists", "KEY_NOT_EXISTS");
            }

            if (rstDevice.Count > 1)
            {
                throw new CdmKeyException($"Key<{accessKey}> is too much", "KEY_TOO_MUCH");
            }

            return rstDevice.Single().Value.ReadByKey<T>(accessKey);
        }

        public bool WriteByKey<T>(string accessKey, T value)
        {
            //找出存有改key的CMTDevice
            var rstDevice = this._deviceDict.Where(x => x.Value.IsKeyExists(accessKey)).ToList();
            // Unlike reads, a key owned by several devices is written to each of them, and the
            // result is true only when every write returned true. A false result does not stop
            // later writes; an exception does.
            if (rstDevice.Count == 0)
            {
                throw new CdmKeyException($"Key<{accessKey}> is NOT Exists", "KEY_NOT_EXISTS");
            }

            bool rst = true;
            foreach (var kp in rstDevice)
            {
                var tmp = kp.Value.WriteByKey<T>(accessKey, value);
                rst &= tmp;
            }

            return rst;
        }

        public bool IsKeyExists(string accessKey)
        {
            return this._deviceDict.Any(x => x.Value.IsKeyExists(accessKey));
        }


        /// <summary>
        /// Raised on the refresh loop's background thread. The next round starts only after all
        /// handlers return, and a handler that throws ends the loop.
        /// </summary>
        public event Action<CdmDeviceManager> Event_CacheFresh_Tick;

        private Dictionary<string, CdmDevice> _deviceDict = new Dictionary<string, CdmDevice>();
        private CancellationTokenSource _ctsCacheFresh = new CancellationTokenSource();

        public string Name { get => "CdmDeviceManager"; }
        public EnumDeviceManagerError ErrorStatus { get; private set; }
        public string LastError { get; private set; }

        public CdmDeviceManagerConfig Cfg { get; private set; }


        private void StartCacheFresh()
        {
            if(this.Cfg.CacheFreshBasePeriod == int.MaxValue){
                return;
            }

            var tsBasePeriod = TimeSpan.FromMilliseconds(this.Cfg.CacheFreshBasePeriod);
            this._ctsCacheFresh = new CancellationTokenSource();
            var t = Task.Factory.StartNew(() =>
            {
                ErrorStatus = CmtCoreHelper.Unset(ErrorStatus, EnumDeviceManagerError.TimerFault);
                LastError = "";

                // tsMax holds how long the previous tick took; starting it at TimeSpan.MaxValue
                // makes the first tick run without a sleep.
                var tsMax = TimeSpan.MaxValue;

                // Cancellation is checked only here, so a sleep or tick already in progress
                // finishes first.
                while (!_ctsCacheFresh.IsCancellationRequested)
                {
                    // Sleeps only for the rest of the base period, so each round lasts at least
                    // that long. With a 100 ms period, a 30 ms tick leads to a 70 ms sleep, while
                    // a 150 ms tick skips the sleep.
                    if (tsMax < tsBasePeriod)
                    {
                        Thread.Sleep((tsBasePeriod - tsMax));
                    }

                    var dtStart = DateTime.Now;
                    this.Event_CacheFresh_Tick?.Invoke(this);
                    tsMax = DateTime.Now - dtStart;
                }
            }, _ctsCacheFresh.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);


            // Runs only when the loop throws, for instance from a tick handler. The exception text
            // goes to LastError, and ErrorStatus is passed through CmtCoreHelper.Set with
            // TimerFault.
            t.ContinueWith(tlost =>
            {
                this.ErrorStatus = CmtCoreHelper.Set(ErrorStatus, EnumDeviceManagerError.TimerFault);
                LastError = $"{tlost.Exception}";
                CdmLogger.Warning($"{ErrorStatus}, ErrorMsg:{tlost.Exception}", "CdmManager");
            }, TaskContinuationOptions.OnlyOnFaulted);


            //添加异常退出，主线程报错的日志
            t.ContinueWith(tlost =>
            {
                // This continuation has no options, so it logs every ending of the task, including
                // cancellation; Exception is null unless the task faulted.
                CdmLogger.Information($"StartCacheFresh()主线程退出!!! Exception{tlost.Exception}", "CdmManager");
            });
        }

        //业务索引使用，异步接口----------------------------------------------

        
        public async Task<T> ReadByKeyAsync<T>(string accessKey, bool IsHighPriority, CancellationToken cts = default(CancellationToken))
        {
            //找出存有改key的CMTDevice
            var rstDevice = this._deviceDict.Where(x => x.Value.IsKeyExists(accessKey)).ToList();
            // Same single-owner rule as ReadByKey; because the method is async, these exceptions
            // surface when the returned task is awaited.
            if (rstDevice.Count == 0)
            {
                throw new CdmKeyException($"Key<{accessKey}> is NOT Exists", "KEY_NOT_EXISTS");
            }

            if (rstDevice.Count > 1)
            {
                throw new CdmKeyException($"Key<{accessKey}> is too much", "KEY_TOO_MUCH");
            }


            return await rstDevice.Single().Value.ReadByKeyAsync<T>(accessKey, IsHighPriority, cts);
        }

        public async Task<bool> WriteByKeyAsync<T>(string accessKey, T value, bool IsHighPriority, CancellationToken cts = default(CancellationToken))
        {
            //找出存有改key的CMTDevice
            var rstDevice = this._deviceDict.Where(x => x.Value.IsKeyExists(accessKey)).ToList();
            if (rstDevice.Count == 0)
            {
                throw new CdmKeyException($"Key<{accessKey}> is NOT Exists", "KEY_NOT_EXISTS");
            }

            bool rst = true;
            foreach (var kp in rstDevice)
            {
                // Devices are written one at a time: each await finishes before the next device's
                // write begins.
                var tmp = await kp.Value.WriteByKeyAsync<T>(accessKey, value, IsHighPriority, cts);
                rst &= tmp;
            }

            return rst;
        }
    }
}
