/*
 * A search box that passes its text to the SearchParameter object of the owning LaserParameterView
 * instead of setting the view's search fields itself. On Loaded, the control's DataContext becomes
 * that SearchParameter and the view's GotFocus is hooked so focus can return after an Enter
 * search; on Unloaded, SearchParameter saves its own history. OwnerParameterView must therefore be
 * set before the control loads and stay set until it unloads.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// LaserSearchParameterBoxEx.xaml 的交互逻辑
    /// </summary>
    public partial class LaserSearchParameterBoxEx : UserControl
    {
        public LaserSearchParameterBoxEx()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(SearchParameterWindow_Loaded);
            this.Unloaded += new RoutedEventHandler(SearchParameterWindow_Unloaded);
        }

        private void SearchParameterWindow_Loaded(object sender, RoutedEventArgs e)
        {
            isHandle = true;
            // From here on, bindings in this control that have no source of their own resolve
            // against the SearchParameter object.
            this.DataContext = OwnerParameterView.SearchParameter;
            OwnerParameterView.GotFocus += new RoutedEventHandler(OnViewFocused);
        }

        public static readonly DependencyProperty OwnerParameterViewProperty = DependencyProperty.Register("OwnerParameterView", typeof(LaserParameterView), typeof(LaserSearchParameterBoxEx), new UIPropertyMetadata(null));

        public LaserParameterView OwnerParameterView
        {
            get { return (LaserParameterView)GetValue(OwnerParameterViewProperty); }
            set { SetValue(OwnerParameterViewProperty, value); }
        }
        #region 事件

        #region 查询
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            if (OwnerParameterView == null)
                return;

            // Only SearchValue is set here; this control adds nothing to any history itself.
            OwnerParameterView.SearchParameter.SearchValue = cboSearch.Text;
        }

        private bool isHandle;
        private void CboSearch_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Because Loaded sets isHandle, the first key-up after loading is ignored, whatever
            // the key.
            if (isHandle)
            {
                isHandle = false;
                return;
            }

            if (e.Key != Key.Enter) return;
            e.Handled = true;
            if (OwnerParameterView == null) return;
            // Makes OnViewFocused send focus back to the combo box the next time the view, or any
            // element inside it, gets focus.
            isAfterSearchByEnter = true;
            OwnerParameterView.SearchParameter.SearchValue = cboSearch.Text;
        }


        #endregion

        #region 关闭释放
        private void SearchParameterWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            OwnerParameterView.SearchParameter.SaveSearchHistory();
        }
        #endregion

        #region 恢复焦点
        private bool isAfterSearchByEnter = false;
        private void OnViewFocused(object sender, RoutedEventArgs args)
        {
            if (isAfterSearchByEnter)
            {
                isAfterSearchByEnter = false;
                cboSearch.Focus();
            }
        }

        #endregion

        #region 取消重置选择项
        private void cboSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cboSearch.Text))
            {
                // Blank text clears the selected history item so it does not stay selected.
                cboSearch.SelectedValue = null;
            }
        }
        #endregion

        #endregion
    }
}
