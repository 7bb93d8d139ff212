/*
 * Declares two empty internal attribute classes with no members, and turns off compiler warnings
 * around them.
 */
#pragma warning disable
namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : System.Attribute
    {
        public EmbeddedAttribute() { }
    }
}

namespace System.Runtime.CompilerServices
{
    internal sealed class IsUnmanagedAttribute : Attribute { }
}
#pragma warning restore
