/*
 * Provides a text box that suggests dotted-path completions in a drop-down list drawn underneath
 * it. At construction a tree of CompleteEntity nodes is built under "Phoenix" then "G" from the
 * framework's sorted G keys. Each typed character is checked: a dot lists every child of the path
 * typed since the last "Phoenix", and any other character lists the children whose names contain
 * the text after the last dot. Picking an entry writes it back after the last dot, and the Down
 * arrow moves focus into the open list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using Bravevia.Phoenix;
using Bravevia.Phoenix.LogService;

namespace NcTune.Diagnosis
{
    public class AutoCompleteTextBox : Canvas
    {        
        /// <summary>
        /// Holds the combo box and the text box as this panel's own visual children, in drawing
        /// order; Canvas.Children is not used.
        /// </summary>
        private VisualCollection controls;
        private delegate void TextChangedCallback();
        private TextBox textBox;
        private ComboBox comboBox;
        public CompleteEntity CompleteRoot { get; set; }
        public TextBox TextBox
        {
            get { return textBox; }
        }
        public ComboBox ComboBox
        {
            get { return comboBox; }
        }
        public AutoCompleteTextBox()
        {
            try
            {
                controls = new VisualCollection(this);
                comboBox = new ComboBox() { IsSynchronizedWithCurrentItem = true, IsTabStop = false }; 
                Panel.SetZIndex(comboBox, -1);
                comboBox.SelectionChanged += new SelectionChangedEventHandler(ComboBox_SelectionChanged);
                textBox = new TextBox();
                textBox.TextChanged += new TextChangedEventHandler(TextBox_TextChanged);                
                textBox.KeyUp += new KeyEventHandler(TextBox_KeyDown);                
                textBox.VerticalContentAlignment = VerticalAlignment.Top;
                textBox.TextWrapping = TextWrapping.NoWrap;     
                textBox.AcceptsReturn = false;
                // The text box is added after the combo box so it is drawn over it, since
                // ArrangeOverride gives both the same area.
                controls.Add(comboBox);
                controls.Add(textBox);
                Intelligent();
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, null);
            }
        }
        #region 选择属性
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing Items in TextChanged leaves no selection, so a null item is skipped here.
            if (comboBox.SelectedItem != null)
            {
                ComboBoxItem comBoxItem = (ComboBoxItem)comboBox.SelectedItem;
                string txt = textBox.Text;
                int currentIndex = txt.Length;
                int dotIndex = txt.LastIndexOf(".", currentIndex);
                string value = comBoxItem.Content + "";
                // Works on the end of the whole text, not on the caret, and drops any partial word
                // after the last dot; e.g. "Phoenix.G.Ab" has its dot at 9, and 9 != 11, so it
                // becomes "Phoenix.G." and the item is inserted at 10.
                if (dotIndex != currentIndex - 1)
                    txt = txt.Remove(dotIndex + 1);
                textBox.Text = txt.Insert(dotIndex + 1, value);
                textBox.SelectionStart = dotIndex + value.Length + 2;
                textBox.Focus();
            }
        }
        /// <summary>
        /// 生成属性文本
        /// </summary>
        /// <param name="preKey">已键入部分文本</param>
        /// <returns></returns>
        private List<string> GetItems(string preKey)
        {
            //查找属性完整树
            string[] keys = preKey.Split('.');
            // Takes one FindItems step per segment of preKey, starting at the root, and any step
            // that gives null makes the result null; e.g. "Phoenix.G" steps through "Phoenix" and
            // then "G".
            CompleteEntity newComp = CompleteRoot;
            foreach (string key in keys)
            {
                if (newComp == null)
                    return null;
                newComp = newComp.FindItems(key);
            }
            if (newComp != null)
            {
                List<string> list = new List<string>();
                foreach (CompleteEntity item in newComp.Items)
                    list.Add(item.Content);
                return list;
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 显示属性列表
        /// </summary>
        /// <param name="txt">全部文本</param>
        /// <param name="currentIndex">光标位置</param>
        private void TextChanged(string txt, int currentIndex, char value)
        {
            try
            {
                // The path starts at the last "Phoenix" before the caret; without one, nothing is
                // suggested.
                int sharpIndex = txt.LastIndexOf("Phoenix", currentIndex);
                if (sharpIndex == -1)
                    return;
                string tempTxt = "";
                string preKey = "";
                // For a dot just typed, the path is everything before it; e.g. "Phoenix.G." with
                // the caret at 10 gives "Phoenix.G".
                if (value == '.')
                    preKey = txt.Substring(sharpIndex, currentIndex - sharpIndex - 1);
                else
                {
                    // Otherwise the text between the last dot and the caret filters the list:
                    // "Phoenix.G.Ab" with the caret at 12 gives dotIndex 9, tempTxt "Ab" and
                    // preKey "Phoenix.G".
                    int dotIndex = txt.LastIndexOf(".", currentIndex);
                    if (dotIndex == -1) return;
                    tempTxt = txt.Substring(dotIndex + 1, currentIndex - dotIndex - 1);
                    preKey = txt.Substring(sharpIndex, dotIndex - sharpIndex);
                }
                var items = GetItems(preKey);
                //显示DropDown
                if (items == null || items.Count == 0)
                    return;
                comboBox.Items.Clear();
                foreach (string item in items)
                {
                    // After a dot every child is listed; otherwise only names containing tempTxt
                    // anywhere, compared case-sensitively.
                    if (value == '.')
                        comboBox.Items.Add(new ComboBoxItem() { Content = item });
                    else if (item.Contains(tempTxt))
                    {
                        comboBox.Items.Add(new ComboBoxItem() { Content = item });
                    }
                }
                // Opens the list only if at least one item was added.
                comboBox.IsDropDownOpen = comboBox.HasItems;
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, null);
            }
        }
        #region 文本编辑
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Every edit first closes the list; only TextChanged below reopens it.
            comboBox.IsDropDownOpen = false;
            string txt = textBox.Text;
            if (txt.Length <= 0) return;
            if (e.Changes.Count < 0)
                return;
            // Only the first change is checked, so a deletion stops here and backspacing shows no
            // suggestions.
            foreach (TextChange change in e.Changes)
            {
                if (change.AddedLength <= 0)
                    return;
                break;
            }
            int index = textBox.SelectionStart;
            if (index <= 0)
                return;
            // The character just left of the caret is taken as the one typed.
            char value = txt[index - 1];//新输入的值
            TextChanged(txt, index, value);
        }
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Moves focus into the open list and sends a Down-arrow press (virtual key 40) so that
            // the key also reaches the list.
            if (e.Key == Key.Down && comboBox.IsDropDownOpen)
            {
                comboBox.Focus();
                NativeMethods.KeybdEvent(40, 0, 0, IntPtr.Zero);
            }
        }
        #endregion
        #region 可视化
        protected override System.Windows.Size ArrangeOverride(System.Windows.Size arrangeSize)
        {
            // Both children get the whole arranged rectangle, so the text box covers the combo box
            // and the drop-down opens below the typed text.
            textBox.Arrange(new Rect(arrangeSize));
            comboBox.Arrange(new Rect(arrangeSize));
            return base.ArrangeOverride(arrangeSize);
        }
        /// <summary>
        /// Index 0 is the combo box and index 1 the text box, matching the order they were added
        /// in.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return controls[index];
        }
        protected override int VisualChildrenCount
        {
            get { return controls.Count; }
        }
        /// <summary>
        /// 智能键入，加载属性
        /// </summary>
        private void Intelligent()
        {
            CompleteRoot = new CompleteEntity();
            CompleteEntity comPhoenix = new CompleteEntity { Content = "Phoenix" };
            CompleteEntity comG = new CompleteEntity { Content = "G" };

            CompleteRoot.Items.Add(comPhoenix);
            comPhoenix.Items.Add(comG);
            List<string> gKeys = new List<string>();
            // Keys are sorted, then given the Prefix_Sharp prefix, before being split into the
            // tree.
            foreach (var key in Bravevia.Phoenix.Framework.G.GetGKeys().OrderBy(item => item))
            {
                string gKey = Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp + key;
                gKeys.Add(gKey);
            }
            Intel_Type(gKeys, comG);
        }
        private void Intel_Type(List<string> list, CompleteEntity com)
        {
            foreach (string item in list)
            {
                string[] txts = item.Split('.');
                CompleteEntity tempCom = com;
                foreach (string txt in txts)
                {
                    // Segments named Phoenix, G or L are skipped at any depth, so the other
                    // segments hang directly under comG.
                    if (!txt.Equals("Phoenix")
                        && !txt.Equals("G")
                        && !txt.Equals("L"))
                        Intel_Entity(ref tempCom, txt);
                }
            }
        }

        /// <summary>
        /// Moves target to the child whose Content equals key, creating and appending that child
        /// when it is missing, so shared prefixes share nodes; e.g. "A.B" and "A.C" give one A node
        /// with children B and C.
        /// </summary>
        private void Intel_Entity(ref CompleteEntity target, string key)
        {
            bool isHave = false;
            foreach (CompleteEntity comItem in target.Items)
            {
                if (comItem.Content.Equals(key))
                {
                    target = comItem;
                    isHave = true;
                }
            }
            if (!isHave)
            {
                CompleteEntity comEntity = new CompleteEntity { Content = key };
                target.Items.Add(comEntity);
                target = comEntity;
            }
        }
        #endregion
    }
}
