/*
 * Hosts the parameter view as a workbench pad, creating it on the first read of Control and
 * returning that same instance afterwards.
 */
using System.Runtime.Remoting.Contexts;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop.Workbench;
using Microsoft.Win32;
using Clipboard = System.Windows.Forms.Clipboard;
using MessageBox = System.Windows.MessageBox;

namespace NcTune
{
    public class ParameterPad : AbstractPadContent
    {
        ParameterView view;

        /// <summary>
        /// 显示类
        /// </summary>
        public override object Control {
            get {
                // The optional ConditionTag entry from the add-in's data context goes to the view,
                // which hands it on to its ParameterSet as the default condition tag; without the
                // entry it stays null.
                if (view == null) {
                    string conditionTag = null;

                    if (this.PadDescriptor.Codon.AddIn.DataContext.ContainsKey("ConditionTag")) {
                        conditionTag = this.PadDescriptor.Codon.AddIn.DataContext["ConditionTag"];
                    }

                    view = new ParameterView(conditionTag);
                }

                return view;
            }
        }
    }
}
