/*
 * Supplies a themed base dialog window and a static facade over CustomMessageBoxWindow. On
 * initialization CommonDialog hides itself from the taskbar, sizes to its content, applies
 * UserTitle and merges the shared theme dictionary; Escape closes it. Each CustomMessageBox method
 * builds a CustomMessageBoxWindow from text, caption, button set, icon and optional button labels.
 * It shows that window modally and returns its Result once the window closes. Overloads without an
 * owner pick one through GetOwnerWindow, which looks for a window whose thread is in a modal loop
 * and otherwise falls back to the application's tune window.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using ICSharpCode.Core;
using ICSharpCode.Core.Presentation;
using ICSharpCode.SharpDevelop;
using System.Windows.Input;

namespace NcTune.DialogBox
{
    /// <summary>
    /// 公共向导底窗
    /// </summary>
    public class CommonDialog : Window
    {
        public string UserTitle { get; set; }
        /// <summary>
        /// Backing store for CloseDialogResult; it holds an enum while the public property exposes
        /// it as a string, which can be set from markup.
        /// </summary>
        CDialogResult closedialogresult;
        public string CloseDialogResult 
        {
            get { return closedialogresult.ToString(); }
            set
            {
                CDialogResult result;
                // Enum.TryParse is case-sensitive here and also accepts numeric strings. A null or
                // unmatched name such as "abc" stores None instead of throwing.
                if (Enum.TryParse(value, out result))
                {
                    closedialogresult = result;
                }
                else
                {
                    closedialogresult = CDialogResult.None;
                }
            }
        }
        public object Parameter { get; set; }
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Base handling runs first; the window then closes on Escape even if a child marked
            // the key handled.
            base.OnPreviewKeyDown(e);
            // SystemKey holds the real key when Alt is down, so Alt+Escape also closes the dialog.
            if (e.Key == Key.Escape || e.SystemKey == Key.Escape)
            {
                Close();
            }
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            ShowInTaskbar = false;
            SizeToContent = SizeToContent.WidthAndHeight;
            // Applied only when set, so a Title given in markup is kept otherwise. UserTitle must
            // be assigned before initialization ends; assigning it later has no effect.
            if (UserTitle != null)
            {
                Title = UserTitle;
            }
            //载入样式资源
            Uri uri = new Uri("pack://application:,,,/NcTune.Base;component/Themes/Generic.xaml", UriKind.RelativeOrAbsolute);
            ResourceDictionary rd = new ResourceDictionary() { Source = uri };
            // Merging into this window's own resources makes the shared styles resolve inside the
            // dialog.
            this.Resources.MergedDictionaries.Add(rd);
            // Requires Application.Current.MainWindow to exist when the dialog initializes.
            Icon = Application.Current.MainWindow.Icon;
        }
    }

    /// <summary>
    /// 自定义MessageBox
    /// 样式
    /// </summary>
    public static class CustomMessageBox
    {
        #region Private Methods
        private static Window GetOwnerWindow()
        {
            WindowCollection ws = Application.Current.Windows;
            // With no open windows, the main window is the owner, which may itself be null.
            if (ws == null || ws.Count <= 0)
            {
                return Application.Current.MainWindow;
            }
            else
            {
                bool isfind = false;
                Window last = null;
                // Scans from the most recently opened window backwards and stops at the first one
                // whose thread is in a modal loop.
                for (int i = ws.Count - 1; i >= 0; i--)
                {
                    last = ws[i];
                    // IsThreadModal is per thread, so it is read on that window's own dispatcher.
                    // Invoke is synchronous, so isfind is set before the check below.
                    last.Dispatcher.Invoke(new Action(() =>
                    {
                        isfind = System.Windows.Interop.ComponentDispatcher.IsThreadModal;
                    }
                    ));
                    if (isfind)
                    {
                        break;
                    }
                }

                if (!isfind)
                {
                    // No modal state was found, so the dialog is parented to the tune window
                    // instead of the last scanned one.
                    return ICSharpCode.SharpDevelop.NcAdapter.NcAdapter.NcTunesWindow;
                }
                else
                {
                    // For windows [Main, Dialog] where the Dialog thread is modal, the first
                    // iteration finds it and Dialog becomes the owner.
                    return last;
                }
            }
        }
        #endregion

        #region Show Methods
        /// <summary>
        /// 只有文本
        /// </summary>
        /// <param name="messageBoxText"></param>
        /// <returns></returns>
        public static MessageBoxResult Show(string messageBoxText)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText) { Owner = owner };
            // ShowDialog blocks until the box closes, so Result is final when it is read on the
            // next line.
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        /// <summary>
        /// 有文本和标题
        /// </summary>
        /// <param name="messageBoxText"></param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public static MessageBoxResult Show(string messageBoxText, string caption)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption) { Owner = owner };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult Show(Window owner, string messageBoxText)
        {
            // The explicit owner skips the modal-window search, so the caller decides which window
            // the box is centred on and blocks.
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText) { Owner = owner };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult Show(Window owner, string messageBoxText, string caption)
        {
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption) { Owner = owner };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption, button) { Owner = owner };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption, button, icon) { Owner = owner };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult ShowOK(string messageBoxText, string caption, string okButtonText)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            // Only the OK label is replaced; the button set is fixed to OK, whatever the caller
            // intends.
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.OK) { OkButtonText = okButtonText, Owner = owner };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult ShowOK(string messageBoxText, string caption, string okButtonText, MessageBoxImage icon)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.OK, icon) { OkButtonText = okButtonText, Owner = owner };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult ShowOKCancel(string messageBoxText)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            // The caption is the fixed literal "NcTune", and both button labels come from resource
            // keys, so they follow the current language.
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, "NcTune", MessageBoxButton.OKCancel)
            {
                OkButtonText = ResourceService.GetString("NcTune.Base.PasswordView.Confirm"),
                CancelButtonText = ResourceService.GetString("NcTune.Base.PasswordView.Cancel"),
                Owner = owner
            };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult ShowOKCancel(string messageBoxText, string caption, string okButtonText, string cancelButtonText)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            // The caller supplies both labels; a null label is passed through to the window
            // unchanged.
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.OKCancel) { OkButtonText = okButtonText, CancelButtonText = cancelButtonText, Owner = owner };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult ShowOKCancel(string messageBoxText, string caption, string okButtonText, string cancelButtonText, MessageBoxImage icon)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.OKCancel, icon)
            {
                OkButtonText = okButtonText,
                CancelButtonText = cancelButtonText,
                Owner = owner
            };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult ShowYesNo(string messageBoxText, string caption, string yesButtonText, string noButtonText)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            // Yes/No labels are set through object initializers, so they are applied after the
            // constructor has chosen the button set.
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.YesNo) { YesButtonText = yesButtonText, NoButtonText = noButtonText, Owner = owner };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult ShowYesNo(string messageBoxText, string caption, string yesButtonText, string noButtonText, MessageBoxImage icon)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.YesNo, icon) { YesButtonText = yesButtonText, NoButtonText = noButtonText, Owner = owner };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult ShowYesNoCancel(string messageBoxText, string caption, string yesButtonText, string noButtonText, string cancelButtonText)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            // The three-button variant; Result tells which of Yes, No or Cancel closed the box.
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.YesNoCancel) { YesButtonText = yesButtonText, NoButtonText = noButtonText, CancelButtonText = cancelButtonText, Owner = owner };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }

        public static MessageBoxResult ShowYesNoCancel(string messageBoxText, string caption, string yesButtonText, string noButtonText, string cancelButtonText, MessageBoxImage icon)
        {
            //找到最上层的模态窗口
            Window owner = GetOwnerWindow();
            CustomMessageBoxWindow messgaebox = new CustomMessageBoxWindow(messageBoxText, caption, MessageBoxButton.YesNoCancel, icon)
            {
                YesButtonText = yesButtonText,
                NoButtonText = noButtonText,
                CancelButtonText = cancelButtonText,
                Owner = owner
            };
            messgaebox.ShowDialog();
            return messgaebox.Result;
        }
        #endregion


    }
}
