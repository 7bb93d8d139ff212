/*
 * Menu command that shows the parameter pad: Run finds the ParameterPad registered in the
 * workbench and brings it to the front.
 */
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.Core;

namespace NcTune
{
    /// <summary>
    /// 菜单项 ：数控参数
    /// </summary>
    public class ParameterMenuItem : AbstractMenuCommand
    {

        /// <summary>
        /// 重写执行方法
        /// </summary>
        public override void Run()
        {
            ICSharpCode.SharpDevelop.SD.Workbench.GetPad(typeof(ParameterPad)).BringPadToFront();
        }
    }
}
