/*
 * Byte command codes in groups: info queries from 0x00, feedback from 0x20, tunnels from 0x70, and
 * monitor at 0xce.
 */
namespace Bravevia.MotionControl
{
	public enum UCMD : byte
	{
		UCMD_BASE_INFO = 0x0, UCMD_DYN_INFO, UCMD_INMAP_INFO, UCMD_OUTMAP_INFO, UCMD_SYNOUTMAP_INFO,
		UCMD_SYSINFO, UCMD_APPINFO,

		UCMD_FEEDBACK = 0x20, UCMD_INMAP,
		UCMD_BUSSERVO_MONITOR = 0xce, UCMD_TUNNEL_NONRT = 0x70, UCMD_TUNNEL_DISRT, UCMD_TUNNEL_UNDRT
	};
}
