/*
 * Carries the buzzer enable byte into the callback and the write result back.
 */
using System;

namespace Bravevia.MotionControl
{
    class BuzzerPara
    {
        public Byte Enable { get; set; }

        public bool Result { get; set; }
    }
}
