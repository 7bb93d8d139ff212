// Stand-in for the track control adapter's command kinds (Bravevia.Phoenix.UI.TrackControlAdapter),
// which the kernel's NC command records are sorted by.
using System;

namespace Bravevia.Phoenix.UI.TrackControlAdapter
{
    [Flags]
    public enum MotionType
    {
        MOVE = 1,
        LINEAR = 2,
        ARC_CWTO = 4,
        ARC_CCWTO = 8,
        JUMP = 16,
        RapidPos = 32,
        LinearPos = 64,
        Threading = 128
    }

    public enum CommandType : ushort
    {
        MOVE = 0,
        Motion = 1
    }
}
