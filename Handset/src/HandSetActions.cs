/*
 * Turns handset button values into machine actions. Each class overrides Do to act only on a
 * rising edge, when CurValue exceeds LastValue, and then stores CurValue as LastValue, so a held
 * button acts once per press. Eight classes look up a UI function name in the owner's
 * HandsetBase.FunctionDict under a fixed key and hand it to CallUiFunction with the same
 * two-element argument array. Two step Phoenix.G.Abrasive.VoltageRate by a tenth within 0 to 1,
 * and one loads a script line into channel 0's Auto and starts it.
 */
using Bravevia.Phoenix.UI.Interactions;
using Bravevia.Phoenix.Localization;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.Log;

namespace Handset
{
    /// <summary>
    /// Calls the UI function stored under ToORG once per press of its button.
    /// </summary>
    public class ActionToORG : HandSetAction
    {
        public ActionToORG(Handset owner) : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            // With CurValue 1 and LastValue 0 the call runs; with both at 1 (button held) nothing
            // happens, and a drop from 1 to 0 only resets LastValue.
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                object[] param = { null, "1" };
                // The function name is read from FunctionDict on each press rather than at
                // construction, so the key must be present whenever the button is pressed.
                string uiFun = this.Owner.HandsetBase.FunctionDict["ToORG"];
                CallUiFunction(uiFun, param);
            }
            // LastValue is updated on every call, pressed or not; without it a held button would
            // keep comparing against the old value and fire on every call.
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }

    /// <summary>
    /// Same rising-edge pattern as ActionToORG, calling the function stored under ToHome.
    /// </summary>
    public class ActionToHome : HandSetAction
    {
        public ActionToHome(Handset owner) : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                object[] param = { null, "1" };
                string uiFun = this.Owner.HandsetBase.FunctionDict["ToHome"];
                CallUiFunction(uiFun, param);
            }
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }

    /// <summary>
    /// Same pattern, calling the function stored under WaterPump.
    /// </summary>
    public class ActionWaterPump : HandSetAction
    {
        public ActionWaterPump(Handset owner) : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                object[] param = { null, "1" };
                string uiFun = this.Owner.HandsetBase.FunctionDict["WaterPump"];
                CallUiFunction(uiFun, param);
            }
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }

    /// <summary>
    /// Same pattern, calling the function stored under OilPump.
    /// </summary>
    public class ActionOilPump : HandSetAction
    {
        public ActionOilPump(Handset owner) : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                object[] param = { null, "1" };
                string uiFun = this.Owner.HandsetBase.FunctionDict["OilPump"];
                CallUiFunction(uiFun, param);
            }
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }

    /// <summary>
    /// Same pattern, calling the function stored under HPValve.
    /// </summary>
    public class ActionHPValve : HandSetAction
    {
        public ActionHPValve(Handset owner) : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                object[] param = { null, "1" };
                string uiFun = this.Owner.HandsetBase.FunctionDict["HPValve"];
                CallUiFunction(uiFun, param);
            }
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }

    /// <summary>
    /// Same pattern, calling the function stored under LPValve.
    /// </summary>
    public class ActionLPValve : HandSetAction
    {
        public ActionLPValve(Handset owner) : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                 object[] param = { null, "1" };
                string uiFun = this.Owner.HandsetBase.FunctionDict["LPValve"];
                CallUiFunction(uiFun, param);
            }
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }

    /// <summary>
    /// Same pattern, calling the function stored under WaterValve.
    /// </summary>
    public class ActionWaterValve : HandSetAction
    {
        public ActionWaterValve(Handset owner) : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                 object[] param = { null, "1" };
                string uiFun = this.Owner.HandsetBase.FunctionDict["WaterValve"];
                CallUiFunction(uiFun, param);
            }
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }

    /// <summary>
    /// Same pattern, calling the function stored under SandValve.
    /// </summary>
    public class ActionSandValve : HandSetAction
    {
        public ActionSandValve(Handset owner) : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                object[] param = { null, "1" };
                string uiFun = this.Owner.HandsetBase.FunctionDict["SandValve"];
                CallUiFunction(uiFun, param);
            }
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }

    /// <summary>
    /// Raises the abrasive VoltageRate by 0.1 per press, with 1 as the upper limit.
    /// </summary>
    public class ActionSVRatioAdd : HandSetAction
    {
        public ActionSVRatioAdd(Handset owner) : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                // The ratio is only stepped by a tenth, never rounded, so repeated presses can
                // drift from exact tenths. A step that would pass 1 is held at 1, so 1 is a hard
                // ceiling.
                double rate = (double)Phoenix.G.Abrasive.VoltageRate;
                // From 0.95 the step gives 1.05, which is held to 1; a rate already at 1 or above
                // is left as it is.
                if (rate < 1)
                {
                    rate += 0.1;
                    if (rate > 1)
                    {
                        rate = 1;
                    }
                }
                // The rate is written back on every press, even when no step was taken.
                Phoenix.G.Abrasive.VoltageRate = rate;
            }
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }

    /// <summary>
    /// Lowers the abrasive VoltageRate by 0.1 per press, with 0 as the lower limit.
    /// </summary>
    public class ActionSVRatioSub : HandSetAction
    {
        public ActionSVRatioSub(Handset owner) : base(owner)
        {
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                double rate = (double)Phoenix.G.Abrasive.VoltageRate;
                // Same pattern downward: a step that would pass 0 is held at 0, so the ratio
                // never goes below zero.
                if (rate > 0)
                {
                    // From 0.05 the step gives -0.05, which is held to 0; a rate already at 0 or
                    // below is left as it is.
                    rate -= 0.1;
                    if (rate < 0)
                    {
                        rate = 0;
                    }
                }
                // As with the add action, the rate is written back on every press.
                Phoenix.G.Abrasive.VoltageRate = rate;
            }
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }

    /// <summary>
    /// On each press, loads the script line "%% Handset.K1()" into channel 0's Auto code and sets
    /// StartCode.
    /// </summary>
    public class ActionK1 : HandSetAction
    {
        public ActionK1(Handset owner) : base(owner)
        {
            
        }

        public override void Do(ButtonValue buttonValue)
        {
            if (buttonValue.CurValue > buttonValue.LastValue)
            {
                Phoenix.G.Ch0.Auto.Code = "%% Handset.K1()";
                // The code is assigned before StartCode is set, so the new line is already in
                // place when the flag is raised.
                Phoenix.G.Ch0.Auto.StartCode = true;
            }
            buttonValue.LastValue = buttonValue.CurValue;
        }
    }


}
