/*
 * A menu item whose state and click behaviour come from Lua functions looked up by name.
 * OnInitialized resolves StateFunction and ActionFunction to function objects. A click runs the
 * action function with the item and its two action parameters, then re-evaluates the state. While
 * the item is visible, the application's idle tick calls UpdateState, which runs the state
 * function, stores the returned ScriptItemState and derives IsChecked from it. When the hosting
 * window closes, both function objects are disposed and cleared, so clicks and state updates do
 * nothing from then on.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using LuaBase = NLua.LuaBase;
using System.ComponentModel;
using Bravevia.Phoenix.UI.Interactions.Controls;
using System.Diagnostics;

namespace WaterJetControls
{
    /// <summary>
    /// 用于菜单中放置按钮，使按钮菜单有三种显示状态：普通状态(Normal State)、禁用状态(Disable State)和选中状态(Check State)，悬浮时显示颜色(Hover State)。
    /// 状态的转换由执行指定的Lua脚本的返回值确定，返回的分别是不同的状态值。
    /// 
    /// XAML声明示例：
    /// 
    ///             <LaserMenuItem Height="42"
    ///                            HorizontalAlignment="Left"
    ///                            VerticalAlignment="Center"
    ///                            Margin="0,0,2,0"
    ///                            ActionFunction="SJTPU"
    ///                            NormalBackground="{StaticResource MenuTopLevelBgnd_Normal}"
    ///                            NormalIcon="{StaticResource Icon_ZFJ}">
    ///                 <LaserMenuItem.Header>
    ///                     <TextBlock Width="72" Text="水激冲" />
    ///                 </LaserMenuItem.Header>
    ///              </ LaserMenuItem >
    ///    
    ///    其中Action、NormalIcon、NormalBackground指定对应的函数. 按钮点击时则回执行ActionFunction状态指定的函数。
    /// </summary>
    public class LaserMenuItem : MenuItem
    {
        #region 依赖属性
        public static readonly DependencyProperty NormalIconProperty =
            DependencyProperty.Register("NormalIcon",
                typeof(ImageBrush),
                typeof(LaserMenuItem));

        public static readonly DependencyProperty DisableIconProperty =
            DependencyProperty.Register("DisableIcon",
                typeof(ImageBrush),
                typeof(LaserMenuItem));

        public static readonly DependencyProperty CheckIconProperty =
            DependencyProperty.Register("CheckIcon",
                typeof(ImageBrush),
                typeof(LaserMenuItem));

        public static readonly DependencyProperty HoverIconProperty =
          DependencyProperty.Register("HoverIcon",
              typeof(ImageBrush),
              typeof(LaserMenuItem));

        public static readonly DependencyProperty NormalBackgroundProperty =
            DependencyProperty.Register("NormalBackground",
                typeof(ImageBrush),
                typeof(LaserMenuItem));



        public static readonly DependencyProperty CheckBackgroundProperty =
           DependencyProperty.Register("CheckBackground",
               typeof(ImageBrush),
               typeof(LaserMenuItem));

        public static readonly DependencyProperty HoverBackgroundProperty =
           DependencyProperty.Register("HoverBackground",
               typeof(ImageBrush),
               typeof(LaserMenuItem));

        public static readonly DependencyProperty StateParameterProperty =
            DependencyProperty.Register("StateParameter",
                typeof(object),
                typeof(LaserMenuItem),
                new PropertyMetadata(null));


        /// <summary>
        /// Normal is both the starting state and the value GetState falls back to whenever the Lua
        /// call yields nothing usable.
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State",
                typeof(ScriptItemState),
                typeof(LaserMenuItem),
                new UIPropertyMetadata(ScriptItemState.Normal));


        public static readonly DependencyProperty ActionParameter0Property =
            DependencyProperty.Register("ActionParameter0",
                typeof(object),
                typeof(LaserMenuItem),
                new PropertyMetadata(null));


        public static readonly DependencyProperty ActionParameter1Property =
            DependencyProperty.Register("ActionParameter1",
                typeof(object),
                typeof(LaserMenuItem),
                new PropertyMetadata(null));

        public static readonly DependencyProperty SetPhoenixProperty =
            DependencyProperty.Register("SetPhoenix",
                typeof(string),
                typeof(LaserMenuItem),
                new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty SetPhoenixValueProperty =
          DependencyProperty.Register("SetPhoenixValue",
              typeof(object),
              typeof(LaserMenuItem),
              new UIPropertyMetadata(null));
        #endregion
        /// <summary>
        /// These hold the function objects resolved from StateFunction and ActionFunction. Each is
        /// null when its name is blank or unknown, and both are null after the window closes; every
        /// caller checks for null before use.
        /// </summary>
        private object stateFunction;
        private object clickFunction;
        /// <summary>
        /// The names are read only in OnInitialized, so changing them after initialization has no
        /// effect on which Lua functions run.
        /// </summary>
        public string StateFunction { get; set; }
        public string ActionFunction { get; set; }
        private bool IsInAction { get; set; }
        private object o = new object();

        protected override void OnClick()
        {
            // The base click runs before the Lua action, so any Click handlers and the checkable
            // toggle happen first.
            base.OnClick();
            if (clickFunction != null)
            {
                ClickAction();
            }
        }
        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);

            //判断互斥
            if (GroupName == null || GroupName.Trim() == string.Empty)
                return;

            // Exclusivity only covers LaserMenuItem siblings whose Parent is a MenuItem. An item
            // under any other kind of parent unchecks nothing, and a blank or null GroupName
            // returns before this point.
            MenuItem parent = this.Parent as MenuItem;
            if (parent != null)
            {
                foreach (var item in parent.Items.OfType<LaserMenuItem>())
                {
                    //父节点不同
                    if (item != this && item.GroupName == GroupName)
                    {

                        // A grouped sibling is unchecked when it shares the parent's DataContext
                        // or has a DataContext different from this item's. For example, with
                        // parent context P and this item's context X, a sibling with P or Y is
                        // unchecked, but one with X stays checked.
                        if (item.DataContext == parent.DataContext || item.DataContext != this.DataContext)
                        {

                            item.IsChecked = false;
                        }
                    }
                }
            }
        }


        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }

        // Using a DependencyProperty as the backing store for GroupName.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty GroupNameProperty =
            DependencyProperty.Register("GroupName", typeof(string), typeof(LaserMenuItem), new PropertyMetadata(null));

        public LaserMenuItem()
        {
            // In the designer, no idle-tick or Loaded handlers are attached, so no Lua code runs
            // there.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            // Polling runs only while the item is visible. Hiding it detaches the idle handler,
            // and showing it reattaches the handler only if a state function was resolved.
            this.IsVisibleChanged += (s, e) =>
            {
                if (!this.IsVisible)
                {
                    Runtime.Instance.Application.MajorTimer.IdleTick -= this.Idle_Tick;
                    return;
                }
                if (stateFunction == null)
                    return;
                // Removing before adding keeps exactly one subscription when the item becomes
                // visible several times.
                Runtime.Instance.Application.MajorTimer.IdleTick -= this.Idle_Tick;
                Runtime.Instance.Application.MajorTimer.IdleTick += this.Idle_Tick;
            };
            //如果ViewBox 先显示再缩放，会导致初始设置无效，因此加载后再依据当前情况设置状态
            this.Loaded += LaserMenuItem_Loaded;
        }

        /// <summary>
        /// Runs on every Loaded event. The Closed handler is removed before being added, so
        /// reloading inside the same window never subscribes it twice.
        /// </summary>
        void LaserMenuItem_Loaded(object sender, RoutedEventArgs e)
        {
            Window win = Window.GetWindow(this);
            if (win != null)
            {
                win.Closed -= LaserMenuItem_Closed;
                win.Closed += LaserMenuItem_Closed;
            }

            // Evaluates the state once at load, so the first state does not have to wait for an
            // idle tick.
            UpdateState();

        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            if (!string.IsNullOrWhiteSpace(this.StateFunction))
            {
                stateFunction = Lua.GetFunction(this.StateFunction);

                // A name that resolves to nothing is only logged, leaving the field null so the
                // matching feature stays inactive.
                if (stateFunction == null)
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.FunctionNotExist", "{0}函数不存在！"), StateFunction));
            }
            if (!string.IsNullOrWhiteSpace(this.ActionFunction))
            {
                clickFunction = Lua.GetFunction(this.ActionFunction);

                if (clickFunction == null)
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.FunctionNotExist", "{0}函数不存在！"), ActionFunction));
            }
        }

        /// <summary>
        /// Releases the Lua function objects when the hosting window closes. Only this window's
        /// Closed subscription is removed.
        /// </summary>
        void LaserMenuItem_Closed(object sender, EventArgs e)
        {
            //如果释放委托可能导致UI触发弹窗卡住，因此只卸载当前页面的委托
            (sender as Window).Closed -= LaserMenuItem_Closed;
            (clickFunction as LuaBase)?.Dispose();
            (stateFunction as LuaBase)?.Dispose();
            // Clearing the fields makes later idle ticks and clicks return at their null checks
            // instead of using disposed objects.
            stateFunction = null;
            clickFunction = null;
        }

        void Idle_Tick(object sender, EventArgs e)
        {
            UpdateState();
        }

        void UpdateState()
        {
            // Hidden items and items without a state function keep their current State and
            // IsChecked untouched.
            if (!this.IsVisible)
                return;
            if (stateFunction == null)
                return;
            ScriptItemState tempState = GetState();
            // State is written only when the Lua result differs from the current value.
            if (tempState != this.State)
                this.State = tempState;

            // IsChecked is true for Checked and CheckedDisable and false for every other state.
            // Setting it true also runs OnChecked and its group exclusivity.
            this.IsChecked = (this.State == ScriptItemState.Checked || this.State == ScriptItemState.CheckedDisable);
        }

        private ScriptItemState GetState()
        {
            if (stateFunction == null)
                return ScriptItemState.Normal;
            try
            {
                // The state function receives the item itself and StateParameter, and only its
                // first return value is used.
                object[] os = Lua.CallFunction(stateFunction,
                                          new object[] { this, StateParameter });
                if (os == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.xxStateFunctionNotResult", "{0}LaserMenuItem 的 StateFunction（{1}）函数没有返回值，此函数应该返回ScriptItemState类型值！"), Name, StateFunction));
                    // A function that returns nothing stops idle polling for this item, since
                    // repeating the call would only repeat the warning. Visibility changes can
                    // reattach it later.
                    Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                }
                else
                {
                    int result = -1;
                    // The first value is converted through its string form, so a Lua number such
                    // as 2 gives the text 2, which parses and is cast to ScriptItemState. A null,
                    // non-integer text such as 2.5, or an empty result array ends in Normal, the
                    // empty array by way of the catch below.
                    if (os[0] != null && int.TryParse(os[0].ToString(), out result))
                    {
                        return (ScriptItemState)result;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "LaserMenuItem", ex.Message));
                // Any exception also stops idle polling and leaves the state at Normal.
                Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
            }

            // Reached when the first result is null or fails to parse. The idle handler stays
            // attached in that case.
            return ScriptItemState.Normal;
        }


        #region 依赖属性
        public ImageBrush NormalIcon
        {
            get { return (ImageBrush)GetValue(NormalIconProperty); }
            set { SetValue(NormalIconProperty, value); }
        }

        public ImageBrush DisableIcon
        {
            get { return (ImageBrush)GetValue(DisableIconProperty); }
            set { SetValue(DisableIconProperty, value); }
        }

        public ImageBrush CheckIcon
        {
            get { return (ImageBrush)GetValue(CheckIconProperty); }
            set { SetValue(CheckIconProperty, value); }
        }

        public ImageBrush HoverIcon
        {
            get { return (ImageBrush)GetValue(HoverIconProperty); }
            set { SetValue(HoverIconProperty, value); }
        }
        public ImageBrush NormalBackground
        {
            get { return (ImageBrush)GetValue(NormalBackgroundProperty); }
            set { SetValue(NormalBackgroundProperty, value); }
        }



        public ImageBrush CheckBackground
        {
            get { return (ImageBrush)GetValue(CheckBackgroundProperty); }
            set { SetValue(CheckBackgroundProperty, value); }
        }

        public ImageBrush HoverBackground
        {
            get { return (ImageBrush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        public object StateParameter
        {
            get { return GetValue(StateParameterProperty); }
            set { SetValue(StateParameterProperty, value); }
        }

        public ScriptItemState State
        {
            get { return (ScriptItemState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public object ActionParameter0
        {
            get { return GetValue(ActionParameter0Property); }
            set { SetValue(ActionParameter0Property, value); }
        }
        public object ActionParameter1
        {
            get { return GetValue(ActionParameter1Property); }
            set { SetValue(ActionParameter1Property, value); }
        }



        public string SetPhoenix
        {
            get { return (string)GetValue(SetPhoenixProperty); }
            set { SetValue(SetPhoenixProperty, value); }
        }
        public object SetPhoenixValue
        {
            get { return (object)GetValue(SetPhoenixValueProperty); }
            set { SetValue(SetPhoenixValueProperty, value); }
        }
        #endregion




        /// <summary>
        /// Runs the action function with the item and both action parameters. Exceptions are logged
        /// rather than rethrown, so a failing script cannot break the click.
        /// </summary>
        protected virtual void ClickAction()
        {
            if (clickFunction == null)
                return;
            try
            {
                IsInAction = true;
                clickFunction.ThrowIfNull();
                Lua.CallFunction(clickFunction,
                                new object[] { this, ActionParameter0, ActionParameter1 });
                // Re-evaluates the state right after the action, so the item reflects its effect
                // without waiting for the next idle tick.
                UpdateState();
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                string stack = ex.StackTrace;
                // Only one level of inner exception is appended to the logged message and stack
                // trace.
                if (ex.InnerException != null)
                {
                    message += "\n inner:" + ex.InnerException.Message;
                    stack += "\n inner:" + ex.InnerException.StackTrace;
                }
                // The header identifies which item failed; a null header is logged as an empty
                // string.
                object tag = Header == null ? "" : Header;
                Log.Error(string.Format(Localizer.LS("UI.Controls.ActionException", "执行功能:\"{0}\"的Action脚本时出现异常！ 异常信息：\n{1}"), tag, message), stack);
            }
            finally
            {
                // IsInAction is reset in finally, so it returns to false whether the script
                // succeeds or throws.
                IsInAction = false;
            }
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
        /// Only records the disposed flag, and any later call returns at once.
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
