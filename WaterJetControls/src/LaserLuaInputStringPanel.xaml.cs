/*
 * Text input panel that exposes its Input box as an object value. Setting null clears and disables
 * the box, any other value shows its ToString text and enables it, and reading returns the current
 * text. On load the box takes focus with all text selected, so typing replaces it.
 */
namespace WaterJetControls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// LaserLuaInputStringPanel.xaml 的交互逻辑
    /// </summary>
    public partial class LaserLuaInputStringPanel : UserControl, IInputValue
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public LaserLuaInputStringPanel()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                Input.Focus();
                Input.SelectAll();
            };
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public object Value
        {
            get
            {
                return this.Input.Text;
            }

            set
            {
                if(value == null)
                {
                    this.Input.Text = string.Empty;
                    this.Input.IsEnabled = false;
                    return;
                }
                this.Input.Text = value.ToString();
                this.Input.IsEnabled = true;
            }
        }

        /// <summary>
        /// Selections this instance.
        /// </summary>
        public void Selection()
        {
            // Repeats the Loaded behaviour so callers can refocus the box and reselect its text
            // after load.
            Input.Focus();
            Input.SelectAll();
        }
    }

}
