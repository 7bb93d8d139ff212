/*
 * Each wrapper keeps a Device and a driver object name, and sends that name a request made of a
 * header alone with a command string. RTCNC builds its RTMCC when it is constructed, adding
 * ".RTMCC" to its own name, so "CNC0" gives "CNC0.RTMCC". Configure and OnReconnect do not read
 * the result of DeviceIoControl.
 */
namespace Bravevia.MotionControl
{
    /// <summary>
    /// The real-time CNC of an MCCK runtime (ncch365 version 6 and up), configured in the driver.
    /// </summary>
    public unsafe class RTCNC
    {
        private readonly Device owner;

        public RTCNC(Device device, string name)
        {
            owner = device;
            FnapName = name;
            RTMCC = new RTMCC(device, name + ".RTMCC");
        }

        public string FnapName { get; private set; }

        public RTMCC RTMCC { get; private set; }

        public void Configure()
        {
            FNAP_HEADER header;
            // The body size is 0 because the command carries no data past the header. The header
            // is a local, so &header stays valid during the call.
            FNAP_HEADER.Initialize(out header, sizeof(FNAP_HEADER), 0, FnapName, "FnapConfigure");
            owner.DeviceIoControl(&header);
        }
    }

    public unsafe class RTMCC
    {
        private readonly Device owner;

        public RTMCC(Device device, string name)
        {
            owner = device;
            FnapName = name;
        }

        public string FnapName { get; private set; }

        public void OnReconnect()
        {
            FNAP_HEADER header;
            FNAP_HEADER.Initialize(out header, sizeof(FNAP_HEADER), 0, FnapName, "FnapReconnect");
            owner.DeviceIoControl(&header);
        }
    }

    /// <summary>
    /// The real-time PLC of an MCCK runtime.
    /// </summary>
    public unsafe class RTPLC
    {
        private readonly Device owner;

        public RTPLC(Device device, string name)
        {
            owner = device;
            FnapName = name;
        }

        public string FnapName { get; private set; }

        public void Configure()
        {
            FNAP_HEADER header;
            FNAP_HEADER.Initialize(out header, sizeof(FNAP_HEADER), 0, FnapName, "FnapConfigure");
            owner.DeviceIoControl(&header);
        }
    }
}
