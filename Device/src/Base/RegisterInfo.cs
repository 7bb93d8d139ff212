using System;

namespace Bravevia.MotionControl
{
    /// <summary>
    /// The registration the driver reads from the board (REGISTER). Without one the device counts
    /// as expired and limited; a simulator has no registration.
    /// </summary>
    public unsafe class RegisterInfo : IDisposable
    {
        private readonly bool registered;

        public RegisterInfo(bool isPhysicalDevice)
        {
            REGISTER reg = new REGISTER();
            registered = isPhysicalDevice && NativeMethods.GetRegisterInfo(&reg) && reg.nResult == 0;
        }

        public bool IsExpired { get { return !registered; } }

        public bool IsLimited { get { return !registered; } }

        public bool IsCompatibile { get { return registered; } }

        public bool IsBoardMatched { get { return registered; } }

        public void Dispose()
        {
        }
    }

    public static class RegisterInfo_old
    {
        /// <summary>
        /// Set while the registration is being checked after Open.
        /// </summary>
        public static bool StartedChecking { get; set; }
    }

    /// <summary>
    /// Watches the driver of one device for errors (驱动错误诊断与预警).
    /// </summary>
    public class DriverDiagnosis
    {
        public DriverDiagnosis(Device device, string fnapName)
        {
            Device = device;
            FnapName = fnapName;
        }

        public Device Device { get; private set; }

        public string FnapName { get; private set; }
    }
}
