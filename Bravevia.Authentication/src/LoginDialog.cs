/*
 * A WPF sign-in window built in code, which edits an AuthenticationCloudData in place and reports
 * back through the IAuthenticationView members. ShowDialog fills the controls from the
 * configuration and blocks. Confirm copies the controls back and runs the caller's login action.
 * The service then either calls CloseDialog, which ends the dialog with true, or shows a result
 * message, and it can refresh the QR image from a URL at any time.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using QRCoder;

namespace Bravevia.Authentication
{
    // Sign-in window: account and password, or the WeChat QR code that the service refreshes.
    public class LoginDialog : Window, IAuthenticationView
    {
        private readonly TextBox _userName = new TextBox();
        private readonly PasswordBox _password = new PasswordBox();
        private readonly CheckBox _remember = new CheckBox { Content = "记住密码" };
        private readonly CheckBox _autoLogin = new CheckBox { Content = "自动登录" };
        private readonly TextBlock _message = new TextBlock { TextWrapping = TextWrapping.Wrap };
        private readonly Image _qrCode = new Image { Width = 160, Height = 160 };
        private AuthenticationCloudData _configuration;
        private Action _login;
        private bool _succeeded;

        public bool IsClosed { get; private set; }
        public bool IsDrop { get; private set; }

        public LoginDialog()
        {
            Width = 420;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ResizeMode = ResizeMode.NoResize;
            // IsDefault makes Enter press Confirm as well.
            var confirm = new Button { Content = AuthenticationStrings.Dialog_Confirm, IsDefault = true };
            confirm.Click += (s, e) => Login();
            var panel = new StackPanel { Margin = new Thickness(12) };
            foreach (var child in new UIElement[] { _userName, _password, _remember, _autoLogin, confirm, _message,
                new TextBlock { Text = AuthenticationStrings.Dialog_WeChat }, _qrCode })
            {
                panel.Children.Add(child);
            }
            Content = panel;
            // IsDrop tells a close by the user apart from one that follows CloseDialog, since only
            // CloseDialog sets _succeeded.
            Closed += (s, e) => { IsClosed = true; IsDrop = !_succeeded; };
        }

        public bool ShowDialog(AuthenticationCloudData configuration, Action login)
        {
            _configuration = configuration;
            _login = login;
            // The user name box shows, and later stores, the Feature field.
            _userName.Text = configuration.Feature;
            _password.Password = configuration.Password;
            _remember.IsChecked = configuration.IsRemeberPassword;
            _autoLogin.IsChecked = configuration.IsAutoLogin;
            // True only when CloseDialog set DialogResult while the window was shown; closing it
            // any other way gives false.
            return ShowDialog() == true;
        }

        private void Login()
        {
            _configuration.Feature = _userName.Text;
            _configuration.Password = _password.Password;
            _configuration.IsRemeberPassword = _remember.IsChecked == true;
            _configuration.IsAutoLogin = _autoLogin.IsChecked == true;
            _message.Text = string.Empty;
            // The configuration is updated before the action runs, so the action sees what the
            // user typed.
            _login();
        }

        public void CloseDialog()
        {
            _succeeded = true;
            // Setting DialogResult closes the modal window, and WPF allows that only while the
            // dialog is shown, hence the IsVisible check.
            if (IsVisible)
            {
                DialogResult = true;
            }
        }

        public void SetQrCodeImage(string url)
        {
            using (var data = new QRCodeGenerator().CreateQrCode(url, QRCodeGenerator.ECCLevel.Q))
            using (var bitmap = new QRCode(data).GetGraphic(20))
            using (var stream = new MemoryStream())
            {
                // The PNG is copied into a new stream, so the image keeps its data after these
                // streams are disposed. OnLoad decodes it at EndInit, and Freeze lets the image be
                // handed to the UI thread.
                bitmap.Save(stream, ImageFormat.Png);
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = new MemoryStream(stream.ToArray());
                image.EndInit();
                image.Freeze();
                Dispatcher.BeginInvoke(new Action(() => _qrCode.Source = image));
            }
        }

        public void ShowAuthenticationResult(AuthorizationResult result)
        {
            Dispatcher.BeginInvoke(new Action(() => _message.Text = result.Message));
        }
    }
}
