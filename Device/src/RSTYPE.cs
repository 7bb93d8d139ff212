/*
 * Serial port type selector; ALL_TYPE is -1, the rest count from 0.
 */
namespace Bravevia.MotionControl
{
    public enum RSTYPE
    {
        ALL_TYPE=-1,
        RS_232=0,
        RS_485_A,
        RS_485_B

    };
}
