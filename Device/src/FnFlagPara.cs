/*
 * Carries the flag bytes into the FnFlag callback and the write result back.
 */
using System;

namespace Bravevia.MotionControl
{
    class FnFlagPara
    {
        public Byte[] Config { get; set; }

        public bool Result { get; set; }
    }
}
