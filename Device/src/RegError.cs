/*
 * Registration error codes in three ranges: the 0x11xx codes, 0x1201 and 0x1202 for the code
 * checks, and 0x1300 for the simulator.
 */
namespace Bravevia.MotionControl
{
    public enum RegError
    {
        ISO_REGERR_REGCODE = 0x1100,
        ISO_REGERR_READHARDWARE = 0x1101,
        ISO_REGERR_WRITEHARDWARE = 0x1102,
        ISO_REGERR_BOARDNO = 0x1103,
        ISO_REGERR_TIME = 0x1104,
        ISO_REGERR_TIMES = 0x1105,
        ISO_REGERR_TYPE = 0x1106,
        ISO_REGERR_RTC = 0x1107,
        REGERR_CODEEMPTY = 0x1201,
        REGERR_CODEFORMAT = 0x1202,
        REGERR_SIMULATOR = 0x1300,

    };
}
