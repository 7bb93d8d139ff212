/*
 * Fills a combo box with strings read from a Lua table at Path, and keeps the selection in step
 * with a string value bound through Source. OnInitialized loads the list into materialList,
 * creates the binding source and calls Refresh, which turns the bound string into an index. User
 * selection changes go through PrivValue, which writes the selected string back. materialList is
 * the only map between index and string in both directions, so its order must match the displayed
 * items.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Bravevia.Phoenix.UI.Interactions.Behaviors;
using static Bravevia.Phoenix.UI.Interactions.Scripts;

namespace WaterJetControls
{
    public class ChuckComboBox : ComboBox, ILaserElement, IDisposable
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty
            .Register("Source", typeof(string), typeof(ChuckComboBox));

        public ChuckComboBox()
        {
        }
        ObservableCollection<string> materialList = new ObservableCollection<string>();

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            var list = Lua.GetTableItemsByPath(Path);
            if (list != null)
            {
                foreach (var item in list)
                {
                    materialList.Add(item.Value.ToString());
                }
                // ItemsSource is only set when at least one item was read; with an empty list,
                // PrivValue maps every index to an empty string.
                if (materialList.Count() > 0)
                {
                    ItemsSource = materialList;
                }
            }



            BindingSource = GetSource();
            Refresh();

        }

        public string Path { get; set; }

        DynamicBindingForUIBehavior.UISource BindingSource;

        public void Refresh()
        {
            if (BindingSource == null)
                return;

            if (BindingSource.Value == null)
            {
                privValue = 0;
            }
            else
            {
                // IndexOf gives -1 when the bound string is not in the list, which clears the
                // selection; for example, a bound "Steel" with the list [Wood, Steel] gives index
                // 1.
                privValue = materialList.IndexOf(BindingSource.Value.ToString());
            }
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

                // Any index outside 0..Count-1, such as the -1 of a cleared selection, writes an
                // empty string instead of an item.
                if (value < 0 || value > materialList.Count - 1)
                {
                    BindingSource.Value = "";
                }
                else
                {
                    BindingSource.Value = materialList.ElementAt(value);
                }
            }
        }


        private DynamicBindingForUIBehavior.UISource GetSource()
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
    }
}
