/*
 * Turns press and release edges into calls of the UI functions registered as YPStart and YPStop.
 * It sets bit 0x04 of the owner's shared AxisState while held and clears it again on release
 * through a complementary mask.
 */
namespace Handset
{
    public class ActionYP : HandSetAction
    {
        public ActionYP(Handset owner)
            : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                object[] args = new object[] { "1", "P" };
                string ypStart = this.Owner.HandsetBase.FunctionDict["YPStart"];
                this.CallUiFunction(ypStart, args);
                this.Owner.AxisState |= 0x04;
            }

            // The complement ~0x04 keeps every bit except this one, so other held buttons stay
            // recorded.
            if (buttonValue.CurValue < buttonValue.LastValue)
            {
                object[] args = new object[] { "1", "P" };
                string ypStop= this.Owner.HandsetBase.FunctionDict["YPStop"];
                this.CallUiFunction(ypStop, args);
                this.Owner.AxisState &= (~0x04);
            }
            // Stored so that a held button, read again unchanged, does not restart the move.
            buttonValue.LastValue = buttonValue.CurValue;
        }

    }
}
