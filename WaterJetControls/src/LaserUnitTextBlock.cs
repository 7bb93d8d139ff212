/*
 * Converts a TextBlock's Text once at initialization, choosing the Unit conversion as
 * LaserUnitLabel does.
 */
using System;
namespace WaterJetControls
{
    public class LaserUnitTextBlock : System.Windows.Controls.TextBlock
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Unlike the label, empty or whitespace text still reaches the Unit calls.
            if (Text == null)
                return;
            if (Unit.NeedToSLU(Text))
            {
                Text = Unit.MetricToSLU_Unit(Text);
            }
            else if (Unit.IsInchSystem())
            {
                Text = Unit.MetricToSLU_Msg(Text);
            }
        }
    }
}
