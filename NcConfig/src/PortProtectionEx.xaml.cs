/*
 * Code-behind for the port protection grid, whose DataContext is the shared
 * PortProtectionViewModelEx.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace NcConfig
{
    /// <summary>
    /// Interaction logic for PortProtectionEx.xaml
    /// </summary>
    public partial class PortProtectionEx : UserControl
    {
        /// <summary>
        /// Each constructed control adds its handler; invoking this multicast delegate returns the
        /// last handler's result.
        /// </summary>
        public static Func<bool> CheckPortProtectionInEdit;

        public PortProtectionEx()
        {
            viewModel = PortProtectionViewModelEx.Instance;
            this.DataContext = viewModel;
            CheckPortProtectionInEdit += IsPortProtectionInEdit;
            InitializeComponent();
        }
        private PortProtectionViewModelEx viewModel;
        private bool IsPortProtectionInEdit()
        {
            // Commit first pushes a pending cell edit into the bound data, then cancel ends any
            // edit still open; the result is always false.
            dg.CommitEdit();
            dg.CancelEdit();
            return false;
        }
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            viewModel.ClearInvalid();
        }
    }
}
