/*
 * Turns press and release edges into calls of the UI functions registered as YNStart and YNStop.
 * It sets bit 0x08 of the owner's shared AxisState on press and clears only that bit on release,
 * leaving the other axes' bits intact.
 */
namespace Handset
{
    public class ActionYN : HandSetAction
    {
        public ActionYN(Handset owner)
            : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                // The same argument pair goes to both start and stop, so both calls refer to the
                // same target.
                object[] args = new object[] { "1", "N" };
                string xpStart = this.Owner.HandsetBase.FunctionDict["YNStart"];
                this.CallUiFunction(xpStart, args);
                this.Owner.AxisState |= 0x08;
            }

            if (buttonValue.CurValue < buttonValue.LastValue)
            {
                object[] args = new object[] { "1", "N" };
                string xpStop = this.Owner.HandsetBase.FunctionDict["YNStop"];
                this.CallUiFunction(xpStop, args);
                this.Owner.AxisState &= (~0x08);
            }
            // Saving the reading here turns the level comparison above into edge detection on the
            // next call.
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
