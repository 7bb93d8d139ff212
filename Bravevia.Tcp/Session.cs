/*
 * Wraps one connected socket with an id, a receive loop and a close flag. The loop either decodes
 * incoming bytes into datagram strings, or hands one raw block back to a caller that is waiting.
 * SendAndReceive and Receive share replyLock, replyArrived and reply. SendAndReceive arms a fresh
 * event before it sends, and the next block Receive reads is copied into reply and sets the event
 * instead of being decoded. Receive runs until the socket yields 0 bytes or throws. Close sets
 * closing first, so the exception it provokes counts as a normal exit.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace Bravevia.Tcp
{
    /// <summary>
    /// One connection of a TcpSvr or TcpCli.
    /// </summary>
    public class Session
    {
        public enum ExitType
        {
            NormalExit,
            ExceptionExit,
        }

        /// <summary>
        /// Shared by all sessions; Interlocked.Increment gives ids 1, 2, 3 and so on without
        /// repeats even when several threads create sessions.
        /// </summary>
        private static int lastId;

        private readonly object replyLock = new object();
        private ManualResetEventSlim replyArrived;
        private byte[] reply;
        /// <summary>
        /// Set by Close before the shutdown, so the exception that follows in Receive is reported
        /// as NormalExit.
        /// </summary>
        private bool closing;

        public Session(Socket clientSocket)
        {
            ClientSocket = clientSocket;
            ID = Interlocked.Increment(ref lastId);
        }

        public Socket ClientSocket { get; }

        public int ID { get; }

        /// <summary>
        /// The last datagram received.
        /// </summary>
        public string Datagram { get; set; }

        public ExitType TypeOfExit { get; set; }

        /// <summary>
        /// Ends the connection; the owner raises its close event and releases the socket.
        /// </summary>
        public void Close()
        {
            closing = true;
            try
            {
                ClientSocket.Shutdown(SocketShutdown.Both);
            }
            catch (SocketException)
            {
            }
        }

        public override string ToString()
        {
            return ID + " " + ClientSocket.RemoteEndPoint;
        }

        /// <summary>
        /// Sends data and waits up to timeout for the bytes that come back; those bytes then bypass the datagrams.
        /// </summary>
        internal bool SendAndReceive(byte[] data, int timeout, ref byte[] received)
        {
            lock (replyLock)
            {
                replyArrived = new ManualResetEventSlim(false);
                reply = null;
            }
            ClientSocket.Send(data);
            // The wait happens outside the lock so that Receive can take replyLock to store the
            // reply.
            bool arrived = replyArrived.Wait(timeout);
            lock (replyLock)
            {
                // Nulling the event ends the capture window, and later blocks go back to datagram
                // decoding.
                replyArrived = null;
                if (arrived) received = reply;
            }
            return arrived;
        }

        /// <summary>
        /// Receives until the connection ends, raising datagramReceived for each datagram; sets TypeOfExit.
        /// </summary>
        internal void Receive(Coder coder, Func<DatagramResolver> resolver, Action datagramReceived)
        {
            var buffer = new byte[8192];
            string raw = "";
            try
            {
                int size;
                while ((size = ClientSocket.Receive(buffer)) > 0)
                {
                    lock (replyLock)
                    {
                        // Only the first block after arming is captured, whatever its framing. For
                        // example, a 12-byte block becomes a 12-byte reply and never reaches raw.
                        if (replyArrived != null && reply == null)
                        {
                            reply = new byte[size];
                            Array.Copy(buffer, reply, size);
                            replyArrived.Set();
                            continue;
                        }
                    }

                    // Text accumulates across blocks so a resolver can leave an incomplete tail in
                    // raw through the ref parameter.
                    raw += coder.GetEncodingString(buffer, size);
                    // Without a resolver, all accumulated text is one datagram and raw is emptied
                    // on the next line.
                    var datagrams = resolver() == null ? new[] { raw } : resolver().Resolve(ref raw);
                    if (resolver() == null) raw = "";
                    foreach (var datagram in datagrams)
                    {
                        Datagram = datagram;
                        datagramReceived();
                    }
                }
                TypeOfExit = ExitType.NormalExit;
            }
            catch (Exception)
            {
                // A socket error after Close counts as NormalExit; any other exception counts as
                // ExceptionExit.
                TypeOfExit = closing ? ExitType.NormalExit : ExitType.ExceptionExit;
            }
        }
    }
}
