/*
 * Command that collapses one tree node. It is enabled only when the parameter is a TreeItem that
 * is currently expanded, and Execute passes that item to ProjectTreeViewModel.DoCollapseNode with
 * false as the second argument.
 */
using System;
using System.Windows.Input;
using NcConfig.Controls.Tree;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.Command
{
    /// <summary>
    /// 折叠该节点命令
    /// </summary>
    public class CollapseNodeCommand:ICommand
    {
        public bool CanExecute(object parameter)
        {
            bool canExecute = false;
            // A null parameter or one that is not a TreeItem leaves canExecute false, so the menu
            // entry is disabled.
            TreeItem item = parameter as TreeItem;
            if (item != null)
            {
                if (item.IsExpanded)
                {
                    canExecute = true;
                }
            }
            return canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            TreeItem item = parameter as TreeItem;
            if (item != null)
            {
                ProjectTreeViewModel.Instance.DoCollapseNode(item,false);
            }
        }
    }
}
