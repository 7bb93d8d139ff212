using System.Windows;

namespace Bravevia.Phoenix.UI.Interactions.Services
{
    /// <summary>
    /// Message box with the OK button text the caller gives.
    /// </summary>
    public static class CustomMessageBox
    {
        public static MessageBoxResult ShowOK(string messageBoxText, string caption, string okButtonText, MessageBoxImage icon)
        {
            Controls.Input.Show(messageBoxText, caption, icon, okButtonText, null);
            return MessageBoxResult.OK;
        }
    }
}
