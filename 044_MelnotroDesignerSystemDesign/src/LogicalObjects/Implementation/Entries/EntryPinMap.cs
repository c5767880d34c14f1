/*
 * Links pins to entries. Each pin maps to at most one entry, and an entry may own many pins. Typed
 * internal methods change the links. The IEntryPinMap methods give the same operations for
 * BaseEntry and cast to the entry type. Lookups from an entry or a component scan every link
 * lazily, so their results reflect the map at the moment they are enumerated.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries
{
    internal class EntryPinMap<TEntry> : IEntryPinMap where TEntry : BaseEntry
    {
        private readonly Dictionary<Pin, TEntry> map = new Dictionary<Pin, TEntry>();

        internal EntryPinMap() { }

        internal IReadOnlyDictionary<Pin, TEntry> Map => map;

        internal void SetLink(Pin pin, TEntry entry)
        {
            // Uses the indexer, so linking a pin that is already mapped moves it to the new entry
            // instead of throwing.
            map[pin] = entry;
        }

        internal void RemovePinLink(Pin pin)
        {
            // A pin with no link is ignored.
            map.Remove(pin);
        }

        internal void RemoveEntryLinks(TEntry entry)
        {
            // ToArray takes a snapshot first, because GetEntryPins enumerates the live dictionary
            // and removing keys during that enumeration would throw InvalidOperationException.
            foreach (var pin in GetEntryPins(entry).ToArray())
                RemovePinLink(pin);
        }

        // Get the connection entry for the pin or null
        public BaseEntry GetPinEntry(Pin pin)
        {
            return map.TryGetValue(pin, out var entry) ? entry : null;
        }

        // Enumerate all pins linked to the entry
        public IEnumerable<Pin> GetEntryPins(BaseEntry entry)
        {
            // A linear scan over every link, compared by equality on the entry.
            return map
                .Where(link => link.Value == entry)
                .Select(link => link.Key);
        }

        // Enumerate all pins linked to the component
        public IEnumerable<Pin> GetComponentPins(Component component)
        {
            return GetPins().Where(pin => pin.Component == component);
        }

        // Enumerate all linked pins
        public IEnumerable<Pin> GetPins()
        {
            return map.Keys;
        }

        // Enumerate entries owning pins of the component
        public IEnumerable<BaseEntry> GetComponentEntries(Component component)
        {
            // The set collapses duplicates: three pins of one component linked to a single entry
            // yield that entry once, in no guaranteed order.
            var nodes = new HashSet<TEntry>();
            foreach (var pin in GetComponentPins(component))
            {
                // Always found, since the pins come from the map's own keys.
                if (map.TryGetValue(pin, out var entry))
                    nodes.Add(entry);
            }
            return nodes;
        }

        /// <summary>
        /// The cast throws InvalidCastException when the entry is not of the map's entry type.
        /// </summary>
        void IEntryPinMap.SetLink(Pin pin, BaseEntry entry)
            => SetLink(pin, (TEntry)entry);

        void IEntryPinMap.RemovePinLink(Pin pin)
         => RemovePinLink(pin);

        void IEntryPinMap.RemoveEntryLinks(BaseEntry entry)
            => RemoveEntryLinks((TEntry)entry);
    }
}
