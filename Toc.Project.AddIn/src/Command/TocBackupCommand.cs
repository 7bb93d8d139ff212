/*
 * Opens the backup wizard for a TOC folder node as a modal, screen-centred window. Nodes without a
 * TocDirectory are ignored, and any exception is only written to the build message view.
 */
using System;
using System.Windows;
using System.Windows.Input;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;
using NcConfig.TocBackupRestore;
using ICSharpCode.SharpDevelop;
using ICSharpCode.Core;

namespace Toc.Project.AddIn.Command
{
    /// <summary>
    /// 备份命令
    /// </summary>
    public class TocBackupCommand : ICommand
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
                    var directory = item.DataObject as TocDirectory;
                    if (directory != null)
                    {
                        // The wizard receives the folder's full disk path and its TOC name.
                        // Nothing is refreshed after it closes.
                        var window = new TocBackupWizardWindow(directory.DirectoryInfo.FullName, directory.TocName);
                        window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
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
