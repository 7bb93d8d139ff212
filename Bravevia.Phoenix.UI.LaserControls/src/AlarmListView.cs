/*
 * Keeps a newest-first list of active Error and Warning alarms fed by the log service, and shows
 * it through a filtered collection view. At initialization it loads recent non-history log
 * entries, subscribes to the log callback and to the application's major timer, binds ItemsSource
 * to the view and runs the solution script. Live log items are posted to the dispatcher; UpdateLog
 * then inserts or removes items under queueLocker, and Refresh re-applies the filter. Each
 * throttled timer tick flips error events in and out of hiddenEvts, which makes them blink. A
 * double-click opens a helper dialog whose text comes from the script tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// Shows active Error and Warning alarms, newest first, and toggles error events in and out of
    /// view on each refresh so they blink.
    /// </summary>
    public class AlarmListView : ListView
    {
        /// <summary>
        /// Backing list for the view. Being a plain List it raises no change notifications, so
        /// inserts and removals appear on screen only after Refresh.
        /// </summary>
        private List<LogElement> statusItems = new List<LogElement>();
        private ICollectionView view;
        /// <summary>
        /// Counts timer ticks since the last blink pass and is reset to zero whenever a pass runs.
        /// </summary>
        private int tickCount = 0;

        /// <summary>
        /// Flag values an entry must carry to be inserted; OnInitialized fills it with Error and
        /// Warning.
        /// </summary>
        private List<string> listTypeFilter = new List<string>();
        /// <summary>
        /// Guards statusItems and hiddenEvts between the timer pass and UpdateLog.
        /// </summary>
        private object queueLocker = new object();                          // 锁操作状态
        /// <summary>
        /// Error events the view filter hides on this pass. Kept per item, since events have an
        /// empty StateId; each refresh pass toggles every event in or out of this set.
        /// </summary>
        private HashSet<LogElement> hiddenEvts = new HashSet<LogElement>();  // 用于闪烁显示报警事件
        private Queue<LogItem> logCache = new Queue<LogItem>();

        /// <summary>
        /// Read once in OnInitialized, where the script at this path is run; setting it later does
        /// not run the script again.
        /// </summary>
        public static readonly DependencyProperty SolutionFilePathProperty = DependencyProperty.Register(
            "SolutionFilePath", typeof(string), typeof(AlarmListView), new UIPropertyMetadata(null));
        public static readonly DependencyProperty AlarmHelperWindowStyleProperty = DependencyProperty.Register(
            "AlarmHelperWindowStyle", typeof(Style), typeof(AlarmListView), new UIPropertyMetadata(null));
        public static readonly DependencyProperty NoNumberAlarmHelperWindowStyleProperty = DependencyProperty.Register(
            "NoNumberAlarmHelperWindowStyle", typeof(Style), typeof(AlarmListView), new UIPropertyMetadata(null));
        public static readonly DependencyProperty HasAlarmProperty = DependencyProperty.Register(
            "HasAlarm", typeof(bool), typeof(AlarmListView), new UIPropertyMetadata(false));
        /// <summary>
        /// The default of 0 makes every tick of the major timer run a blink pass.
        /// </summary>
        public static readonly DependencyProperty UpdateTimeIntervalProperty = DependencyProperty.Register(
            "UpdateTimeInterval", typeof(int), typeof(AlarmListView), new UIPropertyMetadata(0));

        // 报警求助文件相关属性
        /// <summary>
        /// 报警求助文件solution文件路径（相对于报警求助文件夹）
        /// </summary>
        public string SolutionFilePath
        {
            set { SetValue(SolutionFilePathProperty, value); }
            get { return (string)GetValue(SolutionFilePathProperty); }
        }

        /// <summary>
        /// 带报警编号的报警求助界面样式
        /// </summary>
        public Style AlarmHelperWindowStyle
        {
            set { SetValue(AlarmHelperWindowStyleProperty, value); }
            get { return (Style)GetValue(AlarmHelperWindowStyleProperty); }
        }

        /// <summary>
        /// 不带报警编号的报警求助界面样式
        /// </summary>
        public Style NoNumberAlarmHelperWindowStyle
        {
            set { SetValue(NoNumberAlarmHelperWindowStyleProperty, value); }
            get { return (Style)GetValue(NoNumberAlarmHelperWindowStyleProperty); }
        }

        // 设置是否显示报警列表
        /// <summary>
        /// 是否存在报警
        /// </summary>
        public bool HasAlarm
        {
            set { SetValue(HasAlarmProperty, value); }
            get { return (bool)GetValue(HasAlarmProperty); }
        }

        // 设置更新频率
        /// <summary>
        /// 更新频率 单位ms
        /// </summary>
        public int UpdateTimeInterval
        {
            set { SetValue(UpdateTimeIntervalProperty, value); }
            get { return (int)GetValue(UpdateTimeIntervalProperty); }
        }

        /// <summary>
        /// Raised synchronously, inside the lock, once per inserted alarm, including those loaded
        /// from the log at initialization.
        /// </summary>
        public event EventHandler AddNewAlarmEvent;

        /// <summary>
        /// Wraps statusItems in its default collection view, with a filter that hides any element
        /// currently in hiddenEvts, then binds ItemsSource to that view; Refresh depends on view
        /// being set here.
        /// </summary>
        private void DoBinding()
        {
            view = CollectionViewSource.GetDefaultView(statusItems);
            view.Filter = o => !hiddenEvts.Contains(o as LogElement);
            Binding dataBinging = new Binding();
            dataBinging.Source = view;
            BindingOperations.SetBinding(this, ItemsControl.ItemsSourceProperty, dataBinging);
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);

            // Counts statusItems rather than visible rows, so an event hidden mid-blink still
            // keeps HasAlarm true; this runs when Refresh resets the view, which is how changes to
            // the plain list reach the items.
            HasAlarm = statusItems.Count == 0 ? false : true;   // 报警列表是否有报警列表。
        }

        protected override void OnInitialized(EventArgs e)
        {
            System.Diagnostics.Trace.WriteLine("[UI] AlarmListView init begin ...");
            base.OnInitialized(e);

            // 获取是否处于设计模式
            bool mode = DesignerProperties.GetIsInDesignMode(this);
            if (mode)
                return;

            // 更新监听
            try
            {
                // Removing before adding keeps a single subscription if initialization runs again;
                // an exception here leaves the list without timer passes.
                Runtime.Instance.Application.MajorTimer.Tick -= new EventHandler(DispatcherTimer_Tick);
                Runtime.Instance.Application.MajorTimer.Tick += new EventHandler(DispatcherTimer_Tick);
            }
            catch { }

            // 监听HE，HW事件
            listTypeFilter.Add("Error");
            listTypeFilter.Add("Warning");

            // Same remove-then-add guard for the log callback, so each log item is handled once.
            Log.LogItemCallBack -= CaseLog;
            Log.LogItemCallBack += CaseLog;

            // Loads existing entries into statusItems before the view exists; UpdateLog does not
            // touch the view, so no Refresh is needed here.
            IniteLogCollection();
            DoBinding();

            System.Diagnostics.Trace.WriteLine("[UI] AlarmListView init end");

            // Runs the script so that ShowSolution can later read the AlarmHelper tables it
            // defines.
            Lua.DoFile(SolutionFilePath);
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            if (ItemContainerGenerator == null)
                return;

            // Looks up the row of the selected item; a double-click that does not land on that
            // row, for instance on empty space, opens nothing.
            UIElement uIElement = this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as UIElement;
            if (uIElement != null && uIElement.IsMouseOver) // 避免单击item中的字段弹出 报警助手 问题
                ShowSolution();

            this.Focus();
        }

        /// <summary>
        /// ShowSolution
        /// 报警助手弹出
        /// </summary>
        private void ShowSolution()
        {
            Window ownerWindow = Window.GetWindow(this);
            if (null == ownerWindow)
                return;

            object solutionItem = this.SelectedItem;
            if (null == solutionItem)
                return;

            LogElement logElement = solutionItem as LogElement;
            // Example: StateId "E101_Laser" gives id "E101", so the helper table path below
            // becomes AlarmHelper.E101.
            string id = GetID(logElement.StateId);

            if (id.Length > 0)
            {
                CAlarmHelperDialog alarmHelperWindow = new CAlarmHelperDialog();
                alarmHelperWindow.Style = AlarmHelperWindowStyle;
                alarmHelperWindow.Owner = ownerWindow;
                alarmHelperWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                alarmHelperWindow.GenerationTime.Text = logElement.CreateTime;
                alarmHelperWindow.decription.Text = logElement.Text;

                string alarmHelperPath = "AlarmHelper" + "." + id;
                Dictionary<object, object> AlarmHelperValues = Lua.GetTableItemsByPath(alarmHelperPath);
                // Without a table for this id, no dialog is shown at all, not even the numberless
                // one.
                if (null == AlarmHelperValues)
                    return;

                object iReason = new object();
                string strReasonID = "Reason";
                // A missing Reason or Solution key sets the out value to null, so that text box
                // gets null text.
                bool bResultReason = AlarmHelperValues.TryGetValue(strReasonID, out iReason);
                alarmHelperWindow.Reason.Text = (string)iReason;

                string strSolutionID = "Solution";
                object iSolution = new object();
                AlarmHelperValues.TryGetValue(strSolutionID, out iSolution);
                alarmHelperWindow.Solution.Text = (string)iSolution;

                alarmHelperWindow.Show();
            }
            else
            {
                // Chosen when GetID returns an empty string, that is, when StateId is empty or
                // starts with an underscore.
                CNoNumberAlarmHelperDialog noNumberAlarmHelperWindow = new CNoNumberAlarmHelperDialog();
                noNumberAlarmHelperWindow.Style = NoNumberAlarmHelperWindowStyle;
                noNumberAlarmHelperWindow.Owner = ownerWindow;
                noNumberAlarmHelperWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                noNumberAlarmHelperWindow.GenerationTime.Text = logElement.CreateTime;
                noNumberAlarmHelperWindow.decription.Text = logElement.Text;

                noNumberAlarmHelperWindow.Show();
            }
        }

        /// <summary>
        /// DispatcherTimer_Tick
        /// 处理报警事件 更新ListView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Throttle example: if the interval casts to 100 and UpdateTimeInterval is 500, passes
            // run on ticks 5, 10, 15 and so on, because the counter restarts only when a pass
            // runs.
            ++tickCount;
            if (tickCount * (int)(Runtime.Instance.Application.MajorTimer.Interval) < UpdateTimeInterval) // 控制刷新时间
                return;
            tickCount = 0;

            lock (queueLocker)
            {
                // New events start outside hiddenEvts, so they are visible until the first pass
                // after insertion and then alternate.
                for (int iLoop = 0; iLoop < statusItems.Count; ++iLoop)
                {
                    LogElement item = statusItems[iLoop];

                    // Only Event items blink. States and warnings are always shown.
                    if (item.Type != LogType.Event)
                    {
                        continue;
                    }

                    // Every second pass this hides an event that was shown, and the next pass
                    // shows it again. The item stays in the list the whole time.
                    if (!hiddenEvts.Remove(item))
                        hiddenEvts.Add(item);
                }
            }

            // Runs outside the lock and re-evaluates the filter for every item, applying the
            // toggles made above.
            Refresh();
        }

        private void IniteLogCollection()
        {
            // Queries with a count of 500 and stops at the first history entry. Each entry is
            // inserted at index 0, so entries yielded as A then B are shown with B above A.
            var querySet = Log.Query(500);
            foreach (var item in querySet)
            {
                if (item.IsHistory) break;
                UpdateLog(item);
            }
        }

        private void CaseLog(LogItem item)
        {
            // BeginInvoke queues the item on the application dispatcher, so UpdateLog and Refresh
            // for live entries run on that thread, whichever thread raised the callback.
            Application.Current.Dispatcher.BeginInvoke
            (
                new System.Threading.SendOrPostCallback(UpdateLogHandler), new object[] { item }
            );
        }

        private void UpdateLogHandler(object item)
        {
            LogItem logItem = (LogItem)item;

            UpdateLog(logItem);

            Refresh();
        }

        /// <summary>
        /// UpdateLog
        /// 根据日志类型刷新listView
        /// </summary>
        /// <param name="item"></param>
        private void UpdateLog(LogItem item)
        {
            // Insertion and removal are independent. Insertion needs an Error or Warning Flag and
            // a StateIn or Event type, while StateOut removal runs for any Flag.
            lock (queueLocker)
            {
                // 需要显示的日志
                if (listTypeFilter.Contains(item.Flag))
                {
                    if (item.Type == LogType.StateIn || item.Type == LogType.Event)
                    {
                        // Index 0 keeps the newest alarm at the top.
                        statusItems.Insert(0, GenerateAlarmItem(new LogElement(item)));

                        // 通知新增报警
                        EventHandler handler = AddNewAlarmEvent;
                        // Subscribers run while queueLocker is held.
                        if (handler != null)
                            handler(this, new EventArgs());
                    }
                }

                // 清除状态
                if (item.Type == LogType.StateOut)
                {

                    // A StateOut removes only the first item with a matching StateId. Any
                    // duplicates stay until their own finish arrives.
                    for (int iLoop = 0; iLoop < statusItems.Count; ++iLoop)
                    {
                        if (statusItems[iLoop].StateId == item.StateId)
                        {
                            // Also dropping the element from hiddenEvts keeps the set from holding
                            // items that are no longer in the list.
                            hiddenEvts.Remove(statusItems[iLoop]);
                            statusItems.RemoveAt(iLoop);
                            break;
                        }
                    }
                }
            }
        }

        private void Refresh()
        {
            view.Refresh();
        }

        /// <summary>
        /// GetID
        /// 根据报警字符串获取报警编号
        /// </summary>
        /// <param name="stateID_">报警字符串</param>
        /// <returns></returns>
        private string GetID(string stateID_)
        {
            // Split always yields at least one element, so the result is the text before the first
            // underscore, or the whole string if there is none: "E101_Laser" gives "E101",
            // "Overheat" gives "Overheat", and "_x" gives an empty string.
            if (stateID_.Length == 0)
                return "";

            string[] temp = stateID_.Split('_');

            if (temp.Count() == 0)
                return "";

            return temp[0];
        }

        /// <summary>
        /// GenerateAlarmItem
        /// 生成报警项
        /// </summary>
        /// <param name="logElement_"></param>
        /// <returns></returns>
        private LogElement GenerateAlarmItem(LogElement logElement_)
        {
            // The returned element is the same instance that was passed in, with its Text prefixed
            // by the id: StateId "E101_Laser" and Text "Overheat" become "E101: Overheat"; an
            // empty id leaves Text unchanged.
            LogElement rtnElement = new LogElement();
            
            rtnElement = logElement_;
            string strID = GetID(logElement_.StateId);
            if (strID.Length > 0)
                strID += ": ";
            rtnElement.Text = strID + rtnElement.Text;

            return rtnElement;
        }
    }
}
