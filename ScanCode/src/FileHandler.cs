/*
 * Runs a file import by passing a file name to a Lua script on the WPF UI thread. Import queues
 * its work on the application dispatcher. There it refuses, with a warning, while a dialog flag is
 * set, and skips while a scan is already running. Otherwise it stores the name in a shared global
 * and calls the Lua function with the scanning flag set around the call. Any exception is logged
 * twice: a localized warning with the message, and an inner log entry with the stack trace.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions;
using Path = System.IO.Path;

namespace ScanCode
{
    public class FileHandler
    {
        private const string MODULE = "ScanImport";

        private FileHandler() { }

        private static FileHandler instance;
        /// <summary>
        /// Created on first read and then returned to every later caller; the null check has no
        /// lock.
        /// </summary>
        public static FileHandler Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FileHandler();
                }
                return instance;
            }
        }

        //导入方式类型
        private FileType fileType
        {
            get
            {
                // Read from the singleton configuration on every access, so it reflects the
                // currently loaded Config.
                return (FileType)MainInfoModel.Instance.Config.FileConfig.FileType;
            }
        }

        private string executeFunction = "Target.ScanCode.LoadFile";    //lua扫描函数
        private string addTaskItemFunction = "Target.MultiTask.AddTaskItemWithPath";    //lua加工函数
        private bool flag = true;

        //是否能导入
        private bool CanImport
        {
            get
            {
                // Import is blocked only when the channel state converts to the integer 3.
                return Convert.ToInt32(Phoenix.G.Ch0.State) != 3;
            }
        }

        public void Import(string fileName)
        {
            // BeginInvoke returns at once, so the caller never sees the import's result or its
            // exceptions; the catch below is the only handler.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    //是否可以导入
                    if (Phoenix.G.Valve.IsOpenDlg != true)
                    {
                        // A file that arrives while a scan is running is dropped without any log
                        // entry.
                        if (Phoenix.G.ScanCode.IsScanning != true)
                        {
                            // The name is set before the script runs; IsScanning holds while
                            // the script runs and is cleared after it, also when it fails.
                            Phoenix.G.ScanCodeDll.FileName = fileName;
                            Phoenix.G.ScanCode.IsScanning = true;
                            try
                            {
                                Bravevia.Phoenix.UI.Interactions.Scripts.Lua.CallFunction(executeFunction);
                            }
                            finally
                            {
                                Phoenix.G.ScanCode.IsScanning = false;
                            }
                        }
                    }
                    else
                    {
                        Log.Warning(Bravevia.Phoenix.Localization.Localizer.LS("UI.CanNotScan", "请关闭工艺库界面后重新扫码！"));
                    }
                }
                catch (Exception ex)
                {
                    // The user-facing warning shows only the message; the stack trace goes to the
                    // inner log entry below.
                    Log.Warning(string.Format(Bravevia.Phoenix.Localization.Localizer.LS("UI.ImportFailedInfo", "检测到扫码枪输入：文件导入失败，失败原因：{0}。"), ex.Message), MODULE);
                    Log.Inner("File import Failed,the reason is " + ex.Message + ",and stacktrace infomation：" + ex.StackTrace + ".", MODULE);
                }
            }));
        }
    }
}
