/*
 * Search box for a ParameterView. On load it binds to the owner's SearchParameter, and both the
 * button and the Enter key copy the combo box text into SearchValue. The first key-up after each
 * load is ignored, and after an Enter search, focus returns to the combo box the next time the
 * owner view gets focus. Unloading saves the search history. OwnerParameterView must be set before
 * the control loads, since the load and unload handlers use it without a null check.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Bravevia.Phoenix.UI.Controls;
using Bravevia.Phoenix.LogService;

namespace Bravevia.Phoenix.UI.LaserControls
{
	/// <summary>
	/// Interaction logic for LaserSearchParameterBox.xaml
	/// </summary>
	public partial class LaserSearchParameterBox : UserControl
	{
		public static readonly DependencyProperty OwnerParameterViewProperty =
			DependencyProperty.Register("OwnerParameterView", typeof(ParameterView), typeof(LaserSearchParameterBox), new UIPropertyMetadata(null));
		private bool isAfterSearchByEnter;

		public LaserSearchParameterBox()
		{
			InitializeComponent();

			Loaded += SearchParameterWindow_Loaded;
			Unloaded += SearchParameterWindow_Unloaded;
		}

		private bool isHandle;
		void SearchParameterWindow_Loaded(object sender, RoutedEventArgs e)
		{
			// Arms the one-time skip of the next key-up, which CboSearch_PreviewKeyUp consumes.
			isHandle = true;
			DataContext = OwnerParameterView.SearchParameter;

			OwnerParameterView.GotFocus += OnViewFocused;
		}
		/// <summary>
		/// 获取所属的ParameterView。
		/// </summary>
		public ParameterView OwnerParameterView
		{
			get { return (ParameterView)GetValue(OwnerParameterViewProperty); }
			set { SetValue(OwnerParameterViewProperty, value); }
		}

		private void btnSearch_Click(object sender, RoutedEventArgs e)
		{
			if (OwnerParameterView == null)
			{
				return;
			}
			OwnerParameterView.SearchParameter.SearchValue = cboSearch.Text;
		}



		private void CboSearch_PreviewKeyUp(object sender, KeyEventArgs e)
		{
			// Only the first key-up after a load is dropped, whatever key it was.
			if (isHandle)//刚触发时必然触发一次，则强制过滤
			{
				isHandle = false;
				return;
			}

			if (e.Key != Key.Return)
			{
				return;
			}

			// Enter is marked handled, so it does not travel on once it has run the search.
			e.Handled = true;

			if (OwnerParameterView == null)
			{
				return;
			}
			// OnViewFocused reads and clears this flag, so only the first focus of the owner view
			// after an Enter search moves focus back.
			isAfterSearchByEnter = true;
			OwnerParameterView.SearchParameter.SearchValue = cboSearch.Text;
		}



		void SearchParameterWindow_Unloaded(object sender, RoutedEventArgs e)
		{
			OwnerParameterView.SearchParameter.SaveSearchHistory();//保存查询记录
		}

		void OnViewFocused(object sender, RoutedEventArgs args)
		{
			if (isAfterSearchByEnter)
			{
				isAfterSearchByEnter = false;
				cboSearch.Focus();
			}
		}

		private void cboSearch_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Emptying the text also clears the selection, so a blank box keeps no selected value.
			if (string.IsNullOrWhiteSpace(cboSearch.Text))
			{
				cboSearch.SelectedValue = null;
			}
		}
	}
}
