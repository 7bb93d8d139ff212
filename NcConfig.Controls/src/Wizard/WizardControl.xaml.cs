/*
 * Wizard page kinds and button visibility, with Inherit added to WPF's three states.
 */
namespace NcConfig.Controls.Wizard
{
    public enum WizardPageType
    {
        Blank,
        Exterior,
        Interior
    }

    public enum WizardPageButtonVisibility
    {
        Inherit,
        Collapsed,
        Hidden,
        Visible
    }
}
