/*
 * Carries a cycle value into a CommunicationCycle callback and the write result back.
 */
using System;

namespace Bravevia.MotionControl
{
    class CommunicatonCyclePara
    {
        public UInt16 Cycle { get; set; }

        public Boolean Result { get; set; }
    }
}
