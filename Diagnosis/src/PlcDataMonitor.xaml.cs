/*
 * Hosts the PLC data list as a page control, with the view model as data context and a
 * collection-view filter that chooses which PlcInfo rows show from its access, atomic and
 * network-level criteria. The filter predicate counts the rows it accepts into a shared field, so
 * each refresh resets the count, reruns the filter and then writes the count to the DataCount
 * label. Show starts the view model's timer and installs the filter, while UnShow stops the timer.
 * Enter sets a framework flag and loads data, and Leave clears the flag.
 */
using Diagnosis.Model;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Diagnosis
{
    /// <summary>
    /// PlcDataMonitor.xaml 的交互逻辑
    /// </summary>
    public partial class PlcDataMonitor : CustomControl
    {
        ViewModel.PlcDataViewModel plcDataViewModel = new ViewModel.PlcDataViewModel();

        public PlcDataMonitor()
        {
            InitializeComponent();
            this.DataContext = plcDataViewModel;
        }

        ICollectionView view;
        /// <summary>
        /// PredicateFilter increments this during a filter pass, so it is meaningful only right
        /// after a pass has finished.
        /// </summary>
        int count;

        private void SetFilter()
        {
            count = 0;
            // The default view is shared by every control bound to the same collection, so its
            // Filter affects all of them; with no ItemsSource the view is null and no filter is
            // installed.
            view = CollectionViewSource.GetDefaultView(PlcData.ItemsSource);
            if (view != null)
            {
                view.Filter = PredicateFilter;
                this.DataCount.Content = count;
            }
        }

        internal bool PredicateFilter(object item)
        {
            PlcInfo pInfo = item as PlcInfo;

            bool RWBool = false;
            if (plcDataViewModel.AccessCriteria.All) RWBool = true;
            else
            {
                // Read admits only rows that are readable and not writable, and Write only rows
                // that are writable and not readable, so a row that is both passes only when All
                // is set.
                if (plcDataViewModel.AccessCriteria.Read & pInfo.CanRead & !pInfo.CanWrite) RWBool = true;
                if (plcDataViewModel.AccessCriteria.Write & !pInfo.CanRead & pInfo.CanWrite) RWBool = true;
            }

            bool atomicBool = false;
            if (plcDataViewModel.AtomicCriteria.All) atomicBool = true;
            else
            {
                // The flags are inverted against IsMajor: Atomic selects rows with IsMajor false,
                // and NonAtomic selects rows with IsMajor true.
                if (plcDataViewModel.AtomicCriteria.Atomic & !pInfo.IsMajor) atomicBool = true;
                if (plcDataViewModel.AtomicCriteria.NonAtomic & pInfo.IsMajor) atomicBool = true;
            }

            bool networkBool = false;
            if (plcDataViewModel.NetworkCriteria.All) networkBool = true;
            else
            {
                // HasFlag tests whether the current level contains the selected flag's bits, so a
                // level carrying several flags matches any of them that is selected.
                if (plcDataViewModel.NetworkCriteria.Critical && pInfo.GetCurrentLevel().HasFlag(NLevel.critical)) networkBool = true;
                if (plcDataViewModel.NetworkCriteria.Normal && pInfo.GetCurrentLevel().HasFlag(NLevel.normal)) networkBool = true;
                if (plcDataViewModel.NetworkCriteria.Idle && pInfo.GetCurrentLevel().HasFlag(NLevel.idle)) networkBool = true;
            }

            // A row shows only when all three groups accept it; for example, with Read, Atomic and
            // network All set, a read-only row whose IsMajor is false passes and is counted.
            if (RWBool & atomicBool & networkBool)
            {
                count++;
                return true;
            }

            return false;

        }

        /// <summary>
        /// Does nothing until SetFilter has found a view; otherwise Refresh reruns PredicateFilter
        /// over every item, which rebuilds count from zero before it is displayed.
        /// </summary>
        private void UpdateFilter()
        {
            if (view != null)
            {
                count = 0;
                view.Refresh();
                this.DataCount.Content = count.ToString();
            }
        }

        public override void Show()
        {
            plcDataViewModel.AttachTimer();
            SetFilter();
        }

        public override void UnShow()
        {
            plcDataViewModel.DetachTimer();
        }

        /// <summary>
        /// Reruns the filter so that changed criteria take effect on both the list and the count.
        /// </summary>
        private void cb_Selected(object sender, RoutedEventArgs e)
        {
            UpdateFilter();
        }
        public override void Enter()
        {
            // The same prefixed key is set to true here and back to false in Leave.
            Bravevia.Phoenix.Framework.Phoenix.SetObject(CNCDataSource.Prefix_Sharp + "PLC.Monitor.EnterMonitor", true);
            plcDataViewModel.LoadData();
        }
        public override void Leave()
        {
            Bravevia.Phoenix.Framework.Phoenix.SetObject(CNCDataSource.Prefix_Sharp + "PLC.Monitor.EnterMonitor", false);
        }
    }
}
