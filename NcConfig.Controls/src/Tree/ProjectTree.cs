using System.Collections.Generic;
using System.Windows.Controls;
using NcConfig.ConfigHelper.Toc;

namespace NcConfig.Controls.Tree
{
    /// <summary>
    /// A tree of TreeItems built from the toc browser's items (TocService.TocTree): one node per
    /// item, files only when IsShow. ContextMenuPath is the add-in path of the nodes' menu.
    /// </summary>
    public class ProjectTree : TreeView
    {
        public string ContextMenuPath { get; set; }

        public void Load(IEnumerable<ISolutionItem> items)
        {
            Items.Clear();
            foreach (var item in items)
            {
                TreeItem node = CreateNode(item);
                if (node != null) Items.Add(node);
            }
        }

        private TreeItem CreateNode(ISolutionItem item)
        {
            var file = item as TocFile;
            if (file != null && !file.IsShow) return null;
            var node = new TreeItem(this, item.ID, item, item.Name) { IsExpanded = item.IsExpanded };
            foreach (var child in item.ChildItems)
            {
                TreeItem childNode = CreateNode(child);
                if (childNode != null) node.Items.Add(childNode);
            }
            return node;
        }

        /// <summary>Removes the node from its parent (or from the tree's top level).</summary>
        public void DeleteNode(TreeItem node)
        {
            var parent = ItemsControl.ItemsControlFromItemContainer(node) ?? this;
            parent.Items.Remove(node);
        }

        /// <summary>Collapses the node, and with all=true every node below it too.</summary>
        public static void Collapse(TreeViewItem node, bool all)
        {
            node.IsExpanded = false;
            if (!all) return;
            foreach (var child in node.Items)
            {
                var childNode = child as TreeViewItem;
                if (childNode != null) Collapse(childNode, true);
            }
        }
    }
}
