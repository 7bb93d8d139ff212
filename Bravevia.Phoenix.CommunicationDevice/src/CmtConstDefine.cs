/*
 * Defines the enums shared by the device layer: access permissions, bit-flag error statuses for
 * the manager and for devices, task priorities whose numeric values index the scheduler's queues,
 * and the monitored data source.
 */
using Bravevia.Phoenix.CommunicationDevice.CmtCore;

namespace Bravevia.Phoenix.CommunicationDevice
{
    public enum EnumAccessPermission
    {
        None = 0,
        R,
        W,
        /// <summary>
        /// R is 1 and W is 2, so RW equals 3.
        /// </summary>
        RW = R | W,
    }

    public enum EnumDeviceManagerError :uint
    {
        Ok = 0,
        TimerFault = 1u,
    }

    public enum EnumDeviceError :uint
    {
        Ok = 0,
        SchedulerFault = 1u,
        CncAccessFault = 2u,
        PeripheralAccessFault = 4u,
        AccessWhenDisabled = 8u,
    }

    public enum EnumTaskPriority
    {
        None = 0,
        RealTime,
        High,
        Low,
        Idle,
    }
}

namespace Bravevia.Phoenix.CommunicationDevice.CmtCore
{
    public enum EnumMonitorDataSource
    {
        None = 0,
        Cnc,
        Peripheral,
    }
}
