using System.Collections.Generic;
using System.Linq;
using Melnotro.Designer.SystemDesign.LogicalObjects.Comparers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Interfaces;

namespace Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;

/// <summary>
/// Makes the physical-connection wrappers the properties panel lists: a connection's nets, an
/// entries connection's nets, and an entry's pins with what each is mated with.
/// </summary>
public static class PhysicalConnectionWrapperFactory
{
    /// <summary>Every physical connection of the connection, seen from its entries connections' first entries.</summary>
    public static IEnumerable<PhysicalConnectionWrapper> GetConnectionConnections(LogicalConnection connection,
        IComponentCompositionService compositionService, IDocumentContext documentContext)
    {
        return (connection?.GetPhysicalConnections() ?? Enumerable.Empty<LogicalObjects.Implementation.PhysicalConnections.PhysicalConnection>())
            .Select(physicalConnection => new PhysicalConnectionWrapper(physicalConnection, connection,
                physicalConnection.GetEntriesConnection()?.Entry1, null, compositionService, documentContext))
            .ToArray();
    }

    /// <summary>The physical connections of one entries connection, seen from its first entry.</summary>
    public static IEnumerable<PhysicalConnectionWrapper> GetEntriesConnections(EntriesConnection entriesConnection,
        IComponentCompositionService compositionService, IDocumentContext documentContext)
    {
        if (entriesConnection == null)
        {
            return Enumerable.Empty<PhysicalConnectionWrapper>();
        }

        return entriesConnection.PhysicalConnections
            .Select(physicalConnection => new PhysicalConnectionWrapper(physicalConnection, entriesConnection.Connection,
                entriesConnection.Entry1, null, compositionService, documentContext))
            .ToArray();
    }

    /// <summary>Each pin of the entry, in pin order, with the physical connection holding it (none when unmated).</summary>
    public static IEnumerable<PhysicalConnectionWrapper> GetEntryConnections(BaseEntry entry,
        IComponentCompositionService compositionService, IDocumentContext documentContext)
    {
        if (entry == null)
        {
            return Enumerable.Empty<PhysicalConnectionWrapper>();
        }

        var sorter = new ObjectSorter<LogicalObjects.Implementation.Components.Pin>(PinComparer.Default);
        return sorter.Sort(entry.GetPins(), OrderMethod.Direct)
            .Select(pin => new PhysicalConnectionWrapper(pin.GetPhysicalConnection(), entry.GetConnection(), entry, pin,
                compositionService, documentContext))
            .ToArray();
    }

    /// <summary>The entry's pins that are mated, each with the pin at the other end.</summary>
    public static IEnumerable<PhysicalConnectionWrapper> GetEntryAddresses(BaseEntry entry,
        IComponentCompositionService compositionService, IDocumentContext documentContext)
    {
        return GetEntryConnections(entry, compositionService, documentContext)
            .Where(wrapper => wrapper.PhysicalConnection != null && wrapper.LastPin != null)
            .ToArray();
    }
}
