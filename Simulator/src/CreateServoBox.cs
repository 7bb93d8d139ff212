/*
 * Turns station addresses typed in hex, separated by spaces or commas, into bytes for
 * Program.lambda.CreateServos and closes once that succeeds. Any parse or creation error is shown
 * in a message box and leaves the form open for another try.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// Creates the simulated bus servos from their station addresses (hex, e.g. "41 42 43").
    /// </summary>
    public class CreateServoBox : Form
    {
        public CreateServoBox()
        {
            TextBox ids = new TextBox { Dock = DockStyle.Top };
            Button create = new Button { Text = "Create", Dock = DockStyle.Top };
            create.Click += (s, e) =>
            {
                try
                {
                    // For example, "41, 42" becomes 0x41 and 0x42, and doubled separators leave no
                    // empty entries. A value above FF throws here and is caught below.
                    Program.lambda.CreateServos(ids.Text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(id => byte.Parse(id, NumberStyles.HexNumber)).ToArray());
                    Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            };
            Controls.Add(create);
            Controls.Add(ids);
            Text = "Servos";
            ClientSize = new System.Drawing.Size(300, 60);
        }
    }
}
