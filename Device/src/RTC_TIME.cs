/*
 * Holds a real-time-clock reading as seven ushort date and time fields plus four status flags,
 * laid out sequentially for native interop.
 */
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
	/// <summary>
	/// RTC时间结构定义
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct RTC_TIME
	{
		public ushort Year;
		public ushort Month;
		public ushort Day;
		public ushort Hour;
		public ushort Minute;
		public ushort Second;
		public ushort Weekday;
		public bool IsStop;
		public bool IsError;
		public bool IsCenturyEnabled;
		public bool IsCentury2100;
	}
}
