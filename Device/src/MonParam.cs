/*
 * Carries one ServoMonitor request to the app thread: axis, slot, option or collector go in, and
 * the result or an exception comes back.
 */
using System;

namespace Bravevia.MotionControl
{
    class MonParam
    {
        public int Axis { get; set; }

        public bool Result { get; set; }

        public MONITOR_SLOT Slot { get; set; }

        public byte Option { get; set; }

        public ICollector collector { get; set; }

        public ApplicationException StepException { get; set; }

        public ArgumentException ArgException { get; set; }
    }
}
