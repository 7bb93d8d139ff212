using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Bravevia.MotionControl
{
    public interface IControllerApp
    {
        string AppName { get; }

        /// <summary>Takes a reply package of the board; true when the app handled it.</summary>
        bool Dispatch(byte[] package);
    }

    public interface ICollector
    {
        void Write(MONITOR_SLOT slot, uint sn, int[] data);
    }

    /// <summary>
    /// Monitor slots of a servo: 0 and 1 return feedback and sent data, from MONITOR_SLOT_CMD on
    /// they are configured by option.
    /// </summary>
    public enum MONITOR_SLOT
    {
        Slot0 = 0,
        Slot1 = 1,
        Slot2 = 2,
        Slot3 = 3,
        MONITOR_SLOT_CMD = Slot2,
    }

    /// <summary>
    /// The thread the controller apps run on. Send runs a callback on it and waits; the timer
    /// events fire on it every 20 ms (Adapter.NUM_OF_UPDATE_PER_SECOND).
    /// </summary>
    public class ControllerAppThread
    {
        private readonly AppSynchronizationContext context;
        private readonly Thread thread;
        private event EventHandler timer;

        public ControllerAppThread()
        {
            context = new AppSynchronizationContext(this);
            thread = new Thread(Run) { IsBackground = true, Name = "ControllerAppThread" };
            thread.Start();
        }

        public SynchronizationContext appSynchronizationContext { get { return context; } }

        public void AddEventOnTimer(EventHandler handler)
        {
            context.Send(o => timer += handler, null);
        }

        public void ThreadStop()
        {
            context.Stop();
        }

        private void Run()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            int period = 1000 / Adapter.NUM_OF_UPDATE_PER_SECOND;
            DateTime next = DateTime.UtcNow;
            while (context.Running)
            {
                int wait = Math.Max(0, (int)(next - DateTime.UtcNow).TotalMilliseconds);
                if (context.RunOne(wait))
                    continue;
                if (DateTime.UtcNow >= next)
                {
                    next = DateTime.UtcNow.AddMilliseconds(period);
                    EventHandler handler = timer;
                    if (handler != null)
                    {
                        try { handler(this, EventArgs.Empty); }
                        catch (Exception e) { System.Diagnostics.Trace.WriteLine(e); }
                    }
                }
            }
        }

        internal bool IsCurrent { get { return Thread.CurrentThread == thread; } }

        private class AppSynchronizationContext : SynchronizationContext
        {
            private readonly ControllerAppThread owner;
            private readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
            internal volatile bool Running = true;

            internal AppSynchronizationContext(ControllerAppThread owner)
            {
                this.owner = owner;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                work.Add(() => d(state));
            }

            /// <summary>
            /// Runs d on the app thread and waits for it; an exception in d reaches the caller.
            /// Once the thread is stopped d runs on the caller's thread.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state)
            {
                if (owner.IsCurrent || !Running)
                {
                    d(state);
                    return;
                }
                Exception error = null;
                using (var done = new ManualResetEventSlim())
                {
                    work.Add(() =>
                    {
                        try { d(state); }
                        catch (Exception e) { error = e; }
                        finally { done.Set(); }
                    });
                    done.Wait();
                }
                if (error != null)
                    throw error;
            }

            internal bool RunOne(int wait)
            {
                Action a;
                if (!work.TryTake(out a, wait))
                    return false;
                a();
                return true;
            }

            internal void Stop()
            {
                if (owner.IsCurrent)
                {
                    Running = false;
                    return;
                }
                Send(o => Running = false, null);
            }
        }
    }
}
