/*
 * Lists property data entries with a type filter, using the view model as data context. A
 * predicate on the collection view admits each PropertyData whose PropertyType is enabled in the
 * view model's criteria, or every entry when All is set. The predicate counts admitted entries in
 * a shared field, which is reset before each filter pass and shown in the DataCount label
 * afterwards. Show resets the count, initializes the view model, adds its timer tick and installs
 * the filter, and UnShow removes the tick.
 */
using Diagnosis.Model;
using Diagnosis.ViewModel;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Bravevia.Phoenix.Framework;

namespace Diagnosis
{
    /// <summary>
    /// PropertiesTypePage.xaml 的交互逻辑
    /// </summary>
    public partial class PropertiesTypePage : CustomControl
    {
        internal ICollectionView view;
        PropertiesTypeViewModel pTypeViewModel = new PropertiesTypeViewModel();

        public PropertiesTypePage()
        {
            // Errors while loading the markup or setting the context are shown in a message box
            // instead of being thrown, which can leave the page partly built.
            try
            {
                InitializeComponent();
                this.DataContext = pTypeViewModel;
            }
            catch (Exception ex)
            {
                MessageBox.Show("出现异常：" + ex.Message);
            }
         
        }


        int count;
        private void SetFilter()
        {
            count = 0;
            // If the grid has no ItemsSource yet, the view is null, and both filtering and the
            // count update are skipped.
            view = CollectionViewSource.GetDefaultView(PropertiesDatas.ItemsSource);
            if (view != null)
            {
                view.Filter = PredicateFilter;
                this.DataCount.Content = count;
            }
        }

        internal bool PredicateFilter(object item)
        {
            PropertyData pData = item as PropertyData;
            // All bypasses the type switch, so every entry is shown and counted without its type
            // being read.
            if (pTypeViewModel.PropertyDataCriteria.All)
            {
                count++;
                return true;
            }
            else
            {
                bool ExcuteFilter = false;
                // Each type maps to its own criteria flag; for example, with only Top and Index
                // checked, an Index entry passes and an Array entry does not.
                switch (pData.PropertyType)
                {
                    case PropertyType.Top:
                        if (pTypeViewModel.PropertyDataCriteria.Top) ExcuteFilter = true;
                        break;

                    case PropertyType.Property:
                        if (pTypeViewModel.PropertyDataCriteria.Property) ExcuteFilter = true;
                        break;

                    case PropertyType.Index:
                        if (pTypeViewModel.PropertyDataCriteria.Index) ExcuteFilter = true;
                        break;

                    case PropertyType.Array:
                        if (pTypeViewModel.PropertyDataCriteria.Array) ExcuteFilter = true;
                        break;

                    case PropertyType.Dynamic:
                        if (pTypeViewModel.PropertyDataCriteria.Dynamic) ExcuteFilter = true;
                        break;

                    case PropertyType.Expando:
                        if (pTypeViewModel.PropertyDataCriteria.Expando) ExcuteFilter = true;
                        break;

                    case PropertyType.Unknown:
                        if (pTypeViewModel.PropertyDataCriteria.Unknown) ExcuteFilter = true;
                        break;

                    // A PropertyType outside the listed cases throws from inside the filter pass,
                    // which ends the Refresh or filter installation with that exception.
                    default:
                        throw new Exception("Unknown property data type");

                }
                // Only admitted entries are counted, so the label shows the visible total.
                if (ExcuteFilter) count++;
                return ExcuteFilter;
            }

        }

        /// <summary>
        /// Does nothing before SetFilter has obtained a view; otherwise count is rebuilt by a full
        /// Refresh and shown as text.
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


        private void cb_Selected(object sender, RoutedEventArgs e)
        {
            UpdateFilter();
        }

        public override void Show()
        {
            count = 0;
            // The view model is initialized and its tick registered before the filter is installed
            // on the grid's current ItemsSource.
            pTypeViewModel.Initialization();
            pTypeViewModel.AddTimerTick();
            SetFilter();
        }

        public override void UnShow()
        {
            // Only the tick added in Show is removed, and the installed filter stays on the view.
            pTypeViewModel.DeleteTimerTick();
        }

    }
}
