using System;

namespace Bravevia.Tcp
{
    public delegate void NetEvent(object sender, NetEventArgs e);

    public class NetEventArgs : EventArgs
    {
        public NetEventArgs(Session client)
        {
            Client = client;
        }

        /// <summary>
        /// The connection the event is about; its Datagram holds the text just received.
        /// </summary>
        public Session Client { get; }
    }
}
