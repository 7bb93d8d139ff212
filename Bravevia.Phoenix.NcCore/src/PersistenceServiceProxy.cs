/*
 * Load and Save forward their arguments unchanged to PresistenceService and return its result,
 * adding nothing of their own.
 */
using Bravevia.Phoenix.Framework;

namespace Bravevia.Phoenix.NcCore
{
    public static class PersistenceServiceProxy
    {
        public static SerializationData Load(ISerializableObject obj)
        {
            return PresistenceService.Load(obj);
        }

        public static void Save(ISerializableObject obj, SerializationData data)
        {
            PresistenceService.Save(obj, data);
        }
    }
}
