/*
 * Label whose initial content is treated as a metric unit key and replaced once, at
 * initialization, by UnitService.MetricToSLU_Unit's result; null or blank content is left as it
 * is.
 */
using System;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;

namespace NcTune
{
    /// <summary>
    /// 计量单位标签
    /// </summary>
    public class UnitLabel:Label
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (Content == null)
            {
                return;
            }

            string key = Content.ToString();
            if (string.IsNullOrWhiteSpace(key))
            {
                return;
            }

            Content = UnitService.MetricToSLU_Unit(key);
        }
    }
}
