/*
 * Shows PLC scan performance for the critical, normal and idle levels. The constructor creates the
 * view model with this control's dispatcher, and for each of the three collections it scrolls the
 * matching data grid to its last row whenever that collection changes. The data context is
 * assigned on the first Show only, and the view model's timer runs between Show and UnShow. Enter
 * and Leave set and clear the same framework flag that the PLC data page uses.
 */
using Diagnosis.Model;
using Diagnosis.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Diagnosis
{
    /// <summary>
    /// PlcStateMonitor.xaml 的交互逻辑
    /// </summary>
    public partial class PlcStateMonitor : CustomControl
    {
        
        PlcStateViewModel plcStateViewModel; 
        public PlcStateMonitor()
        {
            
            InitializeComponent();
            
            plcStateViewModel = new PlcStateViewModel(this.Dispatcher);
            plcStateViewModel.CriticalScanPerf.CollectionChanged += (d, e) =>
            {
                // The grid's first visual child is expected to be a Decorator holding its
                // ScrollViewer; if either cast fails, the null-conditional steps skip scrolling,
                // and otherwise new rows are kept in view.
                var decorator = VisualTreeHelper.GetChild(this.CriticalScanPerfDatagrid, 0) as Decorator;
                (decorator?.Child as ScrollViewer)?.ScrollToEnd();
            };
            plcStateViewModel.NormalScanPerf.CollectionChanged += (d, e) =>
            {
                var decorator = VisualTreeHelper.GetChild(this.NormalScanPerfDatagrid, 0) as Decorator;
                (decorator?.Child as ScrollViewer)?.ScrollToEnd();
            };
            plcStateViewModel.IdleScanPerf.CollectionChanged += (d, e) =>
            {
                var decorator = VisualTreeHelper.GetChild(this.IdleScanPerfDatagrid, 0) as Decorator;
                (decorator?.Child as ScrollViewer)?.ScrollToEnd();
            };

        }

        #region override

        public override void Show()
        {    
            // Assigning the context only when none is set keeps later Show calls from rebinding
            // the page.
            if (this.DataContext==null)
            {
                this.DataContext = plcStateViewModel;
            }
            plcStateViewModel.AttachTimer();
        }

        public override void UnShow()
        {
            plcStateViewModel.DetachTimer();
        }

        public override void Enter()
        {
            Bravevia.Phoenix.Framework.Phoenix.SetObject(CNCDataSource.Prefix_Sharp + "PLC.Monitor.EnterMonitor", true);
        }

        public override void Leave()
        {
            Bravevia.Phoenix.Framework.Phoenix.SetObject(CNCDataSource.Prefix_Sharp + "PLC.Monitor.EnterMonitor", false);
        }

        #endregion
    }
}
