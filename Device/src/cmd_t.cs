/*
 * Command kind selector valued 0 to 2; raw is 0.
 */
namespace Bravevia.MotionControl
{
    internal enum cmd_t
    {
        raw = 0,
        machine,
        fillRotary
    };
}
