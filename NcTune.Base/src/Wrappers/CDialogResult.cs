namespace NcTune.DialogBox
{
    /// <summary>The result a dialog page leaves in CommonDialog.CloseDialogResult.</summary>
    public enum CDialogResult
    {
        None,
        OK,
        Cancel,
        Yes,
        No
    }
}
