/*
 * Holds the data that describes a handset. This covers buttons keyed by an integer, LED codes by
 * name, and script function names by action key. Each button pairs its action with its own
 * ButtonValue, and the actions compare that value's current and last readings to detect presses.
 */
using System;
using System.Collections.Generic;

namespace Handset
{
    /// <summary>
    /// 手控器
    /// </summary>
    public class HandsetBase
    {
        public HandsetBase(Handset handset)
        {
            ButtonDict = new Dictionary<int, HButton>();
            LedCodeDict = new Dictionary<string, int>();
            // FunctionDict starts empty. The action classes index it by key, so it must be filled
            // before any button fires.
            FunctionDict = new Dictionary<string, string>();
            Owner = handset;
        }

        public Handset Owner { get; private set; }

        public Dictionary<string, int> LedCodeDict { get; set; }

        public Dictionary<int, HButton> ButtonDict { get; private set; }

        public Dictionary<string, string> FunctionDict { get; private set; }

        public String Name { get; set; }

        public int Version { get; set; }
    }

    /// <summary>
    /// 手控器按键
    /// </summary>
    public class HButton
    {
        /// <summary>
        /// Each button gets a new ButtonValue with both readings at 0. Owner is not set here.
        /// </summary>
        public HButton(string name, HandSetAction action)
        {
            ButtonName = name;
            HAction = action;
            BValue = new ButtonValue();
        }

        public string ButtonName { get; private set; }

        public HandSetAction HAction { get; private set; }

        public ButtonValue BValue { get; set; }

        public Handset Owner { get; set; }
    }

    /// <summary>
    /// CurValue holds the latest reading and LastValue the one from the previous Do call. Both
    /// start at 0, so a first reading of 1 counts as a press.
    /// </summary>
    public class ButtonValue
    {
        public ButtonValue()
        {
        }

        internal int CurValue { get; set; }

        internal int LastValue { get; set; }
    }
}
