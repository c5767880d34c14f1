/*
 * Builds editing commands for the logical system-design model by routing each operation to one of
 * six specialised editors. Each editor is created on first use and handed this builder's
 * AddCommand, so what they produce goes to this builder's output. Most methods forward straight to
 * one editor. A few combine editors, such as adding a component and then its pins, or removing
 * connection entries, clearing their module links and then breaking inline connectors.
 * CreateConnectionEntriesGroups holds the main logic: it links a compound connection's entries
 * into a chain, starting from an open end of the existing links.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Infrastructure.Commands.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing;

internal class LogicalCommandBuilder : BaseLogicalObjectEditor
{
    /// <summary>
    /// Backing fields for the lazily created editors below; each stays null until its property is
    /// first read and is then reused for the life of this builder.
    /// </summary>
    private LogicalConnectionEditor logicalConnectionEditor;
    private ComponentContainerEditor componentContainerEditor;
    private EntryContainerEditor entryContainerEditor;
    private EntryEditor entryEditor;
    private EntriesConnectionEditor entriesConnectionEditor;
    private CompoundConnectionEditor compoundConnectionEditor;
    
    internal LogicalCommandBuilder(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer = null)
        : base(propertyCommandService, commandOutputer)
    {
    }

    /// <summary>
    /// Created on first read with AddCommand as its outputer, so the connection editor's commands
    /// are added to this builder's output rather than kept apart; the other five editor properties
    /// follow the same pattern.
    /// </summary>
    private LogicalConnectionEditor LogicalConnectionEditor
    {
        get
        {
            if (logicalConnectionEditor == null)
            {
                logicalConnectionEditor = new LogicalConnectionEditor(PropertyCommandService, AddCommand);
            }

            return logicalConnectionEditor;
        }
    }

    private ComponentContainerEditor ComponentContainerEditor
    {
        get
        {
            if (componentContainerEditor == null)
            {
                componentContainerEditor = new ComponentContainerEditor(PropertyCommandService, AddCommand);
            }

            return componentContainerEditor;
        }
    }

    private EntryContainerEditor EntryContainerEditor
    {
        get
        {
            if (entryContainerEditor == null)
            {
                entryContainerEditor = new EntryContainerEditor(PropertyCommandService, AddCommand);
            }

            return entryContainerEditor;
        }
    }

    private EntryEditor EntryEditor
    {
        get
        {
            if (entryEditor == null)
            {
                entryEditor = new EntryEditor(PropertyCommandService, AddCommand);
            }

            return entryEditor;
        }
    }
    
    private EntriesConnectionEditor EntriesConnectionEditor
    {
        get
        {
            if (entriesConnectionEditor == null)
            {
                entriesConnectionEditor = new EntriesConnectionEditor(PropertyCommandService, AddCommand);
            }

            return entriesConnectionEditor;
        }
    }

    private CompoundConnectionEditor CompoundConnectionEditor
    {
        get
        {
            if (compoundConnectionEditor == null)
            {
                compoundConnectionEditor = new CompoundConnectionEditor(PropertyCommandService, AddCommand);
            }

            return compoundConnectionEditor;
        }
    }

    internal void RemoveConnection(LogicalConnection connection)
    {
        LogicalConnectionEditor.RemoveConnection(connection);
    }

    internal void UpdateConnection(
        LogicalConnection connection,
        IEnumerable<ModuleEntry> modulesEntries)
    {
        // Discards the map from newly created connection entries to their module entries that the
        // private overload exposes.
        UpdateConnection(connection, modulesEntries, out _);
    }

    private void UpdateConnection(
        LogicalConnection connection,
        IEnumerable<ModuleEntry> modulesEntries,
        out Dictionary<ConnectionEntry, ModuleEntry> createdConnectionEntries)
    {
        // The module entries are copied to an array before being handed on, so a lazy caller query
        // is evaluated once.
        LogicalConnectionEditor.UpdateConnectionEntries(connection, modulesEntries.ToArray(), out createdConnectionEntries);
    }

    /// <summary>
    /// The component is added to its container first, and only then are all of its pins attached to
    /// the given entry, so the two edits reach the output in that order.
    /// </summary>
    internal void AddComponent(Component component, BaseLogicalObject container, BaseEntry entry)
    {
        ComponentContainerEditor.AddComponent(component, container);
        EntryEditor.AddPinsToEntry(component.Pins, entry);
    }

    internal void RemoveComponent(Component component)
    {
        ComponentContainerEditor.RemoveComponent(component);
    }

    internal void ReplaceComponent(Component oldComponent, Component newComponent, bool forcePinMatch = false)
    {
        ComponentContainerEditor.ReplaceComponent(oldComponent, newComponent, forcePinMatch);
    }

    internal void RemoveEntry<TEntry>(TEntry entry, bool removeEntryOwnedParts)
        where TEntry : BaseEntry
    {
        EntryContainerEditor.RemoveEntry(entry, removeEntryOwnedParts);
    }

    internal void MoveEntry(ConnectionEntry entry, CompoundConnection oldParent, CompoundConnection newParent)
    {
        EntryContainerEditor.MoveEntry(entry, oldParent, newParent);
    }

    internal void AddPinsToEntry(IEnumerable<Pin> pins, BaseEntry entry)
    {
        EntryEditor.AddPinsToEntry(pins, entry);
    }
    
    internal void RemoveConnectionEntries(IEnumerable<ConnectionEntry> connectionEntries)
    {
        // Materialised once because the sequence is used twice, by the loop and by
        // BreakInlineConnectors, so both see the same set of entries.
        ConnectionEntry[] connectionEntriesArray = connectionEntries.ToArray();
        
        foreach(ConnectionEntry connectionEntry in connectionEntriesArray)
        {
            // Each entry is removed together with the parts it owns.
            RemoveEntry(connectionEntry, removeEntryOwnedParts: true);
            
            // The mate is unlinked only when it is a module entry that still has a connection;
            // other mates, and module entries that already have none, are left as they are.
            if (connectionEntry.MatedEntry is ModuleEntry connectedModuleEntry && connectedModuleEntry.Connection != null)
            {
                EntryEditor.SetModuleEntryConnection(connectedModuleEntry, null);
            }
        }
        
        // Inline connectors are broken in one call for the whole batch, after the loop has removed
        // every entry.
        EntriesConnectionEditor.BreakInlineConnectors(connectionEntriesArray, false);            
    }

    internal LogicalConnection CreateConnection(RT_SystemDesign.ECO.TSdConnectionType connectionType, LogicalDocument document)
    {
        return LogicalConnectionEditor.CreateConnection(connectionType, document);
    }

    internal void SetModuleEntryConnection(ModuleEntry entry, LogicalConnection connection)
    {
        EntryEditor.SetModuleEntryConnection(entry, connection);
    }

    internal ConnectionEntry CreateConnectionEntry(CompoundConnection connection, LogicalDocument document)
    {
        // The id comes from the document's generator, and the entry is added to the connection's
        // Entries collection through AddItem before being returned to the caller.
        var connectionEntry = new ConnectionEntry(document.GenObjectId());
        AddItem(connection, connectionEntry, "Entries");
            
        return connectionEntry;
    }

    internal void MateEntries(BaseEntry entry1, BaseEntry entry2, LogicalConnection connection, LogicalDocument document)
    {
        EntriesConnectionEditor.MateEntries(entry1, entry2, connection, document);
    }

    internal void UnmateEntry(BaseEntry entry)
    {
        // Passes whatever EntriesConnection the entry currently holds, so unmating acts on the
        // entry's existing link.
        EntriesConnectionEditor.UnmateEntries(entry.EntriesConnection);
    }

    internal void RemoveConnectionEntriesGroups(CompoundConnection connection, ConnectionEntry connectionEntry, LogicalDocument document)
    {
        // Finds each entries-connection in which the given entry is either end and adds one remove
        // command per match; the matches are copied into a list first, so the loop does not run
        // over the live collection.
        foreach (var entriesConnection in connection.ConnectionEntriesConnections
                     .Where(c => c.ConnectionEntry1 == connectionEntry || c.ConnectionEntry2 == connectionEntry)
                     .ToList())
        {
            AddCommand(CompoundConnectionEditor.GetRemoveEntriesConnectionCommand(PropertyCommandService, entriesConnection));
        }
    }
    
    /// <summary>
    /// Links connection entries of a compound connection into a chain, adding links only between
    /// entries that are in fewer than two entries-connections and not already joined. Example: an
    /// existing link A-B gives A and B one occurrence each; if B is picked as the open end and C
    /// and D are new, the order is B, C, D. B links to C, B reaches two and its inner loop stops,
    /// then C links to D, giving A-B-C-D.
    /// </summary>
    internal void CreateConnectionEntriesGroups(CompoundConnection compoundConnection, IEnumerable<Tuple<ConnectionEntry, BaseEntry>> newConnectionEntries, LogicalDocument document)
    {
        // Create a graph from connection entries
        
        // Note: New entries could contain existing entries!
        var existingEntries = newConnectionEntries.Select(connection => connection.Item1).ToArray();
        // Counts how many entries-connections each connection entry appears in, as either end,
        // with null ends ignored; an entry with two links lies inside the chain and one with a
        // single link is an end.
        var entriesOccurrences = compoundConnection.ConnectionEntriesConnections
            .Select(connection => connection.ConnectionEntry1)
            .Concat(compoundConnection.ConnectionEntriesConnections.Select(connection => connection.ConnectionEntry2))
            .Where(connectionEntry => connectionEntry != null)
            .GroupBy(connectionEntry => connectionEntry, (key, values) => new {entry = key, count = values.Count()})
            .ToDictionary(connectionGroup => connectionGroup.entry, connectionGroup => connectionGroup.count);
        
        // Create order of entries so that the first entry in pair will be one that already had its pair
        List<ConnectionEntry> connectionEntries = new();
        
        // Takes the last counted entry with fewer than two links, an open end of the existing
        // chain, so new entries are attached there; it is null when there are no links or every
        // counted entry already has two.
        ConnectionEntry lastSingleConnectedEntry = entriesOccurrences.Where(connectionGroup => connectionGroup.Value < 2)
                                     .Select(connectionGroup => connectionGroup.Key).LastOrDefault();
        if (lastSingleConnectedEntry != null)
        {
            connectionEntries.Add(lastSingleConnectedEntry);
        }
        
        // The new entries may repeat entries that are already counted, as the note above says, so
        // repeats and the leading entry are skipped.
        connectionEntries.AddRange(existingEntries.Distinct().Where(entry => entry != lastSingleConnectedEntry));
        
        foreach (var connectionEntry in connectionEntries.ToArray())
        {
            // Fill entriesOccurrences with missing connection entries
            if (!entriesOccurrences.ContainsKey(connectionEntry))
            {
                // Without this, the dictionary indexer in the pairing loop would throw
                // KeyNotFoundException for entries that are in no link yet.
                entriesOccurrences.Add(connectionEntry, 0);
            }
        }

        // Greedy pairing: each entry in order is linked to later entries that still have room
        // until it reaches two links; the last entry is never used as i because it has no later
        // partner.
        for (int i = 0; i < connectionEntries.Count()-1; i++)
        {
            var iConnectionEntry = connectionEntries[i];
            
            if (entriesOccurrences[iConnectionEntry] >= 2) continue;

            for (int j = i + 1; j < connectionEntries.Count; j++)
            {
                var jConnectionEntry = connectionEntries[j];
                
                if (entriesOccurrences[jConnectionEntry] >= 2) continue;
                // Skips pairs that are already joined, so a repeated entry or an existing link
                // does not produce a duplicate entries-connection.
                if (CompoundConnectionHelper.IsEntriesConnectionExists(compoundConnection, iConnectionEntry, jConnectionEntry)) continue;
                
                CompoundConnectionEditor.AddEntriesConnection(compoundConnection, iConnectionEntry, jConnectionEntry, document);
                // The counts are raised here so later checks in this loop see the link just added.
                entriesOccurrences[iConnectionEntry]++;
                entriesOccurrences[jConnectionEntry]++;
                
                // Once the current entry is full, the remaining candidates are left for the
                // following entries to link to.
                if (entriesOccurrences[iConnectionEntry] >= 2) break;
            }
        }
    }
}
