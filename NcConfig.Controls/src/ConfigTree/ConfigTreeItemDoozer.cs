/*
 * Turns codons from the add-in tree into ConfigTreeItem nodes, handing each codon's conditions to
 * the node rather than having the add-in tree filter them.
 */
using ICSharpCode.Core;

namespace NcConfig.Controls.ConfigTree
{
    public class ConfigTreeItemDoozer : IDoozer
    {
        public bool HandleConditions
        {
            get
            {
                return true;
            }
        }

        public object BuildItem(BuildItemArgs args)
        {
            return new ConfigTreeItem(args.Codon, args.Conditions);
        }
    }
}
