/*
 * Calls the UI function mapped to ZClear once per button press, a rise of CurValue over LastValue,
 * regardless of channel 0 mode.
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
    public class ActionZClear : HandSetAction
    {

        public ActionZClear(Handset owner)
            : base(owner)
        {

        }


        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                object[] arg = { null, "1" };
                string FunctionName = Owner.HandsetBase.FunctionDict["ZClear"];
                CallUiFunction(FunctionName, arg);
            }

            // Without this update every later call with the button held would call ZClear again.
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
