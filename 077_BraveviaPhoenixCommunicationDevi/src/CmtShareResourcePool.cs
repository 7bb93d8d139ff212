namespace Bravevia.Phoenix.CommunicationDevice
{
    /// <summary>
    /// Private constructor; Instance is an instance field, so it is not a shared static.
    /// </summary>
    class CmtShareResourcePool
    {
        private CmtShareResourcePool(){
        }

        public CmtShareResourcePool Instance = new CmtShareResourcePool();
    }
}
