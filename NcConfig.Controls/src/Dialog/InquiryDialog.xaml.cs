/*
 * Modal message window with an optional icon and a checkbox. The constructor is private, so Show
 * is the only way to open it; Show builds the window and returns the result of ShowDialog.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;

namespace NcConfig.Controls.Dialog
{
    public partial class InquiryWindow : Window
    {
        InquiryWindow(string messageBoxText, string caption = "", InquiryDialogImage icon = InquiryDialogImage.None)
        {
            // A null, empty or whitespace message is refused before the window loads its XAML.
            if (string.IsNullOrWhiteSpace(messageBoxText)) {
                throw new ArgumentNullException("messageBoxText");
            }

            this.InitializeComponent();

            this.tbxInfo.Text = messageBoxText;
            // A blank caption falls back to the process name.
            this.Title = string.IsNullOrWhiteSpace(caption) ? ConfigHelper.ConfigManager.ProcessName : caption;

            switch (icon)
            {
                case InquiryDialogImage.None:
                    this.img.Visibility = Visibility.Collapsed;
                    break;
                case InquiryDialogImage.Error:
                    // Icon files are resolved relative to the window's own base URI.
                    this.img.Source = new BitmapImage(new Uri(BaseUriHelper.GetBaseUri(this), "../Resources/Error.png"));
                    break;
                case InquiryDialogImage.Warning:
                    this.img.Source = new BitmapImage(new Uri(BaseUriHelper.GetBaseUri(this), "../Resources/Warning.ico"));
                    break;
                case InquiryDialogImage.Information:
                    this.img.Source = new BitmapImage(new Uri(BaseUriHelper.GetBaseUri(this), "../Resources/Information.ico"));
                    break;
            }
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the modal window: true when the checkbox is unchecked or
            // indeterminate, false when it is checked.
            this.DialogResult = null == this.cbxTips.IsChecked || false == this.cbxTips.IsChecked;
        }

        public static bool? Show(string messageBoxText, string caption = "", InquiryDialogImage icon = InquiryDialogImage.None)
        {
            InquiryWindow inquiryDialog = new InquiryWindow(messageBoxText, caption, icon);
            return inquiryDialog.ShowDialog();
        }
    }
}
