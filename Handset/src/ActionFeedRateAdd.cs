/*
 * Raises the channel feed-rate percentage by 10 on a rising edge of the button. The new value is
 * then stored in the script settings and a save is requested.
 */
using Bravevia.Phoenix.UI.Interactions;
using LogService = Bravevia.Phoenix.LogService;
using System.Runtime.CompilerServices;

namespace Handset
{
    public class ActionFeedRateAdd : HandSetAction
    {
        public ActionFeedRateAdd(Handset owner)
            : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            // Only a rise in the button value counts. LastValue is updated on every call, so a
            // held button steps the rate once.
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                int curValue = (int)Bravevia.Phoenix.Framework.Phoenix.G.Ch0.GXXFrp;
                // The cast truncates any fraction. For example, 100 becomes 110, and 120 or more
                // is written back unchanged.
                if (curValue < 120)
                    curValue += 10;

                Bravevia.Phoenix.Framework.Phoenix.G.Ch0.GXXFrp = curValue;

                //修改脚本设置参数
                Bravevia.Phoenix.Framework.Phoenix.TrySetObject("Phoenix.G.AutoOption.GXXR", curValue);
                // This is set after GXXR so that the save request follows the new value.
                Bravevia.Phoenix.Framework.Phoenix.TrySetObject("Phoenix.G.AutoOption.Save", true);
            }

            buttonValue.LastValue = buttonValue.CurValue;

        }
    }
}
