/*
 * Builds the edits for entries held by block objects and compound connections. It removes an entry
 * together with its pins, its links and the components it wholly owns, moves a connection entry
 * between compound connections, and creates a command that adds a module entry. Container edits go
 * through the inherited RemoveItem and AddItem. Pin and link work goes to an EntryEditor and an
 * EntriesConnectionEditor, each created on first use and given this editor's AddCommand as their
 * outputer. The set of removed entry-to-entry links stays on the instance across calls, so an
 * editor reused for several removals never removes the same link twice.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interfaces;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Commands.Types;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing
{
    internal class EntryContainerEditor : BaseLogicalObjectEditor
    {
        #region Properties
        private EntryEditor entryEditor;
        private EntriesConnectionEditor entriesConnectionEditor;
        /// <summary>
        /// Links this editor has already passed to RemoveItem. The set is created on first use, is
        /// never cleared, and spans every RemoveEntry call on this instance.
        /// </summary>
        private HashSet<ConnectionEntriesConnection> removedEntriesConnections;
        #endregion

        #region Constructors
        internal EntryContainerEditor(IPropertyCommandService propertyCommandService, Action<ICommand> commandOutputer = null) :
            base(propertyCommandService, commandOutputer)
        {
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Created on first access with AddCommand as its outputer, so the commands it produces go
        /// through this editor's AddCommand.
        /// </summary>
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

        /// <summary>
        /// Maps an owner to the collection property name passed to RemoveItem and AddItem. Only
        /// BlockObject and CompoundConnection are handled; any other owner type throws
        /// NotImplementedException.
        /// </summary>
        private string GetEntriesPropertyName(BaseLogicalObject container)
        {
            if (container is BlockObject)
            {
                return nameof(BlockObject.Entries);
            }
            if (container is CompoundConnection)
            {
                return nameof(CompoundConnection.Entries);
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same mapping for the components collection, with the same two supported owner types and
        /// the same throw for any other.
        /// </summary>
        private string GetComponentsPropertyName(BaseLogicalObject container)
        {
            if (container is BlockObject)
            {
                return nameof(BlockObject.Components);
            }
            if (container is CompoundConnection)
            {
                return nameof(CompoundConnection.Components);
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// Removes connections between removed ConnectionEntry and another one.
        /// </summary>
        private void RemovedEntriesConnections(ConnectionEntry entry)
        {
            // Takes only the links of the entry's own connection that touch this entry on either
            // side. A null Connection yields null, and the method returns without doing anything.
            var entriesConnections = entry.Connection?.ConnectionEntriesConnections
                                                              .Where(ec => ec.ConnectionEntry1 == entry || ec.ConnectionEntry2 == entry);
            if (entriesConnections == null) return;

            foreach (var ec in entriesConnections)
            {
                // Example: entries A and B share one link and this editor removes both. A's call
                // removes the link and records it; B's call finds it in the set and skips it.
                if (removedEntriesConnections?.Contains(ec) ?? false)
                {
                    continue;
                }
                RemoveItem(entry.Connection, ec, nameof(CompoundConnection.ConnectionEntriesConnections));

                if (removedEntriesConnections == null)
                {
                    removedEntriesConnections = new HashSet<ConnectionEntriesConnection>();
                }
                removedEntriesConnections.Add(ec);
            }
        }
        #endregion

        #region Remove/Cut
        internal void RemoveEntry<TEntry>(TEntry entry, bool removeEntryOwnedParts)
            where TEntry : BaseEntry
        {
            // Owned components are picked before anything is detached, so the selection reflects
            // the entry as it stood. When removeEntryOwnedParts is false the array stays null and
            // the last step is skipped.
            var entryParts = removeEntryOwnedParts
                ? entry.GetParts().Where(part => part.IsComponentBelongsToEntryEntirely(entry)).ToArray()
                : null;

            if (entry.EntriesConnection != null)
            {
                EntriesConnectionEditor.UnmateEntries(entry.EntriesConnection);
            }

            // A module entry has its connection cleared through EntryEditor, while a connection
            // entry has its entry-to-entry links removed instead.
            if (entry is ModuleEntry)
            {
                if (entry.GetConnection() != null)
                {
                    EntryEditor.SetModuleEntryConnection(entry as ModuleEntry, null);
                }
            }
            else if (entry is ConnectionEntry)
            {
                RemovedEntriesConnections(entry as ConnectionEntry);
            }

            foreach (var pin in entry.GetPins())
            {
                EntryEditor.RemovePinFromEntry(pin, entry);
            }

            // The owner is cast to a container of TEntry, so TEntry must match the element type of
            // the owner's Entries collection, or the cast throws.
            RemoveItem((IContainer<TEntry>)entry.Owner, entry, GetEntriesPropertyName(entry.Owner));

            // Each owned component is removed from its own Owner, which can differ from component
            // to component.
            entryParts?.Foreach(c => 
            {
                RemoveItem<Component>((IContainer<Component>)c.Owner, c, GetComponentsPropertyName(c.Owner));
            });
        }
        #endregion

        #region Move
        internal void MoveEntry(ConnectionEntry entry, CompoundConnection oldParent, CompoundConnection newParent)
        {
            // Unlike RemoveEntry, wholly owned components are always carried along. The entry goes
            // from oldParent to newParent first, then each such component is moved the same way.
            var entryParts = entry.GetParts().Where(part => part.IsComponentBelongsToEntryEntirely(entry)).ToArray();
            RemoveItem<ConnectionEntry>(oldParent, entry, GetEntriesPropertyName(entry.Owner));
            AddItem<ConnectionEntry>(newParent, entry, GetEntriesPropertyName(entry.Owner));
            entryParts.Foreach(c =>
            {
                RemoveItem<Component>(oldParent, c, GetComponentsPropertyName(c.Owner));
                AddItem<Component>(newParent, c, GetComponentsPropertyName(c.Owner));
            });
        }
        #endregion

        #region Any
        /// <summary>
        /// Creates the new ModuleEntry with a fresh document id and hands it out. When etalone is
        /// given, Assign copies from it and receives the document's id generator. Adding the entry
        /// to blockObject is left to the single command wrapped in the returned MultiCommand.
        /// </summary>
        public static ICommand GetCreateEntryInBlockObjectCommand(BlockObject blockObject, out ModuleEntry entry, ModuleEntry etalone = null)
        {
            var document = blockObject.Document;
            MultiCommand multiCommand = new MultiCommand();
            entry = new ModuleEntry(document.GenObjectId());
            if (etalone != null)
            {
                entry.Assign(etalone, document.GenObjectId);
            }
            multiCommand.AddCommand(new AddOrRemoveLogicalObjectCommand<ModuleEntry>(blockObject,
                entry, AddOrRemoveOperation.Add, nameof(blockObject.Entries)));
            return multiCommand;
        }
        #endregion
    }
}
