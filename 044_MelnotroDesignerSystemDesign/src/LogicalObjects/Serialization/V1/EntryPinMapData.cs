/*
 * Flattens a map from pins to entries into pairs of Ids: pin Id as the key, entry Id as the value.
 * Restoring resolves each pair through caller-supplied lookups and links them on an existing map,
 * so both pins and entries must already exist.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.PhysicalConnections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("EntryPinMap")]
internal class EntryPinMapData
{
    public KeyValuePair<int, int>[] Map { get; set; }

    internal static EntryPinMapData FromObject<TEntry>(Implementation.Entries.EntryPinMap<TEntry> obj) where TEntry : Implementation.Entries.BaseEntry
    {
        return new EntryPinMapData
        {
            Map = obj.Map.Select(link => new KeyValuePair<int, int>(link.Key.Id, link.Value.Id))
                         .ToArray()
        };
    }

    internal void ToObject<TEntry>(Implementation.Entries.EntryPinMap<TEntry> obj, Func<int, Implementation.Components.Pin> pinGetter, Func<int, TEntry> entryGetter) where TEntry : Implementation.Entries.BaseEntry
    {
        // A record with no map leaves the target map untouched.
        if (Map == null)
            return;

        foreach (var link in Map)
        {
            // Unknown Ids are handled by the caller's getters; whatever they return is passed
            // straight to SetLink.
            Implementation.Components.Pin pin = pinGetter(link.Key);
            TEntry entry = entryGetter(link.Value);
            obj.SetLink(pin, entry);
        }
    }
}
