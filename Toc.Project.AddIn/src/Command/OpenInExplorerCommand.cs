/*
 * Opens Windows Explorer with the TOC file highlighted when the parameter is a TreeItem holding a
 * TocFile; any other parameter does nothing.
 */
namespace Toc.Project.AddIn.Command
{
    using NcConfig.ConfigHelper.Toc;
    using NcConfig.Controls.Tree;
    using System;
    using System.Diagnostics;
    using System.Windows.Input;

    public class OpenInExplorerCommand : ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            TreeItem tItem = parameter as TreeItem;
            if (tItem != null)
            {
                var tocFile = tItem.DataObject as TocFile;
                if (tocFile != null)
                {
                    var process = new Process();
                    process.StartInfo.FileName = "explorer";
                    string fullName = tocFile.FullName;
                    // "/select," followed by the path makes Explorer open the containing folder
                    // with the file selected. The quotes keep paths with spaces as one argument.
                    // There is no try/catch, so a failing Process.Start reaches the caller.
                    process.StartInfo.Arguments = "/select,\"" + fullName + "\"";
                    process.Start();
                }
            }
        }
    }
}
