/*
 * Shows the file behind a tree item, selected, in a Windows Explorer window; anything other than a
 * tree item holding a FileInfo is ignored.
 */
using NcConfig.Controls.Tree;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;

namespace UI.AddIn.Command
{
    public class OpenInExplorerCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            TreeItem ti = parameter as TreeItem;
            if (ti != null)
            {
                FileInfo file = ti.DataObject as FileInfo;
                if (file != null)
                {
                    Process process = new Process() { StartInfo = { FileName = "explorer" } };

                    var path = file.FullName;

                    // Quoting keeps a path with spaces or commas as one value after /select, so
                    // Explorer highlights that file.
                    process.StartInfo.Arguments = "/select,\"" + path + "\"";
                    process.Start();
                }
            }
        }
    }
}
