/*
 * Extension queries over a compound connection's internal links between its own entries, where
 * each link carries physical connections whose nets join pins. The pin queries start from an
 * entry, walk back to its owning connection's links, and filter net pins against the entry's own
 * pins. The entry queries collect both sides of every link, and the unconnected variants are
 * computed as the complement of the connected ones.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;

using System.Collections.Generic;
using System.Linq;


namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;

internal static class CompoundConnectionHelper
{
    /// <summary>
    /// Flattens the physical connections of every entry-to-entry link into one sequence, in link
    /// order.
    /// </summary>
    internal static IEnumerable<PhysicalConnection> GetInternalConnections(this CompoundConnection connection)
        => connection.ConnectionEntriesConnections.SelectMany(ec => ec.PhysicalConnections);

    internal static IEnumerable<Pin> GetInternalConnectedPins(this ConnectionEntry entry)
    {
        // The entry's pins go into a hash set so that each net pin can be checked with a
        // constant-time lookup.
        var entryPins = new HashSet<Pin>(entry.GetPins());
        // Only links that touch this entry are searched. Every pin on their nets is kept if it
        // belongs to the entry, and a pin is yielded again for each further net that holds it.
        return entry.Connection.ConnectionEntriesConnections.Where(ec => ec.ConnectionEntry1 == entry || ec.ConnectionEntry2 == entry)
                                                            .SelectMany(ec => ec.PhysicalConnections)
                                                            .SelectMany(pc => pc.Net.Pins)
                                                            .Where(pin => entryPins.Contains(pin));
    }

    internal static IEnumerable<Pin> GetInternalUnconnectedPins(this ConnectionEntry entry)
    {
        // The hash set also removes repeats from the connected-pin sequence, so the complement
        // below is simple.
        var entryConnectedPins = new HashSet<Pin>(entry.GetInternalConnectedPins());

        return entry.GetPins().Where(pin => !entryConnectedPins.Contains(pin));
    }

    internal static IEnumerable<ConnectionEntry> GetInternallyConnectedEntries(this CompoundConnection connection)
    {
        // The links are materialised once because the sequence is read twice, once for each side.
        var entriesConnections = connection.ConnectionEntriesConnections.ToArray();

        // Both sides of each link are gathered. A side that is null is dropped, and an entry used
        // in several links is returned once.
        return entriesConnections.Select(ec => ec.ConnectionEntry1)
                                 .Concat(entriesConnections.Select(ec => ec.ConnectionEntry2))
                                 .Where(e => e != null)
                                 .Distinct();
    }

    internal static IEnumerable<ConnectionEntry> GetInternallyUnconnectedEntries(this CompoundConnection connection)
    {
        // The connected entries are materialised so that the lazy query is not re-run for every
        // entry tested below.
        var connectedEntries = connection.GetInternallyConnectedEntries().ToArray();

        return connection.Entries.Where(e => !connectedEntries.Contains(e));
    }

    /// <summary>
    /// The match ignores direction, so (A, B) and (B, A) count as the same link.
    /// </summary>
    internal static bool IsEntriesConnectionExists(this CompoundConnection connection, ConnectionEntry entry1, ConnectionEntry entry2)
        => connection.ConnectionEntriesConnections.Any(ec => (ec.ConnectionEntry1 == entry1 && ec.ConnectionEntry2 == entry2) || (ec.ConnectionEntry1 == entry2 && ec.ConnectionEntry2 == entry1));
}
