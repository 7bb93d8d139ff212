/*
 * Fills a combo box from script tables found at Path, one "Shorthand(Name)" string per table
 * entry, and keeps its selection in step with a named binding source. OnInitialized builds the
 * list and the UISource from Source, then Refresh selects the item whose text equals the source's
 * value. When the user changes the selection, OnSelectionChanged writes that item's text back to
 * the source through PrivValue. The list and the source are built only once, at initialization.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using static Bravevia.Phoenix.UI.Interactions.Scripts;
using Bravevia.Phoenix.UI.Interactions.Behaviors;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    public class ChuckComboBox : ComboBox,ILaserElement,IDisposable
    {
        /// <summary>
        /// Holds the display strings in table order; Refresh and PrivValue map between a selected
        /// index and the string stored in the binding source.
        /// </summary>
        ObservableCollection<string> materialList = new ObservableCollection<string>();

        public static readonly DependencyProperty SourceProperty =
        DependencyProperty.Register("Source", typeof(string), typeof(ChuckComboBox), null);

        private DynamicBindingForUIBehavior.UISource BindingSource;

        public ChuckComboBox()
        {
        }

        public string Path { set; get; }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            var Dic = Lua.GetTableItemsByPath(Path);
            if (Dic != null)
            {
                foreach (var KeyValue in Dic)
                {
                    var Name = Lua.FindTable(KeyValue.Value, "Name").ToString();
                    var Shorthand = Lua.FindTable(KeyValue.Value, "Shorthand").ToString();

                    materialList.Add(Shorthand + "(" + Name + ")");
                }
                // ItemsSource is left unset when no entries were found, so the box stays empty.
                if (materialList.Count() > 0)
                {
                    ItemsSource = (materialList);
                }
            }
            BindingSource = GetSource();
            Refresh();
        }
        

        public void Refresh()
        {
            if (BindingSource == null) return;
            // A null source value selects the first item, and a value not in the list gives
            // IndexOf -1, which clears the selection; for example, with items "A(Alpha)" and
            // "B(Beta)" and the value "B(Beta)", index 1 is selected.
            if (BindingSource.Value == null)
            {
                privValue = 0;
            }
            else
            {
                privValue = materialList.IndexOf(BindingSource.Value.ToString());
            }
            SelectedIndex = privValue;
        }

        int privValue;
        private int PrivValue
        {
            get { return privValue; }
            set
            {
                privValue = value;
                if (BindingSource == null) return;
                // Index -1 from a cleared selection, or any other out-of-range index, leaves the
                // source value unchanged.
                if (value < 0 || value >= materialList.Count) return;
                BindingSource.Value = materialList.ElementAt(value);
            }
        }

        DynamicBindingForUIBehavior.UISource GetSource()//确定绑定的
        {
            if (string.IsNullOrEmpty(Source)) return null;
            return new DynamicBindingForUIBehavior.UISource(Source);
        }
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            e.Handled = true;
            PrivValue = SelectedIndex;
        }

        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        #region IDisposable 成员
        private bool isDisposed=false;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                isDisposed = true;
            }
        }

        #endregion
    }
}
