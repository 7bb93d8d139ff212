/*
 * A yes/no editor that exposes whether rbtnYes is checked as a boolean Value. Focus and the answer
 * are tied together: each radio button checks itself when it gets focus, so moving focus with the
 * keyboard also changes the answer. On Loaded the button that is already checked receives focus,
 * and the Right arrow moves from Yes to No.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// LaserLuaInputBoolPanel.xaml 的交互逻辑
    /// </summary>
    public partial class LaserLuaInputBoolPanel : UserControl, IInputValue
    {
        public LaserLuaInputBoolPanel()
        {
            InitializeComponent();

            this.Loaded += (s, e) =>
            {
                if (rbtnYes.IsChecked.Value)
                {
                    rbtnYes.Focus();
                }
                else
                {
                    rbtnNo.Focus();
                }
            };
        }


        #region IInputValue 成员

        /// <summary>
        /// The getter reads only rbtnYes, so any state in which Yes is unchecked gives false.
        /// </summary>
        public object Value
        {
            get
            {
                return rbtnYes.IsChecked.Value;
            }
            set
            {
                // A null value disables both buttons and leaves the checked state as it was.
                if (value == null)
                {
                    rbtnNo.IsEnabled = false;
                    rbtnYes.IsEnabled = false;
                }
                else
                {
                    rbtnNo.IsEnabled = true;
                    rbtnYes.IsEnabled = true;

                    // Boolean.Parse accepts "True" or "false" in any letter case, so either a bool
                    // or its text works here; any other text throws FormatException.
                    if (Boolean.Parse(value.ToString()) == true)
                    {
                        rbtnYes.IsChecked = true;
                    }
                    else
                    {
                        rbtnNo.IsChecked = true;
                    }
                }
            }
        }

        #endregion

        private void rbtnYes_GotFocus(object sender, RoutedEventArgs e)
        {
            rbtnYes.IsChecked = true;
        }

        private void rbtnNo_GotFocus(object sender, RoutedEventArgs e)
        {
            rbtnNo.IsChecked = true;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            Key key = e.Key;
            Key skey = e.SystemKey;
            // Only Right is handled, and only when Yes has focus. Focusing rbtnNo makes its
            // GotFocus handler check it. Marking the event handled stops the key from routing any
            // further.
            if (key == Key.Right)
            {
                if (rbtnYes.IsFocused)
                {
                    //右
                    rbtnNo.Focus();
                    e.Handled = true;
                }
            }
            else if (key == Key.None)
            {
                if (skey == Key.Right)
                {
                    if (rbtnYes.IsFocused)
                    {
                        //右
                        rbtnNo.Focus();
                        e.Handled = true;
                    }
                }
            }



        }

        public void Selection()
        {
        }
    }
}
