using System.Windows.Controls;
using ICSharpCode.Core.Presentation;

namespace NcConfig.Controls.Tree
{
    /// <summary>
    /// A node of a ProjectTree: DataObject is what it shows (a toc package, folder or file, or a
    /// FileInfo), ID its key, OwnerTree the tree that holds it. Its context menu is built from the
    /// tree's add-in path with the node as the caller.
    /// </summary>
    public class TreeItem : TreeViewItem
    {
        public TreeItem(ProjectTree ownerTree, string id, object dataObject, object header)
        {
            OwnerTree = ownerTree;
            ID = id;
            DataObject = dataObject;
            Header = header;
            if (!string.IsNullOrEmpty(ownerTree.ContextMenuPath)) ContextMenu = new ContextMenu();
        }

        public string ID { get; private set; }

        public object DataObject { get; private set; }

        public ProjectTree OwnerTree { get; private set; }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            IsSelected = true;
            ContextMenu = MenuService.CreateContextMenu(this, OwnerTree.ContextMenuPath);
            base.OnContextMenuOpening(e);
        }
    }
}
