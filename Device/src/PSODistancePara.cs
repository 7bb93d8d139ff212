/*
 * Carries a PSO distance config into the callback and the write result back.
 */
namespace Bravevia.MotionControl
{
    class PSODistancePara
    {
        public PSODistance Config { get; set; }

        public bool Result { get; set; }
    }
}
