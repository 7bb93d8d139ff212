using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Bravevia.Tcp
{
    /// <summary>
    /// TCP server: accepts up to maxClient connections, each received on its own thread.
    /// </summary>
    public class TcpSvr
    {
        private readonly IPEndPoint endPoint;
        private readonly int maxClient;
        private readonly Coder coder;
        private readonly List<Session> sessions = new List<Session>();
        private Socket listener;

        /// <param name="path">the folder the caller names for its files; the server writes nothing there</param>
        public TcpSvr(IPAddress ip, int port, int maxClient, Coder coder, string path)
        {
            endPoint = new IPEndPoint(ip, port);
            this.maxClient = maxClient;
            this.coder = coder;
        }

        /// <summary>
        /// Splits received text into datagrams; without one each received block is one datagram.
        /// </summary>
        public DatagramResolver Resovlver { get; set; }

        /// <summary>
        /// Milliseconds SendAndReceive waits for the reply.
        /// </summary>
        private const int ReceiveTimeout = 300;

        public event NetEvent ServerFull;
        public event NetEvent ClientConnect;
        public event NetEvent ClientClose;
        public event NetEvent RecvData;

        public void Start()
        {
            listener = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            listener.Bind(endPoint);
            listener.Listen(maxClient);
            new Thread(Accept) { IsBackground = true, Name = "TcpSvr " + endPoint }.Start();
        }

        public void Stop()
        {
            listener?.Close();
            listener = null;
            List<Session> open;
            lock (sessions)
            {
                open = new List<Session>(sessions);
                sessions.Clear();
            }
            // Each close event is raised while the socket still knows its remote end, then the session ends.
            foreach (var session in open)
            {
                ClientClose?.Invoke(this, new NetEventArgs(session));
                session.Close();
            }
        }

        public void SendBytes(Session session, byte[] data)
        {
            session.ClientSocket.Send(data);
        }

        /// <summary>
        /// Sends data and puts the bytes that come back within ReceiveTimeout into reply; false if none came.
        /// </summary>
        public bool SendAndReceive(Session session, byte[] data, ref byte[] reply)
        {
            return session.SendAndReceive(data, ReceiveTimeout, ref reply);
        }

        private void Accept()
        {
            var socket = listener;
            try
            {
                while (true)
                {
                    var session = new Session(socket.Accept());
                    bool full;
                    lock (sessions)
                    {
                        full = sessions.Count >= maxClient;
                        if (!full) sessions.Add(session);
                    }
                    if (full)
                    {
                        ServerFull?.Invoke(this, new NetEventArgs(session));
                        session.ClientSocket.Close();
                        continue;
                    }
                    new Thread(() => Serve(session)) { IsBackground = true, Name = "TcpSvr session " + session.ID }.Start();
                }
            }
            catch (Exception)
            {
                // the listener was closed by Stop
            }
        }

        private void Serve(Session session)
        {
            var args = new NetEventArgs(session);
            ClientConnect?.Invoke(this, args);
            session.Receive(coder, () => Resovlver, () => RecvData?.Invoke(this, args));
            bool open;
            lock (sessions)
            {
                open = sessions.Remove(session);
            }
            // Stop has raised the close event of the sessions it ended.
            if (open) ClientClose?.Invoke(this, args);
            session.ClientSocket.Close();
        }
    }
}
