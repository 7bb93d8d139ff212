/*
 * A colour-name editor made of a text box for the value and a list of every property name on
 * System.Windows.Media.Brushes. Typing filters the list by prefix, picking an entry copies its
 * name into the text box, and the Down and Up arrows move focus between the text box and the top
 * of the list. Value is simply the text box content, so any text can be returned, not only a
 * listed name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// LaserLuaInputColorPanel.xaml 的交互逻辑
    /// </summary>
    public partial class LaserLuaInputColorPanel : UserControl, IInputValue
    {
        public LaserLuaInputColorPanel()
        {
            InitializeComponent();
            // The names come from reflection over Brushes, so no list of colour names is kept in
            // code.
            PropertyInfo[] prop = typeof(System.Windows.Media.Brushes).GetProperties();
            List<string> names = new List<string>();
            foreach (PropertyInfo pi in prop)
            {
                names.Add(pi.Name);
            }
          
            // The default view wraps the names so that Input_TextChanged can filter what is shown
            // without changing the list itself.
            view = CollectionViewSource.GetDefaultView(names);
            list.ItemsSource = view;

            this.Loaded += (s, e) =>
            {
                Selection();
            };

        }

        private System.ComponentModel.ICollectionView view;

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            try
            {
                if (e.Key == Key.Down)
                {
                    // Down moves focus from the text box to the container of the first list item.
                    // Up from the first item, while the text box is unfocused, returns focus to
                    // the text box with all of its text selected.
                    if (Input.IsFocused&&list.Items.Count>0)
                    {
                        ((list.ItemContainerGenerator.ContainerFromIndex(0)) as UIElement).Focus();
                    }
                }
                else if (e.Key == Key.Up)
                {
                    if (list.SelectedIndex == 0&&!Input.IsFocused)
                    {
                        Input.Focus();
                        Input.SelectAll();
                    }
                }
            }
            catch (Exception exp)
            {
                LogService.Log.Warning(exp.Message);
            }

        }


        #region IInputValue 成员

        public object Value
        {
            get
            {
                return Input.Text;
            }
            set
            {
                if (value == null)
                {
                    Input.Text = string.Empty;
                    Input.IsEnabled = false;
                }
                else
                {
                    Input.Text = value.ToString();
                    Input.IsEnabled = true;
                }
            }
        }

        #endregion

        public void Selection()
        {
            Input.Focus();
            Input.SelectAll();
        }

        private void list_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (list.SelectedItem == null) return;
            Input.Text = list.SelectedItem.ToString();
        }

        private void Input_TextChanged(object sender, TextChangedEventArgs e)
        {
            //若非当前界面文本更改，直接返回
            if (!Input.IsFocused) return;

            string txt = Input.Text.Trim();
            if (view != null)
            {
                // Assigning a new Filter refreshes the view. The test is a case-insensitive prefix
                // match on the trimmed text, so "dark" keeps DarkBlue, DarkGreen and the other
                // Dark names, and empty text shows every name.
                view.Filter = delegate(object item)
                {
                    return item.ToString().StartsWith(txt, StringComparison.CurrentCultureIgnoreCase) == true;
                };
            }
        }
    }
}
