using System.Collections.Generic;
using System.Linq;

using Melnotro.Designer.SystemDesign.Helpers;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers
{
    using Implementation;
    using Implementation.Components;
    using Implementation.Entries;

    /// <summary>
    /// Helps to quickly find entries that are connected to the component
    /// This helper makes sense only when entries are not added to the document
    /// or component connections are not changed in document
    /// </summary>
    public class ComponentToEntriesCache
    {
        private readonly LogicalDocument ownerDocument;

        // ComponentId -> list of Entries ids
        private readonly Dictionary<int, List<int>> componentToEntryMap = new Dictionary<int, List<int>>();

        public ComponentToEntriesCache(LogicalDocument ownerDocument)
        {
            this.ownerDocument = ownerDocument;
        }

        /// <summary>
        /// Collects entries that the component is connected to and stores them in cache
        /// </summary>
        public void AddComponentEntries(Component component)
        {
            // The first computed result is kept, so later connection changes are not reflected for
            // a component already cached.
            if (this.componentToEntryMap.ContainsKey(component.Id))
            {
                // Don't recalculate component entries
                return;
            }

            var entries = component.GetEntries().ToArray();
            // Components with no entries are not stored, so they are recomputed on every call.
            if (entries.IsNullOrEmpty())
            {
                return;
            }

            // Only ids are stored, and they are resolved against the document on read.
            this.componentToEntryMap[component.Id] = entries
                .Select(entry => entry.Id)
                .ToList();
        }

        /// <summary>
        /// Returns entries of the component
        /// </summary>
        /// <returns>Cached entries of the component, or an empty array if the component is not in cache</returns>
        public BaseEntry[] TryGetEntries(int componentId)
        {
            if (this.componentToEntryMap.TryGetValue(componentId, out var entryIdList))
            {
                // An id that is no longer in the document comes back as a null element in the
                // array.
                return entryIdList
                    .Select(entryId => this.ownerDocument.FindItemById(entryId) as BaseEntry)
                    .ToArray();
            }

            return System.Array.Empty<BaseEntry>();
        }
    }
}
