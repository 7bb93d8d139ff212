/*
 * Shows message boxes, hosted pages and file pickers, and returns each outcome as a plain string
 * or path. The message box methods turn an icon name into a MessageBoxImage, delegate to
 * CustomMessageBox, and fold a None or dismissed result into the answer its button set implies.
 * The page methods wrap a page in a CommonDialog owned by whichever window GetOwnerWindow finds on
 * a modal thread, falling back to NcAdapter.NcTunesWindow when none is. GetDialog maps any visual
 * inside such a page back to its CommonDialog, which lets a command close it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Text;
using SD = ICSharpCode.SharpDevelop;
using ICS = ICSharpCode.Core;
using System.Windows.Controls;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using Bravevia.Phoenix.LogService;

namespace NcTune.DialogBox{
    /// <summary>
    /// 自定义消息框，
    /// 这个系统可能会被C代码调用，
    /// 要用百分百的C#.net属性实现
    /// </summary>
    public static class Input{

        /// <summary>
        /// Fallback start folder for OpenFileDialog when the caller's folder does not exist; if
        /// this one is missing too, the system default is used.
        /// </summary>
        private const string InitDir = @"D:\NcFiles";

        public static string ShowOK(string messageBoxText, string caption, string okButtonText, string iconString)
        {
            // Parsing trims and ignores case, so " warning " selects Warning, while an empty, null
            // or unknown name shows no icon.
            MessageBoxImage image = MessageBoxImage.None;
            if (!string.IsNullOrEmpty(iconString)) {
                if (!Enum.TryParse<MessageBoxImage>(iconString.Trim(), true, out image)) {
                    image = MessageBoxImage.None;
                }
            }
            MessageBoxResult result = CustomMessageBox.ShowOK(messageBoxText, caption, okButtonText, image);
            // The box offers only an OK button, so a None or Cancel result is reported as OK.
            if ((result == MessageBoxResult.None) || (result == MessageBoxResult.Cancel)) {
                result = MessageBoxResult.OK;
            }
            // The caller gets the enum name, for example "OK".
            return result.ToString();
        }
        public static string ShowOKCancel(string messageBoxText, string caption, string okButtonText, string cancelButtonText, string iconString)
        {
            MessageBoxImage image = MessageBoxImage.None;
            if (!string.IsNullOrEmpty(iconString)) {
                if (!Enum.TryParse<MessageBoxImage>(iconString.Trim(), true, out image)) {
                    image = MessageBoxImage.None;
                }
            }
            MessageBoxResult result = CustomMessageBox.ShowOKCancel(messageBoxText, caption, okButtonText, cancelButtonText, image);
            // A None result counts as Cancel, so callers only see the OK or Cancel names from this
            // mapping.
            if (result == MessageBoxResult.None) {
                result = MessageBoxResult.Cancel;
            }
            return result.ToString();
        }
        //国际化
        public static string ShowYesNo(string messageBoxText, string caption, string yesButtonText, string noButtonText, string iconString)
        {
            MessageBoxImage image = MessageBoxImage.None;
            if (!string.IsNullOrEmpty(iconString)) {
                if (!Enum.TryParse<MessageBoxImage>(iconString.Trim(), true, out image)) {
                    image = MessageBoxImage.None;
                }
            }
            MessageBoxResult result = CustomMessageBox.ShowYesNo(messageBoxText, caption, yesButtonText, noButtonText, image);
            // With no Cancel button offered, a None or Cancel result is reported as No.
            if ((result == MessageBoxResult.None) || (result == MessageBoxResult.Cancel)) {
                result = MessageBoxResult.No;
            }
            return result.ToString();
        }
        public static string ShowYesNoCancel(string messageBoxText, string caption, string yesButtonText, string noButtonText, string cancelButtonText, string iconString)
        {
            MessageBoxImage image = MessageBoxImage.None;
            if (!string.IsNullOrEmpty(iconString)) {
                if (!Enum.TryParse<MessageBoxImage>(iconString.Trim(), true, out image)) {
                    image = MessageBoxImage.None;
                }
            }
            MessageBoxResult result = CustomMessageBox.ShowYesNoCancel(messageBoxText, caption, yesButtonText, noButtonText, cancelButtonText, image);
            // None is reported as Cancel, the same as pressing the Cancel button.
            if (result == MessageBoxResult.None) {
                result = MessageBoxResult.Cancel;
            }
            return result.ToString();
        }
        //对话框,返回页面里对话框的结果，只有页面里有用户确认的按键，如确定，取消，退出等按键，，而且允许用“关闭”按键关闭对话框
        public static string ShowDialog(string title, object page, object para)
        {
            // "None" matches the string MessageBoxResult.None would give, so callers test a single
            // value for "no answer".
            if (page == null) {
                return "None";
            }

            // Owning the dialog by the window on the modal thread keeps it stacked above that
            // window instead of behind it.
            var window = GetOwnerWindow();
            DialogBox.CommonDialog dlg = new DialogBox.CommonDialog() {
                UserTitle = title,
                ShowInTaskbar = false,
                Owner = window,
                Content = page,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Parameter = para,
                ResizeMode = ResizeMode.NoResize
            };
            dlg.ShowDialog();
            // ShowDialog blocks until the window closes, so CloseDialogResult is read only after
            // the page has set its result.
            return dlg.CloseDialogResult;           
        }
        /// <summary>
        /// Modeless variant: returns at once and gives the caller no result.
        /// </summary>
        public static void ShowWindow(string title, object page, object para)
        {
            if (page == null) {
                return;
            }

            var window = GetOwnerWindow();
            DialogBox.CommonDialog dlg = new DialogBox.CommonDialog() {
                UserTitle = title,
                ShowInTaskbar = false,
                Owner = window,
                Content = page,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Parameter = para,
                ResizeMode = ResizeMode.NoResize
            };
            dlg.Show();
        }
        /// <summary>
        /// Unlike ShowDialog, this refuses to open while any other modal dialog is up, and the
        /// window appears in the taskbar.
        /// </summary>
        public static string ShowSingleDialog(string title, object page, object para)
        {
            // The modal check runs before the null page check, so a busy application logs the
            // warning even for a null page.
            if (HasModal()) {
                Log.Warning(ICS.ResourceService.GetString("NcTune.Base.Input.SingleDialog"));
                return "None";
            }

            if (page == null) {
                return "None";
            }
            var window = GetOwnerWindow();
            DialogBox.CommonDialog dlg = new DialogBox.CommonDialog() {
                UserTitle = title,
                ShowInTaskbar = true,
                Owner = window,
                Content = page,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                Parameter = para,
                ResizeMode = ResizeMode.NoResize
            };
            dlg.ShowDialog();
            return dlg.CloseDialogResult;

        }
        /// <summary>
        /// Runs on the application dispatcher, then reads ComponentDispatcher.IsThreadModal on each
        /// non-main window's own dispatcher, because that flag belongs to the thread that owns the
        /// window.
        /// </summary>
        public static bool HasModal()
        {
            bool hasModal = false;
            Application.Current.Dispatcher.Invoke(new System.Action(()=> {
                foreach (Window win in Application.Current.Windows) {
                    if (win != Application.Current.MainWindow) {
                        win.Dispatcher.Invoke(new System.Action(()=> {
                            hasModal = ComponentDispatcher.IsThreadModal;
                        }));
                        if (hasModal) {
                            // This return leaves the outer lambda, ending the scan at the first
                            // window whose thread is modal.
                            return;
                        }
                    }
                }
            }));
           
            return hasModal;
        }
        /// <summary>
        /// 寻找当前的Modal Window
        /// </summary>
        /// <returns></returns>
        private static Window GetOwnerWindow()
        {
            WindowCollection wc = Application.Current.Windows;
            Window[] wins = new Window[wc.Count];
            // The snapshot into an array lets the loop index the windows from the end.
            wc.CopyTo(wins, 0);
            Window targetWindow = null;
            var isfind = false;
            for (int i = wins.Length - 1; i >= 0; i--) {
                targetWindow = wins[i];
                // IsThreadModal is read on each window's own thread, so windows sharing one thread
                // all report the same value.
                targetWindow.Dispatcher.Invoke(new System.Action(() => {
                    isfind = ComponentDispatcher.IsThreadModal;
                }));
                if (isfind) {
                    break;
                }
            }

            return isfind
                 ? targetWindow
                 : SD.NcAdapter.NcAdapter.NcTunesWindow;
        }
       

        /// <summary>
        /// Returns the root visual of the window presenting the given visual when that root is a
        /// CommonDialog; a null visual, one not shown in any window, or one hosted elsewhere yields
        /// null.
        /// </summary>
        public static CommonDialog GetDialog(Visual fd)
        {
            PresentationSource ps;
            if (fd == null) {
                return null;
            }
            ps = PresentationSource.FromVisual(fd);
            if (ps == null) {
                return null;
            }
            Visual visual = ps.RootVisual;
            if ((visual != null) && (visual is CommonDialog)) {
                return (visual as CommonDialog);
            }
            return null;
        }

        /// <summary>
        /// extension is used as a Filter string in the usual "Description|*.ext" form;
        /// Directory.Exists(null) is false, so a null iniDir falls through to InitDir.
        /// </summary>
        public static string OpenFileDialog(string iniDir = null, string extension = null)
        {
            try {
                Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
                if (!string.IsNullOrWhiteSpace(extension)) {
                    dialog.Filter = extension;
                }
                if (Directory.Exists(iniDir)) {
                    dialog.InitialDirectory = iniDir;
                }
                else if (Directory.Exists(InitDir)) {//默认值
                    dialog.InitialDirectory = InitDir;
                }
                else{
                    dialog.InitialDirectory = null;
                }
                var result = dialog.ShowDialog();
                // ShowDialog returns a nullable bool, and only true means a file was chosen;
                // cancelling yields null.
                if (result == true) {
                    return dialog.FileName;
                }
                else {
                    return null;
                }
            }
            catch {
                Log.Warning("Filter 格式有误，请检查！");
                return null;
            }
        }
    }
}
