/*
 * Keeps a single static WPF TreeView of configuration nodes for the whole application and builds
 * it on first use. It starts with a fixed root node labeled with the application name, then adds
 * the items registered under the config tree path, and recursively each item's children under that
 * path plus the item's id. Callers get the tree from GetConfigTree, add or remove nodes by id or
 * by node reference, and look nodes up by id. Every lookup walks depth first from the top-level
 * items. Context menus come from the nearest ConfigTreeItem above a clicked visual element.
 */
using ICSharpCode.Core;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NcConfig.Controls.ConfigTree
{
    public static class ConfigTreeService
    {
        private static readonly string configTreePath = "/NcConfig/Workbench/ConfigTree";
        /// <summary>
        /// Only the static constructor adds to the top-level Items, and it adds one root node
        /// there; all edits go beneath it.
        /// </summary>
        private static readonly TreeView treeView;

        /// <summary>
        /// Runs once, before the first use of the class; it reads Application.Current, so a WPF
        /// Application must already exist.
        /// </summary>
        static ConfigTreeService()
        {
            treeView = new TreeView();
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("/NcConfig.Controls;component/Themes/Bravevia.NcConfig.ConfigTree.xaml", UriKind.RelativeOrAbsolute) });

            ScrollViewer.SetVerticalScrollBarVisibility(treeView, ScrollBarVisibility.Auto);

            var properties = new Properties();
            properties["id"] = "NcStudioConfigTree";
            properties["icon"] = "ConfigTree.NcStudio";
            properties["label"] = Phoenix.Instance.AppName;
            // The root node is built from a codon made in code, not from the add-in tree, so it is
            // given no conditions.
            var treeNode = new ConfigTreeItem(new Codon(null, "NcStudioConfigTree", properties, null), null);

            treeView.BorderThickness = new Thickness(0);
            treeView.Items.Add(treeNode);
            AddSubItem(configTreePath, treeNode);
        }

        public static TreeView GetConfigTree()
        {
            return treeView;
        }

        public static ContextMenu CreateContextMenu(DependencyObject dependencyObject)
        {
            // If no ConfigTreeItem is above the element, or the item has no context menu path,
            // null is returned and no menu is built.
            if (VisualUpwardSearch<ConfigTreeItem>(dependencyObject) is ConfigTreeItem treeItem)
            {
                return string.IsNullOrWhiteSpace(treeItem.ContextMenuPath) ? null : ICSharpCode.Core.Presentation.MenuService.CreateContextMenu(treeItem, treeItem.ContextMenuPath);
            }
            return null;
        }

        /// <summary>
        /// Uses the first node found depth first with that id, so with duplicate ids the child goes
        /// under the earliest one; an unknown id throws.
        /// </summary>
        public static void AddTreeItem(string parentId, Codon codon)
        {
            var item = FindTreeItem(parentId);
            if (null == item) {
                throw new Exception();
            }
            item.Items.Add(new ConfigTreeItem(codon, codon.Conditions));
        }

        public static void AddTreeItem(ConfigTreeItem parent, Codon codon)
        {
            // The parent only has to be non-null; it is not checked to be part of the shared tree.
            if (null == parent) { throw new Exception(); }
            parent.Items.Add(new ConfigTreeItem(codon, codon.Conditions));
        }

        /// <summary>
        /// Removes only the first child with this id under the first parent found; a top-level node
        /// has no parent here, so removing it does nothing.
        /// </summary>
        public static void RemoveTreeItem(string itemId)
        {
            var parent = FindParent(itemId);
            if (null == parent) { return; }
            foreach (ConfigTreeItem removeItem in parent.Items)
            {
                if (removeItem.Id == itemId)
                {
                    parent.Items.Remove(removeItem);
                    // Leaving the loop right after Remove is needed, because the foreach
                    // enumerator would fail on a collection changed during enumeration.
                    break;
                }
            }
        }

        /// <summary>
        /// Matches the node itself, not its id; a node not found below any top-level item is left
        /// alone.
        /// </summary>
        public static void RemoveTreeItem(ConfigTreeItem treeItem)
        {
            var parent = FindParent(treeItem);
            if (null == parent) { return; }
            parent.Items.Remove(treeItem);
        }

        /// <summary>
        /// Collects every node with the id, top level included, in pre-order: a root "A" with a
        /// child "A" yields the root, then the child.
        /// </summary>
        public static IEnumerable<ConfigTreeItem> FindTreeItemsById(string itemId)
        {
            if (null == treeView.Items) { return null; }

            var items = new List<ConfigTreeItem>();
            foreach (ConfigTreeItem currentItem in treeView.Items)
            {
                if (currentItem.Id == itemId)
                {
                    items.Add(currentItem);
                }
                var foundItems = FindTreeItemsById(currentItem, itemId);
                if (null != foundItems)
                {
                    foreach (var foundItem in foundItems)
                    {
                        items.Add(foundItem);
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Returns null when no node has the id; the first match depth first wins.
        /// </summary>
        public static ConfigTreeItem FindTreeItem(string itemId)
        {
            ConfigTreeItem result = null;
            foreach (ConfigTreeItem currentItem in treeView.Items)
            {
                if (currentItem.Id == itemId)
                {
                    result = currentItem;
                    break;
                }
                result = FindTreeItem(currentItem, itemId);
                if (null != result) {
                    break;
                }
            }
            return result;
        }

        private static IEnumerable<ConfigTreeItem> FindTreeItemsById(ConfigTreeItem rootNode, string itemId)
        {
            if (null == rootNode.Items) { return null; }

            var items = new List<ConfigTreeItem>();
            foreach (ConfigTreeItem currentItem in rootNode.Items)
            {
                if (currentItem.Id == itemId)
                {
                    items.Add(currentItem);
                }
                var foundItems = FindTreeItemsById(currentItem, itemId);
                if (null != foundItems)
                {
                    foreach (var foundItem in foundItems)
                    {
                        items.Add(foundItem);
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Checks only the descendants of rootNode, never rootNode itself; the public overload
        /// checks the top-level items.
        /// </summary>
        private static ConfigTreeItem FindTreeItem(ConfigTreeItem rootNode, string itemId)
        {
            if (null == rootNode.Items) { return null; }

            ConfigTreeItem result = null;
            foreach (ConfigTreeItem currentItem in rootNode.Items)
            {
                if (currentItem.Id == itemId)
                {
                    result = currentItem;
                    break;
                }

                result = FindTreeItem(currentItem, itemId);
                if (result != null) { return result; }
            }
            return result;
        }

        private static ConfigTreeItem FindParent(ConfigTreeItem currentItem)
        {
            ConfigTreeItem parent = null;
            foreach (ConfigTreeItem item in treeView.Items)
            {
                parent = FindParent(item, currentItem);
                if (null != parent) {
                    break;
                }
            }
            return parent;
        }

        /// <summary>
        /// Searches only below each top-level item, so a top-level id has no parent and yields
        /// null.
        /// </summary>
        private static ConfigTreeItem FindParent(string itemId)
        {
            ConfigTreeItem parent = null;
            foreach (ConfigTreeItem item in treeView.Items)
            {
                parent = FindParent(item, itemId);
                if (null != parent) {
                    break;
                }
            }
            return parent;
        }

        /// <summary>
        /// On a match, rootNode is returned as the parent; otherwise the first non-null result from
        /// a subtree ends the search.
        /// </summary>
        private static ConfigTreeItem FindParent(ConfigTreeItem rootNode, ConfigTreeItem currentItem)
        {
            if (null == rootNode.Items) { return null; }

            ConfigTreeItem result = null;
            foreach (ConfigTreeItem item in rootNode.Items)
            {
                if (item == currentItem)
                {
                    result = rootNode;
                    break;
                }

                result = FindParent(item, currentItem);
                if (null != result) { return result; }
            }
            return result;
        }

        private static ConfigTreeItem FindParent(ConfigTreeItem rootNode, string itemId)
        {
            if (null == rootNode.Items) { return null; }

            ConfigTreeItem result = null;
            foreach (ConfigTreeItem item in rootNode.Items)
            {
                if (item.Id == itemId)
                {
                    result = rootNode;
                    break;
                }

                result = FindParent(item, itemId);
                if (null != result) { return result; }
            }
            return result;
        }

        /// <summary>
        /// Needs an exact type match, so a subclass of T does not stop the walk; reaching the top
        /// returns null. VisualTreeHelper.GetParent accepts only Visual or Visual3D elements.
        /// </summary>
        static DependencyObject VisualUpwardSearch<T>(DependencyObject source)
        {
            while (null != source && source.GetType() != typeof(T))
            {
                source = VisualTreeHelper.GetParent(source);
            }
            return source;
        }

        /// <summary>
        /// Each item's children are read from the path extended by its id: an item "General" under
        /// "/NcConfig/Workbench/ConfigTree" takes its children from
        /// "/NcConfig/Workbench/ConfigTree/General". Passing false means a path with nothing
        /// registered gives no children instead of an error.
        /// </summary>
        private static void AddSubItem(string path, TreeViewItem treeNode)
        {
            var doozers = AddInTree.BuildItems<ConfigTreeItem>(path, null, false);
            doozers.ForEach(item =>
            {
                treeNode.Items.Add(item);
                AddSubItem(path + "/" + item.Id, item);
            });
        }
    }
}
