using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The total sent pulses of the Lambda boards' axes. The boards only add it to their apps; it takes
    /// no reply.
    /// </summary>
    public class SendTotalPulse : IControllerApp
    {
        private readonly Controller owner;

        public SendTotalPulse(Controller owner)
        {
            this.owner = owner;
            AppName = "SendTotalPulse";
        }

        public bool Dispatch(byte[] package)
        {
            return false;
        }

        public String AppName { get; private set; }
    }
}
