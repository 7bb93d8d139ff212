/*
 * Lets a type hand out diagnostic data of type T; because T is covariant, a Derived provider can
 * be used where a Base provider is expected.
 */
namespace Bravevia.Phoenix.NcCore
{
    internal interface IChannelDiagnosticData<out T>
    {
        T GetDiagnosticData();
    }
}
