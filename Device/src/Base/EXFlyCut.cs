using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The fly-cut app of the EX standard IO boards (its settings go through LDFlyCut on the Lambda boards). The boards only add it to their apps; it takes
    /// no reply.
    /// </summary>
    public class EXFlyCut : IControllerApp
    {
        private readonly Controller owner;

        public EXFlyCut(Controller owner)
        {
            this.owner = owner;
            AppName = "EXFlyCut";
        }

        public bool Dispatch(byte[] package)
        {
            return false;
        }

        public String AppName { get; private set; }
    }
}
