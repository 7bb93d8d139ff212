/*
 * A ListView that shows the collection of a LogCacheBase found by the Source key. DoBinding looks
 * up the cache and binds ItemsSource to the default view of its LogCollection, both at
 * initialisation and on each Source change. A double click on a row opens LaserLogDetail for it.
 * The view also listens to the static LaserAlarmLogView.LaserTabItemAlarm event and answers by
 * raising LaserTabItemSelect with IsAlarm false, which bubbles up to an enclosing
 * LaserFlashTabItem.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;
using System.Windows.Data;

namespace WaterJetControls
{
    public class LaserLogBaseView : ListView
    {
        #region 消息列表字体样式
        /// <summary>
        /// Optional style applied to the detail window that ShowDetail opens.
        /// </summary>
        public static readonly DependencyProperty LogWindowStyleProperty = DependencyProperty.Register("LogWindowStyle", typeof(Style), typeof(LaserLogBaseView), new UIPropertyMetadata(null));
        public Style LogWindowStyle
        {
            get { return (Style)GetValue(LogWindowStyleProperty); }
            set { SetValue(LogWindowStyleProperty, value); }
        }
        #endregion

        #region Source依赖属性
        /// <summary>
        /// The key of the log cache in the runtime's object tree; a change rebinds the list.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(string), typeof(LaserLogBaseView), new UIPropertyMetadata(null, OnSourcePropertyValueChanged));
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
        #endregion

        #region LogCache
        /// <summary>
        /// The cache currently bound; null when Source is blank or does not resolve to a
        /// LogCacheBase.
        /// </summary>
        public LogCacheBase LogCache;
        #endregion

        #region 初始化
        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            // In a designer the runtime lookup is skipped, so no cache is bound.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                //the element is in design mode in Visual Studio, or another designer.
                return;
            }

            this.Initialize();
        }
        #endregion

        #region 构造函数
        public LaserLogBaseView()
        {
            // Subscribes to the static LaserTabItemAlarm event of LaserAlarmLogView, so every
            // instance of this view reacts to it, also while its tab is not shown, until its
            // window closes.
            LaserAlarmLogView.LaserTabItemAlarm += LaserAlarmLogView_LaserTabItemAlarm;
            // Loaded subscribes again, removing first so the handler is never attached twice; this
            // re-attaches it after OnWindowClosed has detached it and the view is loaded anew. The
            // window's Closed event is hooked the same way, so it can detach the static handler.
            this.Loaded += (s, args) =>
            {
                LaserAlarmLogView.LaserTabItemAlarm -= LaserAlarmLogView_LaserTabItemAlarm;
                LaserAlarmLogView.LaserTabItemAlarm += LaserAlarmLogView_LaserTabItemAlarm;
                Window win = Window.GetWindow(this);
                if (win != null)
                {
                    win.Closed -= OnWindowClosed;
                    win.Closed += OnWindowClosed;
                }
            };
        }

        /// <summary>
        /// Unhooks itself and the static handler, so the view of a closed window no longer receives
        /// alarms.
        /// </summary>
        private void OnWindowClosed(object s, System.EventArgs e)
        {
            ((Window)s).Closed -= OnWindowClosed;
            LaserAlarmLogView.LaserTabItemAlarm -= LaserAlarmLogView_LaserTabItemAlarm;
        }

        private void LaserAlarmLogView_LaserTabItemAlarm(object sender, LaserTabItemAlarmEventArgs e)
        {
            // Raised from this view so it bubbles up the tree. With IsAlarm false, only a
            // LaserFlashTabItem named LaserLogBaseItem selects itself.
            LaserTabItemSelectEventArgs eve = new LaserTabItemSelectEventArgs(LaserFlashTabItem.LaserTabItemSelectEvent, this);
            eve.IsAlarm = false;
            this.RaiseEvent(eve);

            e.Handled = true;
        }
        #endregion

        #region 双击查看消息详情
        protected override void OnMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (this.ItemContainerGenerator == null)
            {
                return;
            }

            // ContainerFromItem returns the row of the selected item, or null when nothing is
            // selected or no row was generated for it. The IsMouseOver check ignores double clicks
            // away from that row, such as on blank space below the rows.
            var element = this.ItemContainerGenerator.ContainerFromItem(this.SelectedItem) as UIElement;
            if (element != null)
            {
                if (element.IsMouseOver == false)
                {
                    return;
                }

                this.ShowDetail(this.SelectedItem);
            }
        }

        /// <summary>
        /// Only LogElement items open a dialog, and alarmType 0 picks the plain log layout of
        /// LaserLogDetail. When a window is found it becomes the dialog's owner, and ShowDialog
        /// blocks until the dialog closes.
        /// </summary>
        protected virtual void ShowDetail(object item)
        {
            if (item == null)
            {
                return;
            }

            LogElement ele = item as LogElement;
            if (ele == null)
            {
                return;
            }

            LaserLogDetail logDialog = new LaserLogDetail(0, ele.CreateTime, ele.Flag, ele.Type.ToString(), ele.Text, ele.Source);
            Window win = Window.GetWindow(this);
            if (win != null)
            {
                logDialog.Owner = win;
            }

            if (this.LogWindowStyle != null)
            {
                logDialog.Style = this.LogWindowStyle;
            }
            logDialog.ShowDialog();
        }
        #endregion

        #region 绑定
        protected virtual void Initialize()
        {
            this.DoBinding();
        }

        private static void OnSourcePropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                //the element is in design mode in Visual Studio, or another designer.
                return;
            }

            LaserLogBaseView view = d as LaserLogBaseView;
            view.DoBinding();
        }

        /// <summary>
        /// Rebinds from scratch on every call. A blank or unknown Source clears ItemsSource;
        /// otherwise it binds to the default view of LogCollection, which CollectionViewSource
        /// shares with every other binding to that same collection.
        /// </summary>
        protected virtual void DoBinding()
        {
            if (string.IsNullOrWhiteSpace(this.Source))
            {
                this.LogCache = null;
            }
            else
            {
                this.LogCache = Phoenix.GetObject(this.Source) as LogCacheBase;
            }

            if (this.LogCache != null)
            {
                var collection = CollectionViewSource.GetDefaultView(this.LogCache.LogCollection);
                Binding binding = new Binding { Source = collection };
                BindingOperations.SetBinding(this, ListView.ItemsSourceProperty, binding);
            }
            else
            {
                BindingOperations.ClearBinding(this, ListView.ItemsSourceProperty);
            }
        }
        #endregion

    }
}
