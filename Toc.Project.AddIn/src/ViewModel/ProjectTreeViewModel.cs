using System;
using System.Windows.Controls;
using ICSharpCode.SharpDevelop;
using NcConfig.ConfigHelper.Toc;
using NcConfig.Controls.Tree;

namespace Toc.Project.AddIn.ViewModel
{
    /// <summary>
    /// The toc browser: one ProjectTree over TocService.TocTree, whose nodes open the context menu
    /// of /NcConfig/Workbench/TocTree/ContextMenu. It is the ISolutionService that the commands
    /// call after they changed the packages on disk.
    /// </summary>
    public class ProjectTreeViewModel : ISolutionService
    {
        public const string ContextMenuPath = "/NcConfig/Workbench/TocTree/ContextMenu";

        private static ProjectTreeViewModel instance;
        private ProjectTree tree;

        public static ProjectTreeViewModel Instance
        {
            get { return instance ?? (instance = new ProjectTreeViewModel()); }
        }

        private ProjectTreeViewModel()
        {
            SD.AddService<ISolutionService>(this);
        }

        /// <summary>True when the last scan of the packages failed (most often a broken Tocs.lua).</summary>
        public bool TocsLuaFileHasError { get; private set; }

        public ProjectTree Tree
        {
            get
            {
                if (tree == null)
                {
                    tree = new ProjectTree { ContextMenuPath = ContextMenuPath };
                    RefreshSolution();
                }
                return tree;
            }
        }

        public void RefreshSolution()
        {
            var service = TocService.Instance;
            try
            {
                service.TocsDictionary = null;
                service.SortedTocsNameList = null;
                service.SortedTocsList = null;
                service.TocTree.Clear();
                Tree.Load(service.TocTree);
                TocsLuaFileHasError = false;
            }
            catch (Exception ex)
            {
                TocsLuaFileHasError = true;
                TaskService.BuildMessageViewCategory.AppendLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        public void DoCollapseAllTreeNode()
        {
            foreach (var item in Tree.Items)
            {
                var node = item as TreeViewItem;
                if (node != null) ProjectTree.Collapse(node, true);
            }
        }

        public void DoCollapseNode(TreeItem item, bool all)
        {
            ProjectTree.Collapse(item, all);
        }
    }

    /// <summary>The pad that shows the toc browser.</summary>
    public class TocTreePad : ICSharpCode.SharpDevelop.Workbench.AbstractPadContent
    {
        public override object Control
        {
            get { return ProjectTreeViewModel.Instance.Tree; }
        }
    }
}
