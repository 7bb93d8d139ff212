/*
 * A confirmation control meant to sit inside a CommonDialog window. Each button writes its choice
 * onto the hosting dialog as text and closes that window. The checkbox sets a static flag that
 * belongs to the class rather than to one dialog. Because the flag outlives each dialog, clearing
 * the box keeps the prompt turned off for later callers that read the flag.
 */
using System.Windows;
using System.Windows.Controls;

namespace NcTune.DialogBox.ContinueWithoutAdvAuto
{
    /// <summary>
    /// 关闭弹窗的时候，按ESC事件窗体没有监听到，原因是App窗体已经被其它的窗体占有。
    /// 处理的方法是在此窗体里处理关闭按钮。
    /// </summary>
    public partial class ContinueWithoutAdvAuto : UserControl
    {
        public ContinueWithoutAdvAuto()
        {
            this.InitializeComponent();
            // Each instance opens with the box checked, so the user has to clear it on purpose to
            // stop the prompt.
            cbxAlwaysShow.IsChecked = true;
        }
        /// <summary>
        /// 默认一直显示
        /// </summary>
        public static bool IsAlwaysShowTheMessage { get; private set; } = true;

        private void BtnYes_Click(object sender, RoutedEventArgs e)
        {
            // If the control is not hosted in a CommonDialog, the click does nothing and the
            // window stays open.
            CommonDialog commonD = Window.GetWindow(this) as CommonDialog;
            if (commonD != null)
            {
                // The enum member's name is stored, so this button yields the text "Yes" that
                // callers compare against.
                commonD.CloseDialogResult = CDialogResult.Yes.ToString();
                commonD.Close();
            }
        }

        private void BtnNo_Click(object sender, RoutedEventArgs e)
        {
            CommonDialog commonD = Window.GetWindow(this) as CommonDialog;
            if (commonD != null)
            {
                commonD.CloseDialogResult = CDialogResult.No.ToString();
                commonD.Close();
            }
        }

        private void CbxAlwaysShow_Checked(object sender, RoutedEventArgs e)
        {
            IsAlwaysShowTheMessage = true;
        }

        private void CbxAlwaysShow_Unchecked(object sender, RoutedEventArgs e)
        {
            IsAlwaysShowTheMessage = false;
        }
    }
}
