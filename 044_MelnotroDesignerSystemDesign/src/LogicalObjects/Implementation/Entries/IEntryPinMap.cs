using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;

/// <summary>
/// The links of an owner's pins to its entries (EntryPinMap), each pin to at most one entry.
/// </summary>
public interface IEntryPinMap
{
    BaseEntry GetPinEntry(Pin pin);

    IEnumerable<Pin> GetEntryPins(BaseEntry entry);

    void SetLink(Pin pin, BaseEntry entry);

    void RemovePinLink(Pin pin);

    void RemoveEntryLinks(BaseEntry entry);
}

/// <summary>
/// An owner of entries and components that keeps their pin links.
/// </summary>
public interface IEntryPinMapHolder
{
    IEntryPinMap EntryPinMap { get; }
}
