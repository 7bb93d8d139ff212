/*
 * Static hub of the module. It reads appSettings from the config file beside the assembly and
 * forwards controller access to the delegates the host fills into CNCDelegate. It loads the
 * parameter table from JSON on first use. It publishes data-view snapshots and host logs over a
 * ZeroMQ PUB socket. pubLock guards the port, the timer and the key list. Publish drops packages
 * while the port is null, so OpenPub must run before anything goes out.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using ZeroMQ;

namespace CNCPort
{
    /// <summary>
    /// 宿主(CNCPortHost)载入CNCPort.dll后填入的回调; LogCallBackDelegate与ExpiredCallBackDelegate由模块给出, 宿主读取.
    /// </summary>
    public class CNCDelegate
    {
        public Func<string, object> GetPhoenixDelegate { get; set; }
        public Action<string, object> SetPhoenixDelegate { get; set; }
        public Action<string, object> AddPhoenixDelegate { get; set; }
        public Func<string, object[]> CallScriptDelegate { get; set; }
        public Func<string> GetActiveAlarmsDelegate { get; set; }
        public Action<string, string, string> LogDelegate { get; set; }
        public Action<string, string, string, string> LogCallBackDelegate { get; set; }
        public Action ExpiredCallBackDelegate { get; set; }
    }

    /// <summary>
    /// 模块对数控的访问(经宿主的回调), 设置(CNCPort.dll.config的appSettings), 参数表和数据视图(PUB).
    /// </summary>
    public static class CNC
    {
        /// <summary>
        /// Must stay above the properties below, because static initializers run in textual order
        /// and Setting would otherwise find settings still null.
        /// </summary>
        private static readonly KeyValueConfigurationCollection settings = LoadSettings();

        /// <summary>
        /// Only the log callback is prefilled; invoking any other delegate before the host sets it
        /// throws NullReferenceException.
        /// </summary>
        public static CNCDelegate CNCDelegate { get; } = new CNCDelegate { LogCallBackDelegate = PublishLog };

        public static string RepBindingString { get; set; } = Setting("RepBindingString");
        public static string PubBindingString { get; set; } = Setting("PubBindingString");
        public static string Simulator { get; set; } = Setting("Simulator");
        public static string SimUUID { get; set; } = Setting("SimUUID");
        public static string SimDyCode { get; set; } = Setting("SimDyCode");

        public static string AddinVersion => typeof(CNC).Assembly.GetName().Version.ToString();
        public static string CNCVersion => Assembly.GetEntryAssembly()?.GetName().Version.ToString();
        public static string AddinsPath => Path.GetDirectoryName(typeof(CNC).Assembly.Location);

        private static KeyValueConfigurationCollection LoadSettings()
        {
            try
            {
                // The assembly path makes this read the config file named after the DLL. A
                // configuration error yields an empty collection, so every Setting returns null.
                return ConfigurationManager.OpenExeConfiguration(typeof(CNC).Assembly.Location).AppSettings.Settings;
            }
            catch (ConfigurationErrorsException)
            {
                return new KeyValueConfigurationCollection();
            }
        }

        internal static string Setting(string key)
        {
            // A missing key gives a null entry and so a null value.
            return settings[key]?.Value;
        }

        #region 数控访问
        public static object GetPhoenix(string path)
        {
            return CNCDelegate.GetPhoenixDelegate(path);
        }

        public static void SetPhoenix(string path, object value)
        {
            CNCDelegate.SetPhoenixDelegate(path, value);
        }

        public static void AddPhoenix(string path, object obj)
        {
            CNCDelegate.AddPhoenixDelegate(path, obj);
        }

        public static object[] CallScript(string script)
        {
            return CNCDelegate.CallScriptDelegate(script);
        }

        /// <summary>
        /// 已激活报警的JSON数组
        /// </summary>
        public static object GetActiveAlarms()
        {
            return CNCDelegate.GetActiveAlarmsDelegate();
        }
        #endregion

        #region 参数表
        private static string paramsFile = Setting("ParamsFile");
        private static List<paramsInfo> paramlist;

        /// <summary>
        /// 参数表文件, 相对路径以AddinsPath为准
        /// </summary>
        public static string ParamsFile
        {
            get { return paramsFile; }
            // Dropping the cache makes the next GetParamlist reread the new file.
            set { paramsFile = value; paramlist = null; }
        }

        public static List<paramsInfo> GetParamlist()
        {
            if (paramlist == null)
            {
                // Path.Combine returns an absolute ParamsFile unchanged. The result is cached
                // until ParamsFile is set.
                paramlist = JsonConvert.DeserializeObject<List<paramsInfo>>(File.ReadAllText(Path.Combine(AddinsPath, ParamsFile)));
            }
            return paramlist;
        }
        #endregion

        #region 数据视图与日志(PUB)
        private static readonly object pubLock = new object();
        private static ZeroMQPort pub_port;
        private static Timer dataview_timer;
        private static List<string> dataview_keys = new List<string>();

        /// <summary>
        /// 每interval毫秒发布一次keys中参数表支持的那些值
        /// </summary>
        public static void OpenDataView(List<string> keys, int interval)
        {
            lock (pubLock)
            {
                // Keeps only keys the table names. For example, keys A and B with only A in the
                // table publish just A.
                dataview_keys = keys.Where(k => GetParamlist().Any(p => p.whcname == k)).ToList();
                dataview_timer?.Dispose();
                // The old timer is disposed so only one runs. A due time of 0 publishes at once,
                // then every interval milliseconds on a pool thread.
                dataview_timer = new Timer(_ => PublishDataView(), null, 0, interval);
            }
        }

        /// <summary>
        /// 数据视图中被支持的参数
        /// </summary>
        public static List<KeyItem> gatsupportParam()
        {
            return dataview_keys.Select(k => new KeyItem() { key = k }).ToList();
        }

        public static void CloseDataView()
        {
            lock (pubLock)
            {
                dataview_timer?.Dispose();
                dataview_timer = null;
                dataview_keys = new List<string>();
            }
        }

        private static void PublishDataView()
        {
            var pub = new CNC_PUB_DATAVIEW_CLASS();
            // OpenDataView and CloseDataView replace the list rather than change it, so this loop
            // keeps the list it started with.
            foreach (var key in dataview_keys)
            {
                pub.Items.Add(new KeyValueItem() { key = key, value = GetPhoenix(key) });
            }
            Publish(pub);
        }

        /// <summary>
        /// 宿主转来的每条日志, 作为CNC_PUB_LOG发布
        /// </summary>
        private static void PublishLog(string flag, string content, string time, string source)
        {
            var item = new LogItem() { Flag = flag, Content = content, CreateTime = time, Source = source };
            // The tag is the flag, and the value is the whole LogItem as a JSON string.
            Publish(new CNC_PUB_LOG_CLASS() { Tag = flag, Value = JsonConvert.SerializeObject(item) });
        }

        private static void Publish(Package package)
        {
            string js;
            lock (pubLock)
            {
                // A package is silently dropped when the port is closed or tryGetJson fails.
                if (pub_port != null && package.tryGetJson(out js))
                {
                    pub_port.send(new ZFrame(js));
                }
            }
        }

        internal static void OpenPub()
        {
            lock (pubLock)
            {
                pub_port = new ZeroMQPort(ZSocketType.PUB);
                pub_port.bind(PubBindingString);
            }
        }

        internal static void ClosePub()
        {
            // The timer is stopped before the port is released so no further ticks try to publish.
            CloseDataView();
            lock (pubLock)
            {
                pub_port?.Dispose();
                pub_port = null;
            }
        }
        #endregion
    }
}
