/*
 * Binds a check box's checked state to a bool value reached through Source, and can let a Lua
 * function named by StateFunction enable or disable it. OnInitialized resolves the function,
 * creates the binding, pulls the first value with Refresh, and hooks the owning window's Closed
 * event so the function reference is disposed later. While the control is visible and a state
 * function exists, each idle tick of the application's major timer re-evaluates that function.
 * Clicks push IsChecked back through PrivValue, and a switch to Disabled can also uncheck the box.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions.Behaviors;
using static Bravevia.Phoenix.UI.Interactions.Scripts;


using Bravevia.Phoenix.UI.Controls;

namespace WaterJetControls
{
    public class LaserCheckBox : CheckBox, ILaserElement, IDisposable
    {
        public static readonly DependencyProperty StateProperty = DependencyProperty
            .Register("State", typeof(ScriptItemState), typeof(LaserCheckBox), new UIPropertyMetadata(ScriptItemState.Normal));

        public static readonly DependencyProperty SourceProperty = DependencyProperty
            .Register("Source", typeof(string), typeof(LaserCheckBox));

        public LaserCheckBox()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            IsVisibleChanged +=
                (s, e) =>
                {
                    // Hiding unsubscribes from the idle tick, so hidden instances make no Lua
                    // calls; showing again resubscribes only when a state function was resolved.
                    if (!IsVisible)
                    {
                        TryRemoveStateMonitor();
                        return;
                    }

                    if (stateFunction == null)
                        return;

                    TryAddStateMonitor();
                };
        }

        public string StateFunction { get; set; }
        public string StateParameter0 { get; set; }

        object stateFunction;

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);


            if (!string.IsNullOrEmpty(StateFunction))
            {
                stateFunction = Lua.GetFunction(StateFunction);

            }

            BindingSource = GetSource();
            Refresh();

            // The window lookup is queued at Loaded priority because during initialization the
            // control may not yet be in a window tree, and GetWindow could return null; removing
            // before adding keeps one handler if this runs more than once.
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
            {

                var win = Window.GetWindow(this);
                if (win != null)
                {
                    win.Closed -= OnWindowClosed;
                    win.Closed += OnWindowClosed;
                }
            }));
        }

        private void OnWindowClosed(object s, EventArgs e)
        {
            ((Window)s).Closed -= OnWindowClosed;
            // Disposal is queued at Background priority, so it runs after dispatcher work queued
            // at higher priorities.
            Dispatcher.BeginInvoke(new Action(ReleaseStateFunction), DispatcherPriority.Background);
        }

        DynamicBindingForLuaBehavior.UISource BindingSource;

        public void Refresh()
        {
            if (BindingSource == null || BindingSource.Value == null)
                return;

            // bool.Parse accepts only "True" or "False" in any letter case; any other text throws
            // FormatException.
            privValue = bool.Parse(BindingSource.Value.ToString());

            IsChecked = privValue;
        }

        bool privValue;
        bool resetIsChecked=true;
        private bool PrivValue
        {
            get
            {
                return privValue;
            }
            set
            {
                privValue = value;
                if (BindingSource == null)
                    return;
                BindingSource.Value = value;
            }
        }


        private DynamicBindingForLuaBehavior.UISource GetSource()
        {
            if (string.IsNullOrEmpty(Source)) return null;

            return new DynamicBindingForLuaBehavior.UISource(Source);
        }

        protected override void OnClick()
        {
            base.OnClick();
            // By this point base.OnClick has toggled IsChecked, so the new state is what gets
            // written to the binding source.
            PrivValue = IsChecked.Value;
        }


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
            get
            {
                return resetIsChecked;
            }
            set
            {
                resetIsChecked = value;
            }
        }

        protected virtual void UpdateStateMonitor()
        {
            if (stateFunction != null)
                TryAddStateMonitor();
            else
                TryRemoveStateMonitor();
        }

        protected virtual void TryAddStateMonitor()
        {
            if (stateFunction == null)
                return;
            if (Runtime.Instance == null || Runtime.Instance.Application == null)
            {
                return;
            }

            // The state is evaluated once right away, so the control reflects it before the first
            // idle tick arrives.
            UpdateState();

            // Removing first keeps a single subscription when this is called repeatedly, for
            // example on each visibility change.
            Runtime.Instance.Application.MajorTimer.IdleTick -= MajorTimer_Tick;
            Runtime.Instance.Application.MajorTimer.IdleTick += MajorTimer_Tick;
        }

        protected virtual void TryRemoveStateMonitor()
        {
            if (Runtime.Instance == null || Runtime.Instance.Application == null)
            {
                return;
            }
            Runtime.Instance.Application.MajorTimer.IdleTick -= MajorTimer_Tick;
        }

        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            UpdateState();
        }

        private void UpdateState()
        {
            if (!IsVisible || stateFunction == null)
                return;

            var state = GetState();
            // Enabled state is only touched when the result differs from State, so a repeated
            // Disabled result does not run the uncheck step again.
            if (state != State)
            {
                State = state;
                if (state == ScriptItemState.Disabled)
                {
                    IsEnabled = false;
                    // With ResetIsChecked true (the default), going Disabled clears a checked box
                    // and writes false to the source; a null or false IsChecked is left alone.
                    if (IsChecked.GetValueOrDefault() && ResetIsChecked)
                    {
                        IsChecked = false;
                        PrivValue = false;
                    }
                }
                else
                {
                    IsEnabled = true;
                }
            }
        }

        private ScriptItemState GetState()
        {
            if (stateFunction == null)
                return ScriptItemState.Normal;

            try
            {
                // The state function gets StateParameter0 as its single argument; the first return
                // value is parsed as an integer and cast to ScriptItemState, so a returned 2
                // becomes (ScriptItemState)2.
                object[] r = Lua.CallFunction(stateFunction, StateParameter0);
                if (r == null)
                {
                    return ScriptItemState.Normal;
                }
                int state = -1;

                if (r[0] != null && int.TryParse(r[0].ToString(), out state))
                    return (ScriptItemState)state;
                else
                    return ScriptItemState.Normal;
            }
            catch (Exception)
            {
                // Any exception from the call or from the conversion falls back to Normal, and
                // polling keeps running.
                return ScriptItemState.Normal;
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

        void ReleaseStateFunction() {

            (stateFunction as NLua.LuaBase)?.Dispose();
        }
    }
}
