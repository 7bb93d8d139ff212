/*
 * Label whose content is rewritten once at initialization: Unit.NeedToSLU chooses
 * MetricToSLU_Unit, otherwise inch mode applies MetricToSLU_Msg.
 */
using System;
namespace WaterJetControls
{
    public class LaserUnitLabel : System.Windows.Controls.Label
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (this.Content == null)
                return;
            string msg = this.Content.ToString();
            if (string.IsNullOrWhiteSpace(msg))
                return;
            // Content matched here never gets the message conversion, even in inch mode.
            if (Unit.NeedToSLU(msg))
            {
                this.Content = Unit.MetricToSLU_Unit(msg);
            }
            else if (Unit.IsInchSystem())
            {
                this.Content = Unit.MetricToSLU_Msg(msg);
            }
            
        }
    }
}
