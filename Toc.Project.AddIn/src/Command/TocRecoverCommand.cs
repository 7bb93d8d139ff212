/*
 * Opens the restore wizard for a TOC folder node. Once the wizard window closes, tocs.lua and the
 * solution are refreshed so the tree shows the restored files. Nodes that are not folders are
 * ignored, and exceptions are only written to the build message view.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using NcConfig;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using NcConfig.TocBackupRestore;
using Bravevia.Phoenix.ExternalLibrary;
using ICSharpCode.SharpDevelop;
using ICSharpCode.Core;
using System.Diagnostics;

namespace Toc.Project.AddIn.Command
{
    /// <summary>
    /// 恢复命令
    /// </summary>
    public class TocRecoverCommand : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            try
            {
                var item = parameter as TreeItem;
                if (item != null)
                {
                    TocDirectory toc = item.DataObject as TocDirectory;
                    if (toc != null)
                    {
                        // The wizard's target path is built from TocService.OEMDir and the folder
                        // name, not taken from the directory object's own path.
                        var window = new TocRestoreWizardWindow(Path.Combine(TocService.OEMDir, toc.FolderName), toc.TocName);
                        window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        // The Closed handler is attached before ShowDialog, so it runs on every
                        // close, whether or not anything was restored.
                        window.Closed += (sender, e) =>
                        {
                            TocService.Instance.RefreshTocsLuaFile();
                            SD.GetService<ISolutionService>().RefreshSolution();
                        };
                        window.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
            }
        }
    }
}
