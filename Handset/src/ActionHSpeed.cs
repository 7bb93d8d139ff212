/*
 * Maps handset button edges to UI calls: a rising value calls the function mapped to HSpeedOn, a
 * falling one calls HSpeedOff, and neither runs in Inc mode.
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
    public class ActionHSpeed : HandSetAction
    {
        public ActionHSpeed(Handset owner)
            : base(owner)
        {

        }
        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                if (Phoenix.G.Ch0.Mode != "Inc")//不是增量切换
                {
                    object[] arg = { null, "1" };
                    string FunctionName = Owner.HandsetBase.FunctionDict["HSpeedOn"];
                    CallUiFunction(FunctionName, arg);
                }
            }

            // Both checks can't hold at once, so one call is made per change; equal values, as
            // when the button is held, make none.
            if (buttonValue.CurValue < buttonValue.LastValue)
            {
                if (Phoenix.G.Ch0.Mode != "Inc")//不是增量切换
                {
                    object[] arg = { null, "1" };
                    string FunctionName = Owner.HandsetBase.FunctionDict["HSpeedOff"];
                    CallUiFunction(FunctionName, arg);
                }
            }

            // Saved after both checks so the next call compares against this value.
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
