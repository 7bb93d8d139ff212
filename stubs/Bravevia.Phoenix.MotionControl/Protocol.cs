// Stand-in for the motion-control kernel's NC command records (Bravevia.Phoenix.MotionControl.Protocol):
// the records the NC interpreter hands out through Auto.NccmdDispatch as a pointer. Every record
// starts with NcPart's header; the simulated interpreter (Motions.Auto) writes them.
using System.Runtime.InteropServices;

namespace Bravevia.Phoenix.MotionControl.Protocol
{
    /// <summary>Record codes of the NcPart header.</summary>
    public static class NcCode
    {
        public const int MoveTo = 0x10;
        public const int LineTo = 0x11;
        public const int ArccwTo = 0x12;
        public const int ArcccwTo = 0x13;
        /// <summary>A progress record (NcProgress).</summary>
        public const int Progress = 0x3b;
    }

    /// <summary>Header of every record.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NcPart
    {
        public int Code;
        public int Size;

        /// <summary>A motion step (NcStep).</summary>
        public bool IsStep
        {
            get { return Code >= NcCode.MoveTo && Code <= NcCode.ArcccwTo; }
        }
    }

    /// <summary>Where the interpreter is in the file: subprogram, block index, offset in it, file position.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NcProgress
    {
        public int Code;
        public int Size;
        public uint Sub;
        public int Index;
        public int Offset;
        public long Pos;
    }

    /// <summary>One motion step; Tags bit 4096 marks a jump.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NcStep
    {
        public int Code;
        public int Size;
        public uint Tags;

        public bool IsMoveTo { get { return Code == NcCode.MoveTo; } }

        public bool IsLineTo { get { return Code == NcCode.LineTo; } }

        public bool IsArccwTo { get { return Code == NcCode.ArccwTo; } }

        public bool IsArcccwTo { get { return Code == NcCode.ArcccwTo; } }
    }
}
