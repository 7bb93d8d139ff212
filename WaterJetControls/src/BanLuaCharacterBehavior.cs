/*
 * Strips disallowed characters from a WPF TextBox as the user types: the characters in
 * BanLuaCharacter, every control character below 32, and DEL (127). The banned string is copied
 * into a lookup dictionary in the constructor and again whenever the property changes, and the
 * TextChanged handler checks each character against it. Attaching subscribes to the box's events
 * and sets a tooltip listing the banned characters. When the owning window closes, the behavior
 * detaches itself.
 */
using Bravevia.Phoenix.Localization;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;

namespace WaterJetControls
{
    public class BanLuaCharacterBehavior : Behavior<TextBox>
    {
        private const string DEFAULT_VAL = @"\:*/?""<>|+-[]";
        /// <summary>
        /// Only the keys are used, for fast membership tests; the bool values are never read.
        /// </summary>
        Dictionary<char, bool> charsDict = new Dictionary<char, bool>();
        public static readonly DependencyProperty BanLuaCharacterProperty = DependencyProperty.Register("BanLuaCharacter", typeof(string), typeof(BanLuaCharacterBehavior), new PropertyMetadata(DEFAULT_VAL, OnPropertyValueChanged));
        public BanLuaCharacterBehavior()
        {
            // Fills the lookup from DEFAULT_VAL, because no property-changed callback fires for a
            // default value.
            UpdateCharsDict();
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Loaded += AssociatedObject_Loaded;
            AssociatedObject.TextChanged += AssociatedObject_TextChanged;
            ToolTipService.SetShowDuration(AssociatedObject, 3000);
            // The tooltip text is built once at attach time, so it shows the BanLuaCharacter value
            // as it was then.
            AssociatedObject.ToolTip = Localizer.LS("UI.Controls.LuaCharacterToolTip", "禁用字符：") + "\n" + BanLuaCharacter;
        }
        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // Unhooked first so a second Loaded does not subscribe to Closed again.
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
            Window.GetWindow(AssociatedObject).Closed += OnWindowClosed;
        }
        protected override void OnDetaching()
        {
            AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
            base.OnDetaching();
        }
        private void OnWindowClosed(object sender, EventArgs e)
        {
            Window.GetWindow(AssociatedObject).Closed -= OnWindowClosed;
            this.Detach();
        }
        /// <summary>
        /// 监听输入框的事件，如果文本变化了，检查有没有禁用的字符，并去除
        /// </summary>
        private void AssociatedObject_TextChanged(object sender, TextChangedEventArgs e)
        {
            string oldval = AssociatedObject.Text;
            if (string.IsNullOrWhiteSpace(oldval))
                return;

            // Caret position before filtering, used to put the caret back after removed characters
            // are accounted for.
            int dirComIndex = AssociatedObject.SelectionStart;
            int removeCharNum = 0;
            StringBuilder newVal = new StringBuilder(oldval.Length);
            char[] orgChars = oldval.ToCharArray();
            for (int i = 0; i < orgChars.Length; i++)
            {
                if (!charsDict.ContainsKey(orgChars[i]) && orgChars[i] >= 32 && orgChars[i] != 127)
                {
                    newVal.Append(orgChars[i]);
                }
                else
                {
                    // Counts the removed characters at or before the caret so the caret can shift
                    // left by that many; for example "ab*c" with the caret at 3 gives a count of 1
                    // and a new caret at 2.
                    if (i <= dirComIndex) removeCharNum++;
                }
            }
            string retval = newVal.ToString();
            if (retval != oldval)
            {
                // Unhooked while assigning so that setting Text does not run this handler again on
                // the already-filtered text.
                AssociatedObject.TextChanged -= AssociatedObject_TextChanged;
                AssociatedObject.Text = retval;
                AssociatedObject.TextChanged += AssociatedObject_TextChanged;
                // Clamped to the range [0, new length] so the caret always lands inside the
                // shortened text.
                AssociatedObject.SelectionStart = Math.Min(Math.Max(dirComIndex - removeCharNum, 0), retval.Length);
            }
        }

        public string BanLuaCharacter
        {
            get { return (string)GetValue(BanLuaCharacterProperty); }
            set { SetValue(BanLuaCharacterProperty, value); }
        }
        static void OnPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as BanLuaCharacterBehavior).UpdateCharsDict();
        }
        private void UpdateCharsDict()
        {
            // Cleared first so characters dropped from the new BanLuaCharacter value stop being
            // blocked.
            this.charsDict.Clear();
            string dncs = this.BanLuaCharacter;
            for (int i = 0; i < dncs.Length; i++)
            {
                char ch = dncs[i];
                this.charsDict[ch] = true;
            }
        }
    }
}
