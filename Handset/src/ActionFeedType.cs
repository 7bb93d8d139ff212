/*
 * Turns a rising edge of a handset button into one UI function call, chosen by the channel 0 mode,
 * and records the button value for the next edge check.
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
    public class ActionFeedType : HandSetAction
    {
        public ActionFeedType(Handset owner)
            : base(owner)
        {

        }


        public override void Do(ButtonValue buttonValue)
        {
            // In Jog mode a press calls the function mapped to FeedTypeInc; any other mode calls
            // the one mapped to FeedTypeJog.
            if (Phoenix.G.Ch0.Mode == "Jog")
            {
                if (buttonValue.CurValue > buttonValue.LastValue)
                {
                    object[] arg = { null, "1" };
                    string FunctionName = Owner.HandsetBase.FunctionDict["FeedTypeInc"];
                    CallUiFunction(FunctionName, arg);
                }
            }
            else
            {
                if (buttonValue.CurValue > buttonValue.LastValue)
                {
                    object[] arg = { null, "1" };
                    string FunctionName = Owner.HandsetBase.FunctionDict["FeedTypeJog"];
                    CallUiFunction(FunctionName, arg);
                }

            }

            // Stored so that a held button, e.g. LastValue 1 and CurValue 1, fires nothing on
            // later calls.
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
