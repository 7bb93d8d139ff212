/*
 * Carries an on-light mode into the PWM callback and the write result back.
 */
namespace Bravevia.MotionControl
{
    class PWMOnLightMode
    {
        public int OnLightMode { get; set; }

        public bool Result { get; set; }
    }
}
