/*
 * Declares structs laid out sequentially with 8-byte packing to match native memory: a 25-byte
 * code buffer with a result, 32 inline pulse ints, and a read context.
 */
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct REGISTER
	{
		public unsafe fixed sbyte szRegCode[25];
		public uint nResult;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct SENDPULSE
	{
		public unsafe fixed int m_nSendPulse[32];
	}

	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	internal struct ReadContxt
	{
		public int NumOfAxis;
		public uint SN_Down;
		public uint SN_Up;
		public int SynOutMapLength;
		public int SynDataLength;
	}
}
