/*
 * Splits, builds and deletes connection wiring in a design document. Changes are queued as
 * undoable commands through AddPropertyChangeCommand, the shared commands list and logical-editor
 * command lists; properties are set directly only on connection points built in the same call. An
 * inline split walks a branch's segments and divides their corner points at the split location. It
 * then adds a mated male/female point pair and one new branch on each side, gives them logical
 * entries and removes the old branch. Other splits move the far part of a branch under a new
 * branch, and each delete removes the logical side before the graphics.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Dom;
using Melnotro.Designer.SystemDesign.Dom.Config;
using Melnotro.Designer.SystemDesign.Dom.Config.Json;
using Melnotro.Designer.SystemDesign.Dom.Config.Json.Logical;
using Melnotro.Designer.SystemDesign.Dom.Logical.Connections;
using Melnotro.Designer.SystemDesign.Dom.Logical.Entries;
using Melnotro.Designer.SystemDesign.Dom.Logical.Pins;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.ShapeDescriptor;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Rosetta.Messaging.Types;
using RT_SystemDesign.ECO;
using Melnotro.Designer.SystemDesign.Interfaces.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.ShapeDescriptor.Units;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;

public partial class CommandBuilder
{
    /// <summary>
    /// Replaces the branch holding the segment `connection` with two branches in group1 and group2,
    /// joined by a new mated pair of connection points at splitLocation. The pair's male and female
    /// roles depend on which way the walk crossed the split segment, and they are returned through
    /// the out parameters.
    /// </summary>
    private void SplitBranchForInlineConnector(
        ConnectionDocumentItem connection,
        Point splitLocation,
        ConnectionGroupDrawingDocumentItem group1, ConnectionGroupDrawingDocumentItem group2,
        CompoundConnection connection1, CompoundConnection connection2,
        out ConnectionPointDocumentItem maleConnectionPoint, out ConnectionPointDocumentItem femaleConnectionPoint)
    {
        var oldBranch = connection.BranchItem;

        // Corner points before the split go into cornerPoints1 and the rest into cornerPoints2;
        // cornerPointsList points at whichever list is being filled.
        var cornerPoints1 = new List<CornerPointItem>();
        var cornerPoints2 = new List<CornerPointItem>();
        var cornerPointsList = cornerPoints1;

        // Segments are listed starting from the branch's first point, so the corner lists are
        // built in path order.
        var oldBranchPinDrawingItems = oldBranch.GetSegments(oldBranch.FirstPoint).ToList();

        var direction = -connection.LineDirection;
        var reverseConnection = false;

        foreach (var branchPin in oldBranchPinDrawingItems)
        {
            var reverse = false;

            // A segment is reversed when its stored second end touches the previous corner, or,
            // for the first segment, the branch's first point. This keeps firstPoint/secondPoint
            // in walk order.
            var lastCornerPoint = cornerPointsList.LastOrDefault();
            if (lastCornerPoint != null)
            {
                if (lastCornerPoint.Position == branchPin.SecondPosition)
                {
                    reverse = true;
                }
            }
            else if (oldBranch.FirstPoint == branchPin.SecondPoint)
            {
                reverse = true;
            }

            var firstPoint = reverse ? branchPin.SecondPosition : branchPin.FirstPosition;
            var secondPoint = reverse ? branchPin.FirstPosition : branchPin.SecondPosition;

            // Ordinary segments add both ends, so shared corners appear twice; the GroupBy below
            // removes the duplicates.
            if (branchPin != connection)
            {
                cornerPointsList.Add(new CornerPointItem { Position = firstPoint, Direction = Vectors.Empty });
                cornerPointsList.Add(new CornerPointItem { Position = secondPoint, Direction = Vectors.Empty });
                continue;
            }

            // Records whether the split segment was crossed backwards; this flips the point
            // offset, the male/female roles and the entry types below.
            if (reverse)
            {
                reverseConnection = true;
            }
            // The first list ends at the split location and the second list starts there, so each
            // new branch reaches the connector.
            cornerPointsList.Add(new CornerPointItem { Position = firstPoint, Direction = Vectors.Empty });
            cornerPointsList.Add(new CornerPointItem { Position = splitLocation, Direction = Vectors.Empty });
            cornerPointsList = cornerPoints2;
            cornerPointsList.Add(new CornerPointItem { Position = splitLocation, Direction = Vectors.Empty });
            cornerPointsList.Add(new CornerPointItem { Position = secondPoint, Direction = Vectors.Empty });
        }

        var oldFirstPoint = oldBranch.FirstPoint;
        var oldSecondPoint = oldBranch.SecondPoint;
        var newPoint1 = oldFirstPoint;

        // One point stays on the split location and the other sits two grid steps along direction.
        // Example: grid 10, direction (1,0), split (100,50) gives p2 = (120,50); when reversed, p1
        // takes the offset and direction is negated.
        Point p1, p2;
        if (!reverseConnection)
        {
            p1 = splitLocation;
            p2 = splitLocation + direction * document.DocumentOptions.GridSize * 2;
        }
        else
        {
            p1 = splitLocation + direction * document.DocumentOptions.GridSize * 2;
            p2 = splitLocation;
            direction = -direction;
        }
        // The two points face opposite ways, each pointing away from its partner.
        var newP1 = CreateConnectionPoint(p1, -direction, null, group1, ConnectionDrawingItemTypes.Branch, TSdConnectionType.sdctHarness);
        var newP2 = CreateConnectionPoint(p2, direction, null, group2, ConnectionDrawingItemTypes.Branch, TSdConnectionType.sdctHarness);

        // Mating is set on both points so each can find the other.
        newP1.MatedConnectionPoint = newP2;
        newP2.MatedConnectionPoint = newP1;

        if (!reverseConnection)
        {
            maleConnectionPoint = newP1;
            femaleConnectionPoint = newP2;
        }
        else
        {
            maleConnectionPoint = newP2;
            femaleConnectionPoint = newP1;
        }

        var lastDesignatorPoint = oldSecondPoint;

        // The first group keeps the old branch's first point as its designator and the second
        // group takes the old second point. Parent changes on these existing points are recorded
        // as commands, while the new points are assigned directly.
        AddPropertyChangeCommand(group1, g => g.DesignatorPoint, newPoint1);
        AddPropertyChangeCommand(newPoint1, g => g.Parent, group1);
        newP1.Parent = group1;

        newP2.Parent = group2;
        AddPropertyChangeCommand(group2, g => g.DesignatorPoint, lastDesignatorPoint);
        AddPropertyChangeCommand(lastDesignatorPoint, g => g.Parent, group2);

        // Branch 1 runs from the old first point to newP1, and branch 2 runs from newP2 to the old
        // second point.
        var newBranch1 = AddConnectionBranch(newPoint1, newP1, group1);
        var newBranch2 = AddConnectionBranch(newP2, lastDesignatorPoint, group2);

        // GroupBy keeps the first corner at each position in path order, and the Skip/Reverse
        // chain drops the first and last, leaving only interior corners. Example: A,B,B,S becomes
        // A,B,S and then just B.
        var distinctSegment =
            cornerPoints1.GroupBy(p => p.Position).Select(g => g.First()).Skip(1).Reverse().Skip(1).Reverse().ToArray();
        RebuildConnectionVisualPath(newBranch1, newPoint1, newP1, distinctSegment,
            group1.LineStyle);

        distinctSegment =
            cornerPoints2.GroupBy(p => p.Position).Select(g => g.First()).Skip(1).Reverse().Skip(1).Reverse().ToArray();
        RebuildConnectionVisualPath(newBranch2, newP2, lastDesignatorPoint, distinctSegment,
            group2.LineStyle);

        // update logical connections
        var connectionLogicalEditor = new LogicalCommandBuilder(this.propertyCommandService);

        // Each new logical connection gets one entry; the entries are mated through connection1
        // and become the logical objects of the two new points.
        var firstConnectionEntry = connectionLogicalEditor.CreateConnectionEntry(connection1, document.LogicalDocument);
        var secondConnectionEntry = connectionLogicalEditor.CreateConnectionEntry(connection2, document.LogicalDocument);

        // Entry types follow the same reverseConnection rule as the male/female point choice
        // above.
        firstConnectionEntry.EntryType = !reverseConnection
            ? Rt_SystemDesign.EntryType.Male
            : Rt_SystemDesign.EntryType.Female;
        secondConnectionEntry.EntryType = !reverseConnection
            ? Rt_SystemDesign.EntryType.Female
            : Rt_SystemDesign.EntryType.Male;

        firstConnectionEntry.IsInterConnection = true;
        secondConnectionEntry.IsInterConnection = true;
        connectionLogicalEditor.MateEntries(firstConnectionEntry, secondConnectionEntry, connection1,
            document.LogicalDocument);

        newP1.LogicalObject = firstConnectionEntry;
        newP2.LogicalObject = secondConnectionEntry;

        // The logical editor's queued commands are appended after the graphic commands already
        // recorded.
        commands.AddRange(connectionLogicalEditor.Commands);

        this.propertyCreator.Create(this.page, newP1);
        this.propertyCreator.Create(this.page, newP2);


        // The old branch is dismantled in a fixed order: every segment's endpoints are cleared,
        // then the branch's own endpoints, then its children are detached, and then it is removed
        // from its group and from the document.
        foreach (var branch in oldBranch.GetSegments())
        {
            AddPropertyChangeCommand(branch, b => b.FirstPoint, null);
            AddPropertyChangeCommand(branch, b => b.SecondPoint, null);
        }

        AddPropertyChangeCommand(oldBranch, b => b.FirstPoint, null);
        AddPropertyChangeCommand(oldBranch, b => b.SecondPoint, null);

        foreach (var child in oldBranch.Children)
        {
            RemoveChild(child, oldBranch);
        }
        RemoveChild(oldBranch, oldBranch.ConnectionGroup);

        RemoveItem(oldBranch);
    }


    /// <summary>
    /// Creates a logical connection of connectionType and attaches each module entry to it. For
    /// harness or cable connections, entries come from the connection points in pointToPinItemMap.
    /// For any other type, the two entries are mated only when there are exactly two; any other
    /// count is left unmated.
    /// </summary>
    private LogicalConnection CreateLogicalConnection(
        Dictionary<ConnectionPointDocumentItem, DrawingDocumentItem> pointToPinItemMap,
        ModuleEntry[] moduleEntries, RT_SystemDesign.ECO.TSdConnectionType connectionType)
    {
        var connectionLogicalEditor = new LogicalCommandBuilder(this.propertyCommandService);
        var connection = connectionLogicalEditor.CreateConnection(connectionType, document.LogicalDocument);

        foreach (var moduleEntry in moduleEntries)
        {
            connectionLogicalEditor.SetModuleEntryConnection(moduleEntry, connection);
        }

        if (connection.IsHarnessOrCable())
        {
            CreateConnectionEntryByConnectionPoint(pointToPinItemMap, connection, connectionLogicalEditor);
        }
        else
        {
            if (moduleEntries.Length == 2)
            {
                connectionLogicalEditor.MateEntries(moduleEntries.First(), moduleEntries.Last(), connection,
                    this.document.LogicalDocument);
            }
        }

        commands.AddRange(connectionLogicalEditor.Commands);

        return connection;
    }

    /// <summary>
    /// Splits a line at a point placed on one of its segments (the point's PinItem). The segments
    /// from that point to the line's second point move under a new branch, and the original line is
    /// cut short at the split point.
    /// </summary>
    public void CreateSplitLine(ConnectionPointDocumentItem splitPoint)
    {
        var originalBranch = ((ConnectionDocumentItem)splitPoint.PinItem);
        var group = originalBranch.ConnectionGroup;
        var originalLine = originalBranch.BranchItem;

        var newBranch = AddConnectionBranch(splitPoint, originalLine.SecondPoint, group);

        DrawingDocumentItem currentBranch2 = originalLine.SecondPoint;

        // Walks back from the line's second point. Single requires exactly one connected item of
        // originalLine there, or it throws. currentBranch2 trails one step behind currentBranch1,
        // and every visited item is re-parented to the new branch until the split segment is
        // reached.
        for (DrawingDocumentItem currentBranch1 = originalLine.SecondPoint.ConnectedLines.Single(p => p.Parent == originalLine);
             currentBranch1 != originalBranch;)
        {
            ChangeChild(currentBranch1, originalLine, newBranch);

            var nextBranch1 = currentBranch2.GetNextNode(currentBranch1);
            currentBranch2 = currentBranch1;
            currentBranch1 = nextBranch1;
        }

        // When the loop ends, currentBranch2 is the node next to the split segment on the new
        // branch's side, and the cast requires it to be a connection point. A visual line joins it
        // to the split point.
        AddVisualConnectionLine(splitPoint, (ConnectionPointDocumentItem)currentBranch2, newBranch, group.LineStyle);

        // Whichever end of the split segment touched that node is moved to the split point, so the
        // segment stays with the original line.
        if (originalBranch.SecondPoint == currentBranch2)
        {
            AddPropertyChangeCommand(originalBranch, c => c.SecondPoint, splitPoint);
        }
        else
        {
            AddPropertyChangeCommand(originalBranch, c => c.FirstPoint, splitPoint);
        }
        AddPropertyChangeCommand(originalLine, c => c.SecondPoint, splitPoint);
    }

    /// <summary>
    /// Like CreateSplitLine, but the split happens at an existing connection point (the PinItem).
    /// That point becomes a branch point shared by the original line and the new branch.
    /// </summary>
    public void CreateSplitPoint(ConnectionPointDocumentItem splitPoint)
    {
        var originalBranch = ((ConnectionPointDocumentItem)splitPoint.PinItem);
        var group = originalBranch.ConnectionGroup;
        var originalLine = originalBranch.BranchItem;

        var newBranch = AddConnectionBranch(originalBranch, originalLine.SecondPoint, group);

        DrawingDocumentItem currentBranch2 = originalLine.SecondPoint;

        for (DrawingDocumentItem currentBranch1 = originalLine.SecondPoint.ConnectedLines.Single(p => p.Parent == originalLine);
             currentBranch1 != originalBranch;)
        {
            ChangeChild(currentBranch1, originalLine, newBranch);

            var nextBranch1 = currentBranch2.GetNextNode(currentBranch1);
            currentBranch2 = currentBranch1;
            currentBranch1 = nextBranch1;
        }

        // The point moves from the line to the group and becomes a Branch type, so it can join the
        // shortened original line and the new branch.
        ChangeChild(originalBranch, originalLine, group);

        AddPropertyChangeCommand(originalBranch, c => c.ConnectionItemType, ConnectionDrawingItemTypes.Branch);
        AddPropertyChangeCommand(originalLine, c => c.SecondPoint, originalBranch);
    }

    /// <summary>
    /// Builds a connection point with a fresh document id and returns it without recording a
    /// command.
    /// </summary>
    public ConnectionPointDocumentItem CreateVisualConnectionPoint(Point position, Vector direction,
    DrawingDocumentItem pinItem, ConnectionDrawingItemTypes connectionItemType, bool isSelectable = true,
    TSdConnectionType connectionType = TSdConnectionType.sdctWire)
    {
        var connectionPoint = new ConnectionPointDocumentItem(document.GenItemId(), connectionItemType)
        {
            Document = document,
        };

        // User defaults are applied first, so the explicit position, direction, pin item,
        // selectability and type set afterwards take effect regardless of those defaults.
        defaultsService.SetUserDefaultsToPrimitive(connectionPoint);
        connectionPoint.Position = position;
        connectionPoint.Direction = direction;
        connectionPoint.PinItem = pinItem;
        connectionPoint.Selectable = isSelectable;
        connectionPoint.ConnectionType = connectionType;

        return connectionPoint;
    }

    /// <summary>
    /// Without a supplied editor, a new one forwards each command straight into commands. A
    /// supplied editor is used as is, so its commands go wherever that editor sends them.
    /// </summary>
    private void DeleteConnectionLogic(ConnectionGroupDrawingDocumentItem group,
        LogicalCommandBuilder logicalEditor = null)
    {
        if (logicalEditor == null)
        {
            logicalEditor = new LogicalCommandBuilder(this.propertyCommandService, commands.Add);
        }

        logicalEditor.RemoveConnection(group.LogicalConnection);
    }

    /// <summary>
    /// The logical connection is removed before the group's graphics.
    /// </summary>
    private void DeleteConnection(ConnectionGroupDrawingDocumentItem group,
        LogicalCommandBuilder logicalEditor = null)
    {
        DeleteConnectionLogic(group, logicalEditor);
        DeleteConnectionGraphic(group);
    }

    /// <summary>
    /// Removes every branch of the group, then every connection point and linked property among its
    /// direct children, and then the group itself. The group's LogicalConnection is cleared last.
    /// </summary>
    public void DeleteConnectionGraphic(ConnectionGroupDrawingDocumentItem group)
    {
        foreach (var branch in GraphicConnectionHelper.GetBranches(group))
        {
            RemoveBranchConnection(branch);
        }

        foreach (var contactPoint in group.Children.OfType<ConnectionPointDocumentItem>())
        {
            var matedContactPoint = contactPoint.MatedConnectionPoint;
            // Mating is cleared on both points so the partner in the other group no longer refers
            // to a deleted point.
            if (matedContactPoint != null)
            {
                AddPropertyChangeCommand(contactPoint, p => p.MatedConnectionPoint, null);
                AddPropertyChangeCommand(matedContactPoint, p => p.MatedConnectionPoint, null);
            }

            // Each point loses its children and pin item before removal, and its entry's visual is
            // refreshed afterwards if pinned.
            RemoveAllChilds(contactPoint);
            AddChangePinItemCommand(contactPoint, null);
            RemoveItem(contactPoint);
            AddEntryInvalidateVisualIfPinned(contactPoint);
        }

        foreach (var linkedProperty in group.Children.OfType<LinkedPropertyDocumentItem>())
        {
            RemoveItem(linkedProperty);
        }

        RemoveItem(group);

        AddInvalidateVisualCommand(group, DrawingDocumentItemType.LinkedProperty);
        AddPropertyChangeCommand(group, g => g.LogicalConnection, null);
    }

    /// <summary>
    /// Clears the logical objects of the branch's connection points before deleting the branch's
    /// logic and then its graphics.
    /// </summary>
    private void DeleteBranch(ConnectionDocumentItem branch)
    {
        foreach (var point in branch.ConnectionPoints)
        {
            AddPropertyChangeCommand(point, p => p.LogicalObject, null);
        }

        DeleteBranchLogic(branch);
        DeleteBranchGraphic(branch);
    }
}
