/*
 * Add-in doozer that handles conditions itself but builds nothing: BuildItem returns null for
 * every codon.
 */
using ICSharpCode.Core;
using ICSharpCode.Core.Presentation;
using Bravevia.Phoenix.LogService;

namespace NcTune
{
    /// <summary>
    /// SubMenuItemDoozer类
    /// </summary>
    public class SubMenuItemDoozer : IDoozer
    {
        public bool HandleConditions
        {
            get { return true; }
        }

        public object BuildItem(BuildItemArgs args)
        {
            return null;
        }
    }
}
