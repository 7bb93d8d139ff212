using Bravevia.Phoenix.CommunicationDevice;
using Bravevia.Phoenix.Framework;

namespace NcStudio
{
    /// <summary>
    /// The CNC side of the communication devices (077): a point is the value at its Phoenix
    /// address (PhoenixAddress of the CNC dictionary, e.g. "Phoenix.G.Pump.Speed"), read and
    /// written as it stands there.
    /// </summary>
    public class PhoenixCnc : ICncInCmt
    {
        public string Name
        {
            get { return "Phoenix"; }
        }

        public bool Start(IAccessByKey cmtDevice, string attachInfo)
        {
            return true;
        }

        public bool Stop()
        {
            return true;
        }

        public bool IsKeyExists(string accessKey)
        {
            object value;
            return Phoenix.TryGetObject(accessKey, out value);
        }

        public T ReadByKey<T>(string accessKey)
        {
            return (T)Phoenix.GetObject(accessKey);
        }

        public bool WriteByKey<T>(string accessKey, T value)
        {
            Phoenix.SetObject(accessKey, value);
            return true;
        }
    }

    /// <summary>
    /// The communication devices' log: the program's log (LogService).
    /// </summary>
    public class CdmLog : Bravevia.Phoenix.CommunicationDevice.CmtContract.ILog
    {
        public void Inner(string content, string source)
        {
            Bravevia.Phoenix.LogService.Log.Inner(content, source);
        }

        public void Information(string content, string source)
        {
            Bravevia.Phoenix.LogService.Log.Information(content, source);
        }

        public void Error(string content, string source)
        {
            Bravevia.Phoenix.LogService.Log.Error(content, source);
        }

        public void Warning(string content, string source)
        {
            Bravevia.Phoenix.LogService.Log.Warning(content, source);
        }
    }
}
