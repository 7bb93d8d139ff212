/*
 * Holds the assembly's version number as a compile-time string constant.
 */
using Bravevia.Phoenix.CommunicationDevice.CmtContract;
using Bravevia.Phoenix.CommunicationDevice;
using Bravevia.Phoenix.CommunicationDevice.CmtCore;

namespace PaketVersionTool {
    static class AssemblyVersion {
        public const string VERSION = "2.733.0.0";
    }
}
