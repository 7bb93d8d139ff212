/*
 * Re-exposes DataManager.DynManager, read afresh on every access.
 */
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.NcCore
{
    public static class DataManagerProxy
    {
        public static DynManager DynManager =>DataManager.DynManager;
    }
}
