/*
 * On a rising edge of the button, looks up the script function mapped to "ProPoint" and queues a
 * call to it with arguments null and "1".
 */
using Bravevia.Phoenix.UI.Interactions;
using Phoenix = Bravevia.Phoenix.Framework.Phoenix;
using WPFramwork = Bravevia.Phoenix.Framework;
using LogService = Bravevia.Phoenix.LogService;

namespace Handset
{
    public class ActionProPoint : HandSetAction
    {
        public ActionProPoint(Handset owner)
            : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                object[] args = { null, "1" };
                // The Dictionary indexer throws KeyNotFoundException if "ProPoint" has not been
                // put into FunctionDict.
                string func = this.Owner.HandsetBase.FunctionDict["ProPoint"];
                // The call is posted, so Do returns before the script function runs.
                CallUiFunction(func, args);
            }

            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
