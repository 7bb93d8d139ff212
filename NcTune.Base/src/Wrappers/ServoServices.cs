using Bravevia.Phoenix.MotionControl.BusServo;

namespace NcTune
{
    /// <summary>
    /// The bus servo drive of one axis, key "#Servos[index]": its parameters (the kernel's
    /// ServoParam), its bus state (Comm) and its axis.
    /// </summary>
    public class ServoServices
    {
        public ServoServices(string servosKey, int index)
        {
            Index = index;
            BaseKey = string.Format("{0}[{1}]", servosKey, index);
            Comm = new ServoComm(BaseKey + ".Comm");
            Axis = new Axis(index);
        }

        public int Index { get; private set; }

        public string BaseKey { get; private set; }

        public ServoParam Param => PhoenixDelegate.Get<ServoParam>(BaseKey, "Param");

        public ServoComm Comm { get; private set; }

        public Axis Axis { get; private set; }
    }

    /// <summary>Bus state of a drive; without a bus (nothing stored) the axis counts as not on the bus.</summary>
    public class ServoComm
    {
        public ServoComm(string baseKey)
        {
            BaseKey = baseKey;
        }

        public string BaseKey { get; private set; }

        public bool IsBusAxisEnabled()
        {
            return PhoenixDelegate.Get(BaseKey, "IsBusAxisEnabled", false);
        }

        public bool IsSlaveLost => PhoenixDelegate.Get(BaseKey, "IsSlaveLost", false);

        public bool IsConnected => PhoenixDelegate.Get(BaseKey, "IsConnected", false);
    }
}
