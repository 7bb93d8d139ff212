/*
 * Backs a WPF page that loads process records from ProcessDataService, shows them in a paged grid
 * with a record count, total and average processing time, and compares today with the most recent
 * earlier day that has records, by count, area and processing hours, in three pads. LoadOrRefresh
 * loads a default ten-day window with no filters, and the query button applies the bar code, name
 * and date filters. Both store the result in dataSource and pass it to RefreshGrid, which rebinds
 * the grid, fills the summaries and pads, pages the rows and reapplies column visibility. The
 * export handler writes out whatever dataSource holds at that moment. The clear button deletes
 * records up to a chosen date and then reloads through LoadOrRefresh. Which grid columns, search
 * rows and pads show is read from configuration keys, with the built-in arrays as defaults.
 */
using ProcessStatistic.DataService;
using ProcessStatistic.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.Localization;

namespace ProcessStatistic
{
    /// <summary>
    /// QueryPage.xaml 的交互逻辑
    /// </summary>
    public partial class QueryPage : UserControl
    {
        /// <summary>
        /// 数据服务层.
        /// </summary>
        private ProcessDataService processDataService;

        /// <summary>
        /// Row heights for the bar code and name search rows: a height of 0 hides a row, and 40
        /// shows it.
        /// </summary>
        private GridLength HideLength = new GridLength(0);
        private GridLength ShowLength = new GridLength(40);

        /// <summary>
        /// 正在加工的记录
        /// </summary>
        public ProcessPara[] dataSource = new ProcessPara[0];

        /// <summary>
        /// 每页显示数目
        /// </summary>
        private const int PAGE_SIZE = 20;

        /// <summary>
        /// 默认查询天数
        /// </summary>
        private const int DEFAULT_DAYS_BEFORE = -10;

        /// <summary>
        /// 显示列分隔符
        /// </summary>
        private readonly string[] VISIBLE_COLUMN_SPLITOR = { ";" };

        /// <summary>
        /// 显示列
        /// </summary>
        private readonly string[] visibleColumns =
        {
            "ID",
            "BarCode",
            "Status",
            "Name",
            "SizeDescribe",
            "Area",
            "StartTimeStr",
            "EndTimeStr",
            "ProcessTimeConsumingStr",
            "Interval",
            "HoleCount",
            "SlotCount"
        };

        /// <summary>
        /// 显示组件
        /// </summary>
        private readonly string[] visiblePads = { "PlatesNum", "PlatesArea", "ProcessTime" };

        /// <summary>
        /// Initializes a new instance of the <see cref="QueryPage" /> class.
        /// </summary>
        public QueryPage()
        {
            // Named controls such as dtStart and grdProcessParas exist only after this call, so
            // nothing that touches them may run before it.
            InitializeComponent();
            processDataService = new ProcessDataService();
        }

        /// <summary>
        /// set true:load data from DB and refresh grid.
        /// </summary>
        /// <value>
        ///   <c>true</c> to load data and refresh grid.
        /// </value>
        public bool LoadOrRefresh
        {
            // Only true does anything; assigning false is ignored.
            set
            {
                if (value)
                {
                    // Resets the filter dates to the last ten days ending now and empties the
                    // clear date, so a new clear needs a fresh date choice.
                    DateTime now = DateTime.Now;
                    dtStart.SelectedDate = now.AddDays(DEFAULT_DAYS_BEFORE);
                    dtEnd.SelectedDate = now;
                    dtClearEnd.SelectedDate = null;
                    // Loads with empty bar code and name, so this path ignores whatever is typed
                    // in the search boxes.
                    LoadOrRefreshDataSource();
                }
            }
        }

        /// <summary>
        /// 数据库容量(MB)
        /// </summary>
        /// <value>
        /// The size of the database.
        /// </value>
        public double DbSize
        {
            get
            {
                return StatisticDbHelper.DbSize;
            }
        }

        /// <summary>
        /// Read together with DbSize by IsDbSizeTooLarge; this page does not use these values
        /// itself.
        /// </summary>
        public double DbLimitSize
        {
            get
            {
                return StatisticDbHelper.DbLimitSize;
            }
        }

        public bool IsDbSizeTooLarge
        {
            get
            {
                return DbSize > DbLimitSize;
            }
        }

        /// <summary>
        /// 查询列表并刷新表格.
        /// </summary>
        private void LoadOrRefreshDataSource()
        {
            // An empty date picker falls back to the same ten-day window that LoadOrRefresh sets.
            var startTime = dtStart.SelectedDate ?? DateTime.Now.AddDays(DEFAULT_DAYS_BEFORE);
            var endTime = dtEnd.SelectedDate ?? DateTime.Now;

            dataSource = processDataService.Load(string.Empty, string.Empty, startTime, endTime);
            RefreshGrid(dataSource);
        }

        /// <summary>
        /// Refreshes the grid.
        /// </summary>
        private void RefreshGrid(ProcessPara[] data)
        {
            //清空
            grdProcessParas.ItemsSource = null;
            // Clearing ItemsSource first makes the grid rebind even when the same array instance
            // is passed again.
            grdProcessParas.ItemsSource = data;

            string total = Localizer.LS("ProcessStatistic.Total", "共");
            string itemCount = Localizer.LS("ProcessStatistic.ItemCount", "条");
            // The count uses the full result set, not just the current page.
            txbSearchTip.Text = string.Format("{0}{1}{2}", total, data.Count(), itemCount);
            if (data.Any())
            {
                // 统计加工总时间以及平均加工时间
                int sumSeconds = (int)data.Sum(c =>c.ProcessTimeConsuming.TotalSeconds);
                string average = Localizer.LS("ProcessStatistic.AverageProcessTimeConsuming", "平均加工时长");
                string sum = Localizer.LS("ProcessStatistic.TotalProcessTimeConsuming", "总计加工时长");
                // The seconds are truncated before summing ends, and this division is integer
                // division; e.g. 100.6, 200.7 and 300.2 seconds add up to 601.5, cast to 601, so
                // the total shows 00:10:01 and the average is 601 / 3 = 200, shown as 00:03:20.
                int avrgSeconds = sumSeconds / data.Length;
                TimeSpan sumSpan = new TimeSpan(0, 0, sumSeconds);
                TimeSpan avrgSpan = new TimeSpan(0, 0, avrgSeconds);

                txbSearchTipTotal.Text = string.Format("{0}：{1}", sum, sumSpan.ToString());
                txbSearchTipAvg.Text = string.Format("{0}：{1}", average, avrgSpan.ToString());

                //获取当天、昨天
                List<ProcessPara> todayList = data.Where(c => c.EndTime.Subtract(DateTime.Now).Days == 0).ToList();

                // TimeSpan.Days truncates toward zero, so "today" means an EndTime less than 24
                // hours before or after now, not the calendar date; e.g. at 10:00 a record that
                // ended at 11:00 the previous day is 23 hours back, Days 0, and counts as today.
                int searchDays = DateTime.Now.Subtract(dtStart.SelectedDate ?? data.Min(c => c.EndTime)).Days;
                List<ProcessPara> yesterdayList = new List<ProcessPara>();
                // Searches back one 24-hour step at a time and keeps the first step with any
                // records, so "yesterday" is the most recent earlier day that has data. For
                // example, with no records 1 day back but some 2 days back, the list holds the
                // 2-day bucket. If no step within searchDays has records, the list stays empty.
                for (int i = 1; i <= searchDays; i++)
                {
                    yesterdayList = data.Where(c => c.EndTime.Subtract(DateTime.Now).Days == -i).ToList();
                    if (yesterdayList.Count > 0)
                    {
                        break;
                    }
                }

                //获取首页统计  
                GetIndexStatisticsCount(todayList, yesterdayList);
                // Each pad method does the same comparison on its own measure and sets its own
                // text blocks and arrows.
                GetIndexStatisticsArea(todayList, yesterdayList);
                GetIndexStatisticsTime(todayList, yesterdayList);
            }
            else
            {
                // Without records the pads keep their previous values; only the time summaries are
                // blanked here.
                txbSearchTipTotal.Text = string.Empty;
                txbSearchTipAvg.Text = string.Empty;
            }

            //处理分页
            this.pager.ShowPages(grdProcessParas, data, PAGE_SIZE);

            // Column visibility is reapplied after each load, while pad visibility is set only
            // when the grid loads.
            SetVisibleColumns();
        }

        /// <summary>
        /// Gets the index statistics count.
        /// </summary>
        /// <param name="todayList">今天</param>
        /// <param name="yesterdayList">昨天</param>
        private void GetIndexStatisticsCount(List<ProcessPara> todayList, List<ProcessPara> yesterdayList)
        {
            // The proportion is the relative change from yesterday. It is 1 (100%) when yesterday
            // is 0 and today is not, and it is forced to 0 when both are equal, including both 0;
            // e.g. today 15 and yesterday 10 give 0.5, shown as "50%".
            double todayCount = Convert.ToDouble(todayList.Count());
            double yesterdayCount = Convert.ToDouble(yesterdayList.Count());
            double proportion = 1;
            if (yesterdayCount != 0)
            {
                proportion = (todayCount - yesterdayCount) / yesterdayCount;
            }
            if (yesterdayCount == todayCount)
            {
                proportion = 0;
            }
            todayProcessCount.Text = todayCount.ToString();
            yesterdayProcessCount.Text = yesterdayCount.ToString();
            proportionCount.Text = proportion.ToString("0%");
            SetIndexStatisticsApp(todayCount, yesterdayCount,proportionCount,countUpArrow,countDownArrow);
        }

        /// <summary>
        /// 首页面积统计
        /// </summary>
        /// <param name="todayList">今天</param>
        /// <param name="yesterdayList">昨天</param>
        private void GetIndexStatisticsArea(List<ProcessPara> todayList, List<ProcessPara> yesterdayList)
        {
            // Areas are rounded to two decimals before they are compared, so differences under
            // 0.005 count as equal and show 0% with no arrow.
            double todayArea = Math.Round(todayList.Sum(c => c.Area), 2);
            double yesterdayArea = Math.Round(yesterdayList.Sum(c => c.Area), 2);
            double proportion = 1;
            if (yesterdayArea != 0)
            {
                proportion = (todayArea - yesterdayArea) / yesterdayArea;
            }
            if (yesterdayArea == todayArea)
            {
                proportion = 0;
            }
            todayProcessArea.Text = todayArea.ToString("0.00");
            yesterdayProcessArea.Text = yesterdayArea.ToString("0.00");
            proportionArea.Text = proportion.ToString("0%");
            SetIndexStatisticsApp(todayArea, yesterdayArea, proportionArea, areaUpArrow, areaDownArrow);
        }

        /// <summary>
        /// 加工时间统计
        /// </summary>
        /// <param name="todayList">今天</param>
        /// <param name="yesterdayList">昨天</param>
        private void GetIndexStatisticsTime(List<ProcessPara> todayList, List<ProcessPara> yesterdayList)
        {
            // Processing time is compared in hours rounded to two decimals, unlike the grid
            // summary, which uses whole seconds.
            double todayTime = Math.Round(todayList.Sum(c => c.ProcessTimeConsuming.TotalHours), 2);
            double yesterdayTime = Math.Round(yesterdayList.Sum(c => c.ProcessTimeConsuming.TotalHours), 2);
            double proportion = 1;
            if (yesterdayTime != 0)
            {
                proportion = (todayTime - yesterdayTime) / yesterdayTime;
            }
            if (yesterdayTime == todayTime)
            {
                proportion = 0;
            }
            todayProcessTime.Text = todayTime.ToString("0.00");
            yesterdayProcessTime.Text = yesterdayTime.ToString("0.00");
            proportionTime.Text = proportion.ToString("0%");
            SetIndexStatisticsApp(todayTime, yesterdayTime, proportionTime, timeUpArrow, timeDownArrow);
        }

        /// <summary>
        /// Sets the index statistics application.
        /// </summary>
        /// <param name="todayValue">today value.</param>
        /// <param name="yesterdayValue">yesterday value.</param>
        /// <param name="p">The p.</param>
        /// <param name="u">The u.</param>
        /// <param name="d">The d.</param>
        private void SetIndexStatisticsApp(double todayValue, double yesterdayValue, 
            TextBlock p, TextBlock u, TextBlock d)
        {
            // p is the percentage text, u the up arrow and d the down arrow. A rise colours p and
            // u red, a fall colours p and d green, and a tie turns p black and hides both arrows.
            if (todayValue > yesterdayValue)
            {
                p.Foreground = System.Windows.Media.Brushes.Red;
                u.Visibility = System.Windows.Visibility.Visible;
                u.Foreground = System.Windows.Media.Brushes.Red;
                d.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }
            if (todayValue < yesterdayValue)
            {
                p.Foreground = System.Windows.Media.Brushes.Green;
                u.Visibility = System.Windows.Visibility.Collapsed;
                d.Visibility = System.Windows.Visibility.Visible;
                d.Foreground = System.Windows.Media.Brushes.Green;
                return;
            }
            p.Foreground = System.Windows.Media.Brushes.Black;
            u.Visibility = System.Windows.Visibility.Collapsed;
            d.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Handles the Click event of the btnQuery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            var barCode = txtBarCode.Text;
            var name = txtName.Text;
            // An empty picker here removes that bound entirely rather than using the ten-day
            // default, and the typed bar code and name are passed as filters.
            var startTime = dtStart.SelectedDate ?? DateTime.MinValue;
            var endTime = dtEnd.SelectedDate ?? DateTime.MaxValue;
            dataSource = processDataService.Load(barCode, name, startTime, endTime);

            RefreshGrid(dataSource);
        }

        /// <summary>
        /// Handles the PreviewKeyDown event of the GroupBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void GroupBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter anywhere inside the search group runs the same query as the button;
            // KeyEventArgs is a RoutedEventArgs, so it can be passed straight through.
            if (e.Key == Key.Return)
            {
                btnQuery_Click(sender, e);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnClear control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // With a date chosen, records up to that date are deleted and the returned count is
            // shown. Without one, only a prompt appears, nothing is deleted and nothing is
            // reloaded.
            txbClearTip.Text = string.Empty;
            if (dtClearEnd.SelectedDate.HasValue)
            {
                int deleted = processDataService.ClearData(dtClearEnd.SelectedDate.Value);
                txbClearTip.Text = string.Format("{0}{1}{2}", Localizer.LS("ProcessStatistic.Clear", "清理"), deleted, Localizer.LS("ProcessStatistic.ItemCount", "条"));
            }
            else
            {
                txbClearTip.Text = Localizer.LS("ProcessStatistic.SelectDate", "请选择日期");
                txbSearchTipAvg.Text = string.Empty;
                txbSearchTipTotal.Text = string.Empty;
            }
            // These lines run before the reload, so the pads show zeros and no arrows only when
            // the reloaded data has no records.
            todayProcessCount.Text = "0";
            // The pad reset below runs in both branches, so even a click without a date zeroes the
            // pads.
            yesterdayProcessCount.Text = "0";
            proportionCount.Text = string.Empty;
            countUpArrow.Visibility = System.Windows.Visibility.Collapsed;
            countDownArrow.Visibility = System.Windows.Visibility.Collapsed;
            todayProcessArea.Text = "0.00";
            yesterdayProcessArea.Text = "0.00";
            proportionArea.Text = string.Empty;
            areaUpArrow.Visibility = System.Windows.Visibility.Collapsed;
            areaDownArrow.Visibility = System.Windows.Visibility.Collapsed;
            todayProcessTime.Text = "0.00";
            yesterdayProcessTime.Text = "0.00";
            proportionTime.Text = string.Empty;
            timeUpArrow.Visibility = System.Windows.Visibility.Collapsed;
            timeDownArrow.Visibility = System.Windows.Visibility.Collapsed;
            // Reloading through LoadOrRefresh also resets the filter dates and empties the clear
            // date, so the date checked here is still the one used for the deletion above.
            if (dtClearEnd.SelectedDate.HasValue)
            {
                LoadOrRefresh = true;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnExport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnExport_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exports the records last loaded into dataSource, not just the rows on the
                // current grid page.
                if (dataSource == null || !dataSource.Any())
                {
                    txbSearchTip.Text = Localizer.LS("ProcessStatistic.NoDataToExport", "没有要导出的数据");
                    return;
                }
                // The file dialog comes from Windows Forms and only offers .xlsx files; cancelling
                // it leaves the status text unchanged.
                System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog
                {
                    Filter = "excel|*.xlsx",
                };
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.processDataService.Export(grdProcessParas, dlg.FileName, dataSource);
                    txbSearchTip.Text = Localizer.LS("ProcessStatistic.ExportSuccess", "导出成功");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 显示列.
        /// </summary>
        private void SetVisibleColumns()
        {
            // The position of a name in the list becomes that column's DisplayIndex; e.g.
            // "BarCode;ID" shows BarCode first and ID second. Columns are matched by
            // SortMemberPath, and unmatched ones are hidden but keep their width slot.
            string[] visibleColumns = GetVisibleColumns();
            foreach (DataGridColumn column in grdProcessParas.Columns)
            {
                int index = Array.IndexOf(visibleColumns, column.SortMemberPath);
                if (index >= 0)
                {
                    column.Visibility = Visibility.Visible;
                    column.DisplayIndex = index;
                }
                else
                {
                    column.Visibility = Visibility.Hidden;
                }
            }

            // The search rows follow the column list, so hiding the BarCode or Name column also
            // hides its search box.
            SetVisibleQueryRows(visibleColumns);
        }

        /// <summary>
        /// 获取显示的列.
        /// </summary>
        /// <returns></returns>
        private string[] GetVisibleColumns()
        {
            // The setting is a semicolon-separated list of column names; empty entries such as a
            // trailing ";" are dropped, and a missing or empty setting falls back to the built-in
            // list.
            string displayColumns = ConfigHelper.GetConfig("DisplayColumns");
            if (!string.IsNullOrEmpty(displayColumns))
            {
                return displayColumns.Split(VISIBLE_COLUMN_SPLITOR, StringSplitOptions.RemoveEmptyEntries);
            }

            return visibleColumns;
        }

        /// <summary>
        /// 显示组件
        /// </summary>
        private void SetVisiblePads()
        {
            // Uses the same separator rules as the column setting, with visiblePads as the
            // default.
            string displayPads = ConfigHelper.GetConfig("DisplayPad");
            string[] visibleColumns;
            if (!string.IsNullOrEmpty(displayPads))
            {
                visibleColumns = displayPads.Split(VISIBLE_COLUMN_SPLITOR, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                visibleColumns = visiblePads;
            }

            // Only GroupBox children are matched by their Name; any other child of padsControl
            // keeps its current visibility.
            foreach (var pad in padsControl.Children)
            {
                if (pad is GroupBox)
                {
                    GroupBox groupBoxPad = (GroupBox)pad;
                    if (Array.IndexOf(visibleColumns, groupBoxPad.Name) >= 0)
                    {
                        groupBoxPad.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        groupBoxPad.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        //查询框
        private void SetVisibleQueryRows(string[] visibleColumns)
        {
            // The name search row is driven by the "Name" column entry even though the control is
            // called barNameRow.
            GridLength barCodeH = visibleColumns.Contains("BarCode") ? ShowLength : HideLength;
            barCodeRow.Height = barCodeH;    

            GridLength nameH = visibleColumns.Contains("Name") ? ShowLength : HideLength;
            barNameRow.Height = nameH;    
        }

        /// <summary>
        /// Applies the configured columns and pads once the grid has loaded, before or without any
        /// data load.
        /// </summary>
        private void GrdProcessParas_OnLoaded(object sender, RoutedEventArgs e)
        {
            SetVisibleColumns();
            SetVisiblePads();
        }
    }
}
