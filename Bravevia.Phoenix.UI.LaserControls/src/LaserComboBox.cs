/*
 * A combo box whose selected index is kept in step with a named binding source, and whose enabled
 * state is driven by a Lua function polled on the application's major timer. During
 * initialization, the function named by StateFunction is resolved and Source becomes a binding
 * source. Refresh then selects the index the source holds, and every selection change writes
 * SelectedIndex back through PrivValue. While the control is visible and a function exists, each
 * tick calls that function with StateParameter0, stores the result in State, and enables or
 * disables the control. Hiding the control unsubscribes it from the timer.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Bravevia.Phoenix.UI.Controls;
using Bravevia.Phoenix.Framework;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using System.Windows.Controls;
using Bravevia.Phoenix.UI.Interactions.Behaviors;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class LaserComboBox : ComboBox, ILaserElement, IDisposable
    {
        /// <summary>
        /// 状态值绑定属性
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register("State", typeof(ScriptItemState), typeof(LaserComboBox), new UIPropertyMetadata(ScriptItemState.Enabled));

        /// <summary>
        /// Read once, in OnInitialized through GetSource; assigning Source afterwards does not
        /// change BindingSource.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(string), typeof(LaserComboBox), null);

        /// <summary>
        /// 状态值监视函数
        /// </summary>
        private object stateFunction;
        /// <summary>
        /// 绑定源
        /// </summary>
        private DynamicBindingForUIBehavior.UISource BindingSource;
        /// <summary>
        /// Holds the last index read from or written to the binding source.
        /// </summary>
        private int privValue = 0;
        private bool isDisposed = false;
        /// <summary>
        /// 构造
        /// </summary>
        public LaserComboBox()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Polling follows visibility: hiding removes the timer handler, and showing adds it
            // only when a Lua function was resolved.
            this.IsVisibleChanged += (s, e) =>
            {
                //如果控件不显示，则移除状态监视
                if (this.IsVisible == false)
                {
                    TryRemoveStateMonitor();
                }
                //如果状态监视函数无效，直接返回
                else if (stateFunction == null)
                {
                    return;
                }
                //控件显示则添加状态监视
                else
                {
                    TryAddStateMonitor();
                }
            };
        }

        #region 状态
        /// <summary>
        /// 状态监视函数（Lua）
        /// </summary>
        public string StateFunction { get; set; }
        /// <summary>
        /// 状态监视Lua函数参数
        /// </summary>
        public string StateParameter0 { get; set; }
        #endregion
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            //初始化状态监视函数
            if (!string.IsNullOrEmpty(StateFunction))
            {
                // Looked up once; later edits to StateFunction have no effect.
                stateFunction = Lua.GetFunction(StateFunction);
            }
            BindingSource = GetSource();

            // Runs after BindingSource is set so the initial selection comes from the source.
            Refresh();
        }
        public void Refresh()
        {
            if (BindingSource == null || BindingSource.Value == null)
                return;
            // The source text is parsed as an integer index: a source holding "2" selects the
            // third item. Setting SelectedIndex to a new index raises OnSelectionChanged, which
            // writes the same index straight back to the source.
            privValue = int.Parse(BindingSource.Value.ToString());
            SelectedIndex = privValue;
        }
        private int PrivValue
        {
            get { return privValue; }
            set
            {
                privValue = value;
                if (BindingSource == null)
                    return;
                // Skipped when no Source was given, so the control then works as a plain combo
                // box.
                this.BindingSource.Value = value;
            }
        }
        private DynamicBindingForUIBehavior.UISource GetSource()
        {
            if (String.IsNullOrEmpty(Source))
                return null;
            return new DynamicBindingForUIBehavior.UISource(Source);
        }
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // Marking the event handled stops the routed SelectionChanged from reaching ancestor
            // elements.
            e.Handled = true;
            // SelectedIndex is -1 when the selection is cleared, and that -1 is written to the
            // source as well.
            this.PrivValue = SelectedIndex;
        }
        #region public 函数
        /// <summary>
        /// 获取或设置状态值
        /// </summary>
        public ScriptItemState State
        {
            get { return (ScriptItemState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
        #endregion  public 函数

        #region 状态监视
        /// <summary>
        /// 更新状态监视
        /// </summary>
        protected virtual void UpdateStateMonitor()
        {
            if (stateFunction != null)
            {
                TryAddStateMonitor();
            }
            else
            {
                TryRemoveStateMonitor();
            }
        }

        /// <summary>
        /// 添加状态监视
        /// </summary>
        protected virtual void TryAddStateMonitor()
        {
            if (stateFunction == null)
            {
                return;
            }
            if (Runtime.Instance == null || Runtime.Instance.Application == null)
            {
                return;
            }

            // Evaluates the state immediately so the control is correct before the first tick.
            UpdateState();
            // Unsubscribing first keeps a single handler when the control is shown repeatedly; a
            // handler added twice would run twice per tick.
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
        }

        /// <summary>
        /// 移除状态监视
        /// </summary>
        protected virtual void TryRemoveStateMonitor()
        {
            if (Runtime.Instance == null || Runtime.Instance.Application == null)
            {
                return;
            }

            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
        }

        /// <summary>
        /// 轮询函数
        /// </summary>
        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            UpdateState();
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        private void UpdateState()
        {
            //根据 Lua 函数获取状态
            if (!this.IsVisible || stateFunction == null)
            {
                return;
            }
            ScriptItemState state = GetState();
            //当状态发生改变
            if (state != this.State)
            {
                // Acted on only when the state changes, so ticks with an unchanged result do
                // nothing.
                this.State = state;
                if (state == ScriptItemState.Disabled)
                {
                    // Unlike the check box, disabling leaves the current selection and the source
                    // value as they are.
                    this.IsEnabled = false;
                }
                else
                {
                    // Any state other than Disabled enables the control.
                    this.IsEnabled = true;
                }
            }
        }
        #endregion 状态监视

        #region 状态值
        /// <summary>
        /// 获取状态值
        /// </summary>
        private ScriptItemState GetState()
        {
            if (stateFunction == null)
            {
                return ScriptItemState.Enabled;
            }
            try
            {
                object[] results = Lua.CallFunction(stateFunction, StateParameter0);
                if (results == null)
                {
                    return ScriptItemState.Enabled;
                }
                int state = -1;
                // Only the first result is read, and it must parse as an integer: 1 and "1" both
                // give (ScriptItemState)1, while null or non-numeric text gives Enabled.
                if (results[0] != null && int.TryParse(results[0].ToString(), out state))
                {
                    return (ScriptItemState)state;
                }
                return ScriptItemState.Enabled;
            }
            catch (Exception)
            {
                // An empty result array or a Lua error ends here as Enabled, so polling never
                // throws out of a timer tick.
                return ScriptItemState.Enabled;
            }
        }
        #endregion 状态值

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;
        }
        #endregion IDisposable
    }
}
