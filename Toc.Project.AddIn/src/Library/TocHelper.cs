/*
 * Converts between lists of TOC folders and observable collections of TocDirectoryViewModel used
 * for binding.
 */
using System.Collections.Generic;
using NcConfig.ConfigHelper.Toc;
using System.Collections.ObjectModel;

namespace Toc.Project.AddIn.Library
{
    /// <summary>
    /// toc 文件夹集合与集合视图对象间转换帮助类
    /// </summary>
    public class TocHelper
    {
        /// <summary>
        /// toc 文件夹集合转为集合视图集合
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static ObservableCollection<TocDirectoryViewModel> TocListToVMCollection(List<TocDirectory> list, object owner)
        {
            return new ObservableCollection<TocDirectoryViewModel>(list.ConvertAll<TocDirectoryViewModel>(
                delegate(TocDirectory toc)
                {
                    // Each view model wraps one TocDirectory and receives the same owner object.
                    // The output order follows the input list.
                    return new TocDirectoryViewModel { TocDirectory = toc, Owner = owner };
                }));
        }

        /// <summary>
        /// 集合视图转为 toc 文件夹集合
        /// </summary>
        public static List<TocDirectory> VMCollectionTocList(ObservableCollection<TocDirectoryViewModel> list)
        {
            // The collection is first copied into a List so ConvertAll can be used. The result
            // holds each view model's TocDirectory in collection order.
            return new List<TocDirectoryViewModel>(list).ConvertAll<TocDirectory>(vm =>
                {
                    return vm.TocDirectory;
                });
        }
    }
}
