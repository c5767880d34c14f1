/*
 * Saves and restores a connection between two entries, along with the physical connections running
 * through it. Entries are stored by Id and resolved on load through a caller-supplied lookup. Pins
 * inside physical connections are likewise resolved by Id, but only among the pins of those two
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.PhysicalConnections;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1;

[LogicalItemTypeSerialization("EntriesConnection")]
internal class EntriesConnectionData : BaseLogicalObjectData
{
    public int Entry1 { get; set; }

    public int Entry2 { get; set; }

    public PhysicalConnectionData[] PhysicalConnections { get; set; }

    internal static EntriesConnectionData FromObject(Implementation.Entries.EntriesConnection obj)
    {
        var data = new EntriesConnectionData
        {
            Entry1 = obj.Entry1.Id,
            Entry2 = obj.Entry2.Id,
        };
        data.GetDataFromObject(obj);
        return data;
    }

    internal Implementation.Entries.EntriesConnection ToObject(Func<int, Implementation.Entries.BaseEntry> getEntry)
    {
        // Mating runs before SetDataToObject, which then resolves physical connection pins from
        // the two entries.
        var obj = new Implementation.Entries.EntriesConnection(Id, getEntry(Entry1), getEntry(Entry2));
        Helpers.EntriesConnectionHelper.MateEntries(obj);
        SetDataToObject(obj);
        return obj;
    }

    protected void GetDataFromObject(Implementation.Entries.EntriesConnection obj)
    {
        base.GetDataFromObject(obj);

        var entriesPins = new HashSet<Implementation.Components.Pin>(Helpers.EntryHelper.GetPins(obj.Entry1)
                                                                           .Concat(Helpers.EntryHelper.GetPins(obj.Entry2)));
        // Saving refuses any non-null pin that does not belong to either entry, throwing
        // ArgumentOutOfRangeException.
        if (obj.PhysicalConnections.SelectMany(pc => pc.Pins)
                                   .Any(pin => pin != null && !entriesPins.Contains(pin)))
            throw new ArgumentOutOfRangeException();

        PhysicalConnections = obj.PhysicalConnections.Select(pc => PhysicalConnectionData.FromObject(pc)).ToArray();
    }

    protected void SetDataToObject(Implementation.Entries.EntriesConnection obj)
    {
        base.SetDataToObject(obj);

        if (PhysicalConnections != null)
        {
            // ToDictionary throws if the two entries share a pin Id.
            IDictionary<int, Implementation.Components.Pin> entriesPins = Enumerable.Concat(Helpers.EntryHelper.GetPins(obj.Entry1), Helpers.EntryHelper.GetPins(obj.Entry2))
                                                                                    .ToDictionary(pin => pin.Id, pin => pin);
            // An Id missing from both entries makes this lookup throw KeyNotFoundException during
            // loading.
            var getPin = new Func<int, Implementation.Components.Pin>(pinId => entriesPins[pinId]);

            obj.AddRange(PhysicalConnections.Select(pc => pc.ToObject(getPin)));
        }
    }
}
