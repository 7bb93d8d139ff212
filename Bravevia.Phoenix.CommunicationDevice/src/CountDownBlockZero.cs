/*
 * Counts pending signals and blocks a consumer while none are pending. Signal adds to the count
 * and sets the event. Wait blocks on the event, then removes one from the count and resets the
 * event at zero, so the next Wait blocks again.
 */
using System.Threading;
using Bravevia.Phoenix.CommunicationDevice.CmtContract;

namespace Bravevia.Phoenix.CommunicationDevice
{
    /// <summary>
    /// 该类线程安全
    /// </summary>
    public class CountDownBlockZero
    {
        public int Count
        {
            get => _count;
            private set
            {
                _count = value;
            }
        }

        private int _count = 0;

        ManualResetEventSlim _slim = new ManualResetEventSlim(false);

        private object _lock = new object();

        public CountDownBlockZero()
        {
            this.Reset();
        }

        public void Reset()
        {
            lock (this._lock)
            {
                this.Count = 0;
                this._slim.Reset();
            }
        }

        public void Signal(int count = 1)
        {
            lock (this._lock)
            {
                // Setting the event inside the lock keeps it in step with the Reset in Wait: no
                // Signal can land between the count reaching zero and the event being reset.
                this.Count += count;
                _slim.Set();
            }
        }

        public void Wait(CancellationToken cancellationToken)
        {
            _slim.Wait(cancellationToken);
            //执行到这里，说明调用了Signal
            lock (this._lock)
            {
                this.Count--;

                if (this.Count == 0)
                {
                    this.Reset();
                }
            }
        }

        /// <summary>
        /// 这个函数，和Wait是二选一的，给本线程结束前使用的，主线程退出前没处理完，让它处理完
        /// </summary>
        /// <returns>true: 0了退出，false: 0前退出</returns>
        public bool CountDownUntil0()
        {
            // Returns true once the count is zero; otherwise it removes one and returns false. A
            // count of 2 therefore gives false, false, then true.
            if (this.Count == 0)
            {
                this.Reset();
                return true;
            }

            lock (this._lock)
            {
                this.Count--;
                return false;
            }
        }
    }
}
