/*
 * Queues the commands that create, remove and re-wire logical connections and their module
 * entries. It delegates entry assignment to a lazily created EntryEditor and mating to an
 * EntriesConnectionEditor, passing both this editor's AddCommand. UpdateConnectionEntries works
 * out which module entries leave and which join. Leaving entries are unmated and detached, and
 * joining entries are attached. Unmated joiners are then mated, either with the connection's other
 * unmated module entries (simple connections) or with free connection entries, creating new ones
 * where needed (compound connections).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing
{
    internal class LogicalConnectionEditor : BaseLogicalObjectEditor
    {
        #region Constructors

        internal LogicalConnectionEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer = null)
            : base(propertyCommandService, commandOutputer)
        { }

        #endregion

        #region Private Properties

        private EntryEditor EntryEditor
        {
            get { return this.entryEditor ?? (this.entryEditor = new EntryEditor(this.PropertyCommandService, this.AddCommand)); }
        }

        private EntriesConnectionEditor EntriesConnectionEditor
        {
            get { return this.entriesConnectionEditor ?? (this.entriesConnectionEditor = new EntriesConnectionEditor(this.PropertyCommandService, this.AddCommand)); }
        }

        #endregion

        #region Internal Methods

        internal LogicalConnection CreateConnection(RT_SystemDesign.ECO.TSdConnectionType connectionType, LogicalDocument document)
        {
            LogicalConnection connection = ConnectionFactory.CreateObject(connectionType, document.GenObjectId);
            this.AddItem(document, connection, "Connections");
            return connection;
        }

        /// <summary>
        /// The order matters: entries are unmated and inline connectors broken while the module
        /// entries still point at the connection. Only then are those links cleared and the
        /// connection removed from the document's Connections.
        /// </summary>
        internal void RemoveConnection(LogicalConnection connection)
        {
            LogicalDocument document = connection.Document;

            this.EntriesConnectionEditor.UnmateEntriesIfNeeded(connection.ModuleEntries);
            this.EntriesConnectionEditor.BreakInlineConnectors(ConnectionHelper.GetConnectionEntries(connection), true);
            connection.ModuleEntries.Foreach(me => this.EntryEditor.SetModuleEntryConnection(me, null));
            this.RemoveItem(document, connection, "Connections");
        }

        /// <summary>
        /// Hands one module entry's place in the connection to another. If the leaving entry was
        /// mated, its partner is re-mated to the joining entry.
        /// </summary>
        private void ChangeConnectionEntries(LogicalConnection connection, ModuleEntry entryToRemove, ModuleEntry entryToAdd)
        {
            this.EntryEditor.SetModuleEntryConnection(entryToRemove, null);
            this.EntryEditor.SetModuleEntryConnection(entryToAdd, connection);

            if (entryToRemove.MatedEntry != null)
            {
                // Captured before UnmateEntries so the partner is still known when re-mating it.
                var matedEntry = entryToRemove.MatedEntry;
                this.EntriesConnectionEditor.UnmateEntries(entryToRemove.EntriesConnection);
                this.EntriesConnectionEditor.MateEntries(matedEntry, entryToAdd, connection, connection.Document);
            }
        }

        /// <summary>
        /// createdConnectionEntries stays null unless the connection is a CompoundConnection and
        /// the path goes past the single-swap case. In that case it maps each newly created
        /// connection entry to the module entry mated with it, or to null if none was.
        /// </summary>
        internal void UpdateConnectionEntries(LogicalConnection connection, ModuleEntry[] modulesEntries, out Dictionary<ConnectionEntry, ModuleEntry> createdConnectionEntries)
        {
            createdConnectionEntries = null;
            // Set difference both ways: entries now on the connection but absent from the request
            // leave, and requested entries not yet on it join.
            ModuleEntry[] modulesEntriesToRemove = connection.ModuleEntries.Where(me => !modulesEntries.Contains(me)).ToArray();
            ModuleEntry[] modulesEntriesToAdd = modulesEntries.Where(me => !connection.ModuleEntries.Contains(me)).ToArray();

            // Special optimisation: If one ME is removed, and one ME is added, just remove the ME and move it to the new position
            if (modulesEntriesToRemove.Length == 1 && modulesEntriesToAdd.Length == 1)
            {
                this.ChangeConnectionEntries(connection, modulesEntriesToRemove[0], modulesEntriesToAdd[0]);
                return;
            }

            if (!modulesEntriesToRemove.IsNullOrEmpty())
            {
                this.EntriesConnectionEditor.UnmateEntriesIfNeeded(modulesEntriesToRemove);
                modulesEntriesToRemove.Foreach(me => this.EntryEditor.SetModuleEntryConnection(me, null));
            }

            modulesEntriesToAdd.Foreach(me => this.EntryEditor.SetModuleEntryConnection(me, connection));

            if (modulesEntriesToAdd.Length == 0)
            {
                // nothing else to do
                return;
            }

            LogicalDocument document = connection.Document;
            // Joining module entries that have no mate yet; only these are mated below.
            ModuleEntry[] matedMesToAdd = modulesEntriesToAdd.Where(me => me.MatedEntry == null).ToArray();

            // deal with Simple Connections
            if (connection is SimpleConnection)
            {
                if (matedMesToAdd.Length == 0)
                {
                    // no logical change, nothing to do
                    return;
                }

                // Remaining module entries that stay on the connection and are also unmated; they
                // become the partners of the unmated joiners.
                ModuleEntry[] meAlreadyMated = connection.ModuleEntries.Where(me => me.MatedEntry == null && !modulesEntriesToRemove.Contains(me)).ToArray();
                if (meAlreadyMated.Length == 0)
                {
                    // Nothing to do
                    return;
                }

                this.EntriesConnectionEditor.MateEntries(meAlreadyMated, matedMesToAdd, connection, document);
            }
            // deal with Compound Connections
            else if (connection is CompoundConnection)
            {
                createdConnectionEntries = new Dictionary<ConnectionEntry, ModuleEntry>();
                CompoundConnection connectionLocal = (CompoundConnection)connection;
                // Module entry count after the update. Example: 3 entries, 1 removed, 2 added
                // gives 4. With EntryCount 2, the loop creates 2 new connection entries.
                int meCount = connection.ModuleEntries.Where(me => !modulesEntriesToRemove.Contains(me)).Count() + modulesEntriesToAdd.Length;
                int connectionEntryCount = connectionLocal.EntryCount;
                List<ConnectionEntry> ceAdded = new List<ConnectionEntry>();
                for (int i = connectionEntryCount; i < meCount; i++)
                {
                    ConnectionEntry connectionEntry = new ConnectionEntry(document.GenObjectId());
                    this.AddItem(connectionLocal, connectionEntry, "Entries");
                    ceAdded.Add(connectionEntry);
                    createdConnectionEntries.Add(connectionEntry, null);
                }

                if (matedMesToAdd.Length == 0)
                {
                    // no logical change, nothing to do
                    return;
                }

                // Candidate partners: existing connection entries without a mate, followed by the
                // ones just created.
                ConnectionEntry[] matedCesToAdd = connectionLocal.Entries.Where(ce => ce.MatedEntry == null).Concat(ceAdded).ToArray();
                if (matedCesToAdd.Length == 0)
                {
                    // no logical change, nothing to do
                    return;
                }

                // Copied to a local because C# does not allow an out parameter to be used inside
                // an anonymous method.
                Dictionary<ConnectionEntry, ModuleEntry> createdConnectionEntriesLocal = createdConnectionEntries;
                this.EntriesConnectionEditor.MateEntries(matedMesToAdd, matedCesToAdd, connection, document, delegate (BaseEntry e1, BaseEntry e2)
                {
                    var me = (ModuleEntry) e1;
                    var ce = (ConnectionEntry) e2;
                    // Only newly created connection entries are recorded; mates of pre-existing
                    // ones are not reported.
                    if (createdConnectionEntriesLocal.ContainsKey(ce))
                    {
                        createdConnectionEntriesLocal[ce] = me;
                    }
                });
            }
        }

        #endregion

        #region Private Fields

        private EntryEditor entryEditor;
        private EntriesConnectionEditor entriesConnectionEditor;

        #endregion
    }
}
