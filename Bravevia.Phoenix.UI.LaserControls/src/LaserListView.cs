/*
 * Shows the values of a Lua table, found by the Source path, as strings in a single-selection
 * ListBox. Refresh detaches ItemsSource, has GetList clear and refill the one shared dataList in
 * place, then reattaches it. It makes no selection, and GetList applies no key ordering or
 * filtering.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using System.Windows;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// 激光器列表
    /// </summary>
    public class LaserListView : ListBox, IDisposable
    {
        #region Data Items

        /// <summary>
        /// 数据源属性
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(string), typeof(LaserListView), new PropertyMetadata(null));

        #endregion
        /// <summary>
        /// 数据列表
        /// </summary>
        private ObservableCollection<string> dataList = new ObservableCollection<string>();
        /// <summary>
        /// Every GetList call clears and refills this same instance, so earlier results change
        /// along with it.
        /// </summary>
        public ObservableCollection<string> DataList
        {
            get { return dataList; }
            set { dataList = value; }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Loads only when Source is already set at initialisation; later changes to Source
            // need an explicit Refresh.
            if (!string.IsNullOrWhiteSpace(Source))
            {
                Refresh();
            }
            if (this.IsInitialized)
            {
                this.Focus();
            }           
            this.SelectionMode = System.Windows.Controls.SelectionMode.Single;
        }

        /// <summary>
        /// 刷新列表
        /// </summary>
        public void Refresh()
        {
            //防止scrollviewer仍然使用上一个itemspanel
            this.ItemsSource = null;

            var list = GetList();
            this.ItemsSource = list;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public ObservableCollection<string> GetList()
        {
            dataList.Clear();

            string source = Source;
            if (string.IsNullOrEmpty(source))
            {
                return dataList;
            }
            var items = Lua.GetTableItemsByPath(source);
            if (items == null)
            {
                return dataList;
            }
            // Adds each value's ToString in the table's enumeration order and drops the keys, so a
            // table with three entries yields three strings.
            foreach (var item in items)
            {
                dataList.Add(item.Value.ToString());
            }

            return dataList;
        }

        #region Dispose pattern

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool isDisposed;

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Only marks the object as disposed; repeated calls stop here.
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;
        }

        #endregion
    }
}
