/*
 * WPF control that creates its own view model as data context and binds Enter in the input box to
 * the diagnosis command.
 */
using NcTune.Diagnosis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NcTune.DiagnosisPad
{
    public partial class DiagnosisView : UserControl
    {
        public DiagnosisView()
        {
            InitializeComponent();

            var vm = new DiagnosisViewModel();

            this.DataContext = vm;

            // The text box itself is passed as the command parameter.
            input.TextBox.InputBindings.Add(new KeyBinding() { Key = Key.Return, Command = vm.DiagnosisCommand, CommandParameter = input.TextBox });
        }
    }
}
