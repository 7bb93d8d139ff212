/*
 * Defines a workbench pad whose content is a DiagnosisView built on first access, a menu command
 * that brings that pad to the front, and a view model that evaluates a typed path. The command
 * reads the text of a TextBox, passes it to PhoenixDelegate.Get and publishes the result through
 * the Source property, logging a warning when the evaluation throws.
 */
using System;
using System.Text;

using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using ICSharpCode.SharpDevelop.Gui;
using ICSharpCode.SharpDevelop.Workbench;

namespace NcTune.DiagnosisPad
{
    class DiagnosisPad : AbstractPadContent
    {
        DiagnosisView view;
        public override object Control
        {
            get
            {
                // The view is created once and reused for every later request.
                if (view == null)
                {
                    view = new DiagnosisView();
                }
                return view;
            }
        }
    }
    class DiagnosisMenuItem : AbstractMenuCommand
    {
        public override void Run()
        {
            var pad = SD.Workbench.GetPad(typeof(DiagnosisPad));
            if (pad != null)
                pad.BringPadToFront();
        }
    }
    class DiagnosisViewModel:GalaSoft.MvvmLight.ViewModelBase
    {
        System.Windows.Controls.TextBox textBox;

        public object Source
        {
            get { return source; }
            // Raising PropertyChanged lets bindings on Source refresh after each evaluation.
            private set { source = value; RaisePropertyChanged(() => Source); }
        }
        object source;

        System.Windows.Input.ICommand diagnosisCommand;
        public System.Windows.Input.ICommand DiagnosisCommand
        {
            get
            {
                if (diagnosisCommand == null)
                    diagnosisCommand = new GalaSoft.MvvmLight.Command.RelayCommand<object>(parameter =>
                    {
                        // The first TextBox passed in is kept and later parameters are ignored; a
                        // parameter that is not a TextBox makes the call do nothing.
                        if (textBox == null)
                        {
                            textBox = parameter as System.Windows.Controls.TextBox;
                            if (textBox == null) return;
                        }
                        try
                        {
                            // The prefixed "Spruce" path clears Source instead of being evaluated.
                            if (textBox.Text.Equals(Bravevia.Phoenix.Framework.Phoenix.Prefix_Sharp + "Spruce"))
                                Source = null;
                            else
                                Source = PhoenixDelegate.Get<object>(textBox.Text, null);
                        }
                        catch
                        {
                            Bravevia.Phoenix.LogService.Log.Warning(string.Format(ResourceService.GetString("NcTune.Diagnosis.WrongPath"), textBox.Text), null);
                        }
                    }, false);
                return diagnosisCommand;
            }
        }
    }
}
