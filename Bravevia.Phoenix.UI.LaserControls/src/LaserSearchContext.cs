/*
 * Holds the search state of a LaserParameterView: which item fields to search, the current search
 * value, and a history of recent values kept in an XML file under the user's roaming application
 * data folder. Setting SearchValue starts a BackgroundWorker that walks the view's items from the
 * current selection, wraps around the end of the list, and selects and scrolls to the first match.
 * Distinct values are moved or inserted at the front of the history, which is capped at MAX_COUNT
 * entries. The history is read once in the constructor and written back only when
 * SaveSearchHistory is called.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Xml.Linq;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// LaserParameterView 查询
    /// </summary>
    public class LaserSearchContext : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so every instance reads and writes history in the same folder.
        /// </summary>
        private static String historyFolderPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), @"NcStudio\Parameter");

        private String historyFilePath = Path.Combine(historyFolderPath, "SearchHistory.xml");

        /// <summary>
        /// Cap on history entries, applied both when loading the file and when adding a value.
        /// </summary>
        private const int MAX_COUNT = 25;

        // 多个查询条件使用 , 分割， 目前包括参数名、参数描述和参数路径的查询。
        private String searchTag = "Desc,Path,Name"; // 查询条件
        private String searchValue = String.Empty;

        /// <summary>
        /// -1 means no history entry is selected; AddSearchHistory moves it to 0 after each insert.
        /// </summary>
        private Int32 selectedIndex = -1;

        // 查询历史
        public ObservableCollection<String> SearchHistoryList { get; set; }

        /// <summary>
        /// History is loaded here, so the list is filled before any binding reads it; Owner must be
        /// a live view because every search reads its items and selection.
        /// </summary>
        public LaserSearchContext(LaserParameterView view)
        {
            Owner = view;
            SearchHistoryList = new ObservableCollection<String>();
            LoadSearchHistory();
        }

        private LaserParameterView Owner { get; set; }

        /// <summary>
        /// 查询的标签（因为可根据多种条件查询）
        /// </summary>
        public String SearchTag
        {
            get { return searchTag; }
            set
            {
                // No change notification is raised; the tags are split again on every SearchObject
                // call, so a new value takes effect on the next search.
                if (searchTag.ToString() == value)
                    return;

                searchTag = value;
            }
        }

        /// <summary>
        /// 查询的值
        /// </summary>
        public String SearchValue
        {
            get { return searchValue; }
            set
            {
                // A null value is ignored entirely: no search, no history change.
                if (value == null)
                    return;

                // The search runs before the equality check, so entering the same value again
                // continues from the current selection to the next match, while history is only
                // updated when the value differs.
                SearchMethod(value);
                if (searchValue == value)
                    return;

                searchValue = value;
                AddSearchHistory(value);
            }
        }

        public Int32 SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex == value)
                    return;

                selectedIndex = value;
                OnPropertyChanged("SelectedIndex"); // 这里很重要，如果不写，SelectedIndex只能查询一次，无法继续查询
            }
        }

        /// <summary>
        /// 加载搜索历史
        /// </summary>
        private void LoadSearchHistory()
        {
            try
            {
                // A missing folder or file simply leaves the history empty.
                if (!Directory.Exists(historyFolderPath))
                    return;

                if (!File.Exists(historyFilePath))
                    return;

                XElement elem = XElement.Load(historyFilePath);
                if (elem.Name != "Items")
                    return;

                foreach (var item in elem.Elements("Item"))
                {
                    // An Item without a SearchValue attribute makes Attribute return null, and the
                    // exception lands in the catch below, which deletes the file.
                    String value = item.Attribute("SearchValue").Value;
                    if (String.IsNullOrWhiteSpace(value))
                        continue;

                    // Duplicates in the file are dropped, keeping the position of the first
                    // occurrence.
                    if (!SearchHistoryList.Contains(value))
                        SearchHistoryList.Add(value);

                    // Once a 26th entry is added it is removed again and loading stops, so at most
                    // MAX_COUNT entries survive.
                    if (SearchHistoryList.Count > MAX_COUNT)
                    {
                        SearchHistoryList.RemoveAt(MAX_COUNT);
                        break;
                    }
                }
            }
            catch
            {
                // 可能存在文件损坏，删除文件
                if (File.Exists(historyFilePath))
                {
                    // Clears attributes such as read-only so that File.Delete can remove the file.
                    File.SetAttributes(historyFilePath, FileAttributes.Normal);
                    File.Delete(historyFilePath);
                }
            }
        }

        /// <summary>
        /// 添加历史搜索
        /// </summary>
        /// <param name="value"></param>
        private void AddSearchHistory(String value)
        {
            if (String.IsNullOrWhiteSpace(value)) // 空值不添加进搜索历史
                return;

            // Resetting to -1 before setting 0 guarantees SelectedIndex changes and raises
            // PropertyChanged even when it was already 0.
            SelectedIndex = -1;
            // Moves an existing value to the front instead of duplicating it; for example, [a,b,c]
            // plus b gives [b,a,c].
            if (SearchHistoryList.Contains(value))
                SearchHistoryList.Remove(value);

            SearchHistoryList.Insert(0, value);

            // 移除多余的条目
            if (SearchHistoryList.Count > MAX_COUNT)
                SearchHistoryList.RemoveAt(MAX_COUNT);

            SelectedIndex = 0;
        }

        /// <summary>
        /// 保存查询历史
        /// </summary>
        public void SaveSearchHistory()
        {
            try
            {
                // An empty list writes nothing, so an existing file on disk is left as it was.
                if (SearchHistoryList.Count == 0)
                    return;

                if (!Directory.Exists(historyFolderPath))
                    Directory.CreateDirectory(historyFolderPath);

                XElement context = new XElement("Items");
                foreach (String item in SearchHistoryList)
                {
                    XElement elem = new XElement("Item",
                                                 new XAttribute("SearchValue", item));
                    context.Add(elem);
                }
                // Overwrites the whole file with the current list, in its front-to-back order.
                context.Save(historyFilePath);
            }
            catch (Exception ex)
            {
                // Save failures are only logged; the in-memory history is unaffected.
                Log.Warning(String.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "LaserSearchContext", ex.Message), null);
            }
        }

        #region SearchMethod

        /// <summary>
        /// 带参数工作代码
        /// </summary>
        public class SearchParameterData
        {
            /// <summary>
            /// Snapshot of the view's state taken on the calling thread and handed to the worker
            /// through RunWorkerAsync.
            /// </summary>
            public ItemCollection PContext;
            public String Level;
            public String DataLevel;
            public Int32 Index;
            public LaserParameterContext Context;
        }

        /// <summary>
        /// Down searches forward from the selected item and Up backward, both wrapping around the
        /// list ends.
        /// </summary>
        public enum SearchDirection
        {
            Down,
            Up,
        }

        #region event

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion // event

        internal void SearchMethod(String value, SearchDirection direction = SearchDirection.Down)
        {
            // Blank input only logs a warning and starts no worker.
            if (String.IsNullOrWhiteSpace(value))
            { // 查询数据不能为空！
                Log.Warning(Localizer.LS("UI.Controls.SearchDataNotNull", "查询数据不能为空！"), null);
                return;
            }

            using (BackgroundWorker worker = new BackgroundWorker())
            {
                worker.DoWork += (o, e) =>
                {
                    SearchParameterData data = e.Argument as SearchParameterData;
                    ItemCollection context = data.PContext;
                    if (context.Count == 0)
                        return;

                    Boolean hasChinese = false;
                    // Matches a single character in the CJK range U+4E00 to U+9FA5; if the value
                    // contains one, SearchObject skips the first-character matching.
                    Regex regex = new Regex("^[\u4E00-\u9FA5]$");
                    foreach (Char item in value)
                    {
                        if (regex.IsMatch(item.ToString()))
                        {
                            hasChinese = true;
                            break;
                        }
                    }

                    LaserParameterContext item1 = null;
                    if (direction == SearchDirection.Down)
                    {
                        Int32 itemCount = context.Count;
                        // Starts at the selected index and tests the next item, wrapping to 0
                        // after the last. With 5 items and index 3 it tests 4, 0, 1, 2, then 3,
                        // the selected item itself, and stops there. With index -1 it tests 0
                        // through 4 and stops at the last item.
                        for (Int32 i = data.Index; i < itemCount; i++)
                        {
                            Int32 j = i + 1;
                            if (j >= itemCount)
                            {
                                i = -1;
                                j = 0;
                            }

                            item1 = context[j] as LaserParameterContext;
                            e.Result = SearchObject(item1, value, hasChinese);
                            if (e.Result != null || item1 == data.Context || (data.Index < 0 && j == itemCount - 1))
                                return;
                        }
                    }
                    else if (direction == SearchDirection.Up)
                    {
                        Int32 itemCount = context.Count;
                        // Mirror of the downward walk. With 5 items and index 2 it tests 1, 0,
                        // then wraps via i = 5 to test 4, 3 and finally 2, the selected item, and
                        // stops.
                        for (Int32 i = data.Index; i > -1; i--)
                        {
                            Int32 j = i - 1;
                            if (j < 0)
                            {
                                i = itemCount;
                                j = itemCount - 1;
                            }

                            item1 = context[j] as LaserParameterContext;
                            e.Result = SearchObject(item1, value, hasChinese);
                            if (e.Result != null || item1 == data.Context)
                                return;
                        }
                    }
                };
                worker.RunWorkerCompleted += (o, e) =>
                {
                    // A null result logs that nothing was found and returns focus to the view; the
                    // selection is left unchanged.
                    if (e.Result == null)
                    { // 未找到查询的参数！
                        Log.Warning(Localizer.LS("UI.Controls.UnfindSearchingParameter", "未找到查询的参数！"), null);
                        Owner.Focus();
                        return;
                    }

                    // Selecting the match moves Owner.SelectedIndex, which is the starting point
                    // of the next search.
                    Owner.SelectedItem = e.Result;
                    Owner.ScrollIntoView(Owner.SelectedItem);
                };

                // All view state is read here, before the worker starts, so the worker does not
                // query the view's selection itself.
                SearchParameterData data = new SearchParameterData();
                data.PContext = Owner.Items;
                data.Level = Owner.LevelFilter;
                data.DataLevel = Owner.DataFilter;
                data.Index = Owner.SelectedIndex;
                data.Context = Owner.SelectedItem as LaserParameterContext;
                worker.RunWorkerAsync(data);
            }
        }

        private LaserParameterContext SearchObject(LaserParameterContext item, String value, Boolean hasChinese)
        {
            // Tags are tried in their listed order and the first field that matches returns the
            // item; unknown tags leave context empty and are skipped.
            foreach (String tag in SearchTag.Split(',').ToList())
            {
                String context = String.Empty;
                if (tag == "Name")
                    context = item.Name;
                else if (tag == "Desc")
                    context = item.Desc;
                else if (tag == "Path")
                    context = item.Path;
                if (String.IsNullOrWhiteSpace(context))
                    continue;

                // Case-insensitive substring match; for example, "pow" matches a Name
                // "LaserPower".
                if (context.ToUpper().Contains(value.ToUpper()))
                    return item;

                // Path is only substring-matched; Name and Desc can also match through
                // FirstCharMatch when the value has no CJK characters.
                if (tag == "Name" || tag == "Desc")
                {
                    if (!hasChinese && FirstCharMatch(value, context))
                        return item;
                }
            }
            return null;
        }

        private Boolean FirstCharMatch(String value, String checkstring)
        {
            // Only the value is upper-cased, so the match depends on the case of the string that
            // GetFirstCharString returns.
            String chineseFirstChar = LaserChineseForPY.GetFirstCharString(checkstring);
            if (chineseFirstChar.Contains(value.ToUpper()))
                return true;

            return false;
        }
        #endregion // SearchMethod
    }
}
