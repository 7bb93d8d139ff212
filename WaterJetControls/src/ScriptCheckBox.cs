/*
 * A check box whose State comes from a Lua state function and whose click runs a Lua action
 * function, both named by string properties. OnInitialized looks both functions up, logs a warning
 * for any not found, and hooks the window's Closed event to dispose them. While the control is
 * visible and has a state function, each idle tick of the major timer calls the state function and
 * stores the result in State; a call that returns nothing or fails is logged and stops the
 * polling. A click runs the action with this control and two parameters, refreshes State, then
 * lets the base class toggle.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;

namespace WaterJetControls
{
    public class ScriptCheckBox : CheckBox
    {
        public static readonly DependencyProperty StateProperty = DependencyProperty
            .Register("State", typeof(ScriptItemState), typeof(ScriptCheckBox), new UIPropertyMetadata(ScriptItemState.Normal));

        public string StateFunction { get; set; }

        public string ActionFunction { get; set; }

        private bool IsInAction { get; set; }
        private object o = new object();
        public ScriptCheckBox()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Visibility drives polling: hiding unsubscribes from the idle tick, and showing
            // subscribes again only when a state function was found, which also restarts polling
            // stopped by a failing call.
            IsVisibleChanged += (s, e) =>
            {
                if (!IsVisible)
                {
                    Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                    return;
                }

                if (stateFunction == null)
                    return;

                Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                Runtime.Instance.Application.MajorTimer.IdleTick += Idle_Tick;
            };
        }

        object stateFunction;
        object clickFunction;
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            #region 配置前台脚本

            // Whitespace-only names count as absent here, so no lookup or warning happens for
            // them.
            if (!string.IsNullOrWhiteSpace(StateFunction))
            {
                stateFunction = Lua.GetFunction(StateFunction);
                if (stateFunction == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.FunctionNotExist", "{0}函数不存在！"), StateFunction));
                }
            }
            if (!string.IsNullOrWhiteSpace(ActionFunction))
            {
                clickFunction = Lua.GetFunction(ActionFunction);
                if (clickFunction == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.FunctionNotExist", "{0}函数不存在！"), ActionFunction));
                }
            }
            #endregion
            // The window is looked up directly during initialization, so Closed is only hooked
            // when GetWindow already finds a window at that point.
            var win = Window.GetWindow(this);

            if (win != null)
            {
                win.Closed -= ScriptCheckBox_Closed;
                win.Closed += ScriptCheckBox_Closed;
            }
        }

        /// <summary>
        /// Disposes both Lua function references when the window closes; the handler removes itself
        /// first, so it runs once per window.
        /// </summary>
        private void ScriptCheckBox_Closed(object sender, EventArgs e)
        {
            (sender as Window).Closed -= ScriptCheckBox_Closed;
            (clickFunction as NLua.LuaBase)?.Dispose();
            (stateFunction as NLua.LuaBase)?.Dispose();

        }

        private void Idle_Tick(object sender, EventArgs e)
        {
            UpdateState();
        }

        private void UpdateState()
        {
            if (!IsVisible || stateFunction == null)
                return;

            var state = GetState();
            // Only State is updated here; IsEnabled is left unchanged.
            if (state != State)
                State = state;
        }


        private ScriptItemState GetState()
        {
            if (stateFunction == null)
                return ScriptItemState.Normal;

            try
            {
                // The state function is called with a null argument; its first return value is
                // parsed as an integer and cast to ScriptItemState.
                var r = Lua.CallFunction(stateFunction, null);
                if (r == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.scriptCheckNotResult", "{0}scriptCheckBox 的 StateFunction（{1}）函数没有返回值，此函数应该返回ScriptItemState类型值！"), Name, StateFunction));
                    // Polling stops here, so the warning is logged once instead of on every idle
                    // tick; the next time the control becomes visible it subscribes again.
                    Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                    return ScriptItemState.Normal;
                }
                int state = -1;

                if (r[0] != null && int.TryParse(r[0].ToString(), out state))
                    return (ScriptItemState)state;
                else
                    return ScriptItemState.Normal;
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "scriptCheckBox", ex.Message));
                // Exceptions are handled the same way: the message is logged, polling stops, and
                // Normal is returned.
                Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                return ScriptItemState.Normal;
            }
        }

        public ScriptItemState State
        {
            get { return (ScriptItemState)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        public static readonly DependencyProperty ActionParameter0Property = DependencyProperty
            .Register("ActionParameter0", typeof(object), typeof(ScriptCheckBox), new PropertyMetadata());

        public static readonly DependencyProperty ActionParameter1Property = DependencyProperty
            .Register("ActionParameter1", typeof(object), typeof(ScriptCheckBox), new PropertyMetadata());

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

        public static readonly DependencyProperty AutoReverseProperty = DependencyProperty
            .Register("AutoReverse", typeof(bool), typeof(ScriptCheckBox), new UIPropertyMetadata(false));

        public bool AutoReverse
        {
            get
            {
                return (bool)GetValue(AutoReverseProperty);
            }
            set
            {
                SetValue(AutoReverseProperty, value);
            }
        }

        public static readonly DependencyProperty SetPhoenixProperty = DependencyProperty
            .Register("SetPhoenix", typeof(string), typeof(ScriptCheckBox), new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty SetPhoenixValueProperty = DependencyProperty
            .Register("SetPhoenixValue", typeof(object), typeof(ScriptCheckBox), new UIPropertyMetadata(default(object)));

        public string SetPhoenix
        {
            get
            {
                return (string)GetValue(SetPhoenixProperty);
            }
            set
            {
                SetValue(SetPhoenixProperty, value);
            }
        }

        public object SetPhoenixValue
        {
            get
            {
                return (GetValue(SetPhoenixValueProperty));
            }
            set
            {
                SetValue(SetPhoenixValueProperty, value);
            }
        }



        protected override void OnClick()
        {
            // Every click is logged with the action function's name, even when no action function
            // was found.
            Log.Write("Inner", string.Format("触发ScriptCheckBox的Click函数名为：{0}", ActionFunction), null);

            if (clickFunction != null)
            {
                // The action runs before base.OnClick toggles the check box, so the script sees
                // IsChecked as it was before this click.
                ClickAction();
            }
            // State is refreshed right after the action, so an effect of the script on the state
            // shows without waiting for the next idle tick.
            UpdateState();

            base.OnClick();
        }

        protected virtual void ClickAction()
        {
            if (clickFunction == null)
                return;
            try
            {
                // IsInAction is true for the duration of the Lua call and is cleared in finally,
                // whether the call returns or throws.
                IsInAction = true;
                ExceptionExtensions.ThrowIfNull(clickFunction);
                // Arguments are passed in order: this control, ActionParameter0, ActionParameter1;
                // either parameter may be null.
                Lua.CallFunction(clickFunction, this, ActionParameter0, ActionParameter1);
            }
            catch (Exception e)
            {
                var msg = e.Message;
                var st = e.StackTrace;

                // One level of inner exception is appended to both the message and the stack
                // trace.
                if (e.InnerException != null)
                {
                    msg += "\n inner:" + e.InnerException.Message;
                    st += "\n inner:" + e.InnerException.StackTrace;
                }

                // The control's Content labels the failing action in the error log, or an empty
                // string when there is no Content.
                var sign = this.Content == null ? "" : this.Content;
                Log.Error(string.Format(Localizer.LS("UI.Controls.ActionException","执行功能:\"{0}\"的Action脚本时出现异常！ 异常信息：\n{1}"), sign, msg), st);
            }
            finally
            {
                IsInAction = false;
            }
        }

        private bool isDisposed;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (isDisposed)
                return;
            isDisposed = true;
        }
    }
}
