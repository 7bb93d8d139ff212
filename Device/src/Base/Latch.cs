using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The encoder latch of the Lambda boards. The boards only add it to their apps; it takes
    /// no reply.
    /// </summary>
    public class Latch : IControllerApp
    {
        private readonly Controller owner;

        public Latch(Controller owner)
        {
            this.owner = owner;
            AppName = "Latch";
        }

        public bool Dispatch(byte[] package)
        {
            return false;
        }

        public String AppName { get; private set; }
    }
}
