using System.Collections.Generic;

namespace Localizer.Model
{
    /// <summary>Reads and writes the resources of each language (language tag to collection).</summary>
    public interface IResourceIOService
    {
        Dictionary<string, ResourceCollection> Import(string filePath);

        void Export(Dictionary<string, ResourceCollection> collections, string filePath);
    }
}
