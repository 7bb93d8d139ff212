// Stand-in for NetCoreServer's TcpServer and TcpSession (the package is not served here), written
// from 081's DebugSession: a listener that makes one session per accepted connection; a session
// has an Id, receives bytes through OnReceived and sends with SendAsync. Plain sockets, no SSL.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace NetCoreServer
{
    public class TcpServer
    {
        private readonly ConcurrentDictionary<Guid, TcpSession> sessions = new ConcurrentDictionary<Guid, TcpSession>();
        private TcpListener listener;

        public TcpServer(IPAddress address, int port)
        {
            Address = address;
            Port = port;
        }

        public TcpServer(string address, int port) : this(IPAddress.Parse(address), port)
        {
        }

        public IPAddress Address { get; private set; }

        /// <summary>The port listened on (the one the system chose when 0 was asked).</summary>
        public int Port { get; private set; }

        public bool IsStarted { get { return listener != null; } }

        public Guid Id { get; } = Guid.NewGuid();

        protected virtual TcpSession CreateSession()
        {
            return new TcpSession(this);
        }

        public TcpSession FindSession(Guid id)
        {
            TcpSession session;
            return sessions.TryGetValue(id, out session) ? session : null;
        }

        public virtual bool Start()
        {
            if (IsStarted) return false;
            listener = new TcpListener(Address, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var l = listener;
            new Thread(() => AcceptLoop(l)) { IsBackground = true }.Start();
            OnStarted();
            return true;
        }

        public virtual bool Stop()
        {
            var l = listener;
            if (l == null) return false;
            listener = null;
            l.Stop();
            foreach (var session in sessions.Values) session.Disconnect();
            OnStopped();
            return true;
        }

        private void AcceptLoop(TcpListener l)
        {
            while (listener == l)
            {
                Socket socket;
                try
                {
                    socket = l.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                TcpSession session = CreateSession();
                sessions[session.Id] = session;
                session.Connect(socket);
            }
        }

        internal void Unregister(TcpSession session)
        {
            TcpSession removed;
            sessions.TryRemove(session.Id, out removed);
            OnDisconnected(session);
        }

        internal void Connected(TcpSession session)
        {
            OnConnected(session);
        }

        protected virtual void OnConnected(TcpSession session) { }
        protected virtual void OnDisconnected(TcpSession session) { }
        protected virtual void OnStarted() { }
        protected virtual void OnStopped() { }
    }

    public class TcpSession
    {
        private readonly object sendLock = new object();
        private Socket socket;

        public TcpSession(TcpServer server)
        {
            Server = server;
        }

        public Guid Id { get; } = Guid.NewGuid();

        public TcpServer Server { get; private set; }

        public bool IsConnected { get { return socket != null; } }

        internal void Connect(Socket s)
        {
            socket = s;
            OnConnected();
            Server.Connected(this);
            new Thread(() => ReceiveLoop(s)) { IsBackground = true }.Start();
        }

        private void ReceiveLoop(Socket s)
        {
            var buffer = new byte[8192];
            try
            {
                while (true)
                {
                    int n = s.Receive(buffer);
                    if (n <= 0) break;
                    OnReceived(buffer, 0, n);
                }
            }
            catch (Exception)
            {
            }
            // A receive error ends the session without any report here, where a NetCoreServer
            // session would call OnError first.
            Disconnect();
        }

        /// <summary>Sends the bytes in order with the other sends of this session.</summary>
        public virtual bool SendAsync(byte[] buffer)
        {
            var s = socket;
            if (s == null) return false;
            // Unlike NetCoreServer, whose SendAsync queues the bytes and returns at once, this
            // send blocks the caller until the socket has taken them, and other senders of the
            // session wait on the lock.
            lock (sendLock)
            {
                try
                {
                    s.Send(buffer);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public virtual bool Disconnect()
        {
            var s = socket;
            if (s == null) return false;
            socket = null;
            try { s.Shutdown(SocketShutdown.Both); } catch (Exception) { }
            s.Close();
            Server.Unregister(this);
            OnDisconnected();
            return true;
        }

        protected virtual void OnConnected() { }
        protected virtual void OnDisconnected() { }
        protected virtual void OnReceived(byte[] buffer, long offset, long size) { }
    }
}
