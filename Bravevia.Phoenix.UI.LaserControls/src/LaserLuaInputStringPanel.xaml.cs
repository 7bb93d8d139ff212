/*
 * User control that wraps one text box as an IInputValue. Value reads and writes the box's text,
 * and a null Value clears the box and disables it. Both the Loaded handler and Selection focus the
 * box and select all its text.
 */
using System.Windows;
using Bravevia.Phoenix.Localization;
using System.Windows.Controls;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// LaserLuaInputStringPanel.xaml 的交互逻辑
    /// </summary>
    public partial class LaserLuaInputStringPanel : UserControl, IInputValue
    {
        public LaserLuaInputStringPanel()
        {
            this.InitializeComponent();
            this.Loaded += (s, e) =>
            {
                this.Input.Focus();
                this.Input.SelectAll();
            };
        }
        public object Value
        {
            get
            {
                return this.Input.Text;
            }

            set
            {
                // Setting null disables input and any later non-null value enables it again;
                // reading Value after null gives an empty string, not null.
                if (value == null)
                {
                    this.Input.Text = string.Empty;
                    this.Input.IsEnabled = false;
                }
                else
                {
                    this.Input.Text = value.ToString();
                    this.Input.IsEnabled = true;
                }
            }
        }

        public void Selection()
        {
            this.Input.Focus();
            this.Input.SelectAll();
        }
    }
}
