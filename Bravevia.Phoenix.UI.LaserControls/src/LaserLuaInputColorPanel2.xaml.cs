/*
 * A colour picker built as a fixed palette of ListBoxItems whose backgrounds are opaque solid
 * brushes. Setting Value with an integer colour code selects the palette entry that has the same
 * RGB, and falls back to the first entry. Reading Value gives back the selected item's background
 * Brush, not an integer.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using WaterJetControls;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// LaserLuaInputColorPanel2.xaml 的交互逻辑
    /// </summary>
    public partial class LaserLuaInputColorPanel2 : UserControl, IInputValue
    {
        public LaserLuaInputColorPanel2()
        {
            InitializeComponent();
            // Every entry is built by CreateListItem; the Value setter depends on this because it
            // casts each item's background to SolidColorBrush.
            list.Items.Add(CreateListItem(0));
            list.Items.Add(CreateListItem(8388608));
            list.Items.Add(CreateListItem(32768));
            list.Items.Add(CreateListItem(8421376));
            list.Items.Add(CreateListItem(128));
            list.Items.Add(CreateListItem(8388736));
            list.Items.Add(CreateListItem(32896));
            list.Items.Add(CreateListItem(12632256));
            list.Items.Add(CreateListItem(12639424));
            list.Items.Add(CreateListItem(10930928));
            list.Items.Add(CreateListItem(16776176));
            list.Items.Add(CreateListItem(10526884));
            list.Items.Add(CreateListItem(8421504));
            list.Items.Add(CreateListItem(16711680));
            list.Items.Add(CreateListItem(65280));
            list.Items.Add(CreateListItem(16776960));
            list.Items.Add(CreateListItem(255));
            list.Items.Add(CreateListItem(16711935));
            list.Items.Add(CreateListItem(65535));
            list.Items.Add(CreateListItem(16777215));
            this.Loaded += (o, e) =>
            {
                Selection(); 
            };
        }

      

        private ListBoxItem CreateListItem(int back)
        {
            ListBoxItem item = new ListBoxItem();
            // Only the low three bytes of back become the colour. For 0x123456, R is 0x12, G is
            // 0x34 and B is 0x56, and alpha is forced to 255 so every entry is opaque.
            System.Drawing.Color d = System.Drawing.Color.FromArgb(back);
            byte r = d.R;
            byte g = d.G;
            byte b = d.B;
            System.Windows.Media.Brush v = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, r, g, b));
            item.Background = v;
            return item;
        }


        #region IInputValue 成员

        public object Value
        {
            get
            {
                // Null when nothing is selected.
                return ((this.list.SelectedItem) as ListBoxItem)?.Background;
            }
            set
            {
                // A null value leaves the current selection unchanged.
                if (value == null)
                {
                  
                }
                else
                {
                    int color = 0;
                    if(int.TryParse(value.ToString(),out color))
                    {
                        // The code is split into ARGB bytes in the same layout that CreateListItem
                        // reads, so a palette code maps back to its own entry. The comparison
                        // below ignores alpha.
                        System.Windows.Media.Color mediaColor = System.Windows.Media.Color.FromArgb((byte)((color >> 24) & 0xFF), (byte)((color >> 16) & 0xFF), (byte)((color >> 8) & 0xFF), (byte)(color & 0xFF));
                        foreach (object o in this.list.Items)
                        {
                            ListBoxItem i = o as ListBoxItem;
                            SolidColorBrush s = i.Background as SolidColorBrush;
                            // The first item whose R, G and B all match is selected and focused,
                            // and the setter returns early.
                            if (mediaColor.R==s.Color.R)
                            {
                                if (mediaColor.G == s.Color.G)
                                {
                                    if (mediaColor.B == s.Color.B)
                                    {
                                        this.list.SelectedItem = i;
                                        i.Focus();
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    // This is reached when the text is not an integer or no palette entry matches;
                    // the first entry is then selected.
                    if(this.list.Items.Count>0)
                    {
                        this.list.SelectedItem = this.list.Items[0];
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Focuses the selected entry, if there is one. It runs on Loaded, so keyboard focus starts
        /// on the current colour.
        /// </summary>
        public void Selection()
        {
            (this.list.SelectedItem as Control)?.Focus();
        }
    }
}
