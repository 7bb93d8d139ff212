/*
 * Sets the framework's hand e-stop flag on a button's rising edge. The flag is only ever set to
 * true here.
 */
using Bravevia.Phoenix.UI.Interactions;
using Phoenix = Bravevia.Phoenix.Framework.Phoenix;
using WPFramwork = Bravevia.Phoenix.Framework;
using LogService = Bravevia.Phoenix.LogService;

namespace Handset
{
    public class ActionEstop : HandSetAction
    {
        public ActionEstop(Handset owner)
            : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            // Fires only when the value rises, e.g. from 0 to 1. Holding the button gives equal
            // values, so the action does not repeat.
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                Bravevia.Phoenix.Framework.Phoenix.G.AutoOption.HandleEStop = true;
            }

            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
