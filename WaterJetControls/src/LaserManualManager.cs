/*
 * Runs manual jog operations as script calls: each manager pairs a start target with a stop
 * target, wraps them in delegates and hands both to ConditionStopTask with a stop condition. Two
 * shared instances exist, one for axis moves and one for GFoB, and each has a stopping hook that
 * clears jog state before the stop script is posted. The mouse and keyboard variants watch for a
 * key release two ways: by polling through the condition and by a key-up hook that calls
 * StopAsync.
 */
using System;
using System.Windows.Input;
using Bravevia.Phoenix.Framework;
using Bravevia.Phoenix.UI.Interactions;

namespace WaterJetControls
{
    public class LaserManualManager
    {
        private readonly Action<object> startFunc;
        private readonly Action<object> stopFunc;

        // group=short, channel=string
        private static void ManualMoveStopping(object state)
        {
            var s = (object[])state;
            var group = Convert.ToInt16(s[0]);
            var channel = s[1].ToString();
            // The axis's GroupIndex selects the channel whose Jog array runs parallel to its Axes
            // array, so the position i of the matching axis also picks its jog entry.
            var groupIndex = Phoenix.G.Axes[group].GroupIndex;
            var groupChannel = Phoenix.G.Channels[groupIndex];
            var axes = groupChannel.Axes;

            for (var i = 0; i < axes.Length; i += 1)
            {
                if (axes[i].Index != group) continue;
                var jog = groupChannel.Jog[i];
                // Only the flag for the given direction is cleared; any other channel value clears
                // nothing, but the loop still ends at the first axis whose Index matches.
                if (channel == "P")
                    jog.P = false;
                else if (channel == "N")
                    jog.N = false;
                break;
            }
        }

        private static void ManualGFoBStopping(object state)
        {
            // Stop is raised only while channel 0 is in Jog mode; in any other mode this hook does
            // nothing.
            if (Phoenix.G.Ch0.Mode == "Jog")
                Phoenix.G.Ch0.Stop = true;
        }

        public LaserManualManager(string startTarget, string stopTarget, Action<object> stopping = null)
        {
            // Start goes through SendMajor and stop through PostMajor; both cast the args to
            // object[] and pass them to the named script.
            startFunc = (args) =>
            {
                Runtime.Instance.Application.SendMajor((arg) =>
                {
                    var array = (object[])arg;
                    Scripts.Call(startTarget,array);
                }, args);
            };

            if (stopping == null)
                stopFunc = (args) =>
                {
                    Runtime.Instance.Application.PostMajor((arg) =>
                    {
                        var array = (object[])arg;
                        Scripts.Call(stopTarget, array);
                    }, args);
                };
            else
                stopFunc = (args) =>
                {
                    // The custom hook is called directly, before the stop script call is handed to
                    // PostMajor.
                    stopping.Invoke(args);
                    Runtime.Instance.Application.PostMajor((arg) =>
                    {
                        var array = (object[])arg;
                        Scripts.Call(stopTarget, array);
                    }, args);
                };
        }

        public static LaserManualManager ManualMoveManager { get; } = new LaserManualManager("Target.Manual.Start", "Target.Manual.Stop", ManualMoveStopping);

        public static LaserManualManager ManualGFoBManager { get; } = new LaserManualManager("Target.Manual.StartGFOB", "Target.Manual.StopGFOB", ManualGFoBStopping);

        /// <summary>
        /// Always false, so a task started without a condition is never stopped by the condition
        /// itself.
        /// </summary>
        private static readonly Func<bool> EmptyCondition = () => false;

        public ConditionStopTask Start(object[] startArgs, object[] stopArgs)
        {
            return Start(EmptyCondition, startArgs, stopArgs);
        }

        public ConditionStopTask Start(Func<bool> stopCondition, object[] startArgs, object[] stopArgs)
        {
            return ConditionStopTask.Run(startFunc, stopFunc, stopCondition, startArgs, stopArgs, -1, 50);
        }

        public ConditionStopTask StartWithMouse(object[] startArgs, object[] stopArgs)
        {
            var task = Start(() => KeyStateHelper.IsReleased(MouseButton.Left), startArgs, stopArgs);
            HookManager.WhenMouseLeftKeyUpDo(() =>  task.StopAsync());
            return task;
        }

        public ConditionStopTask StartWithKeyboard(Key key,object[] startArgs, object[] stopArgs)
        {
            var task = Start(()=> KeyStateHelper.IsReleased(key), startArgs, stopArgs);
            // Mirrors StartWithMouse for the given key: release is polled through the condition
            // and also handled by a key-up hook.
            HookManager.WhenKeyboardKeyUpDo(() => task.StopAsync(), key);
            return task;
        }
    }
}
