/*
 * Serialized form of a connection between two connection entries, together with its physical
 * connections. On save it stores the entry ids and checks that every non-null pin used by the
 * physical connections belongs to one of the two entries. On load it resolves the entries through
 * getEntry first. It then maps pins by id from those entries only and rebuilds the physical
 * connections against that map. This order matters, because the pin map can only be built once the
 * entries are set.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.PhysicalConnections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
    [LogicalItemTypeSerialization(nameof(ConnectionEntriesConnection))]
    internal class ConnectionEntriesConnectionData:BaseLogicalObjectData
    {
        /// <summary>
        /// Nullable ids: an absent entry is stored as null and leaves the matching entry unset on
        /// load.
        /// </summary>
        public int? Entry1 { get; set; }
        public int? Entry2 { get; set; }

        public PhysicalConnectionData[] PhysicalConnections { get; set; }

        internal static ConnectionEntriesConnectionData FromObject(ConnectionEntriesConnection obj)
        {
            var item = new ConnectionEntriesConnectionData();
            item.GetDataFromObject(obj);
            return item;
        }

        internal ConnectionEntriesConnection ToObject(Func<int, ConnectionEntry> getEntry)
        {
            var obj = new ConnectionEntriesConnection(Id);
            SetDataToObject(obj, getEntry);
            return obj;
        }

        protected void GetDataFromObject(ConnectionEntriesConnection obj)
        {
            base.GetDataFromObject(obj);

            Entry1 = obj.ConnectionEntry1?.Id;
            Entry2 = obj.ConnectionEntry2?.Id;

            // A set of all pins reachable through both entries; missing entries add no pins.
            var entriesPins = new HashSet<Pin>(GetEntryPins(obj.ConnectionEntry1).Concat(GetEntryPins(obj.ConnectionEntry2)));
            // Pins outside the two entries could not be resolved on load, so saving such a
            // connection throws ArgumentOutOfRangeException.
            if (obj.PhysicalConnections.SelectMany(pc => pc.Pins).Any(pin => pin != null && !entriesPins.Contains(pin)))
                throw new ArgumentOutOfRangeException();

            PhysicalConnections = obj.PhysicalConnections.Select(pc => PhysicalConnectionData.FromObject(pc)).ToArray();
        }

        protected void SetDataToObject(ConnectionEntriesConnection obj, Func<int, ConnectionEntry> getEntry)
        {
            SetDataToObject(obj);

            if (Entry1.HasValue)
                obj.ConnectionEntry1 = getEntry(Entry1.Value);

            if (Entry2.HasValue)
                obj.ConnectionEntry2 = getEntry(Entry2.Value);

            if (PhysicalConnections != null)
            {
                // Keyed by pin id; two pins with the same id across the entries make ToDictionary
                // throw ArgumentException.
                var entriesPins = GetEntryPins(obj.ConnectionEntry1).Concat(GetEntryPins(obj.ConnectionEntry2)).ToDictionary(pin => pin.Id);

                // Example: with entry pins 10, 11 and 12, a stored reference to 11 returns that
                // pin, while 13 throws KeyNotFoundException.
                Pin getPin(int pinId) => entriesPins[pinId];

                obj.AddRange(PhysicalConnections.Select(pc => pc.ToObject(getPin)));
            }
        }
        /// <summary>
        /// A null entry, or a null pin sequence from EntryHelper, becomes an empty sequence.
        /// </summary>
        static IEnumerable<Pin> GetEntryPins(ConnectionEntry entry) => (entry != null ? EntryHelper.GetPins(entry) : null) ?? Enumerable.Empty<Pin>();
    }
}
