using System;
using System.Windows.Input;

namespace NcTune
{
    /// <summary>
    /// Searches the parameter grid for the text given as parameter, within the selected tags
    /// (ParameterViewModel.SelectTag); the text joins the search history.
    /// </summary>
    public class SearchCommand : ICommand
    {
        private readonly ParameterViewModel viewModel;

        public SearchCommand(ParameterViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            viewModel.SearchValue = parameter as string ?? string.Empty;
            viewModel.SearchMethed(viewModel.SelectTag);
        }
    }

    /// <summary>Clears the search: the grid shows every parameter of the selected tags again.</summary>
    public class CancleCommand : ICommand
    {
        private readonly ParameterViewModel viewModel;

        public CancleCommand(ParameterViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            viewModel.SearchValue = string.Empty;
            viewModel.SearchMethed(viewModel.SelectTag);
        }
    }
}
