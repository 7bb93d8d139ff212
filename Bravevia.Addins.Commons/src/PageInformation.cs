using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Bravevia.Addins.Commons
{
    /// <summary>
    /// Page state for display; assigning ExecuteApp starts an .exe or .bat unless a process with
    /// the same name, or the same batch file started here, is already running.
    /// </summary>
    public class PageInformation
    {
        [DllImport("USER32.DLL", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [NoCache]
        public int PageIndex { get; set; }
        [NoCache]
        public string AutoFile { get { var fileName = _autoFile; var len = fileName.Length;
                // Paths over 80 characters keep the first and last segments, e.g.
                // "C:\...\report.pdf"; with two or fewer segments only the last is kept.
                if (len > 80)
                {
                    var arr = fileName.Split('\\');
                    if (arr.Length > 2)
                        return arr[0] + "\\...\\" + arr[arr.Length - 1];
                    return arr[arr.Length - 1];
                }
                return fileName;
            } set { _autoFile = value; } }
        private string _autoFile = string.Empty;
        private static readonly Dictionary<string, Process> StartedBatches = new Dictionary<string, Process>(StringComparer.OrdinalIgnoreCase);
        public string ExecuteApp
        {
            set
            {
                var file = value;
                // A missing file throws before the extension is checked, so any nonexistent path
                // fails, not just programs.
                if (!File.Exists(file))
                    throw new Exception("待执行应用不存在！路径：" + file);
                // Process names carry no extension, so "C:\Tools\run.bat" is looked up as "run".
                var fileName = file.Substring(file.LastIndexOf('\\') + 1);
                var arr = fileName.Split('.');
                // A name without a dot is ignored silently.
                if (arr.Length < 2) return;
                var end = arr[arr.Length - 1].ToLower();
                if (!end.Equals("exe") && !end.Equals("bat")) return;
                Process startedBatch;
                if (end.Equals("bat") && StartedBatches.TryGetValue(file, out startedBatch) && !startedBatch.HasExited)
                    return;
                fileName = fileName.Substring(0, fileName.LastIndexOf('.'));
               

                if (IsProcessRunning(fileName))
                      return;
                KillProcess(fileName);
                var proc = new System.Diagnostics.Process();
                ProcessStartInfo startInfo = new ProcessStartInfo(file);
                proc.StartInfo = startInfo;
                if (!proc.Start()) return;
                if (end.Equals("bat")) StartedBatches[file] = proc;
                SetForegroundWindow(proc.MainWindowHandle);
            }
        }

        private bool IsProcessRunning(string name)
        {
            var processes = Process.GetProcessesByName(name);
            if (processes.Length == 0) return false;
            // Entries that have already exited do not count as running.
            if (processes.Any(process => !process.HasExited))
                return true;
            return false;
        }

        private void KillProcess(string name)
        {
            var processes = Process.GetProcessesByName(name);
            if (processes.Length == 0) return;
            foreach (var process in processes)
            {
                if (!process.HasExited)
                    process.Kill();
            }
        }

        public string CurrentSystemTime
        {
            // 24-hour clock, local time.
            get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
        }
    }
}
