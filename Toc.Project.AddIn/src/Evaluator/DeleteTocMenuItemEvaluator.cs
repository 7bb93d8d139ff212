/*
 * Condition evaluator for deleting TOC folders. It allows the item by default and rejects it only
 * for folder nodes whose TocType is MachineToc, Usertoc or FunctionToc.
 */
namespace Toc.Project.AddIn.Evaluator
{
    /// <summary>
    /// 删除菜单项评估器
    /// </summary>
    public class DeleteTocMenuItemEvaluator : ICSharpCode.Core.IConditionEvaluator
    {
        public bool IsValid(object parameter, ICSharpCode.Core.Condition condition)
        {
            // Because the result starts as true, null parameters, file nodes and any other data
            // objects all pass.
            bool isValid = true;
            var item = parameter as NcConfig.Controls.Tree.TreeItem;

            if (item != null)
            {
                var directory = item.DataObject as NcConfig.ConfigHelper.Toc.TocDirectory;
                if (directory != null)
                {
                    if (directory.TocType == NcConfig.ConfigHelper.Toc.TocType.MachineToc ||
                        directory.TocType == NcConfig.ConfigHelper.Toc.TocType.Usertoc ||
                        directory.TocType == NcConfig.ConfigHelper.Toc.TocType.FunctionToc)
                    {
                        isValid = false;
                    }
                }
            }

            return isValid;
        }
    }
}
