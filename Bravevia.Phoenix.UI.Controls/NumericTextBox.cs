using System.Windows.Controls;
using System.Windows.Input;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// Text box that takes only the characters of a decimal number (digits, '.', '-').
    /// </summary>
    public class NumericTextBox : TextBox
    {
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            foreach (char c in e.Text)
            {
                if (!char.IsDigit(c) && c != '.' && c != '-')
                {
                    e.Handled = true;
                    return;
                }
            }
            base.OnPreviewTextInput(e);
        }
    }
}
