using System;
using System.Net.Sockets;
using System.Threading;

namespace Bravevia.Tcp
{
    /// <summary>
    /// TCP client: one connection to a server, received on its own thread; each received block is one datagram.
    /// </summary>
    public class TcpCli
    {
        private readonly Coder coder;
        private Session session;

        /// <param name="path">the folder the caller names for its files; the client writes nothing there</param>
        public TcpCli(Coder coder, string path)
        {
            this.coder = coder;
        }

        public bool IsConnected { get; private set; }

        public event NetEvent ConnectedServer;
        public event NetEvent DisConnectedServer;
        public event NetEvent ReceivedDatagram;

        public void Connect(string ip, int port)
        {
            if (IsConnected) return;
            var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(ip, port);
            session = new Session(socket);
            IsConnected = true;
            var args = new NetEventArgs(session);
            ConnectedServer?.Invoke(this, args);
            new Thread(() =>
            {
                session.Receive(coder, () => null, () => ReceivedDatagram?.Invoke(this, args));
                IsConnected = false;
                DisConnectedServer?.Invoke(this, args);
                args.Client.ClientSocket.Close();
            }) { IsBackground = true, Name = "TcpCli " + ip + ":" + port }.Start();
        }

        public void SendText(string datagram)
        {
            session.ClientSocket.Send(coder.GetDatagramBytes(datagram));
        }

        public void Close()
        {
            session?.Close();
        }
    }
}
