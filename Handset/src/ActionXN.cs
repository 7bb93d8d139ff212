/*
 * Turns a button's press and release edges into calls of the UI functions registered as XNStart
 * and XNStop. It also mirrors the held state in bit 0x02 of the owner's AxisState mask, which all
 * axis actions share.
 */
namespace Handset
{
    public class ActionXN : HandSetAction
    {
        public ActionXN(Handset owner)
            : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                object[] args = new object[] { "0", "N" };
                string xpStart = this.Owner.HandsetBase.FunctionDict["XNStart"];
                this.CallUiFunction(xpStart, args);
                this.Owner.AxisState |= 0x02;
            }

            // A release is a drop from the previous reading. Equal readings match neither branch,
            // so a repeated value sends nothing.
            if (buttonValue.CurValue < buttonValue.LastValue)
            {
                object[] args = new object[] { "0", "N" };
                string xpStop = this.Owner.HandsetBase.FunctionDict["XNStop"];
                this.CallUiFunction(xpStop, args);
                this.Owner.AxisState &= (~0x02);
            }
            // Storing the reading makes the next call compare against it, so each edge triggers
            // only one call.
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
