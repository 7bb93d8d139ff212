namespace NcConfig
{
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// The diagnosis package window: package and user information, the steps with their status
    /// and progress, start, cancel and open folder, over DiagnosisPackViewModel.Instance.
    /// </summary>
    public partial class DiagnosisPackWindow : Window
    {
        private readonly DiagnosisPackViewModel viewModel = DiagnosisPackViewModel.Instance;

        public DiagnosisPackWindow()
        {
            this.DataContext = viewModel;
            this.InitializeComponent();
        }

        private void StartClick(object sender, RoutedEventArgs e)
        {
            string message;
            if (!viewModel.CanExecute(out message))
            {
                MessageBox.Show(this, message);
                return;
            }
            viewModel.Reset();
            // The view model keeps the first completed handler it is given, so the handler is
            // static rather than tied to this window.
            viewModel.Execute(Completed);
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            viewModel.Cancel();
        }

        private void OpenFolderClick(object sender, RoutedEventArgs e)
        {
            viewModel.OpenBagDirectory();
        }

        /// <summary>
        /// A step's failure ends the run with its exception; a run not cancelled is finished, and
        /// its folder is opened when asked. The temporary folder is cleared either way.
        /// </summary>
        private static void Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            var viewModel = DiagnosisPackViewModel.Instance;
            viewModel.IsPacking = false;
            if (e.Error != null)
            {
                viewModel.ProgressInfo.WriteError(e.Error.Message, e.Error);
            }
            else if (!e.Cancelled && !DiagnosisPackViewModel.IsCancel)
            {
                viewModel.IsFinished = true;
                if (viewModel.IsOpenTargetDir)
                {
                    viewModel.OpenBagDirectory();
                }
            }
            viewModel.TryClearTemp();
        }
    }
}
