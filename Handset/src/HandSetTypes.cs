/*
 * Defines the enums for handset axis directions, communication states and error codes.
 */
namespace Handset
{
    public enum AxisState
    {
        /// <summary>
        /// Each value is a separate bit, so directions on several axes can be OR-ed together.
        /// </summary>
        XForward = 1,
        XReverse = 2,
        YForward = 4,
        YReverse = 8,
        ZForward = 0x10,
        ZReverse = 0x20
    }

    /// <summary>
    /// Initialized is 0, so it is the default of an unset field.
    /// </summary>
    public enum HandsetCommuState
    {
        Disconnected = 2,
        Error = 6,
        GetVersion = 5,
        Initialized = 0,
        Invalid = -1,
        Read = 3,
        Write = 4,
        Connected = 1
    }

    public enum HandsetErr
    {
        ConfigErr = 0xff,
        ErrSignalWeak = 0x6a,
        HandleSleep = 0x69,
        HandShankLosed = 0x68,
        LowVoltage = 0xa5,
        SuccessCode = 0,
        Unknown = -1,
        UsbClosed = 100,
        UsbLoosed = 0x66
    }

}
