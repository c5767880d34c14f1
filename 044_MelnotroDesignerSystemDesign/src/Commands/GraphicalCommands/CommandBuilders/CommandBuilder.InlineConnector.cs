/*
 * Splits one drawn connection group in two at a chosen branch and puts an inline connector between
 * the halves, building the whole edit as undoable commands. CreateInlineConnection walks the group
 * graph to find the items on each side of the branch. It moves the second side into a new group
 * with its own compound logical connection and carries the matching logical entries and
 * entry-to-entry links across. It then removes the branch's segments and splits the branch into
 * male and female connector points. The helpers add their commands to the shared list in the order
 * they are called, and the delayed command at the end reads groups and pins only when it runs.
 */
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Infrastructure.Commands.Implementation;
using Rt_SystemDesign;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using WinPoint = System.Windows.Point;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders
{
    /// <summary>
    /// Separated to partial class because this is too big and unconnected methods.
    /// </summary>
    public partial class CommandBuilder
    {
        /// <summary>
        /// Precondition: cutting the branch must leave points on both sides, because the second
        /// walk takes the first point the first walk did not reach, and First throws
        /// InvalidOperationException if there is none. Both logical connections must be
        /// CompoundConnection, or the casts below throw.
        /// </summary>
        public void CreateInlineConnection(
            ConnectionDocumentItem connection,
            WinPoint splitLocation)
        {
            ConnectionDocumentItem branch = connection.BranchItem;
            Dictionary<int, ConnectionDocumentItemBase> group1Items = [];
            Dictionary<int, ConnectionDocumentItemBase> group2Items = [];

            GetItemsForEachSideOfConnectionGroup(branch, group1Items, group2Items);
            // Nothing has been moved yet, so the group of any first-side item is the group being
            // split. The dictionary is not empty, since the walk records branch.FirstPoint first.
            var group1 = group1Items.Values.First().ConnectionGroup;

            // The forward action is empty and the reverse action invalidates. This follows the
            // delegate order used for EntryHelper.MoveEntry further down, so group1's linked
            // properties are refreshed when the edit is undone.
            AddCommand(new SimpleCommand<ConnectionGroupDrawingDocumentItem>(group1,
                _ => { },
                g => g.InvalidateChildren(DrawingDocumentItemType.LinkedProperty)));

            var groupBranchOld = group1;

            // The new group starts empty with the old group's connection type. It gets the
            // document and the user defaults before any items are moved into it.
            var groupBranch = CreateConnectionGroup([], groupBranchOld.ConnectionType);
            groupBranch.Document = document;

            defaultsService.SetUserDefaultsToPrimitive(groupBranch);

            // Picks the logical module entries behind the pins of one side's connection points;
            // pin items that are not module entries are dropped by OfType.
            Func<Dictionary<int, ConnectionDocumentItemBase>, ModuleEntry[]> getModules =
                items => items.Values.OfType<ConnectionPointDocumentItem>()
                    .Select(p => p.PinItem)
                    .OfType<ModuleEntryDocumentItem>()
                    .Select(c => c.LogicalObject)
                    .ToArray();

            ModuleEntry[] modules1 = getModules(group1Items);
            ModuleEntry[] modules2 = getModules(group2Items);

            // entries2 holds the side-two points' own logical entries, skipping points without
            // one. allEntries adds the side-two modules, so links touching either kind are sorted
            // below.
            var entries2 = group2Items.Values.OfType<ConnectionPointDocumentItem>()
                .Select(p => p.LogicalObject)
                .Where(p => p != null)
                .ToArray();

            var allEntries = modules2.Cast<BaseEntry>().Concat(entries2).ToArray();

            foreach (var item in group2Items.Values)
            {
                MoveChild(item, item.ConnectionGroup, groupBranch);
            }

            // The new logical connection covers only the side-two modules. It is assigned through
            // a property-change command, so the assignment can be undone.
            var newLogicalCon = CreateLogicalConnection(null, modules2, groupBranch.ConnectionType);
            AddPropertyChangeCommand(groupBranch,
                (ConnectionGroupDrawingDocumentItem g) => g.LogicalConnection, newLogicalCon);

            var oldLogicalConnection = (CompoundConnection)group1.LogicalConnection;
            var newLogicalConnection = (CompoundConnection)newLogicalCon;
            // Entries move before the entry links are sorted. Afterwards each group's entry list
            // is reset to the modules of its own side.
            MoveLogicalEntriesToOtherConnection(oldLogicalConnection, newLogicalConnection, entries2);

            MoveEntriesToOtherConnection(oldLogicalConnection, newLogicalConnection, allEntries);
            ChangeConnectionGroupEntries(group1, modules1);
            ChangeConnectionGroupEntries(groupBranch, modules2);
            propertyCreator.Create(page, groupBranch);

            // The branch's drawn segments are removed before SplitBranchForInlineConnector creates
            // the connector points at splitLocation.
            foreach (ConnectionDocumentItem segment in branch.GetSegments())
            {
                RemoveVisualConnection(segment);
            }

            SplitBranchForInlineConnector(connection, splitLocation, group1, groupBranch, oldLogicalConnection,
                newLogicalConnection, out ConnectionPointDocumentItem maleConnectionPoint, out ConnectionPointDocumentItem femaleConnectionPoint);

            // Designators are generated once both connector entries and the new connection exist.
            AddCommand(GenEntryDesignatorCommand.Create(maleConnectionPoint.LogicalObject));
            AddCommand(GenEntryDesignatorCommand.Create(femaleConnectionPoint.LogicalObject));
            AddCommand(new GenConnectionDesignatorCommand(newLogicalConnection));

            // These four commands have no reverse action and refresh linked-property children of
            // both connector points and both groups after every structural change.
            AddCommand(new SimpleCommand<ConnectionPointDocumentItem>(maleConnectionPoint,
                p => p.InvalidateChildren(DrawingDocumentItemType.LinkedProperty), null));

            AddCommand(new SimpleCommand<ConnectionPointDocumentItem>(femaleConnectionPoint,
                p => p.InvalidateChildren(DrawingDocumentItemType.LinkedProperty), null));

            AddCommand(new SimpleCommand<ConnectionGroupDrawingDocumentItem>(group1,
                g => g.InvalidateChildren(DrawingDocumentItemType.LinkedProperty), null));

            AddCommand(new SimpleCommand<ConnectionGroupDrawingDocumentItem>(groupBranch,
                g => g.InvalidateChildren(DrawingDocumentItemType.LinkedProperty), null));

            // Pin mating and the links between the connectors and their sides are deferred to a
            // command that builds its content when it runs.
            CreateDelayedAddPartsToEntriesCommand(maleConnectionPoint, femaleConnectionPoint);
        }

        /// <summary>
        /// Separates two connection groups by given branch.
        /// </summary>
        private void GetItemsForEachSideOfConnectionGroup(
            ConnectionDocumentItem branch,
            Dictionary<int, ConnectionDocumentItemBase> group1Items,
            Dictionary<int, ConnectionDocumentItemBase> group2Items)
        {
            // The points are copied before the walk; the second walk starts from the first of them
            // that the first walk missed.
            var points = branch.ConnectionGroup.ConnectionPoints.ToList();

            // Breadth-first walk that treats the branch as cut. The branch is never recorded or
            // expanded, so the walk cannot cross through it. Points enqueue their connected
            // branches and branches enqueue both ends. Ids already recorded are skipped, so loops
            // end.
            Queue<ConnectionDocumentItemBase> queue = [];
            queue.Enqueue(branch.FirstPoint);

            var itemsToCheck = group1Items;
            while (queue.Count > 0)
            {
                var con = queue.Dequeue();
                if (itemsToCheck.ContainsKey(con.Id))
                {
                    continue;
                }

                if (con == branch)
                {
                    continue;
                }

                itemsToCheck[con.Id] = con;

                switch (con)
                {
                    case ConnectionPointDocumentItem item:
                        item.ConnectedBranches.Foreach(queue.Enqueue);
                        // Inside the switch, continue just moves on to the next queued item, the
                        // same as break.
                        continue;

                    case ConnectionDocumentItem brch:
                        queue.Enqueue(brch.FirstPoint);
                        queue.Enqueue(brch.SecondPoint);
                        break;
                }
            }

            // Second connection group.
            itemsToCheck = group2Items;
            // Example: P1–B1–P2–B2–P3–B3–P4 with B2 as branch and P2 as its first point. The first
            // walk gives P2, B1, P1; the second starts at P3 and gives P3, B3, P4.
            queue.Enqueue(points.First(c => !group1Items.ContainsKey(c.Id)));

            // Same walk as above, now filling group2Items.
            while (queue.Count > 0)
            {
                var con = queue.Dequeue();
                if (itemsToCheck.ContainsKey(con.Id))
                {
                    continue;
                }

                if (con == branch)
                {
                    continue;
                }

                itemsToCheck[con.Id] = con;

                switch (con)
                {
                    case ConnectionPointDocumentItem item:
                        item.ConnectedBranches.Foreach(queue.Enqueue);
                        continue;

                    case ConnectionDocumentItem brch:
                        queue.Enqueue(brch.FirstPoint);
                        queue.Enqueue(brch.SecondPoint);
                        break;
                }
            }
        }

        private void MoveLogicalEntriesToOtherConnection(
            CompoundConnection oldConnection, CompoundConnection newConnection,
            ConnectionEntry[] entriesToMove)
        {
            LogicalCommandBuilder logicalBuilder = new(propertyCommandService, null);
            // Entry groups are cleared for every entry of the old connection, not only for the
            // moved ones.
            foreach (var connectionEntry in oldConnection.Entries)
            {
                logicalBuilder.RemoveConnectionEntriesGroups(oldConnection, connectionEntry, document.LogicalDocument);
            }

            foreach (var entry in entriesToMove)
            {
                logicalBuilder.RemoveConnectionEntriesGroups(oldConnection, entry, document.LogicalDocument);

                logicalBuilder.MoveEntry(entry, oldConnection, newConnection);
                // Each moved entry also gets a command that moves it from old to new and moves it
                // back on undo.
                AddCommand(new SimpleCommand<ConnectionEntry>(entry,
                    e => EntryHelper.MoveEntry(e, oldConnection, newConnection),
                    e => EntryHelper.MoveEntry(e, newConnection, oldConnection)));
            }

            // The builder's commands are appended after the per-entry commands added in the loop.
            commands.AddRange(logicalBuilder.Commands);
        }

        private void MoveEntriesToOtherConnection(
            CompoundConnection oldConnection, CompoundConnection newConnection,
            BaseEntry[] entriesToMove)
        {
            EntriesConnectionEditor entriesEditor = new(propertyCommandService, null);

            // Only links with at least one moved end are looked at; links between two staying
            // entries remain on the old connection.
            var toCheck = oldConnection.EntriesConnections.Where(e => entriesToMove.Contains(e.Entry1) || entriesToMove.Contains(e.Entry2));
            foreach (EntriesConnection entry in toCheck)
            {
                var isEntry1 = entriesToMove.Contains(entry.Entry1);
                var isEntry2 = entriesToMove.Contains(entry.Entry2);
                // Example: A and B move and C stays. A–B moves to the new connection, while A–C
                // crosses the split and is unmated.
                if (isEntry1 != isEntry2)
                {
                    // connection between groups
                    entriesEditor.UnmateEntries(entry);
                    continue;
                }

                if (isEntry1)
                {
                    // Move connection
                    entriesEditor.MoveEntries(entry, oldConnection, newConnection);
                    continue;
                }
            }

            commands.AddRange(entriesEditor.Commands);
        }

        private void CreateDelayedAddPartsToEntriesCommand(
            ConnectionPointDocumentItem maleConnectionPoint,
            ConnectionPointDocumentItem femaleConnectionPoint)
        {
            // The DynamicCommand starts empty and is filled by the SimpleCommand below when that
            // runs. It is added after that command, so it holds its children when its own turn
            // comes.
            DynamicCommand addPartToEntriesCommand = new();
            AddCommand(new SimpleCommand<ConnectionEntry>(maleConnectionPoint.LogicalObject,
                _ =>
                {
                    // The groups are read at run time, because the earlier moves and the split
                    // change which group each connector point is in.
                    ConnectionGroupDrawingDocumentItem group1 = maleConnectionPoint.ConnectionGroup;
                    ConnectionGroupDrawingDocumentItem group2 = femaleConnectionPoint.ConnectionGroup;

                    Pin[] femalePins = [.. femaleConnectionPoint.LogicalObject.Pins];
                    Pin[] malePins = [.. maleConnectionPoint.LogicalObject.Pins];

                    // If either connector has no pins, nothing is added and the DynamicCommand
                    // stays empty.
                    if (!malePins.Any() || !femalePins.Any())
                    {
                        // Pins were edited by something else. Do nothing.
                        return;
                    }

                    // Once filled, the DynamicCommand is not filled again, so a later run adds no
                    // duplicate children.
                    if (addPartToEntriesCommand.CommandsCount > 0)
                    {
                        return;
                    }

                    // Female and male pins are mated pairwise by pin order.
                    var command = PhysicalConnectionEditor.GetMatePinsCommand(
                        propertyCommandService,
                        femalePins, malePins,
                        PinMappingType.MapByPinOrder);
                    addPartToEntriesCommand.AddCommand(command);

                    // The first other point in each connector's group becomes that side's partner.
                    // A side with no other point gets no link.
                    var maleChild = group1.ConnectionPoints.FirstOrDefault(p => p != maleConnectionPoint);
                    var femaleChild = group2.ConnectionPoints.FirstOrDefault(p => p != femaleConnectionPoint);

                    if (maleChild != null)
                    {
                        // On the male side the connector is passed before its partner; on the
                        // female side the partner comes first and the connector second.
                        command = CompoundConnectionEditor.GetAddEntriesConnectionCommand(
                            propertyCommandService,
                            (CompoundConnection)group1.LogicalConnection,
                            maleConnectionPoint.LogicalObject, maleChild.LogicalObject);
                        addPartToEntriesCommand.AddCommand(command);
                    }

                    if (femaleChild != null)
                    {
                        command = CompoundConnectionEditor.GetAddEntriesConnectionCommand(
                            propertyCommandService,
                            (CompoundConnection)group2.LogicalConnection,
                            femaleChild.LogicalObject, femaleConnectionPoint.LogicalObject);
                        addPartToEntriesCommand.AddCommand(command);
                    }
                },
                _ => { }));
            AddCommand(addPartToEntriesCommand);
        }

        /// <summary>
        /// Builds the same delayed content as CreateDelayedAddPartsToEntriesCommand into its own
        /// DynamicCommand: pins mated by order and a link from each connector to another point in
        /// its group.
        /// </summary>
        private void CreateDelayedMatePinsCommand(
            ConnectionPointDocumentItem maleConnectionPoint,
            ConnectionPointDocumentItem femaleConnectionPoint)
        {
            DynamicCommand matePinsCommand = new();
            AddCommand(new SimpleCommand<ConnectionEntry>(maleConnectionPoint.LogicalObject,
                _ =>
                {
                    ConnectionGroupDrawingDocumentItem group1 = maleConnectionPoint.ConnectionGroup;
                    ConnectionGroupDrawingDocumentItem group2 = femaleConnectionPoint.ConnectionGroup;

                    // Pins are copied when the command runs; if either side has none, the
                    // DynamicCommand stays empty.
                    Pin[] femalePins = [.. femaleConnectionPoint.LogicalObject.Pins];
                    Pin[] malePins = [.. maleConnectionPoint.LogicalObject.Pins];

                    if (!malePins.Any() || !femalePins.Any())
                    {
                        // Pins were edited by something else. Do nothing.
                        return;
                    }

                    // A filled DynamicCommand is not filled again, so repeated runs add no
                    // duplicates.
                    if (matePinsCommand.CommandsCount > 0)
                    {
                        return;
                    }

                    var command = PhysicalConnectionEditor.GetMatePinsCommand(propertyCommandService, femalePins, malePins, PinMappingType.MapByPinOrder);
                    matePinsCommand.AddCommand(command);


                    var maleChild = group1.ConnectionPoints.FirstOrDefault(p => p != maleConnectionPoint);
                    var femaleChild = group2.ConnectionPoints.FirstOrDefault(p => p != femaleConnectionPoint);

                    if (maleChild != null)
                    {
                        command = CompoundConnectionEditor.GetAddEntriesConnectionCommand(
                            propertyCommandService,
                            (CompoundConnection)group1.LogicalConnection,
                            maleConnectionPoint.LogicalObject, maleChild.LogicalObject);
                        matePinsCommand.AddCommand(command);
                    }

                    if (femaleChild != null)
                    {
                        command = CompoundConnectionEditor.GetAddEntriesConnectionCommand(
                            propertyCommandService,
                            (CompoundConnection)group2.LogicalConnection,
                            femaleChild.LogicalObject, femaleConnectionPoint.LogicalObject);
                        matePinsCommand.AddCommand(command);
                    }
                },
                _ => { }));

            AddCommand(matePinsCommand);
        }
    }
}
