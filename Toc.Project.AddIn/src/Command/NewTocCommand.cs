/*
 * Opens the new-TOC wizard as a modal dialog owned by the main window and ignores the command
 * parameter. Any exception is logged to the build message view, and if the tocs Lua file is
 * flagged as erroneous, that message is shown too.
 */
namespace Toc.Project.AddIn.Command
{
    using ICSharpCode.Core;
    using ICSharpCode.SharpDevelop;
    using NcConfig.ConfigHelper.Toc;
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Toc.Project.AddIn.NewToc;
    using Toc.Project.AddIn.ViewModel;

    public class NewTocCommand:ICommand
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
                var newTocWizardWindow = new NewTocWizardWindow();
                newTocWizardWindow.Owner = Application.Current.MainWindow;
                newTocWizardWindow.ShowDialog();
            }
            catch(Exception ex)
            {
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + "\r\n" + ex.StackTrace);
                // The flag is checked only when the wizard throws, so a successful wizard run
                // shows nothing here.
                if (ProjectTreeViewModel.Instance.TocsLuaFileHasError)
                {
                    MessageBox.Show(ResourceService.GetString("NcConfig.Tocs.TocsLuaFileError"), "NcConfig");
                }
            }
        }
    }
}
