using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// What an output does by itself once configured (port protection).
    /// </summary>
    public enum ConfigPortAttribute : byte
    {
        PORT_HOLD = 0,
        PORT_CLOSE,
        PORT_OPEN,
        PORT_FOLLOW,
        PORT_REVERSEFOLLOW,
    }

    /// <summary>
    /// The port protection of a board with numofConfig configurable outputs. It takes no reply.
    /// </summary>
    public class PortConfig : IControllerApp
    {
        private readonly Controller owner;

        public PortConfig(Controller owner, int numofConfig)
        {
            this.owner = owner;
            NumofConfig = numofConfig;
            AppName = "PortConfig";
        }

        public int NumofConfig { get; private set; }

        public bool Dispatch(byte[] package)
        {
            return false;
        }

        public String AppName { get; private set; }
    }

    /// <summary>
    /// The serial port (RS232/RS485, RSTYPE) of a standard IO board. It takes no reply.
    /// </summary>
    public class RS232 : IControllerApp
    {
        private readonly Controller owner;

        public RS232(Controller owner, int channel)
        {
            this.owner = owner;
            Channel = channel;
            AppName = "RS232";
        }

        public int Channel { get; private set; }

        public bool Dispatch(byte[] package)
        {
            return false;
        }

        public String AppName { get; private set; }
    }
}
