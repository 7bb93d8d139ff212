/*
 * A check box whose checked value is kept in step with a named binding source, and whose enabled
 * state is driven by a Lua function polled on the application's major timer. During
 * initialization, the Lua function named by StateFunction is looked up and the Source string
 * becomes a binding source. Refresh then copies the source value into IsChecked, and each click
 * writes IsChecked back through PrivValue. While the control is visible and a function was found,
 * each tick calls that function with StateParameter0 and maps its first result to State. A change
 * to Disabled disables the box and may clear it, and hiding the control unsubscribes from the
 * timer.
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
    public class LaserCheckBox : CheckBox, ILaserElement, IDisposable
    {
        /// <summary>
        /// 状态值绑定属性
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register("State", typeof(ScriptItemState), typeof(LaserCheckBox), new UIPropertyMetadata(ScriptItemState.Enabled));

        /// <summary>
        /// Read once, in OnInitialized through GetSource; setting Source later does not replace
        /// BindingSource.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(string), typeof(LaserCheckBox), null);
        
        /// <summary>
        /// 状态值监视函数
        /// </summary>
        private object stateFunction;
       
        /// <summary>
        /// 绑定源
        /// </summary>
        private DynamicBindingForUIBehavior.UISource BindingSource;
        /// <summary>
        /// Holds the last value read from or written to the binding source; PrivValue is the path
        /// that also pushes it to the source.
        /// </summary>
        private bool privValue = false;
        private bool isDisposed = false;
        /// <summary>
        /// Defaults to true, so a Disabled state clears a checked box unless ResetIsChecked is set
        /// to false.
        /// </summary>
        private bool resetIsChecked = true;
        /// <summary>
        /// 构造
        /// </summary>
        public LaserCheckBox()
        {
            // At design time the visibility handler is not attached, so polling is never started
            // by visibility changes there.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            // Polling follows visibility: hiding unsubscribes from the major timer, and showing
            // subscribes again only once OnInitialized has resolved a Lua function.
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
                // Resolved once here; a later change to StateFunction is not picked up.
                stateFunction = Lua.GetFunction(StateFunction);
            }
            BindingSource = GetSource();

            // Runs after BindingSource is assigned so that the initial IsChecked comes from the
            // source; with no Source, IsChecked is left untouched.
            Refresh();
        }
        public void Refresh()
        {
            if (BindingSource == null || BindingSource.Value == null)
                return;
            // The source value is parsed from its text, so a value whose string is "True" checks
            // the box. The field is set directly rather than through PrivValue, so reading does
            // not write back, and setting IsChecked in code does not go through OnClick.
            privValue = Boolean.Parse(BindingSource.Value.ToString());
            IsChecked = privValue;
        }
        private bool PrivValue
        {
            get { return privValue; }
            set
            {
                privValue = value;
                if (BindingSource == null)
                    return;
                this.BindingSource.Value = value;
            }
        }
        private DynamicBindingForUIBehavior.UISource GetSource()
        {
            if (String.IsNullOrEmpty(Source))
                return null;
            return new DynamicBindingForUIBehavior.UISource(Source);
        }
        protected override void OnClick()
        {
            base.OnClick();
            // base.OnClick toggles IsChecked first, so the value read here is the new state that
            // is pushed to the source.
            this.PrivValue = IsChecked.Value;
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
        public bool ResetIsChecked
        {
            get { return this.resetIsChecked; }
            set { this.resetIsChecked = value; }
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

            // State is evaluated at once, so the control is correct before the first tick arrives.
            UpdateState();
            // Removing before adding keeps a single subscription when the control is shown
            // repeatedly; a handler added twice would run twice per tick.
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
                // Work happens only on a change, so repeated ticks with the same result do not
                // keep resetting IsEnabled or IsChecked.
                this.State = state;
                if (state == ScriptItemState.Disabled)
                {
                    this.IsEnabled = false;
                    if (IsChecked == true && this.ResetIsChecked)
                    {
                        this.IsChecked = false;
                        // Setting IsChecked in code bypasses OnClick, so PrivValue is needed to
                        // write false to the binding source as well.
                        PrivValue = false;
                    }
                }
                else
                {
                    // Every state other than Disabled re-enables the control.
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
                // Only the first result is used, and its text must parse as an integer: a result
                // of 2 or "2" both become (ScriptItemState)2, while a non-numeric or null result
                // gives Enabled.
                if (results[0] != null && int.TryParse(results[0].ToString(), out state))
                {
                    return (ScriptItemState)state;
                }
                return ScriptItemState.Enabled;
            }
            catch (Exception)
            {
                // An empty result array or a script error lands here and also yields Enabled, so
                // no exception escapes a timer tick.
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
