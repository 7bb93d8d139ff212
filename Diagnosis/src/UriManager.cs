/*
 * Holds shared resource locations: a WPF pack URI base for health images and the
 * component-relative path of the TabItem style XAML.
 */
namespace Diagnosis
{
    internal static class UriManager
    {
        #region 图片路径
        /// <summary>
        /// 图片统一路径
        /// </summary>
        internal static readonly string ImagePathDir = "pack://application:,,,/Diagnosis;component/Images/health";
        #endregion

        #region 资源路径
        /// <summary>
        /// TabItemStyle路径
        /// </summary>
        internal static readonly string TabItemStyle = "/Diagnosis;component/HealthUI/Style/TabItem.xaml";
        #endregion
    }
}
