/*
 * Type tests and accessors that turn any logical connection into its entries, components,
 * pin-count or physical links. Queries that only make sense for compound connections or for
 * containers return null for other connection kinds, and GetEntries uses that null to fall back to
 * module entries.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;

using System.Collections.Generic;
using System.Linq;


namespace Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;

internal static class ConnectionHelper
{
    /// <summary>
    /// True for the connections made of entries and components (harnesses and cables), which are
    /// compound connections.
    /// </summary>
    /// <summary>
    /// Wires and wire groups: the connections whose nets are wires.
    /// </summary>
    internal static bool IsWire(this LogicalConnection connection)
        => connection is WireConnection || connection is WireGroupConnection;

    /// <summary>
    /// Identified purely by runtime type: harness and cable connections.
    /// </summary>
    internal static bool IsHarnessOrCable(this LogicalConnection connection)
        => connection is HarnessConnection || connection is CableConnection;

    /// <summary>
    /// Returns null, not an empty sequence, when the connection is not compound.
    /// </summary>
    internal static IEnumerable<ConnectionEntry> GetConnectionEntries(this LogicalConnection connection)
        => (connection as CompoundConnection)?.Entries;

    internal static IEnumerable<Component> GetConnectionComponents(this LogicalConnection connection)
        => (connection as CompoundConnection)?.Components;

    internal static IEnumerable<BaseEntry> GetEntries(this LogicalConnection connection)
        => connection.GetConnectionEntries() ?? (IEnumerable<BaseEntry>)connection.ModuleEntries;

    /// <summary>
    /// The count is the smallest pin count among the module entries. For example, entries with 4
    /// and 6 pins give 4, and a null connection or no module entries gives 0.
    /// </summary>
    internal static int ConnectionCount(this LogicalConnection connection)
        => connection == null || connection.ModuleEntries.Count == 0
            ? 0
            : connection.ModuleEntries.Select(entry => entry.GetPins().Count()).Min();

    /// <summary>
    /// Null, not empty, when the connection does not contain entries-to-entries links.
    /// </summary>
    internal static IEnumerable<PhysicalConnection> GetPhysicalConnections(this LogicalConnection connection)
        => connection is not IContainer<EntriesConnection> container
            ? null
            : container.Items.SelectMany(entriesConnection => entriesConnection.PhysicalConnections);

    /// <summary>
    /// Every physical connection in these links is cast to InternalConnection, so any other kind
    /// would throw during enumeration.
    /// </summary>
    internal static IEnumerable<InternalConnection> GetInternalConnections(this LogicalConnection connection)
        => connection is not IContainer<ConnectionEntriesConnection> container
            ? null
            : container.Items.SelectMany(entriesConnection => entriesConnection.PhysicalConnections.Cast<InternalConnection>());
}
