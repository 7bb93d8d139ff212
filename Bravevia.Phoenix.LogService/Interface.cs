namespace Bravevia.Phoenix.LogService.Interface
{
    /// <summary>
    /// Callers (066) only import this namespace; it holds no public type of its own.
    /// </summary>
    internal static class NamespaceAnchor
    {
    }
}
