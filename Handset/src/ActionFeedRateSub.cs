/*
 * On a press edge, lowers channel 0's GXXFrp value by 10 with a floor of zero, then copies it to
 * the auto option's GXXR and requests a save.
 */
using Bravevia.Phoenix.Framework;

namespace Handset
{
    public class ActionFeedRateSub : HandSetAction
    {
        public ActionFeedRateSub(Handset owner)
            : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                int xx = (int)Phoenix.G.Ch0.GXXFrp;
                if (xx > 0)
                {
                    // 25 becomes 15 and 7 becomes 0; zero or negative values skip this step and
                    // are written back unchanged.
                    xx = xx > 10 ? xx - 10 : 0;
                }
                Phoenix.G.Ch0.GXXFrp=xx;
                Phoenix.TrySetObject("Phoenix.G.AutoOption.GXXR", xx);
                Phoenix.TrySetObject("Phoenix.G.AutoOption.Save", true);
            }
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
