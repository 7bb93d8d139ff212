/*
 * A single-selection list box that shows layers from the shared LayerListBoxModelView.Instance. On
 * initialization it copies LayerCount and Source into that shared model and loads the list, and
 * Refresh or a change to ShowAll reloads it later. Each reload rebuilds ItemsSource from the
 * model's DataList and reselects the row whose layer Index matches the one that was selected
 * before. Unloading sets the shared instance to null.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.UI.LaserControls.Model;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
namespace Bravevia.Phoenix.UI.LaserControls
{
    public class LayerListView : ListBox, IDisposable
    {
        public LayerListView()
        {

        }
        #region 函数
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // With a blank Source the model is not configured and no items are loaded here.
            if (!string.IsNullOrWhiteSpace(Source))
            {
                LayerListBoxModelView.Instance.LayerCount = LayerCount;
                LayerListBoxModelView.Instance.Source = Source;
                RefreshList();
            }

            if (IsInitialized)
            {
                Focus();
            }

            SelectionMode = SelectionMode.Single;
            
            // The model is shared through a static instance, so unloading this view clears it for
            // every user of LayerListBoxModelView.Instance.
            Unloaded += (s, evt) =>
            {
                LayerListBoxModelView.Instance = null;
            };
        }
        /// <summary>
        /// Reapplies Source to the model and reloads the list; LayerCount is not copied again, and
        /// a blank Source does nothing.
        /// </summary>
        public void Refresh()
        {
            if (!string.IsNullOrWhiteSpace(Source))
            {
                LayerListBoxModelView.Instance.Source = Source;
                RefreshList();
            }
        }
        void RefreshList()
        {
            // The current layer's Index is captured before ItemsSource is cleared, because
            // CurLayerIndex reads SelectedIndex, which the reset discards.
            int curIndex = CurLayerIndex;
            LayerListBoxModelView.Instance.ShowAll = ShowAll;

            //清空之前的数据 
            ItemsSource = null;
            // Setting ItemsSource to null first makes the list box regenerate its rows even when
            // DataList returns the same collection object as before.
            var items = GetList();    //重新添加数据，相当于重新绘制列表 
            ItemsSource = items;

            if(items.Count == 0)
            {
                return;
            }
            // If no row has the remembered Index (including -1 when nothing was selected), the
            // first row is selected. Example: the selected row 2 had Index 5; after the reload
            // Index 5 sits at row 3, so SelectedIndex becomes 3.
            int showIndex = 0; 
            for (int i = 0; i < items.Count;i++ )
            {
                
                if(items[i].Index == curIndex)
                {
                    showIndex = i;
                    break;
                }
            }
            SelectedIndex = showIndex;
        }
        public ObservableCollection<Layer> GetList()
        {


            return LayerListBoxModelView.Instance.DataList;
        }
        #endregion
        /// <summary>
        /// Defaults to 7; only OnInitialized copies it into the shared model.
        /// </summary>
        private int layerCount = 7;
        /// <summary>
        /// 帽子层数，队列的长度
        /// </summary>
        public int LayerCount
        {
            get
            {
                return layerCount;
            }
            set
            {
                layerCount = value;
            }
        }
        /// <summary>
        /// 当前的层index
        /// </summary>
        public int CurLayerIndex
        {
            get
            {
                // Returns the selected layer's own Index rather than its row position, or -1 when
                // the list is empty or nothing is selected.
                var list = GetList();
                if(list.Count <= 0 || SelectedIndex < 0)
                {
                    return -1;
                }
                int x = SelectedIndex;
                return list[x].Index;


            }
        }




        #region 源
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(string), typeof(LayerListView));


        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
        #endregion

        #region ShowAll
        public static readonly DependencyProperty ShowAllProperty = DependencyProperty.Register
            (
            "ShowAll",
            typeof(bool),
            typeof(LayerListView),
           new PropertyMetadata(false, new PropertyChangedCallback(OnShowAllPropertyValueChanged)));


        public bool ShowAll
        {
            get { return (bool)GetValue(ShowAllProperty); }
            set { SetValue(ShowAllProperty, value); }
        }
        private static void OnShowAllPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                return;
            }
            // Equal values and uninitialized controls are ignored, because OnInitialized performs
            // the first load itself.
            if (object.Equals(e.NewValue, e.OldValue))
            {
                return;
            }
            var listView = d as LayerListView;
            if (listView.IsInitialized)
            {
                listView.RefreshList();
            }
        }
        #endregion


        private bool isDisposed = false;
        /// <summary>
        /// Only records that disposal happened; repeated calls return at once.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        void Dispose(bool disposing)
        {
            if (isDisposed)
                return;
            isDisposed = true;
        }
    }
}
