namespace Bravevia.Phoenix.CommunicationDevice
{
    /// <summary>
    /// Private constructor; Instance is a static field, so it is a shared singleton.
    /// </summary>
    class CmtShareResourcePool
    {
        private CmtShareResourcePool(){
        }

        public static CmtShareResourcePool Instance = new CmtShareResourcePool();
    }
}
