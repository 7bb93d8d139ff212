using System;

namespace NcEditorHost
{
    /// <summary>
    /// A work offset slot of the channel changed (0 X, 1 Y, 2 Z, 3 the second head's X).
    /// </summary>
    public class OffsetChangedArgs : EventArgs
    {
        public OffsetChangedArgs(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }
}
