/*
 * Hands a fixed code string to Phoenix.G.Ch0.Auto and starts it when the button value rises, so
 * each press triggers it once.
 */
namespace Handset
{
    using Bravevia.Phoenix.Framework;

    public class ActionK2 : HandSetAction
    {
        public ActionK2(Handset owner)
            : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                Phoenix.G.Ch0.Auto.Code = "%% Handset.K2()";
                Phoenix.G.Ch0.Auto.StartCode = true;
            }
            // Stores the value so that holding the button does not trigger it again.
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
