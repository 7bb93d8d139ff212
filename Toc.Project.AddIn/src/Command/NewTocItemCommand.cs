/*
 * Opens the new-item dialog modally over the main window and passes the command parameter through
 * unchecked for the dialog to interpret. Exceptions from creating or showing the dialog are logged
 * to the build message view and not shown.
 */
namespace Toc.Project.AddIn.Command
{
    using ICSharpCode.SharpDevelop;
    using NcConfig.ConfigHelper.Toc;
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Toc.Project.AddIn.NewToc;

    public class NewTocItemCommand : ICommand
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
                var newItemWindow = new NewItemWindow(parameter);
                newItemWindow.Owner = Application.Current.MainWindow;
                newItemWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
            }
        }
    }
}
