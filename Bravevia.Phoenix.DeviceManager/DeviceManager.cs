using System;
using System.Collections.Generic;
using System.Threading;
using Bravevia.MotionControl;

namespace Bravevia.Phoenix.DeviceManager
{
    /// <summary>
    /// The device the runtime drives: its controllers that drive axes and whether they are online.
    /// ConnectionChanged tells when that changes (looked at every 100 ms).
    /// </summary>
    public class DeviceManager : IDisposable
    {
        private readonly Timer timer;
        private bool isOnline;

        public DeviceManager(Device device)
        {
            Device = device;
            isOnline = IsOnline;
            timer = new Timer(o => CheckConnection(), null, 100, 100);
        }

        public Device Device { get; private set; }

        public event Action<bool> ConnectionChanged;

        /// <summary>
        /// The controllers with axes, bus by bus.
        /// </summary>
        public List<Controller> AxesCtrls
        {
            get
            {
                var ctrls = new List<Controller>();
                if (Device.Adapter == null || Device.Adapter.Buses == null)
                    return ctrls;
                foreach (PhoenixBus bus in Device.Adapter.Buses)
                {
                    foreach (Controller ctrl in bus.Controllers)
                    {
                        if (ctrl != null && ctrl.NumofAxis > 0)
                            ctrls.Add(ctrl);
                    }
                }
                return ctrls;
            }
        }

        /// <summary>
        /// The device runs and every controller with axes is online.
        /// </summary>
        public bool IsOnline
        {
            get
            {
                if (!Device.IsInitiated)
                    return false;
                List<Controller> ctrls = AxesCtrls;
                return ctrls.Count > 0 && ctrls.TrueForAll(c => c.Online);
            }
        }

        private void CheckConnection()
        {
            bool online = IsOnline;
            if (online == isOnline)
                return;
            isOnline = online;
            ConnectionChanged?.Invoke(online);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
