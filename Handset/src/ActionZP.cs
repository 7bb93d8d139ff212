/*
 * Handles one button with two behaviours chosen by channel 0's state. In Auto mode with State 3, a
 * press sends a single ZPJog call and leaves AxisState alone. In every other case it acts like the
 * other axis actions, calling ZPStart and ZPStop and toggling bit 0x10.
 */
using Bravevia.Phoenix.Framework;

namespace Handset
{
    public class ActionZP : HandSetAction
    {
        public ActionZP(Handset owner)
            : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            // Both conditions must hold. Auto with any other State uses the start/stop branch
            // below.
            if (Phoenix.G.Ch0.Mode == "Auto" && (int)Phoenix.G.Ch0.State == 3)
            {
                if (buttonValue.CurValue > buttonValue.LastValue)
                {
                    // Only presses are handled in this branch. A release sends no call here, and
                    // LastValue is still updated below.
                    object[] args = new object[] { null, "2" };
                    string jog = this.Owner.HandsetBase.FunctionDict["ZPJog"];
                    this.CallUiFunction(jog, args);
                }
            }
            else
            {
                if (buttonValue.CurValue > buttonValue.LastValue)
                {
                    object[] args = new object[] { "2", "P" };
                    string zpStart = this.Owner.HandsetBase.FunctionDict["ZPStart"];
                    this.CallUiFunction(zpStart, args);
                    this.Owner.AxisState |= 0x10;
                }

                // Release check for the start/stop branch, which clears bit 0x10 after ZPStop is
                // called.
                if (buttonValue.CurValue < buttonValue.LastValue)
                {
                    object[] args = new object[] { "2", "P" };
                    string zpStop = this.Owner.HandsetBase.FunctionDict["ZPStop"];
                    this.CallUiFunction(zpStop, args);
                    this.Owner.AxisState &= (~0x10);
                }
            }
            // Runs in both branches, so the edge history stays current even when the jog branch
            // ignores a release.
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }
}
