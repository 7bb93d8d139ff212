/*
 * Loads CNCPort.dll by reflection and connects it to the Phoenix framework in both directions.
 * Create fills the library's static CNCDelegate object with functions for the library to use:
 * reading, writing and adding Phoenix objects, running Lua script, fetching active alarms as JSON,
 * and writing log entries. It takes two callbacks back from the library, creates the port
 * instance, and routes Phoenix log and security events to those callbacks. Launch, Terminate and
 * Dispose act only after Create has built the port. A missing library or type makes Create return
 * early with the port still null, while other exceptions are caught and logged.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;

using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Framework;


namespace CNCPortHost
{
    public static class CNCPortHost
    {
        private static Action<string, string, string, string> logCallBackDelegate;        //日志回调函数
        private static Action expiredCallBackDelegate;                                     //验证失败回调函数
        private static dynamic cncport;
        
        public static void Create()
        {
            // A second Create keeps the port and the handlers of the first.
            if (cncport != null) return;
            try
            {
                // 准备工作
                Assembly assembly = null;
                // A load failure is swallowed, so a missing library leaves the host inert. The
                // relative path resolves against the process's current directory.
                try { assembly = Assembly.LoadFrom("CNCPort.dll"); }
                catch (Exception) { assembly = null; }
                if (assembly == null) return;

                // 开发接口
                Type nativeCNCType = assembly.GetType("CNCPort.CNC");
                if (nativeCNCType == null) return;
                // If the type has no public static CNCDelegate property, GetProperty yields null
                // and this line throws, which the outer catch logs.
                dynamic cncDelegate = nativeCNCType.GetProperty("CNCDelegate", BindingFlags.Static | BindingFlags.Public).GetValue(null, null);
                if (cncDelegate == null) return;
                
                // These assignments use dynamic binding. Each member must exist at runtime with a
                // compatible type, or a binder exception reaches the outer catch.
                cncDelegate.GetPhoenixDelegate = new Func<string, object>(GetPhoenix);
                cncDelegate.SetPhoenixDelegate = new Action<string, object>(SetPhoenix);
                cncDelegate.AddPhoenixDelegate = new Action<string, object>(AddPhoenix);
                cncDelegate.CallScriptDelegate = new Func<string, object[]>(CallScriptDelegate);
                cncDelegate.GetActiveAlarmsDelegate = new Func<string>(GetActiveAlarms);
                cncDelegate.LogDelegate = new Action<string, string, string>((string flag, string content, string source) =>
                {
                    Bravevia.Phoenix.LogService.Log.Write(flag, content, source);
                });
                // Either callback may come back null, so LogCallBack and RegisterCallBack check it
                // on every call.
                logCallBackDelegate = cncDelegate.LogCallBackDelegate;
                expiredCallBackDelegate = cncDelegate.ExpiredCallBackDelegate;
                
                // 添加事件监听
                Type cncType = assembly.GetType("CNCPort.CNCPort");                                                                 // 端口信息
                if (cncType == null) return;

                // If the port type is missing, the delegates are already handed over but the port
                // stays null. A later Create then runs the whole setup again.
                cncport = Activator.CreateInstance(cncType);
                // The handlers are subscribed only after the port instance exists and are never
                // removed.
                Log.LogItemCallBack += new Log.LogItemDelegate(delegate(LogItem item)
                {
                    LogCallBack(item.Flag, item.Text, item.CreateTime, item.Source);
                });

                Security.SyncSecurityRuleChanged += new EventHandler(delegate(object s, EventArgs e)
                {
                    // Only a change to RT fires the expired callback; any other new value is
                    // ignored.
                    if ((e as SecurityRulesEventArgs).NewValue == SecurityRules.RT) RegisterCallBack();
                });
            }
            catch (Exception e)
            {
                Bravevia.Phoenix.LogService.Log.Error(e.GetTraceMessage());
            }

        }

        public static void Launch()
        {
            if (cncport != null) cncport.Initiate();
        }

        public static void Terminate()
        {
            if (cncport != null) cncport.Halt();
        }

        public static void Dispose()
        {
            if (cncport != null) cncport.Dispose();
        }

        public static object GetPhoenix(string path)
        {
            return Phoenix.GetObject(path);
        }

        public static void SetPhoenix(string path, object value)            
        {
            Phoenix.SetObject(path, value);
        }

        public static void AddPhoenix(string path, object obj)
        {
            G.AddObject(path, obj);
        }

        public static object[] CallScriptDelegate(string content)
        {
            return Bravevia.Phoenix.Framework.LuaRuntime.MainLua.DoString(content);
        }


        //----------------------------------------------------------------------------

        public static void LogCallBack(string flag, string content, string time, string source)
        {
            // The library may not supply a log callback, so log items are dropped when it is null.
            if (logCallBackDelegate != null)
                logCallBackDelegate(flag, content, time, source);
        }


        public static void RegisterCallBack()
        { 
            if (expiredCallBackDelegate != null)
                expiredCallBackDelegate();
        }


        /// <summary>
        /// 获取已激活警告(json)
        /// </summary>
        /// <returns></returns>
        public static string GetActiveAlarms()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            
            // ToArray takes a snapshot, so Length stays fixed while the loop runs.
            LogItem[] alarms = Bravevia.Phoenix.LogService.Log.GetActiveAlarms().ToArray();
            for (int i = 0; i < alarms.Length; i++)
            {
                sb.Append(SerializeToJson(alarms[i]));
                // A comma goes only between items: three alarms give [a,b,c], and no alarms give
                // [].
                if (i != alarms.Length - 1)
                    sb.Append(",");
            }
            sb.Append("]");

            return sb.ToString();
        }

        //序列化为JSON格式
        private static string SerializeToJson(LogItem logItem)
        {
            // Doubled braces emit literal braces. Type, StateId and IsHistory are formatted with
            // ToString and not escaped. Every value is quoted as a string, so IsHistory true
            // becomes "True".
            string result = String.Format("{{\"Flag\" : \"{0}\", \"Type\" : \"{1}\", \"StateId\" : \"{2}\", \"Source\" : \"{3}\", ", EscapeJson(logItem.Flag), logItem.Type, logItem.StateId, EscapeJson(logItem.Source));
            result += String.Format("\"Text\" : \"{0}\", \"CreateTime\" : \"{1}\", \"IsHistory\" : \"{2}\" }}", EscapeJson(logItem.Text), EscapeJson(logItem.CreateTime), logItem.IsHistory);

            return result;
        }

        private static string EscapeJson(string value)
        {
            // Null or empty is returned unchanged. String.Format renders null as empty, so the
            // field becomes "".
            if (string.IsNullOrEmpty(value)) return value;
            // Backslashes are doubled first so the backslashes added by the later replacements are
            // not doubled again. A quote therefore becomes \" and not \\\".
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
        }

    }
}
