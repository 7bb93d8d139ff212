/*
 * A search box for a LaserParameterView that also keeps a search history, most recent first. Each
 * search, whether by button or by the Enter key, writes the text into the view's SearchString,
 * turns on IsSearchFilter and moves the text to the top of the history. The constructor loads the
 * history from an XML file under the roaming application data folder, and the history is written
 * back when the control unloads. OwnerParameterView must be set before Loaded, which subscribes to
 * the view's GotFocus so that focus can return to the search box after an Enter search.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using System.Xml.Linq;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// LaserSearchControl.xaml 的交互逻辑
    /// </summary>
    public partial class LaserSearchControl : UserControl
    {
        private static string historyFolderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NcStudio\\Parameter");
        private string historyFilePath = Path.Combine(historyFolderPath, "SearchHistoryEx.xml");
        /// <summary>
        /// The upper bound on history entries, applied both when loading and when adding.
        /// </summary>
        private const int MAX_COUNT = 25;

        public LaserSearchControl()
        {
            InitializeComponent();
            SearchHistoryList = new ObservableCollection<string>();
            LoadSearchHistory();
            cboSearch.ItemsSource = SearchHistoryList;
            this.Loaded += new RoutedEventHandler(SearchParameterWindow_Loaded);
            this.Unloaded += new RoutedEventHandler(SearchParameterWindow_Unloaded);
        }

        private void SearchParameterWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Because of this flag, CboSearch_PreviewKeyUp swallows the first key-up after
            // loading, whatever the key.
            isHandle = true;
            OwnerParameterView.GotFocus += new RoutedEventHandler(OnViewFocused);
        }

        private void SearchParameterWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            SaveSearchHistory();
        }

        #region DependencyProperty

        public static readonly DependencyProperty OwnerParameterViewProperty = DependencyProperty.Register("OwnerParameterView", typeof(LaserParameterView), typeof(LaserSearchControl), new UIPropertyMetadata(null));

        public LaserParameterView OwnerParameterView
        {
            get { return (LaserParameterView)GetValue(OwnerParameterViewProperty); }
            set { SetValue(OwnerParameterViewProperty, value); }
        }
        #endregion

        #region 事件方法

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerParameterView == null)
                return;

            string searchValue = cboSearch.Text;
            OwnerParameterView.SearchString = searchValue;
            OwnerParameterView.IsSearchFilter = true;
            AddSearchHistory(searchValue);
        }

        #endregion



        #region 回车快捷键

        private bool isHandle;
        private void CboSearch_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (isHandle)
            {
                isHandle = false;
                return;
            }

            if (e.Key != Key.Enter) return;

            e.Handled = true;

            if (OwnerParameterView == null) return;
            // Tells OnViewFocused to send focus back to the combo box the next time the view, or
            // any element inside it, gets focus.
            isAfterSearchByEnter = true;
            string searchValue = cboSearch.Text;
            OwnerParameterView.SearchString = searchValue;
            OwnerParameterView.IsSearchFilter = true;
            AddSearchHistory(searchValue);
        }

        private bool isAfterSearchByEnter = false;
        private void OnViewFocused(object sender, RoutedEventArgs args)
        {
            if (isAfterSearchByEnter)
            {
                isAfterSearchByEnter = false;
                cboSearch.Focus();
            }
        }

        private void cboSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Clearing SelectedValue when the text is blank keeps an earlier history pick from
            // staying selected after the text is erased.
            if (string.IsNullOrWhiteSpace(cboSearch.Text))
            {
                cboSearch.SelectedValue = null;
            }
        }
        #endregion

        #region 搜索历史
        public ObservableCollection<string> SearchHistoryList { get; set; }

        /// <summary>
        /// 加载搜索历史
        /// </summary>
        private void LoadSearchHistory()
        {
            try
            {
                if (!Directory.Exists(historyFolderPath))
                    return;

                if (!File.Exists(historyFilePath))
                    return;

                // The expected layout is an Items root whose Item children each hold the text in a
                // SearchValue attribute. Any other root name loads nothing.
                XElement xmlRoot = XElement.Load(historyFilePath);

                if (xmlRoot.Name == "Items")
                {
                    foreach (XElement xmlItem in xmlRoot.Elements("Item"))
                    {
                        string searchValue = xmlItem.Attribute("SearchValue").Value;
                        if (!string.IsNullOrWhiteSpace(searchValue))
                        {
                            // Blank values and duplicates are skipped. The match is
                            // case-sensitive, so "Abc" and "abc" are both kept.
                            if (!this.SearchHistoryList.Contains(searchValue))
                                this.SearchHistoryList.Add(searchValue);

                            // When a 26th entry is added, it is removed again and reading stops,
                            // which leaves MAX_COUNT entries.
                            if (this.SearchHistoryList.Count > MAX_COUNT)
                            {
                                this.SearchHistoryList.RemoveAt(MAX_COUNT);
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any load failure, such as malformed XML or an Item without SearchValue, deletes
                // the file after resetting attributes such as read-only that could block the
                // delete. Entries read before the failure stay in the list.
                if (File.Exists(historyFilePath))
                {
                    File.SetAttributes(historyFilePath, FileAttributes.Normal);
                    File.Delete(historyFilePath);
                }
            }
        }

        /// <summary>
        /// 添加搜索记录
        /// </summary>
        /// <param name="value"></param>
        private void AddSearchHistory(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return;

            // An existing value is moved to the front rather than duplicated. For example, with 25
            // entries a new value makes 26 and the oldest, at index 25, is dropped; a repeated
            // value keeps the count at 25.
            if (SearchHistoryList.Contains(value))
                SearchHistoryList.Remove(value);

            SearchHistoryList.Insert(0, value);

            if (SearchHistoryList.Count > MAX_COUNT)
                SearchHistoryList.RemoveAt(MAX_COUNT);

            // Selects the entry just inserted, so the combo box shows it as the current item.
            cboSearch.SelectedIndex = 0;
        }
        /// <summary>
        /// 保存搜索记录
        /// </summary>
        public void SaveSearchHistory()
        {
            try
            {
                // An empty history writes nothing, so any earlier file stays on disk unchanged.
                if (SearchHistoryList.Count == 0)
                    return;

                if (!Directory.Exists(historyFolderPath))
                    Directory.CreateDirectory(historyFolderPath);

                XElement xmlRoot = new XElement("Items");
                foreach (string value in SearchHistoryList)
                {
                    XElement xmlItem = new XElement("Item",
                        new XAttribute("SearchValue", value));
                    xmlRoot.Add(xmlItem);
                }
                // Entries are written in list order, most recent first, which is the order
                // LoadSearchHistory rebuilds.
                xmlRoot.Save(historyFilePath);
            }
            catch (Exception exp)
            {
                LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "LaserSearchContext", exp.Message));
            }
        }

        #endregion

    }
}
