/*
 * Turns a raw report of two codes into pressed or released values for each button, and runs a
 * button's action when its value changes. The two codes are first folded into one combined code.
 * If that code is a dictionary key, only that button counts as pressed. Otherwise each code is
 * matched on its own. A report identical to the previous one is ignored.
 */
namespace Handset
{
    using System.Collections.Generic;

    public class HandsetParser
    {
        /// <summary>
        /// Starts at 0, so a first report of two zero codes is skipped.
        /// </summary>
        private int lastCombineCode;
        private Dictionary<int, HButton> buttonDict;

        public HandsetParser(Dictionary<int, HButton> buttonDict)
        {
            this.buttonDict = buttonDict;
        }

        public void Parse(int[] buf)
        {
            // The buffer must hold at least two entries; any further entries are ignored.
            int code1 = buf[0];
            int code2 = buf[1];
            int combineCode = this.CombineButtonCode(code1, code2);
            if (combineCode == this.lastCombineCode)
            {
                return;
            }
            this.lastCombineCode = combineCode;
            // A combined code that is itself a key is treated as a single chord button, so both of
            // its single buttons read as released.
            if (this.buttonDict.ContainsKey(combineCode))
            {
                foreach (int key2 in this.buttonDict.Keys)
                {
                    if (key2 == combineCode)
                    {
                        this.buttonDict[key2].BValue.CurValue = 1;
                    }
                    else
                    {
                        this.buttonDict[key2].BValue.CurValue = 0;
                    }
                    // Do runs only on a change; updating LastValue is left to the action, as
                    // ActionK2 does.
                    if (this.buttonDict[key2].BValue.LastValue != this.buttonDict[key2].BValue.CurValue)
                    {
                        this.buttonDict[key2].HAction.Do(this.buttonDict[key2].BValue);
                    }
                }
                return;
            }
            foreach (int key3 in this.buttonDict.Keys)
            {
                if ((key3 == code1) || (key3 == code2))
                {
                    this.buttonDict[key3].BValue.CurValue = 1;
                }
                else
                {
                    this.buttonDict[key3].BValue.CurValue = 0;
                }
                if (this.buttonDict[key3].BValue.LastValue != this.buttonDict[key3].BValue.CurValue)
                {
                    this.buttonDict[key3].HAction.Do(this.buttonDict[key3].BValue);
                }
            }
        }

        /// <summary>
        /// Puts the smaller code first, so the result is the same in either order, e.g. (3,5) and
        /// (5,3) both give 3*128+5 = 389.
        /// </summary>
        private int CombineButtonCode(int code1, int code2)
        {
            if (code1 < code2)
            {
                return ((code1 * 0x80) + code2);
            }
            return ((code2 * 0x80) + code1);
        }

        /// <summary>
        /// Calls every action, even for buttons that were already released.
        /// </summary>
        public void ResetButtonValue()
        {
            foreach (int key in this.buttonDict.Keys)
            {
                this.buttonDict[key].BValue.CurValue = 0;
                this.buttonDict[key].HAction.Do(this.buttonDict[key].BValue);
            }
        }
    }
}
