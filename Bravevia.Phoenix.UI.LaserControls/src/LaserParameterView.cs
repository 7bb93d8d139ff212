/*
 * A WPF ListView shows the parameters of one LaserParameterSetContext, which is built from the
 * path in Source. It filters the parameters by comma-separated level and data tags and, for one
 * refresh at a time, by a name search. Double-click, Enter or a context menu item opens an editor
 * for the selected parameter. Source changes that arrive during an edit or the search dialog are
 * stored and applied when the edit ends. UpdateEvent objects attach to an event found from a
 * "Phoenix.G." path and, after a short timer, call Update on every parameter of the view they are
 * linked to.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Controls;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Threading;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class LaserParameterView : ListView
    {
        /// <summary>
        /// Backing field for LaserParameterSetContext. UpdateEvent enumerates this field directly,
        /// so it depends on the field rather than on the property's lazy creation.
        /// </summary>
        internal LaserParameterSetContext context = null;


        /// <summary>
        /// Only the end of DoBinding sets this, and Reset clears it. CanEdit returns it, and
        /// UpdateEvent skips refreshing while it is false.
        /// </summary>
        internal bool isBinded = false;
        /// <summary>
        /// Set by the first visible Loaded and cleared on Unloaded, so the Loaded logic runs again
        /// each time the view is re-added. It also decides whether a refresh scrolls the first row
        /// into view.
        /// </summary>
        private bool isloadedonce = false;

        /// <summary>
        /// Registered under the name "GrpListGroupStyle" to match the CLR wrapper. It is read only
        /// once, in OnInitialized, so later changes do not add group styles.
        /// </summary>
        public static readonly DependencyProperty GroupStyleProperty = 
            DependencyProperty.Register("GrpListGroupStyle", typeof(GroupStyle), typeof(LaserParameterView), new UIPropertyMetadata(null));

        /// <summary>
        /// The value's ToString() is used as the data path. Values set before initialization are
        /// applied by OnInitialized, because the change callback ignores them until then.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = 
            DependencyProperty.Register("Source", typeof(object), typeof(LaserParameterView), new UIPropertyMetadata(null, OnSourcePropertyValueChanged));

        private bool isEditing = false;
        /// <summary>
        /// While true, UpdateSource stores the requested path instead of rebinding. Only a change
        /// from true to false applies the stored RunTimePath. Setting the same value again does
        /// nothing.
        /// </summary>
        private bool IsEditing
        {
            get
            {
                return isEditing;
            }
            set
            {
                if (isEditing == value)
                    return;
                isEditing = value;
                
                if (!isEditing)
                {
                    // No source arrived during the edit, so the current binding stays.
                    if (string.IsNullOrWhiteSpace(RunTimePath))
                        return;
                    UpdateBinding(RunTimePath);
                    RunTimePath = null;
                }
            }
        }

        /// <summary>
        /// Holds only the last path requested while editing; earlier requests are overwritten.
        /// </summary>
        private string RunTimePath { get; set; }

        /// <summary>
        /// Clears the old context and the bound flag before DoBinding builds a new context for the
        /// path.
        /// </summary>
        private void UpdateBinding(string path)
        {
            Reset();
            DoBinding(path);
        }

        private void Reset()
        {
            isBinded = false;
            // After this, the next read of the property creates an empty context, so reads never
            // return null.
            this.LaserParameterSetContext = null;
        }

        #region 控件加载和卸载操作
        /// <summary>
        /// In design mode nothing is wired up, so SearchParameter and UpdateEventList stay null
        /// there.
        /// </summary>
        public LaserParameterView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            //设置事件
            this.Loaded += new RoutedEventHandler(ParameterView_Loaded);
            this.Unloaded += new RoutedEventHandler(ParameterView_Unloaded);

            //初始化参数筛选器
            SearchParameter = new LaserSearchContext(this);

            //初始化监控更新列表
            UpdateEventList = new System.Collections.Generic.List<UpdateEvent>();

            //设置双击事件
            this.MouseDoubleClick += new MouseButtonEventHandler(ParameterView_MouseDoubleClick);
        }

        /// <summary>
        /// Applies a Source that was set before initialization and links each UpdateEvent already
        /// in UpdateEventList back to this view. UpdateEvents added later are not linked here.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            base.OnInitialized(e);

            if (this.Source != null && !string.IsNullOrWhiteSpace(this.Source.ToString()))
                UpdateSource(this.Source.ToString());

            foreach (UpdateEvent ue in UpdateEventList)
            {
                ue.UpdateObject = this;
            }

            if (GrpListGroupStyle != null)
                this.GroupStyle.Add(GrpListGroupStyle);
        }

        /// <summary>
        /// Filter predicate for the collection view. An item is shown when its tags hold "All", or
        /// when it passes the level, data and search checks together. Example: with LevelFilter
        /// "A,B" and DataFilter "X", tags {"B","X"} are shown and tags {"B"} are hidden. The item
        /// is cast without a type check.
        /// </summary>
        internal bool PredicateFilter(Object item)
        {
            //是否包含段标签
            LaserParameterContext parameter = (LaserParameterContext)item;
            // Reading IsLevelAll and IsDataAll below also re-splits the filter strings into
            // LevelList and DataList, so those lists are current before the loops use them. When a
            // filter is null or empty, its list is null and its flag stays false, which hides
            // every item not tagged "All".
            bool bInLayerTag = false;//段
            bool bInDataTag = false;//型

            if (parameter.Tags != null && parameter.Tags.Contains("All"))
                return true;

            //标签过滤器为全视图
            if (this.IsLevelAll)
            {
                bInLayerTag = true;
            }
            else if (LevelList != null)
            {
                foreach (string lable in LevelList)
                {
                    if (parameter.Tags != null && parameter.Tags.Contains(lable))
                    {
                        bInLayerTag = true;
                        break;
                    }
                }
            }

            //数据标签为过滤器为全视图
            if (this.IsDataAll)
            {
                bInDataTag = true;
            }
            else if (DataList != null)
            {
                foreach (string data in DataList)
                {
                    if (parameter.Tags != null && parameter.Tags.Contains(data))
                    {
                        bInDataTag = true;
                        break;
                    }
                }
            }

            //搜索过滤器
            bool bInSearchFilter = true;
            // During a search refresh the data tag check is skipped, but the level check still
            // applies. A non-blank SearchString must appear in the parameter's Name.
            if (this.IsSearchFilter) //强制显示数据
            {
                bInDataTag = true;

                if (!string.IsNullOrWhiteSpace(SearchString) && !parameter.Name.Contains(SearchString))
                    bInSearchFilter = false;
            }

            return (bInDataTag && bInLayerTag && bInSearchFilter);

        }


        //表示已经载入了一次
        private void ParameterView_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control re-enters the visual tree. Only the first
            // visible load after an Unloaded refreshes the context and subscribes
            // SelectionChanged.
            if (!this.IsVisible || isloadedonce)//表示已经载入过一次了必须设置为false，因为Loaded只会加载一次
            {
                e.Handled = true;
                return;
            }
            isloadedonce = true;
            this.LaserParameterSetContext.Update();

            //添加选择索引改变事件
            this.SelectionChanged -= new SelectionChangedEventHandler(ParameterView_SelectionChanged);
            this.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(ParameterView_SelectionChanged);

        }

        /// <summary>
        /// The first time an item is selected whose container has no ContextMenu of its own, this
        /// builds a view-wide menu with a single edit item. Once the view has a menu, later
        /// selections return at once.
        /// </summary>
        private void ParameterView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //如果存在上下文菜单，直接退出
            if (this.SelectedItem != null)
            {
                if (this.ContextMenu != null)
                    return;

                var myitem = this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as FrameworkElement;
                if (myitem != null && myitem.ContextMenu == null)
                {
                    this.ContextMenu = new ContextMenu();
                    MenuItem mi = CreateMenuItem(Localizer.LS("UI.Controls.Xaml_Edit", "编辑"));
                    this.ContextMenu.Items.Add(mi);
                }
            }
        }

        //释放势力状态 表示已经释放过，但是需注意，如果使用的是WindowX就行了，用WindowBase就有问题了，
        private void ParameterView_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unloaded without a matching Loaded is ignored. Otherwise the flag is reset so the
            // next Loaded refreshes again.
            if (!isloadedonce)
            {
                e.Handled = true;
                return;
            }
            isloadedonce = false;
        }
        #endregion
      
        #region 属性和属性改变值回调
        //数据上下文
        public LaserParameterSetContext LaserParameterSetContext
        {
            // Lazily creates an empty context, so callers such as the Loaded handler never get
            // null even before any binding.
            get
            {
                if (context == null)
                    context = new LaserParameterSetContext();
                return context;
            }
            set
            {
                context = value;
            }
        }
        #endregion

        #region 菜单
        /// <summary>
        /// Each new item enables itself from the current selection when loaded, and runs DoEdit
        /// when clicked.
        /// </summary>
        private MenuItem CreateMenuItem(string header)
        {
            MenuItem mi = new MenuItem { Header = header };
            mi.Loaded += new RoutedEventHandler(mi_Loaded);
            mi.Click += new RoutedEventHandler(mi_Click);
            return mi;
        }

        private void mi_Loaded(object sender, RoutedEventArgs e)
        {
            // Queued with BeginInvoke, so the check runs after this Loaded handler returns, using
            // whatever is selected at that time. With no selection, or a non-parameter selection,
            // IsEnabled keeps its earlier value. A refused CanEdit also logs a warning each time.
            Action action = () =>
            {
                MenuItem mi = sender as MenuItem;

                object selectItem = this.SelectedItem;
                if (selectItem == null)
                    return;

                LaserParameterContext selectContext = selectItem as LaserParameterContext;
                if (selectContext == null)
                    return;

                if (!CanEdit(selectContext))
                {
                    mi.IsEnabled = false;
                    return;
                }

                mi.IsEnabled = true;  
            };
         
            this.Dispatcher.BeginInvoke(action, null);
        }

        private void mi_Click(object sender, RoutedEventArgs e)
        {
            DoEdit();
        }

        #endregion
    
        #region 数据编辑控制
        //数据加载事件
        protected virtual void DoBinding(string path)
        {
            //更新集合
            if (string.IsNullOrEmpty(path))
                return;

            this.LaserParameterSetContext = new LaserParameterSetContext();
            // TableName is copied at bind time, so it must be set before Source for the first
            // binding to use it.
            this.LaserParameterSetContext.TableName = TableName;
            this.LaserParameterSetContext.Path = path;

            //创建绑定
            Binding bind = new Binding();

            // The view field also tells the filter callbacks whether there is anything to refresh.
            // When it is null, no filter is installed.
            view = (ICollectionView)this.LaserParameterSetContext.CollectionView;
            bind.Source = view;
            SetBinding(ItemsControl.ItemsSourceProperty, bind);

            //更新数据
            if (view != null)
            {
                view.Filter = new Predicate<object>(this.PredicateFilter);//设置过滤规则
                UpdateFilter();//集合过滤更新
            }

            //设置控件的焦点为自身
            if (this.IsInitialized)
                this.Focus();

            //设置默认选择第一项
            if (this.Items.Count > 0)
                this.SelectedIndex = 0;

            this.SelectionMode = SelectionMode.Single;

            //表示数据已经绑定了
            isBinded = true;  
        }
        #endregion

        #region 参数过滤
        /// <summary>
        /// Set only by DoBinding. The filter-change callbacks refresh only when it is non-null.
        /// </summary>
        internal System.ComponentModel.ICollectionView view = null;
        ///////////////////////////////////////////////////////////////////////
        // 以下是数据筛选部分，用户可能不定时的需要筛选特定的数据，所以这部分内容需要
        //单独出来说明以下 
        // DataFilter是数据过滤器,LevelFilter为级别过滤器，他们之间的关系是and的关系，
        //应该注意的是，参数列表中分为头部的数据和数据段，头部的数据主要显示的是数据段共享的部分

        //搜索字符串
        public string SearchString
        {
            get;
            set;
        }
        //是否启用强制过滤
        public bool IsSearchFilter
        {
            get { return isSearchFilter; }
            // Only true is acted on; assigning false is ignored. True turns the search on for a
            // single UpdateFilter and then turns it off again, so the getter reads false outside
            // this setter. Example: with SearchString "Power", only names containing "Power" that
            // pass the level filter remain visible until the next refresh.
            set
            {
                if (!value)
                    return;
                isSearchFilter = value;

                //活动状态下
                LaserParameterView thisPV = this;
                // Before a binding exists there is no view, and the search is simply dropped.
                if (thisPV.IsInitialized && thisPV.view != null)
                {
                    thisPV.UpdateFilter();
                    thisPV.Focus();
                    if (thisPV.SelectedIndex != -1)
                    {
                        var selectedItem = thisPV.ItemContainerGenerator.ContainerFromIndex(thisPV.SelectedIndex) as UIElement;
                        if (selectedItem != null)
                            selectedItem.Focus();
                    }
                }

                //开启搜索过滤器瞬态置false
                if (this.isSearchFilter)
                    this.isSearchFilter = false;
            }
        }

        private bool isSearchFilter = false;
        private string[] dataList = null;

        public GroupStyle GrpListGroupStyle
        {
            get
            {
                return (GroupStyle)GetValue(GroupStyleProperty);
            }
            set
            {
                SetValue(GroupStyleProperty, value);
            }
        }
        /// <summary>
        /// Copied into each new context by DoBinding.
        /// </summary>
        public string TableName { get; set; }

        public object Source
        {
            get { return GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// Null values are ignored. Before initialization nothing happens, because OnInitialized
        /// applies Source itself.
        /// </summary>
        private static void OnSourcePropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
                return;

            if (e.NewValue == null)
                return;
            
            LaserParameterView thisPV = (LaserParameterView)d;
            if (thisPV.IsInitialized)
                thisPV.UpdateSource(e.NewValue.ToString());
        }

        /// <summary>
        /// While editing, the path is stored in RunTimePath and applied when IsEditing turns false.
        /// Otherwise it rebinds at once. Failures are logged with any inner exception's message and
        /// stack trace appended, then thrown again to the caller.
        /// </summary>
        internal void UpdateSource(string newValue)
        {
            try
            {
                //禁止文件打开式编辑
                if (this.IsEditing)
                {
                    RunTimePath = newValue;
                    return;
                }
                UpdateBinding(newValue);
            }
            catch (Exception exp)
            {
                string msg = "LaserParameterView UpdateSource: " + exp.Message;
                string strackTrace = exp.StackTrace;
                if (exp.InnerException != null)
                {
                    msg += exp.InnerException.Message;
                    strackTrace += exp.InnerException.StackTrace;
                }
                
                Log.Error(msg, strackTrace);
                throw (exp);
            }
        }

        /// <summary>
        /// Comma-separated tag list matched against each parameter's Tags. An entry equal to "ALL"
        /// in any case shows every data tag. Entries are not trimmed, so "A, ALL" does not count as
        /// all.
        /// </summary>
        public string DataFilter
        {
            get
            {
                return (string)this.GetValue(DataFilterProperty);
            }
            set
            {
                this.SetValue(DataFilterProperty, value);
            }
        }

        public string LevelFilter
        {
            get
            {
                return (string)this.GetValue(LevelFilterProperty);
            }
            set
            {
                this.SetValue(LevelFilterProperty, value);
            }
        }

        public static readonly DependencyProperty DataFilterProperty =
            DependencyProperty.Register("DataFilter", typeof(string), typeof(LaserParameterView),
            new PropertyMetadata(null, OnDataFilterPropertyValueChanged));

        public static readonly DependencyProperty LevelFilterProperty =
            DependencyProperty.Register("LevelFilter", typeof(string), typeof(LaserParameterView),
            new PropertyMetadata(null, OnLevelFilterPropertyValueChanged));


        /// <summary>
        /// Ignores assignments that do not change the value. PredicateFilter re-reads DataFilter
        /// through IsDataAll during the refresh, so the new value takes effect right away. Focus
        /// then moves to the view and to the selected row's container if it exists.
        /// </summary>
        private static void OnDataFilterPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
                return;

            if (object.Equals(e.NewValue, e.OldValue))
                return;

            LaserParameterView thisPV = d as LaserParameterView;
            //活动状态下
            if (thisPV.IsInitialized && thisPV.view != null)
            {
                thisPV.UpdateFilter();

                thisPV.Focus();
                if (thisPV.SelectedIndex != -1)
                {
                    var selectedItem = thisPV.ItemContainerGenerator.ContainerFromIndex(thisPV.SelectedIndex) as UIElement;
                    if (selectedItem == null)
                        return;
                    selectedItem.Focus();
                }
            }
            string filter = e.NewValue == null ? null : e.NewValue.ToString();
            thisPV.dataList = string.IsNullOrEmpty(filter) ? null : filter.Split(',');
        }

        /// <summary>
        /// Unlike the data filter, every change refreshes here, even one to an equal value.
        /// </summary>
        private static void OnLevelFilterPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
                return;

            LaserParameterView thisPV = d as LaserParameterView;
            //活动状态下
            if (thisPV.IsInitialized && thisPV.view != null)
            {
                thisPV.UpdateFilter();

                thisPV.Focus();
                if (thisPV.SelectedIndex != -1)
                {
                    var selectedItem = thisPV.ItemContainerGenerator.ContainerFromIndex(thisPV.SelectedIndex) as UIElement;
                    if (selectedItem == null)
                        return;

                    selectedItem.Focus();
                }
            }
        }

        /// <summary>
        /// Getter with a side effect: each read re-splits DataFilter into DataList. Example:
        /// "Cut,all" gives {"Cut","all"} and returns true. The ToUpper call does not change the
        /// case-insensitive result.
        /// </summary>
        private bool IsDataAll
        {
            get
            {
                DataList = string.IsNullOrEmpty(DataFilter) ? null :
                DataFilter.Split(',');

                if (DataList != null)
                {
                    foreach (string data in DataList)
                    {
                        if (data.ToUpper().Equals("ALL", StringComparison.CurrentCultureIgnoreCase))
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Same as IsDataAll, but for LevelFilter and LevelList.
        /// </summary>
        private bool IsLevelAll
        {
            get
            {
                LevelList = string.IsNullOrEmpty(LevelFilter) ? null :
                LevelFilter.Split(',');

                if (LevelList != null)
                {
                    foreach (string lable in LevelList)
                    {
                        if (lable.ToUpper().Equals("ALL", StringComparison.CurrentCultureIgnoreCase))
                            return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Rebuilt on every read of IsDataAll and IsLevelAll, then used by PredicateFilter's loops.
        /// </summary>
        private string[] DataList;
        private string[] LevelList;

        //过滤器
        internal void UpdateFilter()
        {
            CollectionView View = this.ItemsSource as CollectionView;
            View.Refresh();
            MoveToFirstLineAndRemoveSelected();
        }

        private void MoveToFirstLineAndRemoveSelected()
        {
            // Dispatcher.Invoke runs this synchronously on the UI thread. Scrolling is skipped
            // until the view has loaded once.
            if (this.Items.Count > 0)
                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.SelectedIndex = 0;
                    if (isloadedonce)//视图加载后让指定元素滚动到第一行
                        this.ScrollIntoView(this.SelectedItem);
                }));
        }
     
        #endregion

        #region 数据更新事件
        /// <summary>
        /// Set in the constructor outside design mode. Items declared in markup are linked to this
        /// view in OnInitialized.
        /// </summary>
        public List<UpdateEvent> UpdateEventList { get; set; }
        #endregion

        #region 事件处理
        /// <summary>
        /// Edits only when the pointer is over the selected row's container, so double-clicking
        /// empty space does not open the editor. Focus is restored in every case.
        /// </summary>
        protected virtual void ParameterView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (this.ItemContainerGenerator == null)
                return;

            var selectedItem = this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as UIElement;
            if (selectedItem != null && selectedItem.IsMouseOver)
                DoEdit();

            //同时调度消息
            this.Focus();
        }

        //编辑选项
        private void DoEdit()
        {
            // Nothing happens without a selected LaserParameterContext.
            object selectItem = this.SelectedItem;
            if (selectItem == null)
                return;

            LaserParameterContext selectContext = selectItem as LaserParameterContext;
            if (selectContext == null)
                return;

            try
            {
                // Set before CanEdit, so even a refused edit goes through the finally block.
                // Source changes during the input dialog are deferred until that block runs.
                this.IsEditing = true;

                if (!CanEdit(selectContext))
                    return;

                // 处理输入类型
                bool inputValue = LaserControlsInput.InputLuaValue(OwnerWindow, selectContext, string.Empty);

                // An accepted value for a parameter that takes effect on restart sets CanNotify.
                // Update runs whether or not a value was accepted.
                if (inputValue && selectContext.effecttime == EffectTimes.Restart)
                {
                    selectContext.CanNotify = true;
                }
                selectContext.Update();
            }
            catch (Exception err)
            {
                // Errors are logged and swallowed, so callers never see them.
                Log.Error(string.Format("LaserParameterView.DoEdit error:{0}.", err.Message));
                return;
            }
            finally
            {
                // Turning IsEditing off here applies any Source path that arrived during the edit,
                // which rebinds the view.
                this.IsEditing = false;
            }
        }

        /// <summary>
        /// CheckCondition can fill msg with a reason, which is logged. Otherwise a localized
        /// default warning is used. Even when the condition passes, editing is refused until a
        /// binding exists.
        /// </summary>
        private bool CanEdit(LaserParameterContext context)
        {
            //允许编辑
            string msg = String.Empty;
            if (!context.CheckCondition(ref msg))
            {
                if (!string.IsNullOrWhiteSpace(msg))
                    Log.Warning(msg);
                else
                    Log.Warning(Localizer.LS("UI.Controls.CurrentNotModifyParameter", "当前状态下参数不允许修改！"));
                return false;
            }

            //没有加载就不能编辑
            return isBinded;
        }
    
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // Enter edits the selection and is marked handled, but the base method still runs.
            if (e.Key == Key.Return)
            {
                DoEdit();
                e.Handled = true;
            }

            base.OnPreviewKeyDown(e);
        }

        #endregion

        #region 搜索
        //添加搜索控件,进行快速参数定位
        //搜索引擎
        public LaserSearchContext SearchParameter
        {
            get;
            private set;
        }

        private Window ownerWindow = null;
        /// <summary>
        /// The window is looked up on the first read and cached. A null result is not cached, so
        /// the lookup repeats until the view is inside a window.
        /// </summary>
        internal Window OwnerWindow
        {
            get
            {
                if (ownerWindow == null)
                    ownerWindow = Window.GetWindow(this);
                return ownerWindow;
            }
        }

        /// <summary>
        /// 获取当前选中项
        /// </summary>
        /// <returns></returns>
        public LaserParameterContext CurrentItem
        {
            // Returns null when nothing is selected or the selection is not a
            // LaserParameterContext.
            get
            {
                if (this.SelectedItem == null)
                    return null;
                else
                    return this.SelectedItem as LaserParameterContext;
            }
        }

        /// <summary>
        /// 显示搜索框(编辑状态)
        /// </summary>
        public bool ShowSearchDialog
        {
            // Write-only. Any assigned value opens the modal search window owned by the view's
            // window. IsEditing stays true while the window is open, so Source changes made from
            // it are applied only after it closes.
            set
            {
                IsEditing = true; 
                Window owner = this.OwnerWindow;
                LaserSearchParameterWindow searchDialog = new LaserSearchParameterWindow(this)
                {
                    Owner = owner
                };
                searchDialog.ShowDialog();
                IsEditing = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// 数据监控元素
    /// </summary>
    public class UpdateEvent : DependencyObject
    {
        #region Fields
        /// <summary>
        /// The event resolved from Path and the object that raises it. The handler is attached to
        /// this pair.
        /// </summary>
        private EventInfo eventInfo;
        private object eventSource;

        /// <summary>
        /// Debounce timer. Each raised event restarts it, and the Tick refreshes the parameters
        /// once and disables the timer.
        /// </summary>
        private DispatcherTimer timer; //防止测试当中按钮单次调试次数过多计数器

        //更新的参数和视图
        internal LaserParameterView UpdateObject { get; set; }

        #endregion

        #region Initialize
        /// <summary>
        /// new TimeSpan(3) is three ticks (300 ns), so the Tick comes at the dispatcher's next
        /// chance. Events raised before then share one refresh.
        /// </summary>
        public UpdateEvent()
        {
            this.timer = new DispatcherTimer();
            //默认最小化
            this.timer.Interval = new TimeSpan(3);

            //更新设置参数
            this.timer.Tick += new EventHandler(Timer_Tick);
        }

        /// <summary>
        /// While the linked view is missing or unbound, this returns with the timer still enabled,
        /// so it keeps ticking until a binding exists. It then stops the timer and calls Update on
        /// each parameter in the view's context.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            //未进行绑定或者这值
            if (UpdateObject == null || !UpdateObject.isBinded)
                return;
            timer.IsEnabled = false;
            if (UpdateObject != null)
                foreach (LaserParameterContext lc in UpdateObject.context)
                {
                    lc.Update();
                }
        }
        #endregion

        #region Binding Properties
        /// <summary>
        /// Built on first use from the eventInfo at that time, then reused.
        /// </summary>
        private Delegate updateSourceEventHandle = null;

        /// <summary>
        /// Setting Path resolves the event and subscribes to it. A null or blank path does nothing.
        /// </summary>
        public static readonly DependencyProperty PathProperty =
            DependencyProperty.Register("Path", typeof(object), typeof(UpdateEvent),
            new PropertyMetadata(new PropertyChangedCallback(PathPropertyChangedCallback)));

        public object Path
        {
            get { return GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }
        #endregion

        #region DependencyProperty call back
        /// <summary>
        /// Resolves the path with FindEventItem and attaches the debouncing handler. If the event
        /// or its source is not found, a localized warning names the path.
        /// </summary>
        public static void PathPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
                return;

            if (e.NewValue == null)
                return;
            string path = e.NewValue.ToString();
            if (string.IsNullOrWhiteSpace(path))
                return;

            UpdateEvent ue = (UpdateEvent)d;

            EventInfo eventInfo;

            //事件挂载的对象
            object eventSource;

            //遍历控件
            ue.FindEventItem(path, out eventInfo, out eventSource);

            if (eventInfo != null && eventSource != null)
            {
                ue.eventInfo = eventInfo;
                ue.eventSource = eventSource;

                ue.eventInfo.AddEventHandler(ue.eventSource, ue.TriggerEventHandle);
                return;
            }
           
            Log.Warning("UpdataEvent: " + string.Format(Bravevia.Phoenix.Localization.Localizer.LS("UI.Controls.DynamicBindingBehaviorEventNotExist", " {0} 事件不存在，请检查！"), path));
        }

        //寻址系统
        private void FindEventItem(string eventPath, out EventInfo ei, out object source)
        {
            ei = null;
            source = null;

            //完全匹配前段
            string prefix = "Phoenix.G.";
            if (eventPath.StartsWith(prefix))
            {
                int index = eventPath.LastIndexOf('.');
                if (index == -1)
                {
                    Log.Error(Localizer.LS("UI.Controls.InvaildEventPath", "无效的事件寻址：") + eventPath);
                    return;
                }
                string eventPart1 = eventPath.Substring(0, index);
                string eventPart2 = eventPath.Substring(index + 1);
                object eventObject = Phoenix.Framework.Phoenix.GetObject(eventPart1);
                if (eventObject == null)
                {
                    Log.Warning(Localizer.LS("UI.Controls.InvaildEventPath", "无效的事件寻址：") + eventPath);
                    return;
                }
                source = eventObject;
                ei = eventObject.GetType().GetEvent(eventPart2);
            }
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// The delegate restarts the timer on every call. A burst of events therefore causes one
        /// refresh after the last of them.
        /// </summary>
        private Delegate TriggerEventHandle
        {
            get
            {
                if (updateSourceEventHandle == null)
                    updateSourceEventHandle = CreateEventDelegate(eventInfo, new Action(() =>
                    {
                        //防止频繁调用
                        if (this.timer.IsEnabled)
                            this.timer.Stop();

                        this.timer.Start();
                    }));

                return updateSourceEventHandle;
            }
        }
        #endregion
        #region GenericHandle
        /// <summary>
        /// 事件匿名代理
        /// </summary>
        /// <param name="ei">事件</param>
        /// <param name="action">匿名委托</param>
        /// <returns>匿名委托</returns>
        private Delegate CreateEventDelegate(EventInfo ei, Delegate action)
        {
            //根据事件的类型，生成相应的参数列表
            var parameters = ei.EventHandlerType
                .GetMethod("Invoke")
                .GetParameters()
                .Select(parameter => System.Linq.Expressions.Expression.Parameter(parameter.ParameterType))
                .ToArray();
            return System.Linq.Expressions.Expression.Lambda(ei.EventHandlerType,
                        System.Linq.Expressions.Expression.Call(System.Linq.Expressions.Expression.Constant(action),
                        "Invoke", Type.EmptyTypes), parameters)
                        .Compile();
        }
        #endregion
    }
}
