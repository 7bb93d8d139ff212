using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Bravevia.Phoenix.Framework
{
    /// <summary>
    /// A borderless notice ("adjusting position...") kept on top while a long step runs. Call on
    /// the UI thread: Show returns the id that Close takes; a timeout of -1 keeps it until Close,
    /// else it closes itself after timeout ms. Close of an unknown id does nothing.
    /// </summary>
    public static class LockForm
    {
        private static readonly Dictionary<int, Form> forms = new Dictionary<int, Form>();
        private static int lastId;

        public static int Show(IWin32Window owner, int timeout, string text)
        {
            var form = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedSingle,
                ControlBox = false,
                ShowInTaskbar = false,
                TopMost = true,
                StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent,
                ClientSize = new Size(320, 90),
            };
            form.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            int id = ++lastId;
            forms[id] = form;
            form.FormClosed += (s, e) => forms.Remove(id);
            if (timeout >= 0)
            {
                var timer = new Timer { Interval = Math.Max(1, timeout) };
                timer.Tick += (s, e) =>
                {
                    timer.Dispose();
                    Close(id);
                };
                timer.Start();
            }
            form.Show(owner);
            return id;
        }

        public static void Close(int id)
        {
            Form form;
            if (forms.TryGetValue(id, out form)) form.Close();
        }
    }
}
