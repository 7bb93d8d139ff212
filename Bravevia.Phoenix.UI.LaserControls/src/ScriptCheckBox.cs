/*
 * Shows a check box whose State is read from a script function and whose click runs another script
 * function. OnInitialized looks up the StateFunction and ActionFunction names into stateFunction
 * and clickFunction, logging a warning for each name that resolves to nothing. While the control
 * is visible and has a state function, Idle_Tick on the application's major timer calls
 * UpdateState, which polls the script and copies the parsed result into State; hiding the control
 * unsubscribes. A click runs the action script with the control and both action parameters, then
 * refreshes State at once. The lookup must happen before the control becomes visible for polling
 * to start.
 */
using System;
using System.ComponentModel;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.UI.Interactions.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// 脚本属性的CheckBox控件。
    /// </summary>
    public class ScriptCheckBox : System.Windows.Controls.CheckBox
    {
        // Fields  
        object stateFunction;
        /// <summary>
        /// Both hold the resolved script functions, or null when the name was blank or not found;
        /// every script call checks them for null first.
        /// </summary>
        object clickFunction;

        private bool isDisposed = false;

       
        /// <summary>
        /// Indicates the click action is running.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [in action]; otherwise, <c>false</c>.
        /// </value>
        private bool IsInAction { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public static readonly System.Windows.DependencyProperty StateProperty = System.Windows.DependencyProperty.Register(
            "State", typeof(ScriptItemState), typeof(ScriptCheckBox),
            new System.Windows.UIPropertyMetadata(default(ScriptItemState)));

        /// <summary>
        /// 参数0
        /// </summary>
        public static readonly System.Windows.DependencyProperty ActionParameter0Property =
            System.Windows.DependencyProperty.Register("ActionParameter0", typeof(object), typeof(ScriptCheckBox), new System.Windows.PropertyMetadata(null));

        /// <summary>
        /// 参数1
        /// </summary>
        public static readonly System.Windows.DependencyProperty ActionParameter1Property =
            System.Windows.DependencyProperty.Register("ActionParameter1", typeof(object), typeof(ScriptCheckBox), new System.Windows.PropertyMetadata(null));

        /// <summary>
        /// 自动反转
        /// </summary>
        public static readonly System.Windows.DependencyProperty AutoReverseProperty =
           System.Windows.DependencyProperty.Register("AutoReverse", typeof(bool), typeof(ScriptCheckBox), new System.Windows.UIPropertyMetadata(false));

        /// <summary>
        /// 机械设置
        /// </summary>
        public static readonly System.Windows.DependencyProperty SetPhoenixProperty =
          System.Windows.DependencyProperty.Register("SetPhoenix", typeof(string), typeof(ScriptCheckBox), new System.Windows.UIPropertyMetadata(string.Empty));

        /// <summary>
        /// 机械设置
        /// </summary>
        public static readonly System.Windows.DependencyProperty SetPhoenixValueProperty =
          System.Windows.DependencyProperty.Register("SetPhoenixValue", typeof(object), typeof(ScriptCheckBox), new System.Windows.UIPropertyMetadata(null));

        /// <summary>
        /// 状态脚本
        /// </summary>
        /// <value>
        /// 状态脚本。
        /// </value>
        public string StateFunction { get; set; }

        /// <summary>
        /// Gets or sets the on click function.
        /// </summary>
        /// <value>
        /// The on click function.
        /// </value>
        public string ActionFunction { get; set; }

        // Constructors  
        public ScriptCheckBox()
        {
            // In the designer no timer hookup is made, so no script is polled there.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            //	在界面未显示的情况下不响应定时器事件
            //	这个属性同时做了在各种情况下的停止和启动定时刷新功能
            this.IsVisibleChanged += (s, e) =>
            {
                if (!IsVisible)
                {
                    Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                    return;
                }
                // Without a resolved state function there is nothing to poll, so the control does
                // not subscribe.
                if (stateFunction == null) return;
                // Removing before adding keeps a single subscription even if visibility turns true
                // repeatedly; this is also how polling resumes after GetState unsubscribed on a
                // failure.
                Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                Runtime.Instance.Application.MajorTimer.IdleTick += Idle_Tick;
            };
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            //	在控件被Initialize后，此侧取出Lua场景的控件信息。
           
            if (!string.IsNullOrWhiteSpace(StateFunction))
            {
                // Resolution happens once here, so changing StateFunction or ActionFunction after
                // initialization does not re-resolve the functions.
                stateFunction = Lua.GetFunction(StateFunction);
                if (stateFunction == null)
                {
                    //	输出日志：脚本函数不存在。
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.FunctionNotExist", "{0}函数不存在！"), StateFunction));

                }
            }

            if (!string.IsNullOrWhiteSpace(ActionFunction))
            {
                clickFunction = Lua.GetFunction(ActionFunction);
                if (clickFunction == null)
                {
                    //	输出日志：脚本函数不存在。
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.FunctionNotExist", "{0}函数不存在！"), ActionFunction));
                }
            }
        }

        /// <summary>
        /// 在主定时器中更新控件状态。
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void Idle_Tick(object sender, EventArgs e)
        {
            // Runs on each idle tick of the major timer while subscribed; UpdateState re-checks
            // visibility itself, so a tick arriving after the control was hidden does nothing.
            UpdateState();
        }

        void UpdateState()
        {
            //	控件可见且存在状态脚本时，才更新状态
            if (!this.IsVisible || stateFunction == null) return;

            // State is assigned only when it differs, so an unchanged script result does not raise
            // a property change on every tick.
            var state = GetState();
            if (state != State) State = state;
        }

        private ScriptItemState GetState()
        {
            if (stateFunction == null)
            {
                return default(ScriptItemState);
            }
            try
            {
                var result = Lua.CallFunction(stateFunction, null);
                // A function that returns nothing stops polling for this control until it next
                // becomes visible, so the warning is not logged on every tick.
                if (result == null)
                {
                    Log.Warning(string.Format(Localizer.LS("UI.Controls.scriptCheckNotResult", "{0}scriptCheckBox 的 StateFunction（{1}）函数没有返回值，此函数应该返回ScriptItemState类型值！"), Name, StateFunction));

                   
                    Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                    return default(ScriptItemState);
                }
                int val = -1;
                // The first return value is parsed through its text: a script returning 2 yields
                // (ScriptItemState)2, while a non-numeric or null first value yields the default
                // state without stopping polling.
                if (result[0] != null && int.TryParse(result[0].ToString(), out val))
                {
                    return (ScriptItemState)val;
                }
                return default(ScriptItemState);
            }
            catch (Exception ex)
            {
                Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "scriptCheckBox", ex.Message));
                // Any script error also unsubscribes from the idle tick, as in the null-result
                // case.
                Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                return default(ScriptItemState);
            }
        }


        // Properties  
        public ScriptItemState State
        {
            // State holds default(ScriptItemState) until a poll or click changes it.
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

        public bool AutoReverse
        {
            get { return (bool)GetValue(AutoReverseProperty); }
            set { SetValue(AutoReverseProperty, value); }
        }

        public string SetPhoenix
        {
            get { return (string)GetValue(SetPhoenixProperty); }
            set { SetValue(SetPhoenixProperty, value); }
        }

        public object SetPhoenixValue
        {
            get { return GetValue(SetPhoenixValueProperty); }
            set { SetValue(SetPhoenixValueProperty, value); }
        }


        /// <summary>
        /// Raises the <see cref="E:System.Windows.Controls.Primitives.ButtonBase.Click"/> event.
        /// </summary>
        protected override void OnClick()
        {
            Log.Write("Inner", string.Format("触发ScriptCheckBox的Click函数名为：{0}", ActionFunction));
            if (clickFunction != null)
                ClickAction();
            // State is refreshed right after the action so its effect shows without waiting for
            // the next idle tick; base.OnClick, and with it the CheckBox's own toggle and Click
            // event, runs only after the script.
            UpdateState();
            base.OnClick();

        }

        protected virtual void ClickAction()
        {
            if (clickFunction == null) return;
            try
            {
                // IsInAction is true only while the script call runs and is reset in finally even
                // when the script throws.
                IsInAction = true;
                clickFunction.ThrowIfNull();

                //	Click function的参数：
                //	第一个参数是控件本身，
                //	第二个参数是参数0，
                //	第三个参数是参数1
                Lua.CallFunction(clickFunction, this, ActionParameter0, ActionParameter1);
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                string callstack = ex.StackTrace;
                // The inner exception's message and stack trace are appended so that errors
                // wrapped by the script call still appear in the log entry.
                if (ex.InnerException != null)
                {
                    msg = msg + "\n inner:" + ex.InnerException.Message;
                    callstack = callstack + "\n inner:" + ex.InnerException.StackTrace;
                }
                // A null Content is replaced by an empty string before it is formatted into the
                // message.
                object content = Content == null ? "" : Content;
                Log.Error(string.Format(Localizer.LS("UI.Controls.ActionException", "执行功能:\"{0}\"的Action脚本时出现异常！ 异常信息：\n{1}"), content, msg), callstack);
            }
            finally
            {
                IsInAction = false;
            }
        }

      
        #region IDisposable 成员

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                isDisposed = true;
            }
        }

        #endregion
    }
}
