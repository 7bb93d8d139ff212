/*
 * Carries a PWM config into the PWM callback and the write result back.
 */
namespace Bravevia.MotionControl
{
    class PWMPara
    {
        public PWMConfig Config { get; set; }

        public bool Result { get; set; }
    }
}
