/*
 * Opens an external compare tool that shows a TOC file or folder next to its counterpart in the
 * base TOC. Execute resolves the tool path under the data directory and stops with a message if
 * the executable is missing. It then builds the command line from the tree item's TocFile or
 * TocDirectory. The process starts only when the owning TOC is a FunctionToc. Any exception is
 * written to the build message view and shown in a message box.
 */
using System;
using System.IO;
using System.Windows;
using System.Diagnostics;
using System.Windows.Input;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;

namespace Toc.Project.AddIn.Command
{
    /// <summary>
    /// 文件比对命令
    /// </summary>
    public class CompareFilesCommand : ICommand
    {
        /// <summary>
        /// 文件比对工具路径
        /// </summary>
        private string executePath = Path.Combine(SD.PropertyService.DataDirectory, "..", @"AddIns\NcConfig\Tools\WinMerge\WinMergeU.exe");

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// 比对
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            try
            {
                var item = parameter as TreeItem;
                if (item != null)
                {
                    // The configured path is relative to the SharpDevelop data directory and
                    // contains a '..' segment. FileInfo normalises it, and the field is
                    // overwritten with the full name so the messages below show the resolved path.
                    var executeInfo = new FileInfo(executePath);
                    // 设置全路径名
                    executePath = executeInfo.FullName;
                    // 检查路径
                    if (!executeInfo.Exists)
                    {
                        System.Windows.MessageBox.Show(string.Format(ResourceService.GetString("NcConfig.Toc.Compare.FailedToOpenTool"), executePath), "NcConfig!");
                        return;
                    }

                    Process p = new Process();
                    ProcessStartInfo start = new ProcessStartInfo(executePath);
                    // Starts as MachineToc, so a data object that is neither a TocFile nor a
                    // TocDirectory keeps this value and no process is started below.
                    TocType tocType = TocType.MachineToc;

                    var file = item.DataObject as TocFile;
                    if (file != null)
                    {
                        string srcDirectory = file.TocDirectory.BaseToc.Path;
                        // Relative path of the file inside its TOC folder. Both strings are
                        // lower-cased, the folder prefix is removed and separators are trimmed.
                        // For example, folder C:\oem\A and file C:\oem\A\Sub\X.plc give sub\x.plc,
                        // which is then joined to the base TOC folder.
                        string RModFullName = file.FullName.ToLower().Replace(file.TocDirectory.Path.ToLower(), "").Trim(new char[] { '\\', '/' });
                        string srcFile = Path.Combine(srcDirectory, RModFullName);
                        // The arguments are the /wl switch followed by the base file and the
                        // current file, each wrapped in double quotes so a path with spaces stays
                        // one argument.
                        start.Arguments = "/wl \"" + srcFile + "\" \"" + file.FullName + "\"";
                        tocType = file.TocDirectory.TocType;
                    }
                    else
                    {
                        var directory = item.DataObject as TocDirectory;
                        if(directory != null)
                        {
                            string srcDirectory = directory.BaseToc.Path;
                            start.Arguments = "/wl \"" + srcDirectory + "\" \"" + directory.Path + "\"";
                            tocType = directory.TocType;
                        }
                    }

                    // Only a FunctionToc item launches the tool. For every other TOC type the
                    // arguments are built and nothing further happens.
                    if (tocType == TocType.FunctionToc)
                    {
                        start.UseShellExecute = false;	// 不启动外壳程序运行进程
                        start.RedirectStandardOutput = false;	//不重定向输出，直接输出到控制台（true输出到流里面）		
                        start.CreateNoWindow = false;	// 创建窗口
                        p.StartInfo = start;
                        p.Start();						// 开始执行
                        
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing tool and a launch failure use the same localized message. The
                // exception text and stack trace go only to the build output.
                string message = string.Format(ResourceService.GetString("NcConfig.Toc.Compare.FailedToOpenTool"), executePath);
                TaskService.BuildMessageViewCategory.AppendLine(message + "." + ex.Message + "\r\n" + ex.StackTrace);
                System.Windows.MessageBox.Show(message);
            }
        }
    }
}
