/*
 * Shows a form that lists the given axes by one-based number and puts the selected axis into a
 * property grid for editing.
 */
using System.Windows.Forms;

namespace Simulator
{
    /// <summary>
    /// Edits the simulated axes' pulse rates and directions: pick an axis on the left.
    /// </summary>
    public class ParameterBox : Form
    {
        public ParameterBox(Axis[] axes)
        {
            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill };
            ListBox list = new ListBox { Dock = DockStyle.Left, Width = 80 };
            for (int i = 0; i < axes.Length; i++)
            {
                list.Items.Add("Axis " + (i + 1));
            }
            // SelectedIndex is zero-based, so the entry "Axis 1" edits axes[0].
            list.SelectedIndexChanged += (s, e) => grid.SelectedObject = axes[list.SelectedIndex];
            Controls.Add(grid);
            Controls.Add(list);
            Text = "Parameters";
            ClientSize = new System.Drawing.Size(420, 360);
            if (axes.Length > 0)
            {
                // This raises the handler, so the grid opens on axes[0]; with no axes the grid
                // stays empty.
                list.SelectedIndex = 0;
            }
        }
    }
}
