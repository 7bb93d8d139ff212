/*
 * Carries the pulse-width config into the callback and the write result back.
 */
namespace Bravevia.MotionControl
{
    class MinPulseWidthPara
    {
        public MinPulseWidthConfig Config { get; set; }

        public bool Result { get; set; }
    }
}
