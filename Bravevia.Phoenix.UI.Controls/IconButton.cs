using System.Windows.Controls;

namespace Bravevia.Phoenix.UI.Controls
{
    /// <summary>
    /// Button of the toolkit's look, used as a small icon-sized button (e.g. a drop-down opener).
    /// </summary>
    public class IconButton : Button
    {
    }

    /// <summary>
    /// Button of the toolkit's look that the scripted screens place.
    /// </summary>
    public class ScriptButton : Button
    {
    }
}
