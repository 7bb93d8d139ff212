/*
 * Splits an object array into fixed-size pages and shows one page at a time in a DataGrid supplied
 * by the caller, with first, previous, next, last, numbered-page and jump-to-page controls.
 * ShowPages stores the grid and data, resets to page 1, computes the page count and renders. Each
 * navigation handler changes pIndex and then calls SetData. SetData fills the grid with the
 * current slice, and DisplayPagingInfo then refreshes button states and the totals text and
 * rebuilds the numbered buttons. Mouse handlers are attached on Loaded and removed on Unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Text.RegularExpressions;
using Bravevia.Phoenix.Localization;

namespace ProcessStatistic
{
    public partial class Pager : UserControl
    {
        /// <summary>
        /// This is the count of numbered buttons after the first one in the window, so up to seven
        /// page numbers show at once.
        /// </summary>
        private const int PAGE_BUTTON_COUNT = 6;
        /// <summary>
        /// Fallback page size used when a caller passes zero or a negative size.
        /// </summary>
        private const int PAGE_SIZE = 20;

        /// <summary>
        /// Set by ShowPages, which must run before any handler calls SetData.
        /// </summary>
        private DataGrid grdList;
        /// <summary>
        /// Total item count for the summary text, refreshed by SetMaxPageCount.
        /// </summary>
        private int allNum;
        private static Regex regNumber = new Regex("^[0-9]+$");

        public Pager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ShowPages replaces this data and also pageSize, pIndex (the 1-based current page) and
        /// maxPageCount.
        /// </summary>
        private object[] dataSource = new object[0];
        private int pageSize = 10;
        private int pIndex = 1;
        private int maxPageCount = 1;

        public void ShowPages(DataGrid grd, object[] dataSource, int size)
        {
            size = GetFixedPageSize(size);

            // A null array is ignored, which leaves the previous grid, data and page as they were.
            if (dataSource != null)
            {
                this.grdList = grd;
                this.pageSize = size;
                this.pIndex = 1;

                this.dataSource = dataSource;
                // The page count and total must be set before SetData, because its paging display
                // reads them.
                SetMaxPageCount();
                SetData();
                SetJumpPageStatus();
            }
        }

        private int GetFixedPageSize(int size)
        {
            return size >= 1 ? size : PAGE_SIZE;
        }

        private void SetJumpPageStatus()
        {
            // Enables the jump box and the Go button once there is more than one page.
            if (maxPageCount > 1)
            {
                pageGo.IsReadOnly = false;
                btnGo.IsEnabled = true;
            }
        }


        private void SetData()
        {
            // Computes a zero-based slice from start up to stop, with stop capped at the array
            // length. For example, 45 items at size 20 on page 3 give start 40 and stop 60, capped
            // to 45, so items 40 to 44 are shown.
            int startIndex = pageSize * (pIndex - 1);
            // Keeps the start from going negative if pIndex is below 1.
            startIndex = startIndex > 0 ? startIndex : 0;

            int stopIndex = pageSize * (pIndex);

            int pcount = dataSource.Length >= stopIndex ? stopIndex : dataSource.Length;

            var dList = new System.Collections.Generic.List<object>();
            for (int i = startIndex; i < pcount; i++)
            {
                dList.Add(dataSource[i]);
            }
            // A new list is built each time, so the grid always receives a fresh ItemsSource.
            grdList.ItemsSource = dList;
            DisplayPagingInfo();
        }

        private void DisplayPagingInfo()
        {
            // First and previous are enabled only after page 1, and next and last only before the
            // final page; with zero pages all four are disabled.
            btnFirst.IsEnabled = btnPrev.IsEnabled = (pIndex > 1);
            btnLast.IsEnabled = btnNext.IsEnabled = (pIndex < maxPageCount);
            tbkRecords.Text = $"{Localizer.LS("ProcessStatistic.Total", "共")}{allNum}{Localizer.LS("ProcessStatistic.ItemCount", "条")}，{maxPageCount}{Localizer.LS("ProcessStatistic.PageCount", "页")}";

            SetPageButtons();
        }

        private void SetPageButtons()
        {
            // Old buttons and columns are cleared first, so each page change rebuilds the row from
            // scratch.
            grid.Children.Clear();
            grid.ColumnDefinitions.Clear();
            // The window starts two pages before the current one, clamped to 1, and ends six pages
            // later, clamped to the page count. For example, page 5 of 20 shows 3 to 9, page 1 of
            // 4 shows 1 to 4, and zero pages shows no buttons.
            int startPage = pIndex - 2;

            if (startPage <= 0)
            {
                startPage = 1;
            }
            int endPage = startPage + PAGE_BUTTON_COUNT;

            if (endPage > maxPageCount)
            {
                endPage = maxPageCount;
            }

            for (int i = startPage; i <= endPage; i++)
            {
                AddPageButtonColumn(i);
            }
        }

        private void AddPageButtonColumn(int currentPage)
        {
            //创建新列
            ColumnDefinition cd = new ColumnDefinition();
            grid.ColumnDefinitions.Add(cd);

            TextBlock tbl = new TextBlock
            {
                Text = currentPage.ToString(),
                Style = this.FindResource("PageTextBlock3") as Style
            };
            tbl.MouseLeftButtonUp += tbl_MouseLeftButtonUp;
            tbl.MouseLeftButtonDown += tbl_MouseLeftButtonDown;
            // The button for the current page is disabled, so it cannot be picked again.
            tbl.IsEnabled = !(currentPage == pIndex);
            // Each number goes into the column just added, so the numbers run left to right.
            Grid.SetColumn(tbl, grid.ColumnDefinitions.Count - 1);
            Grid.SetRow(tbl, 0);
            grid.Children.Add(tbl);
        }

        private void btnFirst_Click(object sender, System.EventArgs e)
        {
            pIndex = 1;
            SetData();
        }

        private void btnFirst_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the press as handled stops it from bubbling to ancestor elements; navigation
            // runs on button-up.
            e.Handled = true;
        }

        private void btnPrev_Click(object sender, System.EventArgs e)
        {
            if (pIndex > 1)
            {
                pIndex--;
                SetData();
            }
        }

        private void btnPrev_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            if (pIndex < maxPageCount)
            {
                pIndex++;
                SetData();
            }
        }

        private void btnNext_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void btnLast_Click(object sender, System.EventArgs e)
        {
            // With zero pages this sets pIndex to 0, and SetData then yields an empty slice.
            pIndex = maxPageCount;
            SetData();
        }

        private void btnLast_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private void SetMaxPageCount()
        {
            // Re-applies the fallback so the division below never divides by zero.
            pageSize = GetFixedPageSize(pageSize);

            int maxpages = dataSource.Length / pageSize;
            int pp = maxpages * pageSize;

            // A partial last page adds one more page. For example, 45 items at size 20 give 45/20
            // = 2 and pp = 40, so 3 pages; 40 items give exactly 2, and an empty array gives 0.
            if (dataSource.Length != pp)
            {
                maxpages = dataSource.Length < pp ? maxpages - 1 : maxpages + 1;
            }

            this.maxPageCount = maxpages;
            this.allNum = this.dataSource.Length;
        }

        private void btnGo_Click(object sender, RoutedEventArgs e)
        {
            // Only plain digit strings pass, so signs, spaces and empty input are ignored.
            if (IsNumber(pageGo.Text))
            {
                // Digit strings too long for an int fail TryParse and become int.MaxValue, which
                // the check below brings down to the last page.
                int cpage = int.TryParse(pageGo.Text, out int parsed) ? parsed : int.MaxValue;
                this.pIndex = cpage;
                // Out-of-range input is clamped to the last page, and 0 becomes page 1.
                if (cpage > maxPageCount)
                {
                    pIndex = maxPageCount;
                }
                else if (pIndex < 1)
                {
                    pIndex = 1;
                }
                SetData();
            }
            // The box is cleared whether or not the input was used.
            pageGo.Text = string.Empty;
        }

        private void tbl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var tb = sender as TextBlock;

            if (tb != null)
            {
                // The text comes from AddPageButtonColumn, which writes a page number, so it
                // parses; the clamp keeps it within range.
                pIndex = int.Parse(tb.Text);
                if (pIndex > maxPageCount)
                {
                    pIndex = maxPageCount;
                }
                else if (pIndex < 1)
                {
                    pIndex = 1;
                }
                SetData();
            }
        }

        private void tbl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        private bool IsNumber(string valString)
        {
            return regNumber.IsMatch(valString);
        }

        private void Pager_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Arrow navigation runs on mouse-up of these controls and Go runs on its Click event.
            // Pager_Unloaded undoes each subscription, so each load is paired with a removal.
            btnFirst.MouseLeftButtonUp += btnFirst_Click;
            btnFirst.MouseLeftButtonDown += btnFirst_MouseLeftButtonDown;

            btnPrev.MouseLeftButtonUp += btnPrev_Click;
            btnPrev.MouseLeftButtonDown += btnPrev_MouseLeftButtonDown;

            btnNext.MouseLeftButtonUp += btnNext_Click;
            btnNext.MouseLeftButtonDown += btnNext_MouseLeftButtonDown;

            btnLast.MouseLeftButtonUp += btnLast_Click;
            btnLast.MouseLeftButtonDown += btnLast_MouseLeftButtonDown;

            btnGo.Click += btnGo_Click;
        }

        private void Pager_Unloaded(object sender, RoutedEventArgs e)
        {
            // This must mirror Pager_OnLoaded exactly; keep the two lists in step when controls
            // are added.
            btnFirst.MouseLeftButtonUp -= btnFirst_Click;
            btnFirst.MouseLeftButtonDown -= btnFirst_MouseLeftButtonDown;

            btnPrev.MouseLeftButtonUp -= btnPrev_Click;
            btnPrev.MouseLeftButtonDown -= btnPrev_MouseLeftButtonDown;

            btnNext.MouseLeftButtonUp -= btnNext_Click;
            btnNext.MouseLeftButtonDown -= btnNext_MouseLeftButtonDown;

            btnLast.MouseLeftButtonUp -= btnLast_Click;
            btnLast.MouseLeftButtonDown -= btnLast_MouseLeftButtonDown;

            btnGo.Click -= btnGo_Click;
        }
    }
}
