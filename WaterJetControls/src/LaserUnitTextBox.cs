/*
 * Provides a WPF text box for numeric values that are stored in metric units but shown and edited
 * in a selectable unit (CurUnit). Keystrokes and pastes are filtered so the text can only become a
 * well-formed integer or decimal. The value is checked against Min/Max on Enter, focus loss or
 * window closing. Text is parsed and converted into privValue, pushed to an optional Lua-backed
 * binding source, then rendered back with display rounding. A named Lua state function can also be
 * polled on the application's major timer while the box is visible, and its result sets State and
 * IsEnabled.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.UI.Interactions.Behaviors;
using Bravevia.Phoenix.UI.Interactions.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;

namespace WaterJetControls
{
    public class LaserUnitTextBox : TextBox, ILaserElement, IDisposable
    {
        /// <summary>
        /// Decimal places kept when rounding input outside the inch system; inch input is rounded
        /// to 3 places instead.
        /// </summary>
        private const int ACCURACY = 9;

        /// <summary>
        /// Set once the owning window starts closing with this box focused; from then on
        /// OnLostFocus skips its own validation dialog so the closing path shows at most one
        /// message.
        /// </summary>
        private bool isWindowClosed = false;

        /// <summary>
        /// Guards the one-time seeding of privValue from the first Text assignment when no Source
        /// is bound.
        /// </summary>
        private bool isInitialized = false;
        /// <summary>
        /// Built from Source in OnInitialized; when null, the value lives only in privValue and is
        /// never pushed anywhere.
        /// </summary>
        private DynamicBindingForLuaBehavior.UISource BindingSource;
        /// <summary>
        /// Lua function resolved by name from StateFunction; polled by GetState and disposed when
        /// the window closes.
        /// </summary>
        private object stateFunction = null;

        /// <summary>
        /// Always holds the value in metric (standard) units; the displayed text is derived from it
        /// through CurUnit.
        /// </summary>
        private double privValue = 0;
        /// <summary>
        /// The first Text change on an unbound box parses the raw text straight into privValue,
        /// without unit conversion; later changes go through Verify/Refresh instead.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.Name == "Text" && Source == null && !isInitialized)
            {
                isInitialized = true;
                double.TryParse(Text, out privValue);
            }
        }

        public LaserUnitTextBox()
        {
            // Skips all event wiring in the designer so the control renders without touching
            // runtime services.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            // Turns off the input method so that only plain characters reach the preview filters
            // below.
            InputMethod.SetIsInputMethodEnabled(this, false);

            DataObject.AddPastingHandler(this, new DataObjectPastingEventHandler(NumberTextBox_Pasting));
            this.PreviewTextInput += NumberTextBox_PreviewTextInput;


            this.IsVisibleChanged += VisibleChanged;
            this.Loaded += new RoutedEventHandler(LaserUnitTextBox_Loaded);
        }

        /// <summary>
        /// Hides TextBox.Text so assignments made through this type pass through DecimalTrimZero.
        /// Setting the text through a base TextBox reference or the Text dependency property
        /// bypasses this.
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = Bravevia.Phoenix.UI.Interactions.Utility.Instance.DecimalTrimZero(value);
            }
        }

        void LaserUnitTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, so each handler is removed before it is added to
            // keep exactly one subscription per window.
            Window wd = Window.GetWindow(this);
            if (wd != null)
            {
                wd.Closing -= new CancelEventHandler(LaserUnitTextBox_Closing);
                wd.Closed -= new EventHandler(LaserUnitTextBox_Closed);

                wd.Closing += new CancelEventHandler(LaserUnitTextBox_Closing);
                wd.Closed += new EventHandler(LaserUnitTextBox_Closed);
            }
        }
        /// <summary>
        /// Unsubscribes itself and releases the Lua function object when the window has finished
        /// closing.
        /// </summary>
        void LaserUnitTextBox_Closed(object sender, EventArgs e)
        {
            (sender as Window).Closed -= new EventHandler(LaserUnitTextBox_Closed);

            (stateFunction as NLua.LuaBase)?.Dispose();
            
        }

        /// <summary>
        /// If this box still has focus while the window closes, its pending text is validated here,
        /// because a later focus loss would be suppressed by isWindowClosed.
        /// </summary>
        private void LaserUnitTextBox_Closing(object sender, CancelEventArgs e)
        {
            (sender as Window).Closing -= new CancelEventHandler(LaserUnitTextBox_Closing);

            if (IsFocused)
            {
                string errorMsg = string.Empty;

                // Set before Verify so the focus loss that follows does not raise a second dialog.
                isWindowClosed = true;

                if (!Verify(ref errorMsg))
                {
                    // Fixed default title, replaced by the application name when that name is not
                    // blank.
                    string title = "NcStudio";
                    string name = Phoenix.G.AppInfo.Name;
                    if (!string.IsNullOrWhiteSpace(name)) title = name;

                    Input.Lua_ShowOK(errorMsg, title, Localizer.LS("UI.Controls.OK", "确定"), "Information");
                }
            }
        }

        /// <summary>
        /// Polling runs only while the box is visible; hiding it unhooks the timer and showing it
        /// hooks the timer again.
        /// </summary>
        private void VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsVisible)
            {
                TryRemoveStateMonitor();
                return;
            }
            TryAddStateMonitor();
        }

        /// <summary>
        /// Name of the Lua function used for state polling; it is read only in OnInitialized, so
        /// later changes are not picked up.
        /// </summary>
        public string StateFunction { get; set; }
        public string StateParameter0 { get; set; }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Spaces are swallowed because no accepted number format contains them.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
                return;
            }

            // Enter commits the text through Verify. On failure the key is marked handled so it
            // goes no further; on success it continues to the base TextBox.
            if (e.Key == Key.Return)
            {
                string errorMsg = string.Empty;
                if (!Verify(ref errorMsg))
                {
                    string title = "NcStudio";
                    string name = Phoenix.G.AppInfo.Name;
                    if (!string.IsNullOrWhiteSpace(name)) title = name;

                    Input.Lua_ShowOK(errorMsg, title, Localizer.LS("UI.Controls.OK", "确定"), "Error");
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// By this point properties set in markup are applied, so the Lua function and the binding
        /// source can be resolved before the first Refresh formats the text.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (!string.IsNullOrEmpty(StateFunction))
            {
                this.stateFunction = Scripts.Lua.GetFunction(this.StateFunction);
            }

            if (!string.IsNullOrWhiteSpace(Source))
            {
                BindingSource = GetSource();
            }
            Refresh();

        }
        /// <summary>
        /// Reloads privValue and rewrites Text. With no bound value, non-empty Text is read as a
        /// number in CurUnit and converted to metric; empty Text leaves everything unchanged.
        /// Otherwise the bound value is parsed with double.Parse, which throws if it is not numeric
        /// text.
        /// </summary>
        public void Refresh()
        {
            if (BindingSource == null || BindingSource.Value == null)
            {
                if (string.IsNullOrEmpty(Text))
                {
                    return;
                }
                privValue = Text.MetricFromSLU(CurUnit);
            }
            else
            {
                privValue = double.Parse(BindingSource.Value.ToString());
            }
            Text = this.ValueForShow.ToString();
        }

        /// <summary>
        /// Display form of the stored value: converted from metric to CurUnit and rounded to
        /// Unit.UnitDigits() places. For example, 12.34567 with 3 digits and no unit scaling shows
        /// as 12.346, and the Text setter then trims trailing zeros.
        /// </summary>
        private object ValueForShow
        {
            get
            {
                double result;
                if (double.TryParse(this.ValueForStandard.ToString(), out result))
                {
                    return Math.Round(result.MetricToSLU(CurUnit), Unit.UnitDigits());
                }
                else
                {
                    return ValueForStandard;
                }
            }
        }
        /// <summary>
        /// Same conversion as ValueForShow, but rounded to 3 places in the inch system and ACCURACY
        /// places otherwise. The setter ignores its argument and parses the current Text, keeping
        /// the old value if the text is not a number.
        /// </summary>
        private object ValueForInput
        {
            get
            {
                double result;
                if (double.TryParse(this.ValueForStandard.ToString(), out result))
                {
                    return Math.Round(result.MetricToSLU(CurUnit), Unit.IsInchSystem() ? 3 : ACCURACY);
                }
                else
                {
                    return ValueForStandard;
                }
            }
            set
            {
                double result;
                if (double.TryParse(this.Text.ToString().Trim(), out result))
                {
                    ValueForStandard = result;
                }
            }
        }
        /// <summary>
        /// Setter takes a value in CurUnit and stores it converted to metric. Unbound, it does
        /// nothing while Text is empty. Bound, it also pushes the metric value to
        /// BindingSource.Value.
        /// </summary>
        private double ValueForStandard
        {
            get
            {
                return privValue;
            }
            set
            {
                if (BindingSource == null)
                {
                    if (string.IsNullOrEmpty(this.Text))
                    {
                        return;
                    }
                    privValue = value.MetricFromSLU(CurUnit);
                    return;
                }
                double result;
                if (double.TryParse(value.ToString(), out result))
                {
                    privValue = result.MetricFromSLU(CurUnit);
                    BindingSource.Value = privValue;
                }
            }
        }

        private DynamicBindingForLuaBehavior.UISource GetSource()
        {
            if (string.IsNullOrEmpty(Source))
                return null;
            else
                return new DynamicBindingForLuaBehavior.UISource(Source);
        }

        /// <summary>
        /// On focus the text is shown with up to nine decimals and no trailing zeros, e.g. "1.500"
        /// becomes "1.5". Text that cannot be parsed becomes "0".
        /// </summary>
        protected override void OnGotFocus(RoutedEventArgs e)
        {

            double d = 0;
            double.TryParse(Text, out d);
            Text = d.ToString("0.#########");
            base.OnGotFocus(e);
            e.Handled = true;
        }
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            string errorMsg = string.Empty;
            // Validates whenever focus leaves, unless the window is already closing.
            if (!isWindowClosed && !Verify(ref errorMsg))
            {
                string title = "NcStudio";
                string name = Phoenix.G.AppInfo.Name;
                if (!string.IsNullOrWhiteSpace(name)) title = name;

                Input.Lua_ShowOK(errorMsg, title, Localizer.LS("UI.Controls.OK", "确定"), "Error");
            }
            base.OnLostFocus(e);
            e.Handled = true;
        }

        /// <summary>
        /// Commits or rejects the current Text. A value outside the range or unparsable text is
        /// discarded by re-rendering the stored value. A valid value is stored, then re-rendered so
        /// the text shows display rounding. errorMsg is overwritten by CheckScope.
        /// </summary>
        private bool Verify(ref string errorMsg)
        {
            bool result = true;
            if (!this.CheckScope(out errorMsg))
            {
                Text = this.ValueForShow.ToString();
                result = false;
            }
            else
            {
                ValueForInput = Text;
                Text = this.ValueForShow.ToString();
            }

            return result;
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Moves the selection start to the beginning on every keyboard focus.
            this.SelectionStart = 0;
            base.OnGotKeyboardFocus(e);
            e.Handled = true;
        }

        /// <summary>
        /// Returns true with an empty message when no limits are set or when Max is less than Min,
        /// so that pair disables range checking. Min and Max are compared in metric units but shown
        /// in CurUnit in the messages.
        /// </summary>
        private bool CheckScope(out string errorMsg)
        {
            errorMsg = string.Empty;

            if (this.Max == null && this.Min == null)
            {
                return true;
            }

            if (this.Max != null && this.Min != null && this.Max < this.Min)
            {
                return true;
            }

            double value;
            if (double.TryParse(this.Text.ToString().Trim(), out value))
            {
                // Rounds through a fixed-point string before conversion. In the inch system
                // "1.23456" becomes 1.235, which is then converted to metric and compared.
                value = double.Parse(value.ToString("F" + (Unit.IsInchSystem() ? 3 : ACCURACY).ToString()));//副单位有效数值位数
                value = value.MetricFromSLU(CurUnit);


                if (this.Min != null && this.Max != null)
                {
                    string strMin = Min.MetricToSLU_Str(CurUnit);
                    string strMax = Max.MetricToSLU_Str(CurUnit);
                    if (value < Min || value > Max)
                    {
                        errorMsg = string.Format(Localizer.LS("UI.LaserControls.InputRange", "验证失败: 输入值应在[{0},{1}]之间"), strMin, strMax);
                        return false;
                    }
                }
                else if (this.Min == null)
                {
                    string strMax = Max.MetricToSLU_Str(CurUnit);
                    if (value > Max)
                    {
                        errorMsg = string.Format(Localizer.LS("LaserUI.Controls.ParamInputValueRange_OMax", "验证失败: 输入值应小于({0})"), strMax);
                        return false;
                    }
                }
                else
                {
                    if (value < Min)
                    {
                        string strMin = Min.MetricToSLU_Str(CurUnit);
                        errorMsg = string.Format(Localizer.LS("LaserUI.Controls.ParamInputValueRange_OMin", "验证失败: 输入值应大于({0})"), strMin);
                        return false;
                    }
                }
            }
            else
            {
                // Any text that does not parse as a double, including an empty box or a lone sign,
                // fails here.
                errorMsg = Localizer.LS("UI.Controls.InvalidValue", "验证失败: 不是一个有效的值");
                return false;
            }

            return true;
        }

        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(string), typeof(LaserUnitTextBox), new PropertyMetadata(null));

        /// <summary>
        /// Changing the unit only re-renders the text; privValue stays in metric, so no precision
        /// is lost in the stored value.
        /// </summary>
        private static readonly DependencyProperty CurUnitProperty = DependencyProperty.Register("CurUnit", typeof(string), typeof(LaserUnitTextBox), new PropertyMetadata(default(string), PropertyChanged));
        private static readonly DependencyProperty DefaultUnitProperty = DependencyProperty.Register("DefaultUnit", typeof(string), typeof(LaserUnitTextBox), new PropertyMetadata(null));
        /// <summary>
        /// Min and Max are plain metric values with null meaning no bound; the fields are private,
        /// but the CLR wrappers below are public.
        /// </summary>
        private static readonly DependencyProperty MinProperty = DependencyProperty.Register("Min", typeof(double?), typeof(LaserUnitTextBox), new PropertyMetadata(null));
        private static readonly DependencyProperty MaxProperty = DependencyProperty.Register("Max", typeof(double?), typeof(LaserUnitTextBox), new PropertyMetadata(null));
        public static readonly DependencyProperty IsIntegerProperty = DependencyProperty.Register("IsInteger", typeof(bool), typeof(LaserUnitTextBox));

        /// <summary>
        /// Defaults to Normal; UpdateState writes it only when the polled state differs.
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register("State", typeof(ScriptItemState), typeof(LaserUnitTextBox), new UIPropertyMetadata(ScriptItemState.Normal));


        private void ChangeUnit()
        {
            Text = this.ValueForShow.ToString();
        }

        protected virtual void UpdateStateMonitor()
        {
            if (this.stateFunction != null)
            {
                TryAddStateMonitor();
            }
            else
            {
                TryRemoveStateMonitor();
            }
        }
        /// <summary>
        /// Updates the state once immediately so the box is correct before the first tick. The
        /// handler is removed then added so that repeated visibility changes never stack
        /// subscriptions.
        /// </summary>
        protected virtual void TryAddStateMonitor()
        {
            if (this.stateFunction == null)
            {
                return;
            }

            if (Runtime.Instance == null || Runtime.Instance.Application == null)
            {
                return;
            }
            UpdateState();
            Runtime.Instance.Application.MajorTimer.Tick -= MajorTimer_Tick;
            Runtime.Instance.Application.MajorTimer.Tick += MajorTimer_Tick;
        }
        /// <summary>
        /// Always safe to call repeatedly; removing an absent handler has no effect.
        /// </summary>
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
        /// <summary>
        /// Only a change in state touches State and IsEnabled. Disabled turns the box off, and
        /// every other state turns it back on.
        /// </summary>
        private void UpdateState()
        {
            if (!IsVisible || stateFunction == null)
            {
                return;
            }

            ScriptItemState state = GetState();
            if (state != this.State)
            {
                this.State = state;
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
        /// <summary>
        /// Calls the Lua function with StateParameter0 and casts the first result, parsed as an
        /// int, to ScriptItemState. A null result, a null or non-integer first value, or any
        /// exception (an empty result array included) yields Normal.
        /// </summary>
        private ScriptItemState GetState()
        {
            if (this.stateFunction == null)
            {
                return ScriptItemState.Normal;
            }
            try
            {
                object[] result = Scripts.Lua.CallFunction(this.stateFunction, new object[] { this.StateParameter0 });
                if (result == null)
                {
                    return ScriptItemState.Normal;
                }
                int state = -1;
                if (result[0] != null && int.TryParse(result[0].ToString(), out state))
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
        public string Source
        {
            get { return (string)this.GetValue(LaserUnitTextBox.SourceProperty); }
            set { this.SetValue(LaserUnitTextBox.SourceProperty, value); }
        }
        public string CurUnit
        {
            get { return (string)this.GetValue(LaserUnitTextBox.CurUnitProperty); }
            set { this.SetValue(LaserUnitTextBox.CurUnitProperty, value); }
        }

        public string DefaultUnit
        {
            get { return (string)this.GetValue(LaserUnitTextBox.DefaultUnitProperty); }
            set { this.SetValue(LaserUnitTextBox.DefaultUnitProperty, value); }
        }

        public double? Min
        {
            get { return (double?)this.GetValue(LaserUnitTextBox.MinProperty); }
            set { this.SetValue(LaserUnitTextBox.MinProperty, value); }
        }

        public double? Max
        {
            get { return (double?)this.GetValue(LaserUnitTextBox.MaxProperty); }
            set { this.SetValue(LaserUnitTextBox.MaxProperty, value); }
        }

        public bool IsInteger
        {
            get { return (bool)this.GetValue(LaserUnitTextBox.IsIntegerProperty); }
            set { this.SetValue(LaserUnitTextBox.IsIntegerProperty, value); }
        }

        public ScriptItemState State
        {
            get { return (ScriptItemState)this.GetValue(LaserUnitTextBox.StateProperty); }
            set { this.SetValue(LaserUnitTextBox.StateProperty, value); }
        }

        /// <summary>
        /// Uses FrameworkElement.IsInitialized, not the private isInitialized field, so unit
        /// changes made before initialization are ignored and Refresh handles the first render.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                return;
            }
            LaserUnitTextBox textbox = d as LaserUnitTextBox;
            if (!textbox.IsInitialized)
                return;

            textbox.ChangeUnit();
        }

        #region 事件处理
        //粘贴、Drop事件
        public void NumberTextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // Anything that is not string data is refused outright.
            string s = (String)e.DataObject.GetData(typeof(String));
            if (s == null)
            {
                e.CancelCommand();
                return;
            }
            // Pasted text goes through the same would-be-text check as typed characters.
            if (!IsInteger)
            {
                if (!SetIsDecimal(s))
                {
                    e.CancelCommand();
                    return;
                }
            }
            else
            {
                if (!SetIsInteger(s))
                {
                    e.CancelCommand();
                }
            }
        }
        //输入事件验证
        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // IsInteger selects which composition rule applies; e.Handled = true rejects the
            // keystroke.
            if (IsInteger)
            {
                IntegerInput(e);
                return;
            }
            DecimalInput(e);
        }
        private void DecimalInput(TextCompositionEventArgs e)
        {
            if (!SetIsDecimal(e.Text))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        private void IntegerInput(TextCompositionEventArgs e)
        {
            if (!SetIsInteger(e.Text))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        /// <summary>
        /// Builds the text as it would read after the input: the selection (which starts at
        /// CaretIndex) is replaced, or the text is inserted at the caret. It is accepted only if it
        /// is a lone sign or an in-range int without leading zeros. For example "0" plus "5" gives
        /// "05", which parses but fails the pattern, and 99999999999 overflows int and is refused.
        /// </summary>
        protected bool SetIsInteger(string text)
        {
            int temp = 0;
            string newText = string.Empty;

            if (!string.IsNullOrEmpty(this.SelectedText))
            {
                string front = Text.Substring(0, CaretIndex);
                string later = Text.Substring(CaretIndex + SelectionLength);
                newText = front + text + later;
            }
            else
            {
                newText = Text.Insert(CaretIndex, text);
            }

            //preview text is not valid int
            if (!int.TryParse(newText, out temp) && (newText.Equals("-") == false) && (newText.Equals("+") == false))
            {
                return false;
            }

            //format is not valid
            if (!Regex.IsMatch(newText, @"^[\+-]?(0|[1-9][0-9]*)$") && !Regex.IsMatch(newText, @"^[\+-]?$"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same would-be-text construction as SetIsInteger. It accepts a lone sign, an integer
        /// without leading zeros, or such an integer followed by a dot and optional digits. So
        /// "12." is allowed while typing, but ".5", "00.5" and exponent forms such as "1e5" are
        /// refused.
        /// </summary>
        protected bool SetIsDecimal(string text)
        {
            double temp = 0;
            int tempInt = 0;

            string newText = string.Empty;
            if (!string.IsNullOrEmpty(this.SelectedText))
            {
                string front = Text.Substring(0, CaretIndex);
                string later = Text.Substring(CaretIndex + SelectionLength);
                newText = front + text + later;
            }
            else
            {
                newText = Text.Insert(CaretIndex, text);
            }

            //preview text is not valid double
            if (!double.TryParse(newText, out temp) && (!int.TryParse(newText, out tempInt)) && (newText.Equals("-") == false) && (newText.Equals("+") == false))
            {
                return false;
            }

            //format is not valid
            if (!Regex.IsMatch(newText, @"^[\+-]?(0|[1-9][0-9]*)\.\d*$") && !Regex.IsMatch(newText, @"^[\+-]?(0|[1-9][0-9]*)$") && !Regex.IsMatch(newText, @"^[\+-]?$"))
            {
                return false;
            }
            return true;
        }
        #endregion
        #region IDisposable 成员
        /// <summary>
        /// Tracks whether Dispose has run so that repeated calls return early.
        /// </summary>
        bool isDisposed = false;
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only marks the object disposed; timer and window subscriptions are removed by the
        /// visibility and window-closing handlers instead.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (this.isDisposed)
            {
                return;
            }

            this.isDisposed = true;
        }
        #endregion
    }
}
