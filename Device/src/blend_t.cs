/*
 * Blend mode selector valued 0 to 3; NA is 0.
 */
namespace Bravevia.MotionControl
{
    internal enum blend_t
    {
        NA = 0,
        ADD,
        MAX,
        MIN
    };
}
