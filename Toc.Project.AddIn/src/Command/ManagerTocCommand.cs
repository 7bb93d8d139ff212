/*
 * Opens the TOC manager as a modal dialog owned by the application's main window when the command
 * parameter is the tree item whose ID is "tocs". Any exception is appended to the build message
 * view. An extra message box appears only if ProjectTreeViewModel reports an error in the tocs Lua
 * file.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Toc.Project.AddIn.ManagerToc;
using NcConfig.Controls.Tree;
using Toc.Project.AddIn.ViewModel;
using ICSharpCode.SharpDevelop;
using ICSharpCode.Core;



namespace Toc.Project.AddIn.Command
{
    /// <summary>
    /// 管理命令
    /// </summary>
    public class ManagerTocCommand : System.Windows.Input.ICommand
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
                // A null parameter or any item with a different ID is ignored, so the command does
                // nothing outside the node whose ID is "tocs".
                if (item != null && item.ID == "tocs")
                {

                    //新建 TocManagerWindow 窗体，注入
                    TocManagerWindow managerTocWin = new TocManagerWindow()
                    {
                        Owner = System.Windows.Application.Current.MainWindow
                    };
                        managerTocWin.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
                // When this flag is not set, the failure is only logged and no dialog is shown.
                if (ProjectTreeViewModel.Instance.TocsLuaFileHasError)
                {
                    System.Windows.MessageBox.Show(ResourceService.GetString("NcConfig.Tocs.TocsLuaFileError"), "NcConfig");
                }
            }
        }


    }
}
