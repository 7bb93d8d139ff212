using System.Runtime.InteropServices;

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
