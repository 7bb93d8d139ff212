/*
 * Numeric text box that stores a value in a standard unit and shows it converted into CurUnit,
 * using Lua functions resolved by name in OnInitialized. Typed and pasted text is filtered against
 * integer or decimal patterns before it reaches the box. On Enter, on lost focus, or when the
 * window closes while the box has focus, Verify runs the Lua scope check and then either restores
 * the last shown value or converts the text back and stores it, which also writes it to the
 * binding source. While the box is visible, an optional Lua state function is polled on the
 * application's idle timer to enable or disable it. The Lua function objects are disposed when the
 * owning window closes.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions.Behaviors;
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.UI.Interactions.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;

namespace WaterJetControls
{
    public class MultiUnitTextBox : System.Windows.Controls.TextBox, ILaserElement, IDisposable
    {
        /// <summary>
        /// These are resolved in OnInitialized. The code reads the conversion's first result as the
        /// display text, the back conversion's results as the text and then the standard value, and
        /// the scope check's first result as a bool.
        /// </summary>
        private string unitConvertFunctionName = "LaserUI.UnitConvert";
        private string unitConvertBackFunctionName = "LaserUI.UnitConvertBack";
        private string unitScopeCheckFunctionName = "LaserUI.UnitScopeCheck";
        protected DynamicBindingForLuaBehavior.UISource BindingSource;
        protected object unitConvertFunction;
        protected object unitConvertBackFunction;
        protected object unitScopeCheckFunction;
        private object stateFunction;

        /// <summary>
        /// The committed value in the standard unit; Text shows it converted to CurUnit and is
        /// rebuilt from it by Refresh, ChangeUnit and a failed Verify.
        /// </summary>
        private double privValue;

        #region Source

        /// <summary>
        /// 字符串源
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register(
            "Source", typeof(string), typeof(MultiUnitTextBox),
            null);
        #endregion

        #region CurUnit

        /// <summary>
        /// 当前单位
        /// </summary>
        private static readonly DependencyProperty CurUnitProperty =
            DependencyProperty.Register(
            "CurUnit", typeof(string), typeof(MultiUnitTextBox),
            new PropertyMetadata(null, new PropertyChangedCallback(UnitPropertyChanged)));

        #endregion

        #region 最小值、最大值(属性）
        /// <summary>
        /// 最小值
        /// </summary>
        protected static readonly DependencyProperty MinProperty =
            DependencyProperty.Register(
            "Min", typeof(double?), typeof(MultiUnitTextBox),
            null);

        /// <summary>
        /// 最大值
        /// </summary>
        private static readonly DependencyProperty MaxProperty =
            DependencyProperty.Register(
            "Max", typeof(double?), typeof(MultiUnitTextBox),
            null);
        #endregion

        public MultiUnitTextBox()
        {
            // In the designer no handlers are hooked and no input filtering happens.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // With the input method off, text arrives through PreviewTextInput, where the integer
            // or decimal filter checks it.
            InputMethod.SetIsInputMethodEnabled(this, false);
            DataObject.AddPastingHandler(this, this.NumberTextBox_Pasting);
            this.PreviewTextInput += new TextCompositionEventHandler(NumberTextBox_PreviewTextInput);
            this.IsVisibleChanged += new DependencyPropertyChangedEventHandler(this.VisibleChanged);
            this.Loaded += new RoutedEventHandler(MultiUnitTextBox_Loaded);
        }

        /// <summary>
        /// This hides TextBox.Text, so DecimalTrimZero applies only to assignments made through
        /// this type; code that goes through the base type, or bindings on the dependency property,
        /// skip it.
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = Utility.Instance.DecimalTrimZero(value);
            }
        }

        private void MultiUnitTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window != null)
            {
                // Removing before adding keeps exactly one subscription of each handler when
                // Loaded fires again, for example after the control is moved to another parent.
                window.Closing -= new CancelEventHandler(this.MultiUnitTextBox_Closing);
                window.Closed -= new EventHandler(this.MultiUnitTextBox_Closed);
                window.Closing += new CancelEventHandler(this.MultiUnitTextBox_Closing);
                window.Closed += new EventHandler(this.MultiUnitTextBox_Closed);
            }
            // Runs after OnInitialized, so the Lua functions and any BindingSource from markup are
            // already in place.
            this.Refresh();
        }

        /// <summary>
        /// Unsubscribes itself and then disposes whichever of the four Lua objects derive from
        /// NLua.LuaBase; the null-conditional skips functions that were never found.
        /// </summary>
        private void MultiUnitTextBox_Closed(object sender, EventArgs e)
        {
            (sender as Window).Closed -= new EventHandler(this.MultiUnitTextBox_Closed);
            (this.unitConvertFunction as NLua.LuaBase)?.Dispose();
            (this.unitConvertBackFunction as NLua.LuaBase)?.Dispose();
            (this.unitScopeCheckFunction as NLua.LuaBase)?.Dispose();
            (this.stateFunction as NLua.LuaBase)?.Dispose();
        }

        private void MultiUnitTextBox_Closing(object sender, CancelEventArgs e)
        {
            (sender as Window).Closing -= new CancelEventHandler(this.MultiUnitTextBox_Closing);
            // Commits or reverts a value that is still being edited before the window goes away.
            if (IsFocused)
            {
                this.Verify();
            }
        }

        private void VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Hiding stops polling; showing again resumes it only if a state function was resolved
            // in OnInitialized.
            if (!IsVisible)
            {
                this.TryRemoveStateMonitor();
                return;
            }

            if (stateFunction == null)
            {
                return;
            }

            this.TryAddStateMonitor();
        }

        public string StateFunction
        {
            // Lua function name, read only in OnInitialized, so it has to be set before
            // initialization, for example as a markup attribute.
            get;set;
        }

        public string StateParameter0
        {
            // Passed as the only argument on every call to the state function.
            get;set;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Space is swallowed at key level. Enter runs Verify, and when the value is out of
            // range the key is consumed after the text has been restored.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
                return;
            }

            if (e.Key == Key.Return && !this.Verify())
            {
                e.Handled = true;
                return;
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            this.unitConvertFunction = Bravevia.Phoenix.UI.Interactions.Scripts.Lua.GetFunction(unitConvertFunctionName);
            this.unitConvertBackFunction = Lua.GetFunction(unitConvertBackFunctionName);
            this.unitScopeCheckFunction = Lua.GetFunction(unitScopeCheckFunctionName);

            // If either of these is missing, the method stops here, so stateFunction and
            // BindingSource stay null. Refresh then works only from the existing text or from Min.
            // The back-conversion function is not checked here.
            if (this.unitConvertFunction == null || this.unitScopeCheckFunction == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(this.StateFunction))
            {
                this.stateFunction = Lua.GetFunction(this.StateFunction);
            }

            // 数据绑定
            if (!string.IsNullOrWhiteSpace(Source))
            {
                // Covers Source values set from markup; the Source setter covers values set from
                // code.
                this.BindingSource = this.GetSource();
            }
        }

        public void Refresh()
        {
            // With no usable binding the standard value comes from the text or from Min. Otherwise
            // the bound value is parsed and the text is rebuilt from it.
            if (this.BindingSource == null || this.BindingSource.Value == null)
            {
                if (!string.IsNullOrWhiteSpace(this.Text))
                {
                    // The text is in CurUnit, so it is converted back to the standard value.
                    var back = Lua.CallFunction(this.unitConvertBackFunction, this.Text, this.CurUnit);
                    // If the back conversion gives fewer than two results, the text itself is
                    // parsed as the standard value.
                    this.privValue = back.Length > 1 ? Double.Parse(back[1].ToString()) : Double.Parse(this.Text);
                }
                else
                {
                    // Empty text starts from Min raised to at least zero: Min of -5 gives 0, Min
                    // of 3 gives 3, and no Min gives 0.
                    this.privValue = this.Min == null ? 0 : Math.Max((double)this.Min, 0);
                }
            }
            else
            {
                // The bound value's string form is parsed with double.Parse in the current
                // culture.
                this.privValue = Double.Parse(this.BindingSource.Value.ToString());
            }

            // Writes through the hiding Text property, so the converted string also passes through
            // DecimalTrimZero.
            Text = this.ValueForShow;
        }

        protected virtual string ValueForShow
        {
            get
            {
                // Falls back to the raw standard value's ToString when the Lua function returns no
                // results.
                var result = Lua.CallFunction(this.unitConvertFunction, this.ValueForStandard, this.CurUnit);
                if (result.Length > 0)
                {
                    return result[0].ToString();
                }
                else
                {
                    return this.ValueForStandard.ToString();
                }
            }
            set
            {
                // Only a result with at least two values changes anything: the text becomes
                // result[0] and the standard value becomes result[1], and that value is then
                // pushed to the binding. Shorter results leave the text and the value unchanged.
                var result = Lua.CallFunction(this.unitConvertBackFunction, value, this.CurUnit);
                if (result.Length > 1)
                {
                    this.Text = result[0].ToString();
                    this.ValueForStandard = Double.Parse(result[1].ToString());
                }
            }
        }

        /// <summary>
        /// 取得输入数据源
        /// </summary>
        /// <returns>取得输入数据源</returns>
        private DynamicBindingForLuaBehavior.UISource GetSource()
        {
            if (string.IsNullOrEmpty(this.Source))
            {
                return null;
            }

            return new DynamicBindingForLuaBehavior.UISource(this.Source);
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // Verify runs before base handling, so the value is committed or reverted before
            // LostFocus is raised.
            this.Verify();
            base.OnLostFocus(e);
            e.Handled = true;
        }

        private bool Verify()
        {
            // Out-of-range text is replaced with the last committed value, shown in CurUnit, and
            // the method returns false. In-range text goes through the ValueForShow setter, which
            // stores it and forwards it to the binding source.
            bool success = true;
            if (!this.CheckScope())
            {
                this.Text = this.ValueForShow;
                success = false;
            }
            else
            {
                this.ValueForShow = this.Text;
            }
            return success;
        }

        protected virtual bool CheckScope()
        {
            // With neither bound set the Lua function is not called and any text passes.
            if (!this.Max.HasValue && !this.Min.HasValue)
            {
                return true;
            }

            // The raw text is sent together with the bounds and the unit. Min is also used as a
            // standard-unit value in Refresh.
            var result = Lua.CallFunction(
                this.unitScopeCheckFunction,
                this.Text, this.Min, this.Max, this.CurUnit);
            // Only a first result of false fails the check; an empty result counts as in range.
            if (result.Length > 0 && (bool)result[0] == false)
            {
                return false;
            }
            return true;
        }

        protected double ValueForStandard
        {
            get
            {
                return this.privValue;
            }
            set
            {
                // The field is updated even when unbound; when bound, the value is also passed on
                // to BindingSource as a double.
                this.privValue = value;
                if (this.BindingSource == null)
                {
                    return;
                }
                this.BindingSource.Value = value;
            }
        }

        private void ChangeUnit()
        {
            // The stored standard value stays the same and only its display is redone for the new
            // CurUnit.
            this.Text = ValueForShow;
        }

        /// <summary>
        /// 更新状态监控
        /// </summary>
        protected virtual void UpdateStateMonitor()
        {
            // Starts or stops idle-timer polling depending on whether a state function is present.
            if (this.stateFunction != null)
            {
                this.TryAddStateMonitor();
            }
            else
            {
                this.TryRemoveStateMonitor();
            }
        }

        protected virtual void TryAddStateMonitor()
        {
            if (this.stateFunction == null)
            {
                return;
            }

            // 运行时的Runtime.Instance实例值可能为null
            if (Runtime.Instance == null || Runtime.Instance.Application == null)
            {
                return;
            }

            // The state is evaluated once right away, so the box does not wait for the first idle
            // tick.
            this.UpdateState();

            // Removing before adding prevents double polling when the box is hidden and shown
            // again.
            Runtime.Instance.Application.MajorTimer.IdleTick -= new EventHandler(this.MajorTimer_Tick);
            Runtime.Instance.Application.MajorTimer.IdleTick += new EventHandler(this.MajorTimer_Tick);
        }

        protected virtual void TryRemoveStateMonitor()
        {
            // 运行时的Runtime.Instance实例值可能为null
            if (Runtime.Instance == null || Runtime.Instance.Application == null)
            {
                return;
            }

            Runtime.Instance.Application.MajorTimer.IdleTick -= new EventHandler(this.MajorTimer_Tick);
        }

        private void MajorTimer_Tick(object sender, EventArgs e)
        {
            this.UpdateState();
        }

        private void UpdateState()
        {
            // Hidden boxes are not evaluated, even if a tick arrives.
            if (!this.IsVisible || this.stateFunction == null)
            {
                return;
            }

            var newState = GetState();

            // IsEnabled is touched only when the state changes, so an IsEnabled value set
            // elsewhere lasts until the next change of state. Every state except Disabled enables
            // the box.
            if (newState != this.State)
            {
                this.State = newState;

                if (newState == ScriptItemState.Disabled)
                {
                    this.IsEnabled = false;
                }
                else
                {
                    this.IsEnabled = true;
                }
            }
        }

        private ScriptItemState GetState()
        {
            if (this.stateFunction == null)
            {
                return ScriptItemState.Normal;
            }

            try
            {
                var result = Lua.CallFunction(this.stateFunction, this.StateParameter0);

                // A null result, a null or non-integer first value, or any exception, including
                // one from an empty result, all give Normal.
                if (result == null)
                {
                    return ScriptItemState.Normal;
                }

                int intResult = -1;

                if (result[0] != null && int.TryParse(result[0].ToString(), out intResult))
                {
                    // The integer is cast without checking its range, so any integer the Lua
                    // function returns becomes a ScriptItemState.
                    return (ScriptItemState)intResult;
                }

                return ScriptItemState.Normal;
            }
            catch (Exception)
            {
                return ScriptItemState.Normal;
            }
        }

        #region 是否整数

        /// <summary>
        /// 是否为整数属性变化
        /// </summary>
        public static readonly DependencyProperty IsIntegerProperty =
            DependencyProperty.Register(
            "IsInteger", typeof(bool), typeof(MultiUnitTextBox));

        /// <summary>
        /// Chooses which filter, SetIsInteger or SetIsDecimal, checks typed and pasted text.
        /// </summary>
        public bool IsInteger
        {
            get
            {
                return (bool)this.GetValue(IsIntegerProperty);
            }
            set
            {
                this.SetValue(IsIntegerProperty, value);
            }
        }

        #endregion

        public void NumberTextBox_Pasting(object sender, DataObjectPastingEventArgs e)
        {
            // Paste data with no string form is refused. Otherwise the pasted text is checked as
            // if it were typed at the caret.
            string text = (string)e.DataObject.GetData(typeof(string));
            if (text == null)
            {
                e.CancelCommand();
                return;
            }

            if (!this.IsInteger)
            {
                if (!this.SetIsDecimal(text))
                {
                    e.CancelCommand();
                    return;
                }
            }
            else
            {
                if (!this.SetIsInteger(text))
                {
                    e.CancelCommand();
                    return;
                }
            }
        }

        private void NumberTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (this.IsInteger)
            {
                this.IntegerInput(e);
            }
            else
            {
                this.DecimalInput(e);
            }
        }

        private void DecimalInput(TextCompositionEventArgs e)
        {
            // Setting Handled to true cancels the typed text, so rejected characters never reach
            // the box.
            if (!this.SetIsDecimal(e.Text))
            {
                e.Handled = true;
                return;
            }
            e.Handled = false;
        }

        private void IntegerInput(TextCompositionEventArgs e)
        {
            if (!this.SetIsInteger(e.Text))
            {
                e.Handled = true;
                return;
            }
            e.Handled = false;
        }

        protected bool SetIsInteger(string text)
        {
            int tempInt = 0;
            string tempTestString = string.Empty;
            // Builds the text as it would look after the input replaces any selection, or after it
            // is inserted at the caret.
            if (!string.IsNullOrEmpty(this.SelectedText))
            {
                string startString = this.Text.Substring(0, this.CaretIndex);
                string endString = this.Text.Substring(this.CaretIndex + this.SelectionLength);
                tempTestString = startString + text + endString;
            }
            else
            {
                tempTestString = this.Text.Insert(this.CaretIndex, text);
            }

            // int.TryParse also caps the value at the int range: "2147483647" passes and
            // "2147483648" is rejected. A lone sign is allowed so a number can start with it.
            if (!int.TryParse(tempTestString, out tempInt))
            {
                if (tempTestString != "-" && tempTestString != "+")
                {
                    return false;
                }
            }

            // The pattern forbids leading zeros and anything other than one optional sign and
            // digits: "12" and "-" pass, while "012" and "1 2" fail.
            if (!Regex.IsMatch(tempTestString, @"^[\+-]?(0|[1-9][0-9]*)$") && !Regex.IsMatch(tempTestString, @"^[\+-]?$"))
            {
                return false;
            }
            return true;
        }

        protected bool SetIsDecimal(string text)
        {
            double tempDouble = 0;
            int tempInt = 0;
            string tempTestString = string.Empty;
            if (!string.IsNullOrEmpty(this.SelectedText))
            {
                string startString = this.Text.Substring(0, this.CaretIndex);
                string endString = this.Text.Substring(this.CaretIndex + this.SelectionLength);
                tempTestString = startString + text + endString;
            }
            else
            {
                tempTestString = this.Text.Insert(this.CaretIndex, text);
            }

            // A lone sign fails both parses and is let through only by this check.
            if (!double.TryParse(tempTestString, out tempDouble))
            {
                if (!int.TryParse(tempTestString, out tempInt))
                {
                    if (tempTestString != "-" && tempTestString != "+")
                    {
                        return false;
                    }
                }
            }

            // The first pattern allows a trailing point, so "12." and "-0.5" pass, while ".5",
            // "00.5" and "1.2.3" fail. The decimal point is always '.'.
            if (!Regex.IsMatch(tempTestString, @"^[\+-]?(0|[1-9][0-9]*)\.\d*$")
                && !Regex.IsMatch(tempTestString, @"^[\+-]?(0|[1-9][0-9]*)$")
                && !Regex.IsMatch(tempTestString, @"^[\+-]?$"))
            {
                return false;
            }
            return true;
        }

        #region 控件属性

        /// <summary>
        /// Markup sets the dependency property without calling this wrapper, so the BindingSource
        /// here is created only when Source is assigned from code.
        /// </summary>
        public string Source
        {
            get
            {
                return (string)this.GetValue(SourceProperty);
            }
            set
            {
                this.SetValue(SourceProperty, value);

                // 数据绑定
                if (!string.IsNullOrWhiteSpace(Source))
                {
                    // Source, BindingSource and the text are not reloaded here; Refresh must be
                    // called to show the newly bound value.
                    this.BindingSource = this.GetSource();
                }
            }
        }

        /// <summary>
        /// Changes reach UnitPropertyChanged through the metadata callback, even when set from
        /// markup.
        /// </summary>
        public virtual string CurUnit
        {
            get
            {
                return (string)this.GetValue(CurUnitProperty);
            }
            set
            {
                this.SetValue(CurUnitProperty, value);
            }
        }

        /// <summary>
        /// Besides bounding the value, Min supplies the starting value when the text is empty.
        /// </summary>
        public virtual double? Min
        {
            get
            {
                return (double?)this.GetValue(MinProperty);
            }
            set
            {
                this.SetValue(MinProperty, value);
            }
        }

        public double? Max
        {
            get
            {
                return (double?)this.GetValue(MaxProperty);
            }
            set
            {
                this.SetValue(MaxProperty, value);
            }
        }

        /// <summary>
        /// Written by UpdateState with the last state the Lua function returned; defaults to
        /// Normal.
        /// </summary>
        public ScriptItemState State
        {
            get
            {
                return (ScriptItemState)this.GetValue(StateProperty);
            }
            set
            {
                this.SetValue(StateProperty, value);
            }
        }

        /// <summary>
        /// 绑定状态属性
        /// </summary>
        public static readonly DependencyProperty StateProperty =
            DependencyProperty.Register(
            "State",
            typeof(ScriptItemState),
            typeof(MultiUnitTextBox),
            new UIPropertyMetadata(ScriptItemState.Normal));

        /// <summary>
        /// 获得焦点时全选
        /// </summary>
        public static readonly DependencyProperty SelectAllWhenGotFocusProperty =
            DependencyProperty.Register(
            "SelectAllWhenGotFocus",
            typeof(Boolean),
            typeof(MultiUnitTextBox),
            new PropertyMetadata(false, OnSelectAllWhenGotFocusChanged));

        public bool SelectAllWhenGotFocus
        {
            get
            {
                return (bool)this.GetValue(SelectAllWhenGotFocusProperty);
            }
            set
            {
                this.SetValue(SelectAllWhenGotFocusProperty, value);
            }
        }

        /// <summary>
        /// All three handlers work together. The first click focuses the box and is swallowed, so
        /// placing the caret does not undo the select-all. Gaining focus selects everything and
        /// stops swallowing clicks. Losing focus starts swallowing clicks again. LostFocus is added
        /// with handledEventsToo because OnLostFocus marks that event handled.
        /// </summary>
        private static void OnSelectAllWhenGotFocusChanged(DependencyObject dependency, DependencyPropertyChangedEventArgs e)
        {
            var textbox = dependency as MultiUnitTextBox;
            if (textbox != null)
            {
                if ((bool)e.NewValue)
                {
                    textbox.PreviewMouseDown += new MouseButtonEventHandler(TextBoxPreviewMouseDown);
                    textbox.GotFocus += new RoutedEventHandler(TextBoxOnGotFocus);
                    textbox.AddHandler(LostFocusEvent, new RoutedEventHandler(TextBoxOnLostFocus), true);
                }
                else
                {
                    textbox.PreviewMouseDown -= new MouseButtonEventHandler(TextBoxPreviewMouseDown);
                    textbox.GotFocus -= new RoutedEventHandler(TextBoxOnGotFocus);
                    textbox.LostFocus -= new RoutedEventHandler(TextBoxOnLostFocus);
                }
            }
        }

        /// <summary>
        /// 取得焦点时执行全选操作
        /// </summary>
        /// <param name="sender">事件的发送者</param>
        /// <param name="e">参数</param>
        private static void TextBoxOnGotFocus(object sender, RoutedEventArgs e)
        {
            var textbox = sender as MultiUnitTextBox;
            if (textbox != null)
            {
                textbox.SelectAll();

                // 解决全选时带来的副作用
                textbox.PreviewMouseDown -= new MouseButtonEventHandler(TextBoxPreviewMouseDown);
            }
        }

        /// <summary>
        /// PreviewMouseDown事件
        /// </summary>
        /// <param name="sender">事件的发送者</param>
        /// <param name="e">参数</param>
        private static void TextBoxPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var textbox = sender as MultiUnitTextBox;

            if (textbox != null)
            {
                // Swallowing the click keeps the caret from moving, so the selection made in
                // TextBoxOnGotFocus survives.
                textbox.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// 失去焦点的事件句柄
        /// </summary>
        /// <param name="sender">事件的发送者</param>
        /// <param name="e">参数</param>
        private static void TextBoxOnLostFocus(object sender, RoutedEventArgs e)
        {
            var textbox = sender as MultiUnitTextBox;
            if (textbox != null)
            {
                // Re-arms the click interception so that the next click into the box selects
                // everything again.
                textbox.PreviewMouseDown += new MouseButtonEventHandler(TextBoxPreviewMouseDown);
            }
        }

        /// <summary>
        /// 单位属性变化
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void UnitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
            {
                return;
            }

            var temp = d as MultiUnitTextBox;

            // Before initialization the Lua functions are not resolved yet, so a CurUnit set from
            // markup only stores the unit; the first Refresh on Loaded shows it.
            if (!temp.IsInitialized)
            {
                return;
            }

            temp.ChangeUnit();
        }

        #endregion

        #region  资源销毁

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Only the flag is set. The Lua objects are released by the window's Closed handler,
            // not here.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool isDisposed;

        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing">是否释放</param>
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
