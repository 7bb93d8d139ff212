using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The advanced commands of the EX standard IO boards. The boards only add it to their apps; it takes
    /// no reply.
    /// </summary>
    public class AdvancedCommands : IControllerApp
    {
        private readonly Controller owner;

        public AdvancedCommands(Controller owner)
        {
            this.owner = owner;
            AppName = "AdvancedCommands";
        }

        public bool Dispatch(byte[] package)
        {
            return false;
        }

        public String AppName { get; private set; }
    }
}
