using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Infrastructure.Commands.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing;

/// <summary>
/// Edits the inside of a harness or cable: its net groups (links between two of its connection
/// entries) and the nets of a group (internal pin-to-pin connections). Each change is a command.
/// </summary>
internal class CompoundConnectionEditor : BaseLogicalObjectEditor
{
    internal CompoundConnectionEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer = null)
        : base(propertyCommandService, commandOutputer)
    {
    }

    /// <summary>
    /// A new net group of the connection joining the two entries (either may be null: the group
    /// is open on that side).
    /// </summary>
    internal ConnectionEntriesConnection AddEntriesConnection(CompoundConnection connection, ConnectionEntry entry1, ConnectionEntry entry2, LogicalDocument document = null)
    {
        document ??= connection.Document;
        var entriesConnection = new ConnectionEntriesConnection(document.GenObjectId())
        {
            ConnectionEntry1 = entry1,
            ConnectionEntry2 = entry2,
        };
        AddItem<ConnectionEntriesConnection>(connection, entriesConnection, nameof(CompoundConnection.ConnectionEntriesConnections));
        return entriesConnection;
    }

    /// <summary>
    /// A new net group with no entries, with its first net when withNet is set.
    /// </summary>
    internal ConnectionEntriesConnection AddEntriesConnection(CompoundConnection connection, bool withNet)
    {
        var entriesConnection = AddEntriesConnection(connection, null, null);
        if (withNet)
            AddInternalConnection(entriesConnection, connection);
        return entriesConnection;
    }

    /// <summary>
    /// A new net (an internal pin pair, its pins not set yet) in the net group.
    /// </summary>
    internal InternalConnection AddInternalConnection(EntriesConnection entriesConnection, CompoundConnection connection)
    {
        var internalConnection = PhysicalConnectionFactory.CreateInternalConnection(connection.ConnectionType, connection.Document.GenObjectId);
        AddItem<PhysicalConnection>(entriesConnection, internalConnection, nameof(EntriesConnection.PhysicalConnections));
        return internalConnection;
    }

    internal static ICommand GetAddEntriesConnectionCommand(IPropertyCommandService propertyCommandService, CompoundConnection connection)
    {
        var editor = new CompoundConnectionEditor(propertyCommandService);
        editor.AddEntriesConnection(connection, true);
        return editor.GetMultiCommand();
    }

    internal static ICommand GetAddEntriesConnectionCommand(IPropertyCommandService propertyCommandService, CompoundConnection connection, ConnectionEntry entry1, ConnectionEntry entry2)
    {
        var editor = new CompoundConnectionEditor(propertyCommandService);
        editor.AddEntriesConnection(connection, entry1, entry2);
        return editor.GetMultiCommand();
    }

    /// <summary>
    /// Removes the net group with its nets.
    /// </summary>
    internal static ICommand GetRemoveEntriesConnectionCommand(IPropertyCommandService propertyCommandService, ConnectionEntriesConnection entriesConnection)
    {
        var editor = new CompoundConnectionEditor(propertyCommandService);
        editor.RemoveItem<ConnectionEntriesConnection>(entriesConnection.CompoundConnection, entriesConnection, nameof(CompoundConnection.ConnectionEntriesConnections));
        return editor.GetMultiCommand();
    }

    internal static ICommand RemoveInternalConnection(IPropertyCommandService propertyCommandService, PhysicalConnection connection)
    {
        var editor = new CompoundConnectionEditor(propertyCommandService);
        editor.RemoveItem<PhysicalConnection>((EntriesConnection)connection.Owner, connection, nameof(EntriesConnection.PhysicalConnections));
        return editor.GetMultiCommand();
    }

    /// <summary>
    /// Sets the group's first entry; null when it is that entry already.
    /// </summary>
    internal static ICommand GetSetConnectionEntry1Command(IPropertyCommandService propertyCommandService, ConnectionEntriesConnection entriesConnection, ConnectionEntry entry)
        => entriesConnection.ConnectionEntry1 == entry ? null : propertyCommandService.GetCommand(entriesConnection, entry, c => c.ConnectionEntry1);

    internal static ICommand GetSetConnectionEntry2Command(IPropertyCommandService propertyCommandService, ConnectionEntriesConnection entriesConnection, ConnectionEntry entry)
        => entriesConnection.ConnectionEntry2 == entry ? null : propertyCommandService.GetCommand(entriesConnection, entry, c => c.ConnectionEntry2);

    /// <summary>
    /// The pins a net of a group may take on its first side: the pins of the group's first entry.
    /// </summary>
    internal static IEnumerable<Pin> GetAvailablePins1(PhysicalConnection connection)
        => GetEntryPins((connection?.Owner as ConnectionEntriesConnection)?.ConnectionEntry1);

    internal static IEnumerable<Pin> GetAvailablePins2(PhysicalConnection connection)
        => GetEntryPins((connection?.Owner as ConnectionEntriesConnection)?.ConnectionEntry2);

    private static IEnumerable<Pin> GetEntryPins(ConnectionEntry entry)
        => entry?.GetPins() ?? Enumerable.Empty<Pin>();
}
