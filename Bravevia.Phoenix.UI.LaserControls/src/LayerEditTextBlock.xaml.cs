/*
 * An in-place editor for a layer name. A double-click hides tblock and shows tbox filled with
 * Text. Losing focus or pressing Return copies the box's text into Text and swaps the two back.
 * Every change to Text passes through a callback that rejects an empty name, a name containing a
 * space, or a name longer than 50 characters; it shows an error dialog and restores the previous
 * value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.UI.Interactions.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Localization;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// LayerEditTextBlock.xaml 的交互逻辑
    /// </summary>
    public partial class LayerEditTextBlock : UserControl
    {
        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register("Index", typeof(int), typeof(LayerEditTextBlock));
        /// <summary>
        /// Defaults to null; each change runs OnTextPropertyValueChanged.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(LayerEditTextBlock), new PropertyMetadata(null, OnTextPropertyValueChanged));

        /// <summary>
        /// True only for the span of a restoring assignment inside OnTextPropertyValueChanged.
        /// </summary>
        private bool isReverting;

        public LayerEditTextBlock()
        {
            InitializeComponent();
        }

        public int Index
        {
            get { return (int)GetValue(IndexProperty); }
            set { SetValue(IndexProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        private static void OnTextPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(d))
                return;
            //变化更新
            if (object.Equals(e.NewValue, e.OldValue))
            {
                return;
            }
            LayerEditTextBlock layerEditBlock = d as LayerEditTextBlock;
            if (layerEditBlock.isReverting)
                return;
            string strTextChange = e.NewValue as string;
            //判断是否含图层名含有空格或非法字符
            if (string.IsNullOrEmpty(strTextChange) || strTextChange.Contains(" "))
            {
                // Only an ordinary space is checked, so "Layer 1" is rejected and "Layer_1"
                // passes; the dialog is shown before the old value is put back.
                Bravevia.Phoenix.UI.Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.LayerNameUnlegal", "图层名含有空格或非法字符，请重新输入！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Error");
                // Putting back the old value re-enters this callback, which returns at once
                // while the old value is being put back.
                layerEditBlock.isReverting = true;
                layerEditBlock.Text = e.OldValue as string;
                layerEditBlock.isReverting = false;
                return;
            }
            // Length counts UTF-16 chars, so a 51-character name is rejected and a 50-character
            // one is kept.
            if (e.NewValue.ToString().Length > 50)
            {
                Bravevia.Phoenix.UI.Interactions.Controls.Input.Lua_ShowOK(Localizer.LS("UI.LayerNameTooLong", "图层名不能超过50个字符，请重新输入！"), "NcStudio", Localizer.LS("UI.Sure", "确定"), "Error");
                layerEditBlock.isReverting = true;
                layerEditBlock.Text = e.OldValue as string;
                layerEditBlock.isReverting = false;
                return;
            }
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Ignored while the text box is already showing, so a second double-click inside the
            // editor does not overwrite what is being typed.
            if (tbox.Visibility != Visibility.Visible)
            {
                this.tblock.Visibility = Visibility.Collapsed;
                this.tbox.Visibility = Visibility.Visible;
                this.tbox.Text = Text;
                // Focus and select-all are queued at Render priority so they run after the newly
                // visible box has been laid out.
                this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.tbox.Focus();
                        this.tbox.SelectAll();
                    }), System.Windows.Threading.DispatcherPriority.Render);
            }
        }
        private void tbox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Assigning Text runs the validation callback, which reverts an invalid name, but the
            // editor closes either way.
            this.Text = tbox.Text;
            this.tblock.Visibility = Visibility.Visible;
            tbox.Visibility = Visibility.Collapsed;
        }
        private void TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e == null)
                return;
            if (e.Key == Key.Return)
            {
                // Return commits through the same path as losing focus; the null event args are
                // not read there.
                this.tbox_LostFocus(sender, null);
            }
        }
    }
}
