/*
 * Writes the combo box text into the owner view's SearchParameter.SearchValue, either from the
 * search button or when Return is released in the combo box. The constructor sets that
 * SearchParameter as DataContext before InitializeComponent, so the XAML bindings resolve against
 * it. Unloading the window saves its search history.
 */
using Bravevia.Phoenix.UI.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Bravevia.Phoenix.UI.LaserControls
{
    /// <summary>
    /// Interaction logic for LaserSearchParameterWindow.xaml
    /// </summary>
    public partial class LaserSearchParameterWindow : LaserParameterWindow
    {
        /// <summary>
        /// Set on load so that the first key-up reaching the combo box afterwards is ignored and
        /// does not start a search.
        /// </summary>
        bool isHandle = false;

        public LaserSearchParameterWindow(LaserParameterView view)
        {
            OwnerParameterView = view;
            this.DataContext = OwnerParameterView.SearchParameter;
            InitializeComponent();
            this.Loaded += SearchParameterWindow_Loaded;
            this.Unloaded += SearchParameterWindow_Unloaded;
        }
       

        private void SearchParameterWindow_Loaded(object sender, RoutedEventArgs e)
        {
            isHandle = true;
            cmbSearch.Focus();
        }

        public LaserParameterView OwnerParameterView { get; set; }

        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            if (this.OwnerParameterView == null)
                return;
            OwnerParameterView.SearchParameter.SearchValue = cmbSearch.Text;
        }

        private void CmbSearch_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (isHandle)
            {
                isHandle = false;
                return;
            }
            if (e.Key != Key.Return)
                return;

            // Only Return starts a search, and it is marked handled so the event goes no further.
            e.Handled = true;
            if (e.Key == Key.Return || e.Key == Key.Return)
            {
                if (this.OwnerParameterView == null)
                    return;
                OwnerParameterView.SearchParameter.SearchValue = cmbSearch.Text;
            }
        }

        private void SearchParameterWindow_Unloaded(object sender, RoutedEventArgs e)
        {
            (this.OwnerParameterView).SearchParameter.SaveSearchHistory();
        }

        private void cmbSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Emptying the text also clears the selected value, so a blank box keeps no selected
            // entry.
            if (string.IsNullOrWhiteSpace(cmbSearch.Text))
            {
                cmbSearch.SelectedValue = null;
            }
        }
    }
}
