/*
 * Command that collapses every node of the project tree by handing the work to the shared
 * ProjectTreeViewModel instance; it is always enabled and ignores its parameter.
 */
using System;
using System.Windows.Input;
using Toc.Project.AddIn.ViewModel;

namespace Toc.Project.AddIn.Command
{
    /// <summary>
    /// 折叠所有节点命令
    /// </summary>
    public class CollapseAllCommand:ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            ProjectTreeViewModel.Instance.DoCollapseAllTreeNode();
        }
    }
}
