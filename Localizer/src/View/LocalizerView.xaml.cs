/*
 * Code-behind for a WPF user control that binds to the shared LocalizerViewModel singleton and
 * passes UI events to it. A change to a language checkbox refreshes IsCheckAll, a button opens the
 * language popup, and Return starts a search.
 */
using Localizer.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Localizer.View
{
    /// <summary>
    /// Interaction logic for LocalizerView.xaml
    /// </summary>
    public partial class LocalizerView : UserControl
    {
        static LocalizerView instance;

        public static LocalizerView Instance
        {
            get
            {
                return instance ?? (instance = new LocalizerView());
            }
        }

        public LocalizerViewModel viewModel = LocalizerViewModel.Instance;

        public LocalizerView()
        {
            DataContext = viewModel;
            InitializeComponent();
        }

        void LanguageCheckChanged(object sender, RoutedEventArgs e)
        {
            // Raising IsCheckAll makes the select-all state be read again after a single language
            // check changes.
            viewModel.RaisePropertyChanged(() => viewModel.IsCheckAll);
        }

        void PopupLanguageCheckList(object sender, RoutedEventArgs e)
        {
            LanguageCheckListPopup.IsOpen = true;
        }

        void KeyDownHandler(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                viewModel.SearchResource();
            }
        }
    }
}
