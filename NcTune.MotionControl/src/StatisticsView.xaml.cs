/*
 * After loading its markup, each view instance binds to its own new StatisticsViewModel as the
 * data context.
 */
using NcTune.Delegate;
using ICSharpCode.Core;
using System.Windows.Controls;
using System.Windows;


namespace NcTune
{
    /// <summary>
    /// 统计模块视图
    /// </summary>
    public partial class StatisticsPadView : UserControl
    {

        public StatisticsPadView()
        {
            InitializeComponent();
            StatisticsViewModel viewModel = new StatisticsViewModel();
            DataContext = viewModel;
        }
    }
}
