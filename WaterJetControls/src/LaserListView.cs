/*
 * Shows a single-selection list of strings read from a Lua table whose path is held in Source.
 * When the control initializes with a non-blank Source, it calls Refresh. Refresh has GetList
 * clear the shared dataList and refill it with the string form of each table value, then binds
 * that collection as ItemsSource. DataList exposes the same collection, so callers see whatever
 * the last GetList call loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;
using Bravevia.Phoenix.UI.Interactions.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;

namespace WaterJetControls
{
    public class LaserListView : ListBox, IDisposable
    {
        /// <summary>
        /// GetList clears and refills this collection in place, so every refresh yields the same
        /// instance unless DataList assigns a different one.
        /// </summary>
        private ObservableCollection<string> dataList = new ObservableCollection<string>();

   

        // Using a DependencyProperty as the backing store for Source.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(string), typeof(LaserListView));
        /// <summary>
        /// 数据节点
        /// </summary>
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public LaserListView()
        { 
   
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Source must already be set when the control initializes, for example from XAML;
            // otherwise the list stays empty until Refresh is called.
            if (!string.IsNullOrWhiteSpace(this.Source))
            { 
                Refresh();
                 
            }
            if (this.IsInitialized)
            {
                this.Focus(); 
            }
            this.SelectionMode = SelectionMode.Single;
        }


        /// <summary>
        ///  数据集
        /// </summary>
        public ObservableCollection<string> DataList
        {
            get { return dataList; }
            set { dataList = value; }
        }

        public void Refresh()
        {
             // GetList hands back the same collection instance each time, so clearing ItemsSource
             // first makes the following assignment a real change for the ListBox.
             this.ItemsSource = null;
             ObservableCollection<string> ocoll = GetList();
             this.ItemsSource = ocoll;
           
        }

        public ObservableCollection<string> GetList()
        {
            dataList.Clear();
            string path = this.Source;
            // A null or empty path, or a path with no table behind it, leaves an empty collection
            // rather than failing.
            if (string.IsNullOrEmpty(path))
                return dataList;
            Dictionary<object, object> itemlist = Lua.GetTableItemsByPath(path);
            if (itemlist == null)
                return dataList;
            // Only the table's values are kept, in the dictionary's enumeration order, and the
            // keys are dropped.
            foreach(var item in itemlist)
            {
                dataList.Add(item.Value.ToString());
            }
            return dataList;
        }

        

        #region IDisposable Support
        private bool isDisposed = false; // 要检测冗余调用

        // 此代码添加,以正确实现可丢弃模式。
        public void Dispose()
        {
       
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only records the disposed flag, and a repeated call returns at once.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;
        }
        #endregion
    }

}
