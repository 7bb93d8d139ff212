/*
 * A WPF menu item whose enabled state and click behaviour come from Lua functions named in
 * StateFunction and ActionFunction. OnInitialized resolves both names to function objects once.
 * While the item is visible it subscribes to the application's idle tick, and each tick calls the
 * state function and copies its integer result into State. A click runs the action function with
 * the item and its two parameters, refreshes State at once, and then hands over to the normal
 * MenuItem click handling. Script failures are logged, and the item falls back to Disabled.
 */
using System;
using System.ComponentModel;
using Bravevia.Phoenix.UI.Interactions.Controls;
using System.Windows;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using Bravevia.Phoenix.Framework;
using System.Windows.Controls;
using Bravevia.Phoenix.LogService;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class LaserMenuItem : MenuItem
    {
        #region Properties
        /// <summary>
        /// 获取LuaState的脚本函数名称（定义格式：MyFunction）
        /// 此函数应该返回ScriptItemState类型
        /// </summary>
        public string StateFunction { get; set; }
        /// <summary>
        /// 动作LUA脚本
        /// </summary>
        public string ActionFunction { get; set; }
        #endregion

        #region DependencyProperty
        /// <summary>
        /// 状态
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register("State",
            typeof(ScriptItemState), 
            typeof(LaserMenuItem),
            new UIPropertyMetadata(ScriptItemState.Disabled));

        /// <summary>
        /// 当此值为true，脚本函数正在运行。
        /// </summary>
        bool IsInAction { get; set; }
        /// <summary>
        /// 参数0
        /// </summary>
        public static readonly DependencyProperty ActionParameter0Property =
            DependencyProperty.Register("ActionParameter0", typeof(object),
            typeof(LaserMenuItem), new PropertyMetadata(null));
        /// <summary>
        /// 参数1
        /// </summary>
        public static readonly DependencyProperty ActionParameter1Property =
            DependencyProperty.Register("ActionParameter1", typeof(object),
            typeof(LaserMenuItem), new PropertyMetadata(null));

        /// <summary>
        /// 需要调用的Phoenix参数名称
        /// </summary>
        public static readonly DependencyProperty SetPhoenixProperty =
            DependencyProperty.Register("SetPhoenix", typeof(string),
            typeof(LaserMenuItem), new UIPropertyMetadata(string.Empty));
        /// <summary>
        /// 需要调用Phoenix参数的值
        /// </summary>
        public static readonly DependencyProperty SetPhoenixValueProperty =
    DependencyProperty.Register("SetPhoenixValue", typeof(object),
    typeof(LaserMenuItem), new UIPropertyMetadata(null));
        #endregion

        
        object o = new object();
        public LaserMenuItem()
        {
            // Designer instances return before touching Runtime, so no visibility hook is attached
            // and no polling ever starts there.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            // Visibility switches idle-tick polling on and off, so hidden items are not polled;
            // showing an item again re-subscribes even after GetState removed the subscription on
            // an error.
            IsVisibleChanged += (s, e) =>
            {
                //如果隐藏
                if (!IsVisible)
                {
                    //去掉计时器
                    Runtime.Instance.Application.MajorTimer.IdleTick  -= Idle_Tick;
                    return;
                }
                //如果没有脚本函数名依靠，则返回
                if (stateFunction == null) return;
                //如果可见，使用计时器更新
                Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;
                // Paired with the removal just above, this leaves exactly one subscription however
                // often the item is shown, so UpdateState runs once per tick.
                Runtime.Instance.Application.MajorTimer.IdleTick += Idle_Tick;

            };
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // In the designer both function fields stay null, so clicks run no script and State
            // keeps its Disabled default.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }


            //state 函数
            if (!string.IsNullOrWhiteSpace(StateFunction))
            {
                // Names are looked up only once, here; changing StateFunction or ActionFunction
                // afterwards has no effect. A name that is not found logs a warning and leaves the
                // field null, which turns off polling and leaves State at its Disabled default.
                this.stateFunction = Lua.GetFunction(StateFunction);
                if (stateFunction == null)
                {
                    LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.FunctionNotExist", "{0}函数不存在！"), StateFunction));
                }

            }
            //OnClick函数
            if (!string.IsNullOrWhiteSpace(ActionFunction))
            {
                // With clickFunction null, a click skips the script but still refreshes State and
                // raises the normal MenuItem click.
                this.clickFunction = Lua.GetFunction(ActionFunction);
                if (clickFunction == null)
                {
                    LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.FunctionNotExist", "{0}函数不存在！"), ActionFunction));
                }
            }


        }

        void Idle_Tick(object sender, EventArgs e)
        {
            UpdateState();
        }


        void UpdateState()
        {
            // UpdateState is reached both from the idle tick and from OnClick; in both paths
            // hidden items and items without a state script are left untouched.
            if (!IsVisible || stateFunction == null)
            {
                return;
            }
            ScriptItemState state = GetState();
            if (state != State)
            {
                State = state;
            }

            
        }

        /// <summary>
        /// 调用getstate函数
        /// </summary>
        /// <returns></returns>
        ScriptItemState GetState()
        {


            // Returns Disabled without calling into Lua when no state function was resolved.
            if (stateFunction == null)
            {
                return ScriptItemState.Disabled;
            }
            try
            {
                // The state function is called with no arguments, and only its first returned
                // value is used.
                object[] values = Lua.CallFunction(stateFunction, null);
                // A null result is treated as a broken state script: the warning names the item
                // and the function, and the idle subscription is removed so the warning does not
                // repeat every tick.
                if (values == null)
                {
                    LogService.Log.Warning(string.Format
                        (Localizer.LS("UI.Controls.xxStateFunctionNotResult", "{0}LaserMenuItem 的 StateFunction（{1}）函数没有返回值，此函数应该返回ScriptItemState类型值！"), Name, StateFunction));
                    Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;//关闭计时器
                    return ScriptItemState.Disabled;
                }

                int rV = -1;
                // The first value is converted through its text. A value that prints as 2 becomes
                // (ScriptItemState)2, while null, 2.5 or non-numeric text gives Disabled.
                if (values[0] != null && int.TryParse(values[0].ToString(), out rV))
                {
                    return (ScriptItemState)rV;
                }
                return ScriptItemState.Disabled;
            }
            catch (Exception e)
            {

                // Any exception from the script also stops polling until the item is shown again,
                // and the item reports Disabled for this tick.
                LogService.Log.Warning(string.Format(Localizer.LS("UI.Controls.xxExceptionMessage", "{0}异常，异常信息：{1}"), "LaserMenuItem" , e.Message));
                Runtime.Instance.Application.MajorTimer.IdleTick -= Idle_Tick;//关闭计时器
                return ScriptItemState.Disabled;
            }
        }


        /// <summary>
        /// 状态
        /// </summary>
        public ScriptItemState State
        {
            get
            {
                return (ScriptItemState)GetValue(StateProperty);
            }
            set
            {
                SetValue(StateProperty, value);
            }
        }
        /// <summary>
        /// 参数0
        /// </summary>
        public object ActionParameter0
        {
            get { return (object)GetValue(ActionParameter0Property); }
            set { SetValue(ActionParameter0Property, value); }
        }
        /// <summary>
        /// 参数1
        /// </summary>
        public object ActionParameter1
        {
            get { return (object)GetValue(ActionParameter1Property); }
            set { SetValue(ActionParameter1Property, value); }
        }

        /// <summary>
        /// 要设置的Phoenix常量名称
        /// </summary>
        public string SetPhoenix
        {
            get { return (string)GetValue(SetPhoenixProperty); }
            set { SetValue(SetPhoenixProperty, value); }
        }
        /// <summary>
        /// 要设置的Phoenix常量值
        /// </summary>
        public Object SetPhoenixValue
        {
            get { return (object)GetValue(SetPhoenixValueProperty); }
            set { SetValue(SetPhoenixValueProperty, value); }
        }

        /// <summary>
        /// The action runs first, then State is refreshed immediately instead of waiting for the
        /// next idle tick. base.OnClick comes last, so Click handlers and any Command run after the
        /// post-action State is set.
        /// </summary>
        protected override void OnClick()
        {
            LogService.Log.Write("Inner", string.Format("触发LaserMenuItem的Click函数名为：{0}", ActionFunction));
            if (clickFunction != null)
            {
                ClickAction();
            }
            UpdateState();
            base.OnClick();
        }

        /// <summary>
        /// 执行点击功能
        /// </summary>
        protected virtual void ClickAction()
        {
            if (clickFunction == null) return;
            try
            {
                IsInAction = true;
                clickFunction.ThrowIfNull();
                // The Lua action receives the menu item itself, followed by ActionParameter0 and
                // ActionParameter1; its return values are ignored.
                Lua.CallFunction(clickFunction, this, ActionParameter0, ActionParameter1);
                
            }
            catch(Exception e)
            {
                // Exceptions are logged rather than rethrown, so OnClick still goes on to
                // UpdateState and base.OnClick. The logged message and trace include one level of
                // inner exception, and the Header (or empty text) identifies the item.
                string mess = e.Message;
                string trace = e.StackTrace;
                if(e.InnerException != null)
                {
                    mess = mess + "\n inner:" + e.InnerException.Message;
                    trace = trace + "\n inner:" + e.InnerException.StackTrace;
                }
                object h = this.Header == null ? "" : this.Header;
                LogService.Log.Error(string.Format(Localizer.LS("UI.Controls.ActionException", "执行功能:\"{0}\"的Action脚本时出现异常！ 异常信息：\n{1}"), h, mess), trace);
            }
            finally
            {
                // Cleared in finally, so the flag resets even when the script throws.
                IsInAction = false;
            }
           

            
        }

        /// <summary>
        /// Lua function handles resolved in OnInitialized; each stays null when its name is blank
        /// or is not found.
        /// </summary>
        private object stateFunction;
        private object clickFunction;
        #region Dispose
        private bool isDisposed = false;
        /// <summary>
        /// Only records that disposal happened; repeated calls return at once.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        void Dispose(bool disposing)
        {
            if (isDisposed)
                return;
            isDisposed = true;
        }
        #endregion
    }
}
