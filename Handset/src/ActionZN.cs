/*
 * Drives a handset button for ZN: in Auto mode with channel 0 state 3 a press calls ZNJog once;
 * otherwise press and release call ZNStart and ZNStop and set or clear bit 0x20 of the owner's
 * AxisState, so that bit is set only while the button is held.
 */
using Bravevia.Phoenix.UI.Interactions;
using System.Windows;
using Bravevia.Phoenix.Framework;
using System.ServiceModel;
using System.IO.Ports;
using System.Windows.Threading;
using Bravevia.Phoenix.Log;

namespace Handset
{
    public class ActionZN : HandSetAction
    {
        public ActionZN(Handset owner)
            : base(owner)
        {

        }
        public override void Do(ButtonValue buttonValue)
        {

            if (Phoenix.G.Ch0.Mode == "Auto" && (int)Phoenix.G.Ch0.State == 3)
            {
                if (buttonValue.CurValue > buttonValue.LastValue)
                {
                    // Unlike the other branch, release does nothing here and AxisState is not
                    // touched.
                    object[] arg = { null, "2" };
                    string FunctionName = Owner.HandsetBase.FunctionDict["ZNJog"];
                    CallUiFunction(FunctionName, arg);
                }

            }
            else
            {
                if (buttonValue.CurValue > buttonValue.LastValue)//按下时
                {
                    object[] arg = { "2", "N" };
                    string FunctionName = Owner.HandsetBase.FunctionDict["ZNStart"];
                    CallUiFunction(FunctionName, arg);
                    //置反馈标志位
                    Owner.AxisState |= 0x20;
                }
                if (buttonValue.CurValue < buttonValue.LastValue)//松开时
                {
                    object[] arg = { "2", "N" };
                    string FunctionName = Owner.HandsetBase.FunctionDict["ZNStop"];
                    CallUiFunction(FunctionName, arg);
                    //清除反馈标志位
                    Owner.AxisState &= ~0x20;
                }

            }
            // Stored after either branch so press and release are each seen once.
            buttonValue.LastValue = buttonValue.CurValue;

        }
    }
}
