/*
 * Turns press and release edges into calls of the UI functions registered as XPStart and XPStop.
 * It keeps bit 0x01 of the owner's shared AxisState set while the button is held, so AxisState can
 * reflect several held buttons at once.
 */
namespace Handset
{
    public class ActionXP : HandSetAction
    {
        public ActionXP(Handset owner)
            : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                // X actions pass "0" as the first argument, where the Y actions pass "1" and ZP
                // passes "2".
                object[] args = new object[] { "0", "P" };
                string xpStart = this.Owner.HandsetBase.FunctionDict["XPStart"];
                this.CallUiFunction(xpStart, args);
                this.Owner.AxisState |= 0x01;
            }

            if (buttonValue.CurValue < buttonValue.LastValue) 
            {
                object[] args = new object[] { "0", "P" };
                string xpStop = this.Owner.HandsetBase.FunctionDict["XPStop"];
                this.CallUiFunction(xpStop, args);
                this.Owner.AxisState &= (~0x01);
            }
            // Without this update, every later call would compare against a stale value and repeat
            // the start or stop call.
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
