/*
 * Closes the CommonDialog hosting the visual passed as the command parameter; CanExecute stores
 * that visual the first time a Visual arrives, and Execute relies on that stored visual to find
 * its dialog through Input.GetDialog.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NcTune.DialogBox{

    public class CloseDialogCommand : ICommand
    {
        private Visual visual;

        public bool CanExecute(object parameter)
        {
            // Once a visual is stored, later parameters are ignored and CanExecute keeps returning
            // true.
            if (visual == null) {
                visual = parameter as Visual;
                if (visual == null) {
                    return false;
                }
            }
            return true;
        }

        public void Execute(object parameter)
        {
            Input.GetDialog(visual).Close();
        }

        public event EventHandler CanExecuteChanged {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }


    }
}
