/*
 * A static forwarder that passes log calls from anywhere in the assembly to the one ILog stored by
 * SetInterface, which the CdmDeviceManager constructor calls.
 */
using Bravevia.Phoenix.CommunicationDevice.CmtContract;

namespace Bravevia.Phoenix.CommunicationDevice.CmtCore
{
    static class CdmLogger
    {
        /// <summary>
        /// Shared by all callers, and each SetInterface call replaces it for all of them.
        /// </summary>
        private static ILog _log;

        internal static void SetInterface(ILog log)
        {
            _log = log;
        }

        public static void Error(string content, string source = null)
        {
            _log.Error(content, source);
        }
        public static void Information(string content, string source = null)
        {
            _log.Information(content, source);
        }
        public static void Inner(string content, string source = null)
        {
            _log.Inner(content, source);
        }
        public static void Warning(string content, string source = null)
        {
            _log.Warning(content, source);
        }
    }
}
