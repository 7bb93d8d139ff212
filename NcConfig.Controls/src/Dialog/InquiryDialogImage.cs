/*
 * Icon choices for InquiryWindow; None hides the image.
 */
namespace NcConfig.Controls.Dialog
{
    public enum InquiryDialogImage
    {
        None = 0,
        Error = 16,
        Warning = 48,
        Information = 64
    }
}
