using System.Collections.Concurrent;

namespace Bravevia.Phoenix.CommunicationDevice
{
}
