/*
 * Tree node of text content with child nodes; FindItems returns the first direct child whose
 * Content equals a key, or null.
 */
using System.Collections.Generic;

namespace NcTune.Diagnosis
{
    public class CompleteEntity
    {
        public CompleteEntity()
        {
            Items = new List<CompleteEntity>();
        }
        public string Content { get; set; }
        public List<CompleteEntity> Items { get; private set; }

        public CompleteEntity FindItems(string key)
        {
            foreach (var item in Items)
            {
                // Matching is ordinal and case-sensitive, and deeper descendants are not searched.
                if (item.Content.Equals(key)) return item;
            }
            return null;
        }
    }
}
