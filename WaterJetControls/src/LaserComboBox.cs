/*
 * Binds a combo box's selected index to an integer value reached through Source, and can let a Lua
 * state function enable or disable it. Initialization resolves the function named by
 * StateFunction, creates the binding, applies the bound index through Refresh and, once loaded,
 * hooks the owning window's Closed event to dispose the function reference. While the control is
 * visible and has a state function, it re-evaluates that function on every Tick of the
 * application's major timer, not only on idle ticks. A Disabled result disables the control
 * without changing the selection.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions.Behaviors;
using static Bravevia.Phoenix.UI.Interactions.Scripts;

using Bravevia.Phoenix.UI.Controls;
using System.Windows.Threading;

namespace WaterJetControls
{
    public class LaserComboBox : ComboBox, ILaserElement, IDisposable
    {
        public static readonly DependencyProperty StateProperty = DependencyProperty
            .Register("State", typeof(ScriptItemState), typeof(LaserComboBox), new UIPropertyMetadata(ScriptItemState.Normal));

        public static readonly DependencyProperty SourceProperty = DependencyProperty
            .Register("Source", typeof(string), typeof(LaserComboBox));

        public LaserComboBox()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            IsVisibleChanged +=
                (s, e) =>
                {
                    // Hiding drops the timer subscription; showing adds it back only when a state
                    // function was found at initialization.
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

            // Deferred to Loaded priority so GetWindow runs after the control has been placed in
            // its window; the remove-then-add pair keeps a single Closed handler.
            Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
            {
               var win= Window.GetWindow(this);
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
            // The Lua function is disposed at Background priority, after dispatcher work queued at
            // higher priorities has run.
            Dispatcher.BeginInvoke(new Action(ReleaseStateFunction), DispatcherPriority.Background);
                
        }

        DynamicBindingForLuaBehavior.UISource BindingSource;

        public void Refresh()
        {
            if (BindingSource == null || BindingSource.Value == null)
                return;

            // The bound value's text must be an integer: "2" selects the third item, "-1" clears
            // the selection, and non-numeric text throws FormatException.
            privValue = int.Parse(BindingSource.Value.ToString());

            // Setting SelectedIndex raises OnSelectionChanged when the index changes, which writes
            // the same index back through PrivValue.
            SelectedIndex = privValue;
        }

        int privValue;
        private int PrivValue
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
            // An empty or null Source leaves BindingSource null, and then Refresh and PrivValue
            // skip every read and write.
            if (string.IsNullOrEmpty(Source)) return null;

            return new DynamicBindingForLuaBehavior.UISource(Source);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            e.Handled = true;
            // The index, including -1, is written to the binding source as an integer.
            PrivValue = SelectedIndex;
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

            // Evaluates once immediately so the control is correct before the first timer tick.
            UpdateState();

            // Removing before adding keeps at most one subscription across repeated calls.
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
        }

        protected virtual void TryRemoveStateMonitor()
        {
            if (Runtime.Instance == null || Runtime.Instance.Application == null)
            {
                return;
            }
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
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
            // IsEnabled changes only when the result differs from the stored State; any value
            // other than Disabled enables the control.
            if (state != State)
            {
                State = state;
                if (state == ScriptItemState.Disabled)
                {
                    IsEnabled = false;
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
                // StateParameter0 is the single argument; a null result, a null or non-integer
                // first value, or any exception all yield Normal, for example a returned "abc".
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
