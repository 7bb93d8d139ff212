using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using ICSharpCode.Core;

namespace ICSharpCode.SharpDevelop.NcAdapter
{
    /// <summary>
    /// Joins the NcTune add-ins to the program's main window: NcTunesWindow is the window they
    /// watch (Closing, Closed) and own dialogs with; Attach also runs the attached commands the
    /// add-ins declare under AttachedCommandsPath (built by their doozers, executed with the window).
    /// </summary>
    public static class NcAdapter
    {
        public const string AttachedCommandsPath = "/NcAdapter/AttachedCommands";

        static Window ncTunesWindow;

        /// <summary>The main window; the application's main window until Attach sets it.</summary>
        public static Window NcTunesWindow
        {
            get { return ncTunesWindow ?? Application.Current?.MainWindow; }
        }

        public static void Attach(Window window)
        {
            ncTunesWindow = window;
            foreach (ICommand command in AddInTree.BuildItems<ICommand>(AttachedCommandsPath, window, false))
            {
                command.Execute(window);
            }
        }
    }

    /// <summary>
    /// A command built from its codon (by an attached-command doozer) that does its work in Execute.
    /// </summary>
    public abstract class NcTuneSimpleCommand : ICommand
    {
        protected NcTuneSimpleCommand(Codon codon)
        {
            Codon = codon;
        }

        public Codon Codon { get; private set; }

        public event System.EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);
    }
}

namespace ICSharpCode.SharpDevelop.NcAdapter
{
    /// <summary>
    /// Condition "Caller": valid when the caller given to AddInTree.BuildItems is the condition's
    /// "equals" text, so one path can hold values that different callers read (059 reads its
    /// PackUpPath and PackUpArgs strings from /NcConfig/MainMenu/System/PackUpPublish).
    /// </summary>
    public class CallerConditionEvaluator : ICSharpCode.Core.IConditionEvaluator
    {
        public bool IsValid(object parameter, ICSharpCode.Core.Condition condition)
        {
            return string.Equals(parameter as string, condition["equals"], System.StringComparison.Ordinal);
        }
    }
}
