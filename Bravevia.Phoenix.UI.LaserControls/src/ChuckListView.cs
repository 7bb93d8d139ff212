/*
 * Fills a single-selection ListBox with names read from a Lua table found by the Source path. The
 * list can be narrowed to entries whose tube type, material and thickness match the table at the
 * FindSource path. Refresh drives the flow: it detaches ItemsSource, lets GetList rebuild the one
 * shared dataList in place, reattaches it and selects the last entry. CurTechnicName reads the
 * selected name back out of that same collection, so it matches what is shown when the list was
 * filled by Refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using System.Windows;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// 材料列表
    /// </summary>
    public class ChuckListView : ListBox, IDisposable
    {
        /// <summary>
        /// 过滤材料
        /// </summary>
        public static readonly DependencyProperty FindSourceProperty =
            DependencyProperty.Register("FindSource", typeof(string), typeof(ChuckListView), new PropertyMetadata(null));
        /// <summary>
        /// 过滤材料
        /// </summary>
        public string FindSource
        {
            get { return (string)GetValue(FindSourceProperty); }
            set { SetValue(FindSourceProperty, value); }
        }

        /// <summary>
        /// 数据源属性
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(string), typeof(ChuckListView), new PropertyMetadata(null));

        /// <summary>
        /// Every GetList call clears and refills this same instance, so any caller holding an
        /// earlier result sees the new contents.
        /// </summary>
        private ObservableCollection<string> dataList = new ObservableCollection<string>();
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
        /// 是否需要全部显示
        /// </summary>
        private bool showAll = true;
        public bool ShowAll
        {
            get { return showAll; }
            set
            {
                // Setting ShowAll rebuilds the list at once, even when the value does not change,
                // and reselects the last item.
                showAll = value;
                Refresh();
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Source is only read here during initialisation; later changes to Source do not
            // reload the list until Refresh is called.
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
            if (list.Count > 0)
            {
                // Picks the last name, e.g. index 2 for a list of three; an empty list leaves the
                // selection untouched.
                this.SelectedIndex = list.Count - 1;
            }
        }

        public string CurTechnicName
        {
            get
            {
                // Returns an empty string when the list is empty or nothing is selected, so no
                // out-of-range index reaches the collection.
                if (dataList.Count <= 0 || this.SelectedIndex < 0)
                {
                    return string.Empty;
                }
                return dataList[this.SelectedIndex];
            }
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

            Dictionary<object, object> dicResult = new Dictionary<object, object>();
            // Orders entries by integer key: for each i from 0 to Count-1, every entry whose key
            // converts to i is copied. Keys 0, 1 and 2 in a three-entry table come out in that
            // order, a key of Count or above is left out, and a key that cannot convert to an
            // integer throws.
            for (int i = 0; i < items.Count; i++)
            {
                foreach (var item in items)
                {
                    if (i == Convert.ToInt32(item.Key))
                    {
                        dicResult.Add(item.Key, item.Value);
                    }
                }
            }

            if (ShowAll)
            {
                foreach (var item in dicResult)
                {
                    object o;
                    // Entries without a Name field are skipped rather than added as blanks.
                    if (Lua.GetTableItems(item.Value).TryGetValue("Name", out o))
                    {
                        dataList.Add(o.ToString());
                    }
                }
            }
            else
            {
                string findSource = this.FindSource;
                var itemsFind = Lua.GetTableItemsByPath(findSource);
                if (itemsFind == null)
                {
                    return dataList;
                }

                object tubeType = null;
                // A missing field stays null, and object.Equals treats two nulls as equal, so an
                // entry lacking a field matches a filter that also lacks it.
                itemsFind.TryGetValue("TubeType", out tubeType);
                object tubeMaterial = null;
                itemsFind.TryGetValue("TubeMaterial", out tubeMaterial);
                object tubeThickness = null;
                itemsFind.TryGetValue("TubeThickness", out tubeThickness);

                foreach (var item in dicResult)
                {
                    var theItemDic = Lua.GetTableItems(item.Value);
                    object tempTubeType = null;
                    theItemDic.TryGetValue("TubeType", out tempTubeType);
                    object tempTubeMaterial = null;
                    theItemDic.TryGetValue("TubeMaterial", out tempTubeMaterial);
                    object tempTubeThickness = null;
                    theItemDic.TryGetValue("TubeThickness", out tempTubeThickness);


                    object temp = null;
                    // An entry is listed only when all three tube fields equal the filter's values
                    // and it also has a Name.
                    if (object.Equals(tempTubeType, tubeType) && object.Equals(tempTubeMaterial, tubeMaterial) && object.Equals(tempTubeThickness, tubeThickness)
                        && theItemDic.TryGetValue("Name", out temp))
                    {
                        dataList.Add(temp.ToString());
                    }
                }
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
            // Only records the disposed state; a second call returns here without doing anything
            // more.
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;
        }

        #endregion
    }
}
