// Stand-in for the track control adapter's command kinds (Bravevia.Phoenix.UI.TrackControlAdapter),
// which the kernel's NC command records are sorted by, and its track command records.
using System;
using System.Runtime.InteropServices;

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

namespace Bravevia.Phoenix.UI.TrackControlAdapter.Mics
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CommandHeader
    {
        public CommandType CommandType;
        /// <summary>Size in bytes of the whole record.</summary>
        public ushort Size;
    }

    /// <summary>A motion command of the track: its kind and duration (µs).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CommandMotion
    {
        public CommandHeader Header;
        public MotionType MotionType;
        public ushort Time;
    }

    /// <summary>A track node: a motion command and the number of axes it moves.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Node
    {
        public CommandMotion motion;
        public byte numOfAxes;
    }
}
