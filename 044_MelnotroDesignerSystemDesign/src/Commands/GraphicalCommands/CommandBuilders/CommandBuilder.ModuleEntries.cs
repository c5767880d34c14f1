/*
 * Builds connection-point and module-entry edits by appending commands to the builder's shared
 * `commands` list. The logical editors it creates (`LogicalCommandBuilder`,
 * `ComponentContainerEditor`, `PhysicalConnectionEditor`) are given `commands.Add`, so their
 * commands land in the same list, in call order, next to the graphical ones. Entry-type changes
 * write the opposite gender onto the plugged module entry or mated point. Removals queue the
 * logical entry or component removal before the graphic, page and parent-host removals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders.ObjectCommands;
using Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sch;
using Melnotro.Designer.SystemDesign.GraphicalObjects;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.BlockObjects;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Interface;
using Melnotro.Dxp.Classes;
using Melnotro.Graphics.Implementation.Geometry;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders
{
    public partial class CommandBuilder
    {
        /// <summary>
        /// Queues the designator change, then a redraw of the point after it.
        /// </summary>
        public void ChangeFirstChildDesignator(ConnectionPointDocumentItem connectionPoint, string designator)
        {
            AddPropertyChangeCommand(connectionPoint, p => p.FirstChildDesignator, designator);
            AddInvalidateVisualCommand(connectionPoint);
        }

        #region Connections

        /// <summary>
        /// Sets the termination type and rebuilds one single-pin component per pin of the mated
        /// entry. Existing parts are matched by sorted index: they are reused as replacement slots,
        /// and any left over are removed.
        /// </summary>
        public void ChangeTerminationType(ConnectionPointDocumentItem connectionPoint, TerminationType terminationType)
        {
            AddPropertyChangeCommand(connectionPoint, p => p.TerminationType, terminationType);
            AddInvalidateVisualCommand(connectionPoint);

            // Any real termination forces the point to Female. Only `TERMINATION_NONE` leaves the
            // entry type alone.
            if (terminationType != TerminationType.TERMINATION_NONE)
            {
                ChangeEntryType(connectionPoint, EntryType.Female);
            }

            var entry = connectionPoint.LogicalObject;

            // Returns before touching components when there is no logical entry, or when the
            // requested type equals the point's `TerminationType` as read here.
            if (entry == null || terminationType == connectionPoint.TerminationType)
                return;

            // Make sure the connections sch cache is empty before requesting the pins,
            // so new pins will be created with new designators.
            ComponentCreator.ClearPinsCache();

            // Sorting by designator gives a fixed order, so `components[pinCounter]` pairs the
            // n-th existing part with the n-th mated pin.
            var components = connectionPoint.LogicalObject.GetParts().OrderBy(c => c.Designator, alphaNumericComparator).ToArray();

            var editor = new ComponentContainerEditor(propertyCommandService, commands.Add);

            // With no termination, every existing part is removed and nothing is created.
            if (terminationType == TerminationType.TERMINATION_NONE)
            {
                components.Foreach(editor.RemoveComponent);
                return;
            }

            var logicalEditor = new LogicalCommandBuilder(propertyCommandService, commands.Add);
            var connection = connectionPoint.LogicalObject;
            var mated = connection.MatedEntry;

            // Without a mated entry there are no pins to mirror, so the existing parts stay
            // unchanged.
            if(mated == null)
                return;

            // Starts at -1 because it is incremented before use: the first pin gets index 0. After
            // the loop it holds the last pin index, or -1 when the mated entry has no pins.
            var pinCounter = -1;

            var pins = new List<Pin>();
            foreach (var pin in mated.Pins)
            {
                pinCounter++;
                // Each new component takes two fresh ids from the document. Any termination type
                // other than the two listed throws `NotSupportedException`.
                BaseSinglePinComponent newSinglePinComponent = terminationType switch
                {
                    TerminationType.CrimpFerrule => new CrimpFerruleComponent(connection.Document.GenObjectId(), connection.Document.GenObjectId(), pinCounter),
                    TerminationType.WireTermination => new WireTerminationComponent(connection.Document.GenObjectId(), connection.Document.GenObjectId(), pinCounter),
                    _ => throw new NotSupportedException($"Termination type {terminationType} is not supported")
                };

                pins.Add(newSinglePinComponent.Pin);

                newSinglePinComponent.Designator = connection.CreateSinglePinComponentDesignator(pinCounter, terminationType);

                // Example: with 3 existing parts and 5 mated pins, indices 0 to 2 are replaced and
                // 3 and 4 are added. With 5 parts and 3 pins, indices 0 to 2 are replaced and the
                // loop below removes 3 and 4.
                var previousComponent = components.ElementAtOrDefault(pinCounter);
                if (previousComponent == null)
                {
                    logicalEditor.AddComponent(newSinglePinComponent, connection.Owner, connection);
                }
                else
                {
                    logicalEditor.ReplaceComponent(previousComponent, newSinglePinComponent, true);
                }
            }

            // Removes the parts beyond the last pin index. When `pinCounter` is -1, this removes
            // all of them.
            for (var i = pinCounter + 1; i < components.Length; i++)
            {
                logicalEditor.RemoveComponent(components[i]);
            }

            var physicalEditor = new PhysicalConnectionEditor(propertyCommandService, commands.Add);
            // Mates the freshly collected pins, in `mated.Pins` order, with the mated entry.
            physicalEditor.MatePinsWithMatedEntry(connection, pins, document.LogicalDocument);
        }

        /// <summary>
        /// Sets the point's gender and writes the opposite one to the module entry pinned to it
        /// and, for inter-connections, to the mated point. Example: Male here makes both of those
        /// Female.
        /// </summary>
        public void ChangeEntryType(ConnectionPointDocumentItem connectionPoint, EntryType entryType)
        {
            AddPropertyChangeCommand(connectionPoint, p => p.EntryType, entryType);
            AddInvalidateVisualCommand(connectionPoint);

            if (connectionPoint.PinItem is ModuleEntryDocumentItem moduleEntry)
            {
                AddPropertyChangeCommand(moduleEntry.LogicalObject, p => p.EntryType,
                    entryType == EntryType.Male ? EntryType.Female : EntryType.Male);
                AddInvalidateVisualCommand(moduleEntry);
            }

            if (connectionPoint.LogicalObject.IsInterConnection && connectionPoint.MatedConnectionPoint != null)
            {
                var mated = connectionPoint.MatedConnectionPoint;
                AddPropertyChangeCommand(mated.LogicalObject, p => p.EntryType,
                    entryType == EntryType.Male ? EntryType.Female : EntryType.Male);
                AddInvalidateVisualCommand(mated);
            }
        }

        #endregion Connections

        #region Connection

        /// <summary>
        /// Deletes only the branch when three conditions all hold: the item starts a branch, its
        /// group has more than one branch, and other module entries remain. Otherwise the whole
        /// connection group is deleted.
        /// </summary>
        internal void DeleteConnectionPart(ConnectionDocumentItemBase item, LogicalCommandBuilder logicalEditor = null)
        {
            // Delete only a branch.
            var groupBranches = item.ConnectionGroup.GetBranches().Count();

            if (item.IsStartOfConnectionBranch() && groupBranches > 1 && item.HasModuleEntriesExceptThis())
            {
                DeleteBranch(item.BranchItem);
            }
            else
            {
                // Delete the whole connection.
                DeleteConnection(item.ConnectionGroup, logicalEditor);
            }
        }

        /// <summary>
        /// The command holds both plug and unplug delegates. `AddOrRemoveOperation.Add` selects
        /// plugging as the operation to perform, and `nameof` names the `ModuleEntries` property it
        /// affects.
        /// </summary>
        private void AddPlugModuleEntryCommand(ConnectionGroupDrawingDocumentItem group, ModuleEntry entry)
        {
            AddCommand(new AddOrRemoveCommand<ConnectionGroupDrawingDocumentItem, ModuleEntry>(group, entry,
                AddOrRemoveOperation.Add, (g, c) => g.PlugModuleEntry(c),
                (g, c) => g.UnPlugModuleEntry(c), nameof(ConnectionGroupDrawingDocumentItem.ModuleEntries)));
        }

        /// <summary>
        /// Uses the same delegate pair as the plug command. Only `AddOrRemoveOperation.Remove`
        /// makes unplugging the operation performed.
        /// </summary>
        private void AddUnplugModuleEntryCommand(ConnectionGroupDrawingDocumentItem group, ModuleEntry entry)
        {
            AddCommand(new AddOrRemoveCommand<ConnectionGroupDrawingDocumentItem, ModuleEntry>(group, entry,
                AddOrRemoveOperation.Remove, (g, c) => g.PlugModuleEntry(c),
                (g, c) => g.UnPlugModuleEntry(c), nameof(ConnectionGroupDrawingDocumentItem.ModuleEntries)));
        }

        /// <summary>
        /// Overload that unwraps the document item to its logical `ModuleEntry`.
        /// </summary>
        private void AddPlugModuleEntryCommand(ConnectionGroupDrawingDocumentItem group,
            ModuleEntryDocumentItem moduleEntry)
        {
            AddPlugModuleEntryCommand(group, moduleEntry.LogicalObject);
        }

        private void AddUnplugModuleEntryCommand(ConnectionGroupDrawingDocumentItem group,
            ModuleEntryDocumentItem moduleEntry)
        {
            AddUnplugModuleEntryCommand(group, moduleEntry.LogicalObject);
        }

        #endregion

        /// <summary>
        /// Removes the logical entry, then its graphic. Passing a `logicalEditor` lets callers
        /// share one editor across many removals. When null, a new one is built that writes to the
        /// same `commands` list.
        /// </summary>
        internal void RemoveModuleEntry(ModuleEntryDocumentItem moduleEntry,
            bool removeEntryOwnedParts, LogicalCommandBuilder logicalEditor = null)
        {
            if (logicalEditor == null)
            {
                logicalEditor = new LogicalCommandBuilder(propertyCommandService, commands.Add);
            }

            logicalEditor.RemoveEntry(moduleEntry.LogicalObject, removeEntryOwnedParts);

            RemoveModuleEntryGraphic(moduleEntry);
        }

        /// <summary>
        /// The parent must be a `VirtualModuleDocumentItem`; the cast throws otherwise. The
        /// component's own entries go first, with their owned parts, then the component itself,
        /// then its child graphics, its page item and its host link.
        /// </summary>
        internal void RemoveLinkedComponent(LinkedComponentDocumentItem linkedComponent)
        {
            var logicalEditor = new LogicalCommandBuilder(propertyCommandService, commands.Add);

            // Selects only entries whose logical owner is this linked component.
            foreach (var entry in ((VirtualModuleDocumentItem)linkedComponent.Parent).Children.OfType<ModuleEntryDocumentItem>().Where(i =>
                         i.LogicalObject.Owner == linkedComponent.LogicalObject))
            {
                RemoveModuleEntry(entry, true, logicalEditor);
            }

            logicalEditor.RemoveComponent(linkedComponent.LogicalObject);

            RemoveChildrenRecursive(linkedComponent);

            commands.Add(new AddOrRemoveDocumentItemCommand(page, linkedComponent, AddOrRemoveOperation.Remove));

            if (linkedComponent.Parent is ItemsHostDrawingDocumentItem host)
            {
                commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Remove, host, linkedComponent));
            }
        }

        /// <summary>
        /// Creates at most one editor and reuses it for every entry in the sequence.
        /// </summary>
        internal void RemoveModuleEntries(IEnumerable<ModuleEntryDocumentItem> moduleEntries,
            bool removeEntryOwnedParts, LogicalCommandBuilder logicalEditor = null)
        {
            if (logicalEditor == null)
            {
                logicalEditor = new LogicalCommandBuilder(propertyCommandService, commands.Add);
            }

            moduleEntries.Foreach(entry => RemoveModuleEntry(entry, removeEntryOwnedParts, logicalEditor));
        }

        /// <summary>
        /// The `out` parameter yields the new logical entry that the create command will add. The
        /// graphic is bound to that entry before any command is queued.
        /// </summary>
        public void AddModuleEntry<T>(ModuleBaseDocumentItem<T> module) where T : ModuleBase
        {
            var logicalCommand = EntryContainerEditor.GetCreateEntryInBlockObjectCommand(module.LogicalObject, out var entry);
            var moduleEntry = (ModuleEntryDocumentItem)defaultsService.CreateUserPrimitive(DrawingDocumentItemType.ModuleEntry, module.Document);
            moduleEntry.LogicalObject = entry;
            // Queue order: page item, child with auto-position, logical entry, linked property,
            // style, then a redraw of the module.
            commands.Add(new AddOrRemoveDocumentItemCommand(page, moduleEntry, AddOrRemoveOperation.Add));
            commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Add, module, moduleEntry, Placement.AutoPosition));
            commands.Add(logicalCommand);

            commands.Add(propertyCreator.GetCreateLinkedPropertyCommand(page, moduleEntry));

            // The flag is true only when `T` is exactly `VirtualModule`; the `typeof` equality is
            // false for other types.
            ApplyEntryStyle(moduleEntry, typeof(T) == typeof(VirtualModule));
            commands.Add(new InvalidateVisualCommand(this, module, DrawingDocumentItemType.ModuleEntry));
        }

        /// <summary>
        /// A plugged entry is first detached from its connection point: the point's `PinItem` is
        /// cleared, the entry is unplugged from the group, and the group's connection points are
        /// redrawn. Then the graphic and its children are removed.
        /// </summary>
        public void RemoveModuleEntryGraphic(ModuleEntryDocumentItem moduleEntry)
        {
            var connectedPoint = moduleEntry.GetConnectionPointConnected();

            if (connectedPoint != null)
            {
                AddPropertyChangeCommand(connectedPoint, p => p.PinItem, null as DrawingDocumentItem);
                AddUnplugModuleEntryCommand(connectedPoint.ConnectionGroup, moduleEntry);
                commands.Add(new InvalidateVisualCommand(this, connectedPoint.ConnectionGroup, DrawingDocumentItemType.ConnectionPoint));
            }

            RemoveChildrenRecursive(moduleEntry);

            commands.Add(new AddOrRemoveDocumentItemCommand(page, moduleEntry, AddOrRemoveOperation.Remove));

            if (moduleEntry.Parent is ItemsHostDrawingDocumentItem host)
            {
                commands.Add(new AddOrRemoveChildrenCommand(ModifyAction.Remove, host, moduleEntry));
            }
        }

        /// <summary>
        /// Sets the entry's gender and writes the opposite one to any connection point plugged into
        /// it.
        /// </summary>
        public void ChangeEntryType(ModuleEntryDocumentItem moduleEntry, EntryType entryType)
        {
            AddPropertyChangeCommand(moduleEntry.LogicalObject, p => p.EntryType, entryType);
            AddInvalidateVisualCommand(moduleEntry);

            var connectedPoint = moduleEntry.GetConnectionPointConnected();

            if (connectedPoint != null)
            {
                AddPropertyChangeCommand(connectedPoint, p => p.EntryType,
                    entryType == EntryType.Male ? EntryType.Female : EntryType.Male);
                AddInvalidateVisualCommand(connectedPoint);
            }
        }

        public void AddEntryInvalidateVisualIfNotNull(ModuleEntryDocumentItem entry)
        {
            if (entry != null)
            {
                AddInvalidateVisualCommand(entry);
            }
        }

        /// <summary>
        /// Redraws the pinned item only when it is a module entry. Other pin items are skipped.
        /// </summary>
        public void AddEntryInvalidateVisualIfPinned(ConnectionPointDocumentItem point)
        {
            if (point.PinItem is ModuleEntryDocumentItem)
            {
                AddInvalidateVisualCommand(point.PinItem);
            }
        }
    }
}
