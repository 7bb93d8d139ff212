// Stand-in for the clrzmq4 "ZeroMQ" API (ZContext, ZSocket, ZFrame, ZError, ZException, ZSocketType,
// ZSocketFlags, ZSocketOption), which no registry serves here. Only the members CNCPort (005) calls,
// doing the real messaging over the served NetMQ (a managed ZeroMQ, wire compatible with it).
using System;
using System.Text;
using NetMQ;
using NetMQ.Sockets;

namespace ZeroMQ
{
    public enum ZSocketType { PUB, SUB, REQ, REP }

    [Flags]
    public enum ZSocketFlags { None = 0, DontWait = 1 }

    public enum ZSocketOption { LINGER, SNDHWM, RCVHWM }

    /// <summary>NetMQ keeps one context per process; a ZContext only groups the sockets made with it.</summary>
    public class ZContext : IDisposable
    {
        /// <summary>
        /// Disposing does nothing here, while clrzmq4's ZContext terminates its native context when
        /// disposed.
        /// </summary>
        public void Dispose() { }
    }

    public class ZError
    {
        public static readonly ZError EAGAIN = new ZError("EAGAIN", "Resource temporarily unavailable");
        public static readonly ZError EFSM = new ZError("EFSM", "Operation cannot be accomplished in current state");

        public string Name { get; }
        public string Text { get; }

        ZError(string name, string text) { Name = name; Text = text; }

        public override string ToString() => Name + "(" + Text + ")";
    }

    public class ZException : Exception
    {
        public ZError Error { get; }

        public ZException(ZError error) : base(error.ToString()) { Error = error; }
    }

    /// <summary>One message part, UTF-8 text.</summary>
    public class ZFrame : IDisposable
    {
        public byte[] Data { get; }

        public ZFrame(string text) : this(Encoding.UTF8.GetBytes(text)) { }

        public ZFrame(byte[] data) { Data = data; }

        /// <summary>
        /// Decodes all of Data on every call; in clrzmq4 a ZFrame is a stream and ReadString reads
        /// on from its current position.
        /// </summary>
        public string ReadString() => Encoding.UTF8.GetString(Data);

        public void Dispose() { }
    }

    public class ZSocket : IDisposable
    {
        NetMQSocket _socket;

        /// <summary>Negative means wait for ever (the default).</summary>
        public TimeSpan ReceiveTimeout { get; set; } = TimeSpan.FromMilliseconds(-1);

        /// <summary>
        /// The context argument is not used here; clrzmq4 creates the socket inside that context.
        /// </summary>
        public ZSocket(ZContext context, ZSocketType socketType)
        {
            switch (socketType)
            {
                case ZSocketType.PUB: _socket = new PublisherSocket(); break;
                case ZSocketType.SUB: _socket = new SubscriberSocket(); break;
                case ZSocketType.REQ: _socket = new RequestSocket(); break;
                default: _socket = new ResponseSocket(); break;
            }
        }

        public void Bind(string endpoint) => _socket.Bind(endpoint);
        public void Unbind(string endpoint) => _socket.Unbind(endpoint);
        public void Connect(string endpoint) => _socket.Connect(endpoint);
        public void Disconnect(string endpoint) => _socket.Disconnect(endpoint);

        public void Subscribe(string prefix) => ((SubscriberSocket)_socket).Subscribe(prefix);
        public void SubscribeAll() => ((SubscriberSocket)_socket).SubscribeToAnyTopic();

        public bool SetOption(ZSocketOption option, UInt64 value)
        {
            switch (option)
            {
                case ZSocketOption.LINGER: _socket.Options.Linger = TimeSpan.FromMilliseconds(value); break;
                case ZSocketOption.SNDHWM: _socket.Options.SendHighWatermark = (int)value; break;
                default: _socket.Options.ReceiveHighWatermark = (int)value; break;
            }
            return true;
        }

        public bool Send(ZFrame frame, out ZError error)
        {
            try
            {
                _socket.SendFrame(frame.Data);
                error = null;
                return true;
            }
            catch (FiniteStateMachineException)
            {
                error = ZError.EFSM;
                return false;
            }
        }

        /// <summary>Waits up to ReceiveTimeout; throws ZException(EAGAIN) when it runs out.</summary>
        public ZFrame ReceiveFrame()
        {
            var frame = ReceiveFrame(ZSocketFlags.None, out var error);
            if (frame == null) throw new ZException(error);
            return frame;
        }

        /// <summary>Returns null with the reason in error: EAGAIN (nothing came) or EFSM (a reply is owed first).</summary>
        public ZFrame ReceiveFrame(ZSocketFlags flags, out ZError error)
        {
            error = null;
            try
            {
                byte[] data;
                if (flags.HasFlag(ZSocketFlags.DontWait))
                {
                    if (!_socket.TryReceiveFrameBytes(TimeSpan.Zero, out data)) error = ZError.EAGAIN;
                }
                else if (ReceiveTimeout < TimeSpan.Zero)
                {
                    data = _socket.ReceiveFrameBytes();
                }
                else if (!_socket.TryReceiveFrameBytes(ReceiveTimeout, out data))
                {
                    error = ZError.EAGAIN;
                }
                return error == null ? new ZFrame(data) : null;
            }
            catch (FiniteStateMachineException)
            {
                error = ZError.EFSM;
                return null;
            }
        }

        public void Close() => Dispose();

        public void Dispose()
        {
            _socket?.Dispose();
            _socket = null;
        }
    }
}
