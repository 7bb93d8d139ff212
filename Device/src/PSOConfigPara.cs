/*
 * Carries a PSO config into the PSOProc callback and the write result back.
 */
namespace Bravevia.MotionControl
{
    class PSOConfigPara
    {
        public PSOConfig Config { get; set; }

        public bool Result { get; set; }
    }
}
