namespace NcConfig
{
    using ICSharpCode.Core;
    using ICSharpCode.SharpDevelop;

    /// <summary>
    /// System › Diagnosis package: opens the diagnosis package window over
    /// DiagnosisPackViewModel.Instance, owned by the workbench's main window.
    /// </summary>
    public class DiagnosisPackCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            new DiagnosisPackWindow { Owner = SD.Workbench.MainWindow }.ShowDialog();
        }
    }
}
