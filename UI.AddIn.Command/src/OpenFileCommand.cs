/*
 * Opens the file behind a tree item in the SharpDevelop editor; a parameter that is not a tree
 * item holding a FileInfo does nothing.
 */
using NcConfig.Controls.Tree;
using System;
using System.IO;
using System.Windows.Input;

namespace UI.AddIn.Command
{
    public class OpenFileCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // Always enabled, because Execute itself ignores parameters it cannot use.
            return true;
        }

        public void Execute(object parameter)
        {
            TreeItem ti = parameter as TreeItem;
            if(ti != null)
            {
                FileInfo file = ti.DataObject as FileInfo;
                if(file!=null)
                {
                    ICSharpCode.SharpDevelop.FileService.OpenFile(file.FullName);
                }
            }
        }
    }
}
