namespace Bravevia.Phoenix.Log
{
    /// <summary>
    /// Callers (003, 011, 021, 028, 047, 053, 072, 074) only import this namespace. It lives in an
    /// assembly of its own: code inside a Bravevia.Phoenix.* namespace that references it would
    /// find this namespace before the class Bravevia.Phoenix.LogService.Log when it writes a bare
    /// Log.Warning, so such a project must not reference this assembly.
    /// </summary>
    internal static class NamespaceAnchor
    {
    }
}
