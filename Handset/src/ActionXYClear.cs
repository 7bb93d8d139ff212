/*
 * Calls the UI function mapped to XYClear once per button press, detected as CurValue rising above
 * LastValue.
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
    public class ActionXYClear : HandSetAction
    {

        public ActionXYClear(Handset owner)
            : base(owner)
        {

        }


        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                object[] arg = { null, "1" };
                string FunctionName = Owner.HandsetBase.FunctionDict["XYClear"];
                CallUiFunction(FunctionName, arg);
            }

            // Updated on every call, so a release or held value makes no call and the next rise
            // fires again.
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
