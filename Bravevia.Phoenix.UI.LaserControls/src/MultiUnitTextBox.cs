/*
 * Edits a numeric value that is stored in a standard unit and displayed in the unit named by
 * `CurUnit`. At initialization, three script functions are looked up by fixed names: convert for
 * display, convert back, and range check. The value is then read from the `UISource` named by
 * `Source` into `privValue`, and its converted form is shown. Typing and pasting are filtered so
 * the text stays a partial integer or decimal. On loss of focus the text is range-checked, then
 * either converted back and written to the source or replaced with the last good value. An
 * optional state script, polled on the application's `MajorTimer` while visible, sets `State` and
 * turns input off while that state is `Active`.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

using static Bravevia.Phoenix.UI.Interactions.Scripts;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization.Resource;
using Bravevia.Phoenix.UI.Controls;
using System.Linq.Expressions;
using System.Windows.Threading;
using Bravevia.Phoenix.UI.Interactions.Behaviors;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class MultiUnitTextBox : TextBox, ILaserElement, IDisposable
    {
        DynamicBindingForUIBehavior.UISource BindingSource = null;
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(string), typeof(MultiUnitTextBox));
        private static readonly DependencyProperty CurUnitProperty = DependencyProperty.Register("CurUnit", typeof(string), typeof(MultiUnitTextBox), new PropertyMetadata(null, PropertyChanged));
        private static readonly DependencyProperty MinProperty = DependencyProperty.Register("Min", typeof(double?), typeof(MultiUnitTextBox));
        private static readonly DependencyProperty MaxProperty = DependencyProperty.Register("Max", typeof(double?), typeof(MultiUnitTextBox));
        public static readonly DependencyProperty IsIntegerProperty = DependencyProperty.Register("IsInteger", typeof(bool), typeof(MultiUnitTextBox));
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register("State", typeof(ScriptItemState), typeof(MultiUnitTextBox), new UIPropertyMetadata(ScriptItemState.Normal));
        /// <summary>
        /// Names of the script functions fetched in `OnInitialized`, and the fetched handles. They
        /// stay null when `Source` is blank.
        /// </summary>
        private string unitConvertFunctionName = "LaserUI.UnitConvert";
        private string unitConvertBackFunctionName = "LaserUI.UnitConvertBack";
        private string unitScopeCheckFunctionName = "LaserUI.UnitScopeCheck";
        private object unitConvertFunction = null;
        private object unitConvertBackFunction = null;
        private object unitScopeCheckFunction = null;
        private object stateFunction = null;
        /// <summary>
        /// The value in the standard unit that the display is derived from. It is also used to
        /// restore the text when an edit fails the range check.
        /// </summary>
        private double privValue = 0.0;
        private bool isDisposed;

        public MultiUnitTextBox()
        {
            // In the designer no input filters or visibility hooks are attached, so the box
            // accepts any text there.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // With the input method off, characters arrive one at a time through
            // `PreviewTextInput`, where the filters below can check them.
            InputMethod.SetIsInputMethodEnabled(this, false);
            DataObject.AddPastingHandler(this, new DataObjectPastingEventHandler(NumberTextBox_Pasting));
            this.PreviewTextInput += NumberTextBox_PreviewTextInput;
            this.IsVisibleChanged += VisibleChanged;
        }

        private void VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hiding the control always unsubscribes from the shared timer, so hidden boxes run no
            // state script.
            if (!this.IsVisible)
            {
                this.TryRemoveStateMonitor();
                return;
            }
            if (this.stateFunction == null)
            {
                return;
            }
            this.TryAddStateMonitor();
        }

        public string StateFunction
        {
            get;
            set;
        }

        public string StateParameter0
        {
            get;
            set;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Space is swallowed here and never reaches the text.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
                return;
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (!string.IsNullOrWhiteSpace(this.Source))
            {
                unitConvertFunction = Lua.GetFunction(unitConvertFunctionName);
                unitConvertBackFunction = Lua.GetFunction(unitConvertBackFunctionName);
                unitScopeCheckFunction = Lua.GetFunction(unitScopeCheckFunctionName);

                // If the convert or range-check script is missing, initialization stops before the
                // binding is made. `BindingSource` then stays null, and edits only change
                // `privValue`.
                if (unitConvertFunction == null || unitScopeCheckFunction == null)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(StateFunction))
                {
                    // `StateFunction` must already be set when initialization runs, because it is
                    // read only here.
                    stateFunction = Lua.GetFunction(StateFunction);
                }

                BindingSource = GetSource();
                this.Refresh();



            }
        }

        public void Refresh()
        {
            if (BindingSource == null || BindingSource.Value == null)
            {
                return;
            }

            // The bound value must parse as a double. For example, a bound 25 sets `privValue` to
            // 25, and the convert script decides the shown text.
            this.privValue = double.Parse(BindingSource.Value.ToString());
            this.Text = ValueForShow;
        }


        private string ValueForShow
        {
            get
            {
                // Calls the convert script with the standard value and `CurUnit`, and shows its
                // first result. If the script returns nothing, the raw standard value is shown
                // instead.
                object[] result = Lua.CallFunction(unitConvertFunction, ValueForStandard, CurUnit);
                if (result.Length > 0)
                {
                    return result[0].ToString();
                }
                return ValueForStandard.ToString();
            }
            set
            {
                // The convert-back script must return at least two results: the normalized display
                // text and the standard value. With fewer than two, neither the text nor the value
                // changes.
                object[] result = Lua.CallFunction(unitConvertBackFunction, value, CurUnit);
                if (result.Length > 1)
                {
                    this.Text = result[0].ToString();
                    this.ValueForStandard = double.Parse(result[1].ToString());
                }
            }
        }

        private DynamicBindingForUIBehavior.UISource GetSource()
        {
            if (string.IsNullOrEmpty(this.Source))
            {
                return null;
            }

            return new DynamicBindingForUIBehavior.UISource(this.Source);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // A failed range check throws the edit away by re-rendering `privValue`. A passing
            // check converts the text back, updates `privValue` and pushes the value to the
            // source.
            if (!CheckScope())
            {
                this.Text = ValueForShow;
            }
            else
            {
                this.ValueForShow = this.Text;
            }
            base.OnLostFocus(e);
            e.Handled = true;
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Puts the selection start at the beginning of the text whenever the box takes
            // keyboard focus.
            this.SelectionStart = 0;
            base.OnGotKeyboardFocus(e);
            e.Handled = true;
        }

        private bool CheckScope()
        {
            // With no bounds, or with both set and `Max` below `Min`, the script is not called and
            // the text counts as in range.
            if (Max == null && Min == null)
            {
                return true;
            }

            if (Max != null && Min != null && Max < Min)
            {
                return true;
            }

            // The script gets the raw text, both bounds and the unit. An empty result counts as in
            // range; otherwise the first result must be a bool.
            object[] result = Lua.CallFunction(unitScopeCheckFunction, Text, Min, Max, CurUnit);
            return result.Length == 0 || (bool)result[0];
        }


        private double ValueForStandard
        {
            get
            {
                return privValue;
            }
            set
            {
                this.privValue = value;
                if (BindingSource == null)
                {
                    return;
                }

                // Every write of the standard value also goes to the binding source when one
                // exists, so the caller's data follows accepted edits.
                BindingSource.Value = value;
            }
        }

        private void ChangeUnit()
        {
            this.Text = ValueForShow;
        }

        protected virtual void UpdateStateMonitor()
        {
            // Subscribes when a state script is loaded and unsubscribes otherwise.
            if (stateFunction != null)
            {
                TryAddStateMonitor();
                return;
            }
            TryRemoveStateMonitor();
        }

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
            // The state is evaluated at once, so the box is right before the first timer tick.
            // Removing the handler before adding it keeps repeated calls from subscribing twice.
            this.UpdateState();
            Runtime.Instance.Application.MajorTimer.Tick -= this.MajorTimer_Tick;
            Runtime.Instance.Application.MajorTimer.Tick += this.MajorTimer_Tick;
        }

        protected virtual void TryRemoveStateMonitor()
        {

            if (Runtime.Instance == null || Runtime.Instance.Application == null)
            {
                return;
            }
            Runtime.Instance.Application.MajorTimer.Tick -= this.MajorTimer_Tick;
        }


        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            this.UpdateState();
        }

        private void UpdateState()
        {
            // Hidden boxes skip the script call even if a tick still arrives.
            if (!this.IsVisible || stateFunction == null)
            {
                return;
            }
            ScriptItemState state = this.GetState();
            // Only a change of state touches `IsEnabled`. `Active` turns input off, and any other
            // state turns it back on.
            if (state != this.State)
            {
                this.State = state;
                if (state == ScriptItemState.Active)
                {
                    this.IsEnabled = false;
                    return;
                }
                this.IsEnabled = true;
            }
        }

        private ScriptItemState GetState()
        {
            if (stateFunction == null)
            {
                return ScriptItemState.Normal;
            }
            try
            {
                // The script gets `StateParameter0`, and its first result is read as an integer
                // and cast to `ScriptItemState`.
                object[] paramters = Lua.CallFunction(stateFunction, StateParameter0);
                if (paramters == null)
                {
                    return ScriptItemState.Normal;
                }
                int state = -1;
                // An empty result throws when indexed and is caught below. So a null, empty or
                // non-numeric result, or any script error, all give `Normal`.
                if (paramters[0] != null && int.TryParse(paramters[0].ToString(), out state))
                {
                    return (ScriptItemState)state;
                }
                return ScriptItemState.Normal;
            }
            catch (Exception)
            {
                return ScriptItemState.Normal;
            }
        }


        public void NumberTextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // Data that is not text cancels the paste. Text is checked by the same rules as typed
            // input, as one insertion at the caret.
            string str = (string)e.DataObject.GetData(typeof(string));
            if (str == null)
            {
                e.CancelCommand();
                return;
            }

            if (!this.IsInteger)
            {
                if (!SetIsDecimal(str))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                if (!SetIsInteger(str))
                {
                    e.CancelCommand();
                }
            }
        }


        void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (this.IsInteger)
            {
                IntegerInput(e);
            }
            else
            {
                DecimalInput(e);
            }
        }


        void DecimalInput(TextCompositionEventArgs e)
        {
            if (!SetIsDecimal(e.Text))
            {
                e.Handled = true;
                return;
            }
            e.Handled = false;
        }


        void IntegerInput(TextCompositionEventArgs e)
        {
            if (!SetIsInteger(e.Text))
            {
                e.Handled = true;
                return;
            }
            e.Handled = false;
        }


        protected bool SetIsInteger(string text)
        {
            // The candidate text is built as it would look after the input, then tested as a
            // whole. For example, `Text` "1234" with the caret at 1 and two characters selected,
            // typing "9", gives "1"+"9"+"4" = "194". With no selection, typing "5" into "12" at
            // caret 1 gives "152".
            int number = 0;

            // 定义一个中间变量
            string spare = string.Empty;
            if (!string.IsNullOrEmpty(this.SelectedText))
            {
                string before = this.Text.Substring(0, this.CaretIndex);
                string after = this.Text.Substring(this.CaretIndex + this.SelectionLength);
                spare = before + text + after;
            }
            else
            {
                spare = this.Text.Insert(this.CaretIndex, text);
            }

            // A lone sign passes so a negative or signed number can be started.
            if (!int.TryParse(spare, out number) && (spare != "-") && (spare != "+"))
            {
                return false;
            }

            // The pattern rejects leading zeros such as "012", even though `int.TryParse` accepts
            // them.
            if (!Regex.IsMatch(spare, @"^[\+-]?(0|[1-9][0-9]*)$") && !Regex.IsMatch(spare, @"^[\+-]?$"))
            {
                return false;
            }
            return true;
        }


        protected bool SetIsDecimal(string text)
        {
            double number = 0;

            int num1 = 0;
            string spare = string.Empty;
            if (!string.IsNullOrEmpty(this.SelectedText))
            {
                string before = this.Text.Substring(0, this.CaretIndex);
                string after = this.Text.Substring(this.CaretIndex + this.SelectionLength);
                spare = before + text + after;
            }
            else
            {
                spare = this.Text.Insert(this.CaretIndex, text);
            }

            // A candidate that is neither a parsable number nor a lone sign is rejected before the
            // patterns are tried.
            if (!double.TryParse(spare, out number) && !int.TryParse(spare, out num1) && (spare != "-") && (spare != "+"))
            {
                return false;
            }

            // The first pattern allows a trailing point, so "3." can be typed before its fraction,
            // and "0.5" passes. ".5" and "00.5" fail all three patterns.
            if (!Regex.IsMatch(spare, @"^[\+-]?(0|[1-9][0-9]*)\.\d*$") && !Regex.IsMatch(spare, @"^[\+-]?(0|[1-9][0-9]*)$") && !Regex.IsMatch(spare, @"^[\+-]?$"))
            {
                return false;
            }
            return true;
        }

        public string Source
        {
            get
            {
                return (string)GetValue(SourceProperty);
            }
            set
            {
                SetValue(SourceProperty, value);
            }
        }

        public string CurUnit
        {
            get
            {
                return (string)GetValue(CurUnitProperty);
            }
            set
            {
                SetValue(CurUnitProperty, value);
            }
        }

        public double? Min
        {
            get
            {
                return (double?)GetValue(MinProperty);
            }
            set
            {
                SetValue(MinProperty, value);
            }
        }

        public double? Max
        {
            get
            {
                return (double?)GetValue(MaxProperty);
            }
            set
            {
                SetValue(MaxProperty, value);
            }
        }

        public bool IsInteger
        {
            get
            {
                return (bool)GetValue(IsIntegerProperty);
            }
            set
            {
                SetValue(IsIntegerProperty, value);
            }
        }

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
        /// Runs when `CurUnit` changes. It does nothing in the designer or before initialization,
        /// because the convert script is only fetched then. After that, the stored standard value
        /// is re-rendered in the new unit.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                return;
            }

            MultiUnitTextBox Current = d as MultiUnitTextBox;
            if (!Current.IsInitialized)
            {
                return;
            }
            Current.ChangeUnit();
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }
            this.isDisposed = true;
        }
    }
}
