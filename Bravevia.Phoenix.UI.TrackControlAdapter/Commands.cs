using System;
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.UI.TrackControlAdapter
{
    /// <summary>
    /// Kinds of motion of a track command and of the kernel's NC command records.
    /// </summary>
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
    /// <summary>
    /// Head of a track command record: its kind and its size in bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CommandHeader
    {
        public CommandType CommandType;
        public ushort Size;
    }

    /// <summary>
    /// A motion command of the track: the head, the kind of motion and its time (µs).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CommandMotion
    {
        public CommandHeader Header;
        public MotionType MotionType;
        public ushort Time;
    }

    /// <summary>
    /// One node of the track handed to the track view: the motion command and the channel's axis
    /// count.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Node
    {
        public CommandMotion motion;
        public byte numOfAxes;
    }
}
