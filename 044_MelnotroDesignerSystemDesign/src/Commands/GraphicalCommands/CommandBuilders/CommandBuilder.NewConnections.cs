/*
 * Builds the command lists that create new connections and new branches on a drawing page,
 * covering both the visual items and the logical connection data behind them. CreateNewConnection
 * makes a fresh connection group, while CreateNewBranch adds to the one existing group that the
 * template's endpoints are pinned into. Both turn the template's two endpoints into connection
 * points through CreateConnectionPoint, which may split an existing point or line. They then build
 * the branch and its visual path, set up the logical side, and finally queue redraws. Logical
 * edits gathered in a LogicalCommandBuilder are appended to the shared commands list, so every
 * change lands in one list in the order it was built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using Rt_SystemDesign;
using RT_SystemDesign.ECO;
using PointSD = System.Windows.Point;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders
{
    public partial class CommandBuilder
    {
        /// <summary>
        /// Re-pins a connection point. Any module entry it was pinned to is unplugged before the
        /// PinItem change, and a new module entry is plugged only after it, so the plug commands
        /// bracket the property change.
        /// </summary>
        private void AddChangePinItemCommand(ConnectionPointDocumentItem connectionPoint, DrawingDocumentItem newPinItem)
        {
            var modEntry = connectionPoint.PinItem as ModuleEntryDocumentItem;
            if (modEntry != null)
            {
                AddUnplugModuleEntryCommand(connectionPoint.ConnectionGroup, modEntry);
            }
            AddPropertyChangeCommand(connectionPoint, p => p.PinItem, newPinItem);
            var modEntryNew = newPinItem as ModuleEntryDocumentItem;
            if (modEntryNew != null)
            {
                AddPlugModuleEntryCommand(connectionPoint.ConnectionGroup, modEntryNew);
            }
        }

        public ConnectionGroupDrawingDocumentItem CreateConnectionGroup(IEnumerable<ModuleEntry> entries,
                                                                        TSdConnectionType connectionType)
        {
            // The entries are copied with ToArray, so the group keeps the sequence as it was at
            // this moment. The id is taken from the document's generator.
            var group = new ConnectionGroupDrawingDocumentItem(document.GenItemId(), entries.ToArray(),
                                                               connectionType);
            // Adding the group to the page is only queued as a command; the returned group object
            // is usable by callers right away.
            AddCommand(new AddOrRemoveDocumentItemCommand(page, group, AddOrRemoveOperation.Add));
            return group;
        }

        /// <summary>
        /// Returns the point that the branch should use. When pinItem is an existing connection
        /// point, that existing point is returned and the new point is not added to the group.
        /// Otherwise the new point is made a child of the group and returned.
        /// </summary>
        public ConnectionPointDocumentItem CreateConnectionPoint(PointSD position, Vector direction, DrawingDocumentItem pinItem,
                                                                 ConnectionGroupDrawingDocumentItem group, ConnectionDrawingItemTypes connectionItemType, TSdConnectionType connectionType)
        {
            var connectionPoint = CreateVisualConnectionPoint(position, direction, pinItem, connectionItemType, true, connectionType);
            // User defaults are applied before any split, so the split logic sees a fully styled
            // point.
            defaultsService.SetUserDefaultsToPrimitive(connectionPoint);
            if (pinItem is ConnectionPointDocumentItem)
            {
                //Создаем точку разделения
                var splitTarget = (ConnectionPointDocumentItem)pinItem;
                // CreateSplitPoint receives the new point while its PinItem still refers to the
                // target; only afterwards is the pin cleared, leaving the point unpinned.
                CreateSplitPoint(connectionPoint);
                connectionPoint.PinItem = null;
                return splitTarget;
            }
            else if (pinItem is ConnectionDocumentItem)
            {
                //Создаем точку разделения
                CreateSplitLine(connectionPoint);
                // The pin to the line is cleared after the split line is created. Unlike the point
                // case, execution falls through, so this point is still added to the group.
                connectionPoint.PinItem = null;
            }
            AddChild(connectionPoint, group);
            return connectionPoint;
        }


        /// <summary>
        /// Adds a branch to an existing group. The path supplies the corner points used to rebuild
        /// the new branch's visual route.
        /// </summary>
        public void CreateNewBranch(ConnectionDocumentItem connectionTemplate, CornerPointItem[] path)
        {
            var connectionPoints = connectionTemplate.ConnectionPoints;
            var fPoint = connectionTemplate.FirstPoint;
            var sPoint = connectionTemplate.SecondPoint;
            // Single throws if the template's endpoints are pinned to connections of no group or
            // of more than one distinct group, so a branch can only join exactly one group.
            var group =
                connectionPoints.Select(p => p.PinItem).OfType<ConnectionDocumentItemBase>()
                                .Select(c => c.ConnectionGroup)
                                .Distinct()
                                .Single();
            var entries = connectionPoints.Select(p => p.PinItem).OfType<ModuleEntryDocumentItem>().
                Select(c => c.LogicalObject).ToArray(); ;
            // Stays null when both endpoints are pinned to connection items, in which case no
            // property object is created for a designator.
            ConnectionPointDocumentItem designatorPoint = null;

            var newFpoint = CreateConnectionPoint(fPoint.Position, fPoint.Direction, fPoint.PinItem, group,
                                                 ConnectionDrawingItemTypes.Branch, group.ConnectionType);
            if (fPoint.PinItem == null || fPoint.PinItem is ModuleEntryDocumentItem)
            {
                designatorPoint = newFpoint;
            }
            var newSPoint = CreateConnectionPoint(sPoint.Position, sPoint.Direction, sPoint.PinItem, group,
                                                 ConnectionDrawingItemTypes.Branch, group.ConnectionType);
            // If both endpoints are free or on module entries, the second point wins, because it
            // overwrites the first.
            if (sPoint.PinItem == null || sPoint.PinItem is ModuleEntryDocumentItem)
            {
                designatorPoint = newSPoint;
            }
            var newBranch = AddConnectionBranch(newFpoint, newSPoint, group);
            // Parent is set explicitly after the branch is added. This also covers the split case
            // where CreateConnectionPoint returned an existing point rather than adding a child.
            newFpoint.Parent = group;
            newSPoint.Parent = group;
            RebuildConnectionVisualPath(newBranch, newFpoint, newSPoint, path, group.LineStyle);

            // Each module entry found on the template's pins is plugged into the group before the
            // logical branch is built.
            foreach (var item in entries)
            {
                AddPlugModuleEntryCommand(group, item);
            }

            // Maps each new point to the template endpoint's original pin, not to the new point's
            // PinItem, which CreateConnectionPoint may have set to null during a split.
            var pinItemMap = new Dictionary<ConnectionPointDocumentItem, DrawingDocumentItem>
                             {
                                 {newFpoint, fPoint.PinItem},
                                 {newSPoint, sPoint.PinItem}
                             };
            CreateLogicalBranch(pinItemMap, entries, group.LogicalConnection);

            if (designatorPoint != null)
            {
                propertyCreator.Create(page, designatorPoint);
            }

            // Redraws are queued last, after all structural and logical commands, so they follow
            // every change in the list.
            AddEntryInvalidateVisualIfPinned(newFpoint);
            AddEntryInvalidateVisualIfPinned(newSPoint);
            AddInvalidateVisualCommand(newFpoint);
            AddInvalidateVisualCommand(newSPoint);
            AddInvalidateVisualCommand(group);
        }

        private void CreateLogicalBranch(Dictionary<ConnectionPointDocumentItem, DrawingDocumentItem> pointToPinItemMap,
                                         ModuleEntry[] moduleEntries, LogicalConnection connection)
        {
            // A separate logical builder collects its own commands; they are merged into this
            // builder's list at the end of the method.
            var editor = new LogicalCommandBuilder(propertyCommandService, null);
            foreach (var moduleEntry in moduleEntries)
            {
                editor.SetModuleEntryConnection(moduleEntry, connection);
            }
            // Logical connection entries for the endpoints are created only for harness or cable
            // connections; other types only get the module entry assignment above.
            if (ConnectionHelper.IsHarnessOrCable(connection))
            {
                CreateConnectionEntryByConnectionPoint(pointToPinItemMap, connection, editor);
            }

            // The logical commands are appended after every visual command already queued by the
            // caller.
            commands.AddRange(editor.Commands);
        }


        private void CreateConnectionEntryByConnectionPoint(
            Dictionary<ConnectionPointDocumentItem, DrawingDocumentItem> pointToPinItemMap,
            LogicalConnection connection, LogicalCommandBuilder editor)
        {
            // With a null map, no entries are created and CreateConnectionEntriesGroups is never
            // called.
            if (pointToPinItemMap == null)
                return;
            // The cast throws InvalidCastException if the connection is not a CompoundConnection.
            var compoundConnection = ((CompoundConnection)connection);
            var connectionParentEntriesList = new List<Tuple<ConnectionEntry, BaseEntry>>();
            foreach (var entryPointPair in pointToPinItemMap.Where(p =>
                                                                   p.Value == null ||
                                                                   p.Value is ModuleEntryDocumentItem))
            {
                var itemEntry = entryPointPair.Value as ModuleEntryDocumentItem;
                if (itemEntry != null)
                {
                    
                    var createdEntry = editor.CreateConnectionEntry(compoundConnection, document.LogicalDocument);
                    // The created entry takes the opposite gender of the module entry: Male gives
                    // Female, and any other type gives Male.
                    createdEntry.EntryType = itemEntry.EntryType == EntryType.Male ? EntryType.Female : EntryType.Male;

                    editor.MateEntries(itemEntry.LogicalObject, createdEntry, compoundConnection, document.LogicalDocument);

                    connectionParentEntriesList.Add(new Tuple<ConnectionEntry, BaseEntry>(createdEntry, itemEntry?.LogicalObject));
                    // The endpoint's logical object is replaced unconditionally here, while the
                    // other branches keep an existing object.
                    entryPointPair.Key.LogicalObject = createdEntry;
                }
                else
                {
                    var childConnectionPoint = entryPointPair.Value as ConnectionPointDocumentItem;
                    if (childConnectionPoint != null)
                    {
                        // Existing logical entries are reused through ??, and new ones are created
                        // only where a side has none. The parent side is made Female and the child
                        // side Male before mating.
                        var parentEntry = entryPointPair.Key.LogicalObject ??
                                          editor.CreateConnectionEntry(compoundConnection, document.LogicalDocument);
                        var childEntry = childConnectionPoint.LogicalObject ??
                                         editor.CreateConnectionEntry(compoundConnection, document.LogicalDocument);
                        parentEntry.EntryType = EntryType.Female;
                        childEntry.EntryType = EntryType.Male;
                        editor.MateEntries(parentEntry, childEntry, compoundConnection, document.LogicalDocument);
                        if (entryPointPair.Key.LogicalObject == null)
                        {
                            entryPointPair.Key.LogicalObject = parentEntry;
                        }
                        if (childConnectionPoint.LogicalObject == null)
                        {
                            childConnectionPoint.LogicalObject = childEntry;
                        }
                        connectionParentEntriesList.Add(new Tuple<ConnectionEntry, BaseEntry>(parentEntry, childEntry));
                    }
                    else if (entryPointPair.Value == null)
                    {
                        // A free endpoint gets an entry with no mate, recorded with a null parent
                        // in the grouping list.
                        var createdEntry = entryPointPair.Key.LogicalObject ?? editor.CreateConnectionEntry(compoundConnection,
                                                                                        document.LogicalDocument);
                        if (entryPointPair.Key.LogicalObject == null)
                        {
                            entryPointPair.Key.LogicalObject = createdEntry;
                        }
                        connectionParentEntriesList.Add(new Tuple<ConnectionEntry, BaseEntry>(createdEntry, null));
                    }
                }
            }

            // All collected pairs are grouped in one call, after every endpoint has been
            // processed.
            editor.CreateConnectionEntriesGroups(compoundConnection, connectionParentEntriesList, document.LogicalDocument);
        }


        /// <summary>
        /// Creates a new group for the template's two endpoints. The group starts with no module
        /// entries; its entries are set later from the template's pins.
        /// </summary>
        public void CreateNewConnection(ConnectionDocumentItem connectionTemplate, CornerPointItem[] path, TSdConnectionType connectionType)
        {
            var connectionPoints = connectionTemplate.ConnectionPoints;
            var fPoint = connectionTemplate.FirstPoint;
            var sPoint = connectionTemplate.SecondPoint;
            var group = CreateConnectionGroup(Enumerable.Empty<ModuleEntry>(), connectionType);
            // The document is assigned directly, before defaults are applied, instead of through a
            // command.
            group.Document = document;
            defaultsService.SetUserDefaultsToPrimitive(group);
            var entries = connectionPoints.Select(p => p.PinItem).OfType<ModuleEntryDocumentItem>().
                Select(c => c.LogicalObject).ToArray();
            var newFpoint = CreateConnectionPoint(fPoint.Position, fPoint.Direction, fPoint.PinItem, group,
                                                 ConnectionDrawingItemTypes.Branch, connectionType);
            var newSPoint = CreateConnectionPoint(sPoint.Position, sPoint.Direction, sPoint.PinItem, group,
                                                 ConnectionDrawingItemTypes.Branch, connectionType);

            // The first point becomes the designator. The change is both recorded as a command and
            // applied at once, so later steps already see it.
            AddPropertyChangeCommand(group, g => g.DesignatorPoint, newFpoint);
            group.DesignatorPoint = newFpoint;
            newFpoint.Parent = group;
            newSPoint.Parent = group;
            var newBranch = AddConnectionBranch(newFpoint, newSPoint, group);
          
            RebuildConnectionVisualPath(newBranch, newFpoint, newSPoint, path, group.LineStyle);
            var pinItemMap = new Dictionary<ConnectionPointDocumentItem, DrawingDocumentItem>
                             {
                                 {newFpoint, fPoint.PinItem},
                                 {newSPoint, sPoint.PinItem}
                             };
            // The logical connection is built from the same point-to-pin map as a branch, using
            // the original pins rather than ones cleared by splitting.
            var connection = CreateLogicalConnection(pinItemMap, entries, connectionType);
            AddPropertyChangeCommand(group, g => g.LogicalConnection, connection);
            // The module entries are attached only after the logical connection property change
            // has been queued.
            ChangeConnectionGroupEntries(group, entries);
            // Property objects are created for the group and for both points, unlike a branch,
            // which creates one only for a designator point.
            propertyCreator.Create(page, group);
            propertyCreator.Create(page, newFpoint);
            propertyCreator.Create(page, newSPoint);

            AddEntryInvalidateVisualIfPinned(newFpoint);
            AddEntryInvalidateVisualIfPinned(newSPoint);
            // These redraws pass LinkedProperty, unlike the redraws queued for a branch.
            AddInvalidateVisualCommand(newFpoint, DrawingDocumentItemType.LinkedProperty);
            AddInvalidateVisualCommand(newSPoint, DrawingDocumentItemType.LinkedProperty);
            AddInvalidateVisualCommand(group, DrawingDocumentItemType.LinkedProperty);
        }
    }
}
