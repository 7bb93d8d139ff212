/*
 * Wraps one ZeroMQ socket whose type is chosen at construction, built on a context shared by all
 * instances. Callers bind or connect, optionally subscribe, then exchange single frames through
 * send and the receive overloads. Dispose or the finalizer releases the socket once.
 */
using System;
using ZeroMQ;  

namespace CNCPort
{
    public class ZeroMQPort : IDisposable
    {
        /// <summary>
        /// Static, so every socket comes from the same context; inproc endpoints are only reachable
        /// between sockets of one context.
        /// </summary>
        private static ZContext context = new ZContext();
        private ZSocket socket;
        public ZeroMQPort(ZSocketType socketType)
        {
            try {
                socket = new ZSocket(context, socketType);
            }catch(Exception e) {
                e.ToString();
            }
        
        }
        ~ZeroMQPort()
        {
            Dispose(false);
        }
        //Bind -- Listen on inproc, ipc, tcp or multicast address-----
        public void bind(string endpoint)
        {
            socket.Bind(endpoint);
        }
        public void setzmqoption(ZSocketOption opt_, UInt64 flag_)
        {
            socket.SetOption(opt_, flag_);
        }
        //Connect --- Connect to an endpoint
        public void connect(string endpoint)
        {
            socket.Connect(endpoint);
        }
        public Boolean send(ZFrame sendFrame)
        {
            ZError error;
            Boolean flag;
            // The error detail is dropped, so callers learn only whether the send succeeded.
            flag = socket.Send(sendFrame, out error);
            return flag;
        }
        //Receive-blocking Operation 
        public ZFrame receive()
        {
            // Twenty seconds; the timeout is a socket property, so it also stays in effect for the
            // flag-taking overload after this runs.
            TimeSpan ts = new TimeSpan(0,0, 20);
            this.socket.ReceiveTimeout = ts;
            ZFrame rcvFrame = socket.ReceiveFrame();
            return rcvFrame;
        }
        public ZFrame receive(ZSocketFlags flag, out ZError error)
        {
            // Reports failure through error instead of throwing, so the returned frame should be
            // checked against error.
            ZFrame rcvFrame = socket.ReceiveFrame(flag, out error);
            return rcvFrame;
        }
        //subscribe [for sub/pub only]
        public void subscribe(string content)
        {
            // On a SUB socket this adds a prefix filter: only messages whose first frame starts
            // with content are delivered.
            socket.Subscribe(content);
        }
        public void subscribeAll()
        {
            socket.SubscribeAll();
        }
        public void unBind(string endpoint)
        {
            socket.Unbind(endpoint);
        }
        public void disConnect(string endpoint)
        {
            socket.Disconnect(endpoint);
        }
        public void close()
        {
            socket.Close();
        }
        private Boolean m_disposed;
        #region IDisposable 実装
        /// <summary>
        /// リソースを破棄します。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Dispose already ran, so the finalizer need not run again.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// ソケットを解放します。
        /// 解放中の例外は投げられません。
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            try
            {
                // The flag makes repeated Dispose calls do nothing.
                if (!m_disposed)
                {
                    // マネージリソースを解放する処理を記述します。
                    if (socket !=null)
                    {                      
                        this.socket.Dispose();
                        // Clearing the field lets a later pass skip the null-checked release.
                        socket = null;               
                    }
                    m_disposed = true;
                }
            }
            catch (Exception ex)
            {
                String msg = ex.Message;
            }
        }
        #endregion

    }
}
