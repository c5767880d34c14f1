/*
 * Pin, component and designator queries for entries, resolved through the entry-to-pin map held by
 * the entry's owner. Pins are looked up, added, removed or moved between owners through that map.
 * Components are derived from pins, and designator strings combine component or entry designators
 * with an optional owner prefix.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;

using System.Collections.Generic;
using System.Linq;


namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;

internal static class EntryHelper
{
    /// <summary>
    /// The owner is cast directly, so an owner that is not a map holder throws, while a null owner
    /// gives a null map.
    /// </summary>
    private static IEntryPinMap GetEntryPinMap(this BaseEntry entry) => ((IEntryPinMapHolder)entry.Owner)?.EntryPinMap;

    /// <summary>
    /// A null map yields an empty sequence, so callers never get null.
    /// </summary>
    internal static IEnumerable<Pin> GetPins(this BaseEntry entry) => entry.GetEntryPinMap()?.GetEntryPins(entry) ?? Enumerable.Empty<Pin>();

    /// <summary>
    /// When there is no map, the pin is not linked and no error is raised.
    /// </summary>
    internal static void AddPin(this BaseEntry entry, Pin pin) => entry.GetEntryPinMap()?.SetLink(pin, entry);

    internal static void RemovePin(this BaseEntry entry, Pin pin) => entry.GetEntryPinMap().RemovePinLink(pin);

    /// <summary>
    /// Each of the entry's pins is unlinked from the old owner's map and linked to the same entry
    /// in the new owner's map.
    /// </summary>
    internal static void MoveEntry(this BaseEntry entry, IEntryPinMapHolder oldParent, IEntryPinMapHolder newParent)
    {
        var oldParentEntryPinMap = oldParent.EntryPinMap;
        var newParentEntryPinMap = newParent.EntryPinMap;

        foreach (Pin pin in oldParentEntryPinMap.GetEntryPins(entry))
        {
            oldParentEntryPinMap.RemovePinLink(pin);

            newParentEntryPinMap.SetLink(pin, entry);
        }
    }

    /// <summary>
    /// Each distinct component that owns at least one of the entry's pins.
    /// </summary>
    internal static IEnumerable<Component> GetParts(this BaseEntry entry) => entry.GetPins()?.Select(pin => pin.Component).Distinct() ?? Enumerable.Empty<Component>();

    /// <summary>
    /// True only if the entry holds at least one pin of the component, and no pin of the component
    /// is mapped to a different entry. Unmapped pins do not count against it.
    /// </summary>
    internal static bool IsComponentBelongsToEntryEntirely(this Component component, BaseEntry entry)
    {
        var entryPinMap = entry.GetEntryPinMap();

        if (!entryPinMap.GetEntryPins(entry).Any(pin => pin.Component == component)) return false;

        foreach (Pin pin in component.Pins)
        {
            var otherEntry = entryPinMap.GetPinEntry(pin);
            if (otherEntry != null && otherEntry != entry)
                return false;
        }
        return true;
    }

    internal static bool IsConnected(this BaseEntry entry) => entry.GetConnection() != null;

    /// <summary>
    /// Returns the owner designator followed by a hyphen, or empty when the designator is blank. An
    /// owner without a designator throws InvalidCastException.
    /// </summary>
    private static string GetOwnerDesignator(ParametrizedObject obj)
        => obj.Owner is IDesignatorOwner designatorOwner
            ? (!string.IsNullOrEmpty(designatorOwner.Designator)
                ? designatorOwner.Designator + "-"
                : string.Empty)
            : throw new System.InvalidCastException();

    internal static string GetOwnerDesignator(this BaseEntry entry) => GetOwnerDesignator((ParametrizedObject)entry);

    internal static string GetPartsDesignators(this BaseEntry entry, bool withOwner)
    {
        // Inter-connection entries are named by their own designator rather than by their parts.
        if (entry is ConnectionEntry { IsInterConnection: true } connectionEntry)
            return (withOwner ? connectionEntry.GetOwnerDesignator() : null) + connectionEntry.Designator;
        // The owner prefix is passed as a function that takes a parametrized object, or as null
        // when no prefix is wanted.
        return entry.GetParts().GetComponentsDesignators(withOwner ? GetOwnerDesignator : null);
    }

    internal static string GetPartsComments(this BaseEntry entry, bool withOwner)
        => entry.GetParts().GetComponentsComments(withOwner ? GetOwnerDesignator : null);

    /// <summary>
    /// Gives the entry's 1-based position in its connection. For example, B among A, B, C gives 2.
    /// No connection gives 0, and an entry that is not found gives the entry count.
    /// </summary>
    internal static int GetConnectionEntryNumber(this ConnectionEntry entry)
    {
        if (entry.Connection is not { } connection)
            return 0;

        int entryNumber = 0;
        foreach (ConnectionEntry e in connection.Entries)
        {
            entryNumber++;
            if (e.Equals(entry))
                return entryNumber;
        }
        return entryNumber;
    }
}
