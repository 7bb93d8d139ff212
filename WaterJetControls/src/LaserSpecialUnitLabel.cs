/*
 * Label that, in inch mode, converts "a/b" content once at initialization by passing each side to
 * Unit.MetricToSLU_Unit.
 */
using System;
namespace WaterJetControls
{
    public class LaserSpecialUnitLabel : System.Windows.Controls.Label
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (this.Content == null)
                return;
            string msg = this.Content.ToString();
            if (string.IsNullOrWhiteSpace(msg))
                return;
            if (Unit.IsInchSystem() && msg.IndexOf('/')>-1)
            {
                string[] sTemp = msg.Split('/');
                // Content with two or more slashes, such as "a/b/c", yields three or more parts
                // and stays unchanged.
                if (sTemp.Length == 2)
                {
                    this.Content = Unit.MetricToSLU_Unit(sTemp[0]) + "/" + Unit.MetricToSLU_Unit(sTemp[1]);
                }
            }
        }
    }
}
