using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The PLC of the Lambda boards. The boards only add it to their apps; it takes
    /// no reply.
    /// </summary>
    public class LambdaPLC : IControllerApp
    {
        private readonly Controller owner;

        public LambdaPLC(Controller owner)
        {
            this.owner = owner;
            AppName = "LambdaPLC";
        }

        public bool Dispatch(byte[] package)
        {
            return false;
        }

        public String AppName { get; private set; }
    }
}
