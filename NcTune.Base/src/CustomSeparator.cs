using System.Windows;
using System.Windows.Controls;

namespace NcTune
{
    /// <summary>
    /// 分割线边框
    /// </summary>
    public class CustomSeparator : Border
    {
        /// <summary>
        /// 分割线
        /// </summary>
        public CustomSeparator()
        {

        }
    }
}
