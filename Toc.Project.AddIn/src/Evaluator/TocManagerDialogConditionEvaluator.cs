/*
 * Condition evaluators that decide whether context-menu entries apply to TOC tree nodes. Each one
 * reads the TreeItem's DataObject, a TocDirectory or a TocFile, and tests the owning folder's
 * TocType, the file extension or files on disk. Delete starts as allowed and blocks certain cases.
 * Compare, rename, restore and collapse start as not allowed and enable certain cases. None of
 * them uses the Condition argument.
 */
using ICSharpCode.Core;
using NcConfig.Controls.Tree;
using NcConfig.ConfigHelper.Toc;

namespace Toc.Project.AddIn.Evaluator
{
    /// <summary>
    /// 文件是否显示评估器
    /// </summary>
    public class DeleteItemEvaluator : IConditionEvaluator
    {
        /// <summary>
        /// 判断该菜单项是否显示
        /// </summary>
        /// <param name="parameter">节点</param>
        /// <param name="condition">条件</param>
        /// <returns>true：显示，false：禁用</returns>
        public bool IsValid(object parameter, Condition condition)
        {
            // Only file nodes can be blocked: those in MachineToc or Usertoc folders, and any .toc
            // file. Folder nodes and null pass.
            bool isValid = true;
            var item = parameter as TreeItem;
            if (item != null)
            {
                var currentFile = item.DataObject as TocFile;
                if (currentFile != null)
                {
                    if (currentFile.TocDirectory.TocType == TocType.MachineToc ||
                        currentFile.TocDirectory.TocType == TocType.Usertoc ||
                        TocService.IsFileType(currentFile.Name, ".toc"))
                    {
                        isValid = false;
                    }
                }
            }
            return isValid;
        }
    }
    /// <summary>
    /// 文件对比菜单项是否显示评估器
    /// </summary>
    public class CompareMenuItemEvaluator : IConditionEvaluator
    {
        /// <summary>
        /// 判断该菜单项是否显示
        /// </summary>
        /// <param name="parameter">节点</param>
        /// <param name="condition">条件</param>
        /// <returns>true：显示，false：禁用</returns>
        public bool IsValid(object parameter, Condition condition)
        {
            // Compare needs a FunctionToc owner and an existing default counterpart on disk: a
            // folder for a folder node, a file for a file node.
            bool isValid = false;
            TocDirectory directory = null;
            bool isExists = false;
            var item = parameter as TreeItem;

            if (item != null)
            {
                if (item.DataObject is TocDirectory)
                {
                    directory = item.DataObject as TocDirectory;
                    // The folder counts only if the path returned by TocService.GetFileDefaultPath
                    // exists as a directory.
                    if (System.IO.Directory.Exists(TocService.Instance.GetFileDefaultPath(directory.Path)))
                    {
                        isExists = true;
                    }
                }
                else
                {
                    var file = item.DataObject as TocFile;
                    if (file != null)
                    {
                        // The file's owning folder supplies the TocType tested below.
                        directory = (item.DataObject as TocFile).TocDirectory;
                        if (System.IO.File.Exists(TocService.Instance.GetFileDefaultPath(file.FullName)))
                        {
                            isExists = true;
                        }
                    }
                }
            }
            // For example, a FunctionToc file whose default copy is missing gives false, and so
            // does a CustomToc folder that does have a default.
            if (directory != null && directory.TocType == TocType.FunctionToc && isExists)
            {
                isValid = true;
            }
            return isValid;
        }
    }

    /// <summary>
    /// 修改名称菜单项是否显示评估器
    /// </summary>
    public class RenameItemEvaluator : IConditionEvaluator
    {
        /// <summary>
        /// 判断该菜单项是否显示
        /// </summary>
        /// <param name="parameter">节点</param>
        /// <param name="condition">条件</param>
        /// <returns>true：显示，false：禁用</returns>
        public bool IsValid(object parameter, Condition condition)
        {
            // Matches RenameCommand: a folder qualifies only when it is CustomToc; a file
            // qualifies when its folder is CustomToc or FunctionToc and it is not a .toc file.
            bool isValid = false;
            TocDirectory directory = null;
            var item = parameter as TreeItem;

            if (item != null)
            {
                if (item.DataObject is TocDirectory)
                {
                    directory = item.DataObject as TocDirectory;
                    if (directory != null && directory.TocType == TocType.CustomToc)
                    {
                        isValid = true;
                    }
                }
                else
                {
                    var file = item.DataObject as TocFile;
                    if (file != null)
                    {
                        directory = (item.DataObject as TocFile).TocDirectory;
                        if (directory != null)
                        {
                            if (directory.TocType == TocType.CustomToc || directory.TocType == TocType.FunctionToc)
                            {
                                // This .toc test matches the guard in RenameCommand that refuses
                                // to rename .toc files.
                                if (!TocService.IsFileType(file.Name, ".toc")) isValid = true;
                            }
                        }
                    }
                }
            }

            return isValid;
        }
    }

    /// <summary>
    /// 还原菜单项是否显示评估器
    /// </summary>
    public class RestoreMenuItemEvaluator : IConditionEvaluator
    {
        /// <summary>
        /// 判断该菜单项是否显示
        /// </summary>
        /// <param name="parameter">节点</param>
        /// <param name="condition">条件</param>
        /// <returns>true：显示，false：禁用</returns>
        public bool IsValid(object parameter, Condition condition)
        {
            bool isValid = false;
            TocDirectory directory = null;
            var item = parameter as TreeItem;

            if (item != null)
            {
                if (item.DataObject is TocDirectory)
                {
                    directory = item.DataObject as TocDirectory;
                }
                else if (item.DataObject is TocFile)
                {
                    directory = (item.DataObject as TocFile).TocDirectory;
                }
            }
            // Restore applies to any file or folder node inside a FunctionToc folder. Other data
            // objects and null give false.
            if (directory != null && directory.TocType == TocType.FunctionToc)
                isValid = true;

            return isValid;
        }
    }

    /// <summary>
    /// 折叠菜单项是否显示评估器
    /// </summary>
    public class CollapseMenuItemEvaluator : IConditionEvaluator
    {
        /// <summary>
        /// 判断该菜单项是否显示
        /// </summary>
        /// <param name="parameter">节点</param>
        /// <param name="condition">条件</param>
        /// <returns>true：显示，false：禁用</returns>
        public bool IsValid(object parameter, Condition condition)
        {
            bool isValid = false;
            TreeItem item = parameter as TreeItem;
            if (item != null)
            {
                // Collapse is offered only for an expanded node, the same rule
                // CollapseNodeCommand.CanExecute uses.
                if (item.IsExpanded)
                    isValid = true;
                else
                    isValid = false;
            }

            return isValid;
        }
    }
}
