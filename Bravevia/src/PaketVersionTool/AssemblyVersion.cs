/*
 * Holds the tool's version number as a compile-time constant string.
 */
namespace PaketVersionTool
{
    internal static class AssemblyVersion
    {
        public const string VERSION = "2.733.0.0";
    }
}
