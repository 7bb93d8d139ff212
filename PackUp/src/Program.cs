/*
 * Starts the tool's WinForms interface. It first hooks an assembly resolver that loads missing
 * libraries from embedded resources. If another process with the same name is already running, it
 * brings that process's window forward and exits with 0. Otherwise it parses command-line switches
 * into a dictionary, optionally switches the culture, and runs MainWindow with or without a config
 * and path. Any exception on that path is shown in a message box and gives exit code -1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace PackUp
{
    public class Program
    {
        /// <summary>
        /// Set to true only by the --publish switch in ParseArgument and false otherwise.
        /// </summary>
        internal static bool IsPublish = false;
        [STAThread]
        public static int Main(String[] args)
        {
            // 设置单个异常处理
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);

            // 处理没有引用加载的组件
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

            // 进程重复运行
            Process current = Process.GetCurrentProcess();
            // Matching is by process name only, so any process sharing this executable's name
            // counts as a running instance, and the loop below stops at the first one whose Id
            // differs from ours.
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            // 遍历与当前进程名称相同的进程列表 
            foreach (Process process in processes)
            {
                // 如果实例已经存在则忽略当前进程 
                if (process.Id != current.Id)
                {
                    // 把原先的进程激活
                    HandleRunningInstance(process);
                    // Exits with success even though this instance did nothing, because the
                    // existing instance was activated instead.
                    return 0;
                }
            }

            try
            {
                Dictionary<string, string> argList = new Dictionary<string, string>();
                // The possible keys are "Language", "Config" and "Path". A switch with no value
                // after it or a repeated switch makes ParseArgument throw, which lands in the
                // catch below.
                ParseArgument(args, ref argList);
                if (argList.ContainsKey("Language"))
                {
                    SetLocal(argList["Language"]);
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                if (argList.ContainsKey("Config"))
                {
                    // Path is read only in this branch, so -p without -c has no effect. For
                    // example, "-c a.xml -p D:\out" gives MainWindow("a.xml", "D:\out").
                    Application.Run(new MainWindow(argList["Config"], argList.ContainsKey("Path") ? argList["Path"] : null));
                }
                else
                {
                    Application.Run(new MainWindow());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Msg_WarningTitle);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Walks args by index, and each value switch consumes the next element through ++i.
        /// Unknown arguments are skipped. A value switch in last position or a key added twice to
        /// the Dictionary throws, and every such failure becomes one generic exception whose
        /// message Main shows.
        /// </summary>
        private static void ParseArgument(string[] args, ref Dictionary<string, string> argList)
        {
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "-l":
                            argList.Add("Language", args[++i]);
                            continue;

                        case "-c":
                            argList.Add("Config", args[++i]);
                            continue;

                        case "-p":
                            argList.Add("Path", args[++i]);
                            continue;
                        case "--publish":
                            IsPublish = true;
                            continue;
                    }
                }
            }
            catch
            {
                throw new Exception("参数输入错误！");
            }
        }

        /// <summary>
        /// Sets the thread's UI culture, its formatting culture and the resource class culture, so
        /// Properties.Resources strings come from the matching language. An unknown culture name is
        /// swallowed and leaves the defaults in place.
        /// </summary>
        private static void SetLocal(string lang)
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(lang);
                Properties.Resources.Culture = new CultureInfo(lang);
            }
            catch
            { }
        }

        /// <summary>
        /// Runs when the runtime can't find a referenced assembly. It maps, for example, "Foo,
        /// Version=..." to the manifest resource "PackUp.Resources.Foo.dll", reads it into a byte
        /// array and loads it from memory. Returning null lets resolution fail normally when
        /// nothing is embedded under that name.
        /// </summary>
        private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            String resourceName = "PackUp.Resources." + new AssemblyName(args.Name).Name + ".dll";
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                {
                    return null;
                }
                Byte[] assemblyData = new Byte[stream.Length];
                stream.Read(assemblyData, 0, assemblyData.Length);
                return Assembly.Load(assemblyData);
            }
        }

        /// <summary>
        /// Restores the other instance's main window to normal size, then brings it to the
        /// foreground. ShowWindowAsync posts the request without waiting on that process.
        /// </summary>
        private static void HandleRunningInstance(Process instance)
        {
            NativeMethods.ShowWindowAsync(instance.MainWindowHandle, (int)NativeMethods.WindowShowStyle.ShowNormal);

            NativeMethods.SetForegroundWindow(instance.MainWindowHandle);
        }
    }
}
