/*
 * Opens the file behind a TOC tree node in the workbench through FileService.OpenFile. It is
 * always enabled and does nothing when the parameter is not a TreeItem.
 */
using System;
using System.Windows.Input;
using NcConfig.Controls.Tree;
using ICSharpCode.SharpDevelop;
using NcConfig.ConfigHelper.Toc;

namespace Toc.Project.AddIn.Command
{
    /// <summary>
    /// 打开该节点命令
    /// </summary>
    public class OpenFileCommand : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            TreeItem item = parameter as TreeItem;
            if (item != null)
            {
                // Folder nodes carry a TocDirectory rather than a TocFile, so this cast yields
                // null for them and they are skipped.
                TocFile file = item.DataObject as TocFile;
                if(file != null)
                {
                    FileService.OpenFile(file.FullName);
                }
            }
        }
    }
}
