/*
 * Queues the undoable commands that delete a branch of a connection group, re-route a branch's
 * visual path, and move a connection point onto another module entry. They are appended to the
 * builder's shared command list in order. Graphic deletion either removes one branch and repairs
 * the group, or hands the last branch's group to DeleteConnectionGraphic. When a junction loses a
 * branch, the two branches left at it are merged into one. Logical updates are built by a separate
 * LogicalCommandBuilder and copied into the same list, so they run in sequence with the graphical
 * commands.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Base;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Base.Connectors;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.PartObjectBase.Drawing.Base;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Base.Tags;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.SystemParameters;
using Melnotro.Designer.SystemDesign.Commands.PropertyCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.PartObjectBase.Base;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.PartObjectBase.Drawing.Base.Shape;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.PartObjectBase.Drawing.Base.Terminals;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Infrastructure.Documents;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.Primitives.Implementation;
using Melnotro.Designer.SystemDesign.Rendering;
using Melnotro.Designer.SystemDesign.Serialization;
using Melnotro.Designer.SystemDesign.Services;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Helpers;
using Melnotro.Designer.SystemDesign.UI.Services;
using Melnotro.Designer.SystemDesign.UI.Views.Violations;
using Melnotro.Infrastructure.Commands.Extensions;
using Melnotro.Infrastructure.Commands.Helpers;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;
using Melnotro.Sch.Core;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders
{
    public partial class CommandBuilder
    {
        #region Удаление всегда
        /// <summary>
        /// Removes the logical side of a branch: only connection points that carry a logical entry
        /// are passed on, so purely visual points are skipped.
        /// </summary>
        private void DeleteBranchLogic(ConnectionDocumentItem branch)
        {
            var logicCommandBuilder = new LogicalCommandBuilder(propertyCommandService);

            var entries = branch.ConnectionPoints.Where(p => p.LogicalObject != null)
                .Select(p => p.LogicalObject);
            logicCommandBuilder.RemoveConnectionEntries(entries);

            // The logical builder keeps its own list; copying it here makes the logical removal
            // part of this builder's command sequence.
            commands.AddRange(logicCommandBuilder.Commands);
        }

        #region Удаление косвенное

        /// <summary>
        /// Deletes a branch's graphics, keeping the rest of the group consistent.
        /// </summary>
        public void DeleteBranchGraphic(ConnectionDocumentItem branch)
        {
            ConnectionGroupDrawingDocumentItem group = branch.ConnectionGroup;

            var otherBranches = group.GetBranches();
            // The list still includes the branch itself, so this asks whether at least one other
            // branch exists; if not, the group goes with it.
            if (otherBranches.Any(b => b != branch))
            {
                // если есть другие ветви, то может быть два варианта
                // Нормальное удаление ветви и смежные связи к точкам соединения
                RemoveBranchConnection(branch);

                // Each end is handled on its own: a plain end point is deleted, while a junction
                // end must stay and be rejoined for the branches that remain.
                if (!branch.FirstPoint.IsJunction)
                {
                    RemoveBranchConnectionPoint(branch.FirstPoint);
                }
                else
                {
                    RemoveBranchFromJunctionPoint(branch.FirstPoint, branch);
                }

                if (!branch.SecondPoint.IsJunction)
                {
                    RemoveBranchConnectionPoint(branch.SecondPoint);
                }
                else
                {
                    RemoveBranchFromJunctionPoint(branch.SecondPoint, branch);
                }

                // If the group's designator sat on one of this branch's points, it is moved to a
                // point that survives and that point is redrawn.
                if (branch.ConnectionPoints.Contains(group.DesignatorPoint))
                {
                    var point = group.FindNewConnectionPointForConnectionDesignator(branch);
                    AddPropertyChangeCommand(group, g => g.DesignatorPoint, point);
                    AddInvalidateVisualCommand(point);
                }

                // The group's entry list is cut down to the entries the remaining branches still
                // reach, and entries pinned at either end are redrawn.
                ChangeConnectionGroupEntries(group, branch.GetRemainEntries());
                AddEntryInvalidateVisualIfPinned(branch.FirstPoint);
                AddEntryInvalidateVisualIfPinned(branch.SecondPoint);
            }
            else
            {
                // если ветвь последняя, то удаляется группа соединений и дочерние элементы
                DeleteConnectionGraphic(group);
            }
        }

        /// <summary>
        /// Replaces a branch's visual geometry with a chain of new visual points through newPath's
        /// corners. For example, two corners give two points and three lines, start→c1, c1→c2,
        /// c2→end; an empty path gives a single line start→end.
        /// </summary>
        public void RebuildConnectionVisualPath(
            ConnectionDocumentItem branch,
            ConnectionPointDocumentItem startPoint,
            ConnectionPointDocumentItem endPoint,
            CornerPointItem[] newPath, LineStyle lineStyle
        )
        {
            // Visual lines are detached from their end points before the children are removed.
            foreach (var item in branch.Children)
            {
                if (item is ConnectionDocumentItem connection)
                {
                    // иначе при перестроении соединения обновляется линия до и после ветви
                    AddPropertyChangeCommand(connection, c => c.FirstPoint, null);
                    AddPropertyChangeCommand(connection, c => c.SecondPoint, null);
                }
            }

            RemoveAllChilds(branch);

            // prev holds the end of the chain built so far, so each new line starts where the last
            // one ended.
            var prev = startPoint;
            foreach (var cornerPoint in newPath)
            {
                var point = this.CreateVisualConnectionPoint(cornerPoint.Position, cornerPoint.Direction, null, ConnectionDrawingItemTypes.Visual, connectionType: branch.ConnectionType);
                AddChild(point, branch);

                AddVisualConnectionLine(prev, point, branch, lineStyle);

                prev = point;
            }

            // Closes the chain at the real end point after the last corner.
            AddVisualConnectionLine(prev, endPoint, branch, lineStyle);
        }

        /// <summary>
        /// Detaches the branch from its end points, removes its visual lines and intermediate
        /// points, then deletes the branch; the end points themselves are handled by the caller.
        /// </summary>
        private void RemoveBranchConnection(ConnectionDocumentItem branchConnection)
        {
            AddPropertyChangeCommand(branchConnection, c => c.FirstPoint, null);
            AddPropertyChangeCommand(branchConnection, c => c.SecondPoint, null);

            foreach (var child in branchConnection.Children.OfType<ConnectionDocumentItem>())
            {
                RemoveVisualConnection(child);
            }

            foreach (var child in branchConnection.Children.OfType<ConnectionPointDocumentItem>())
            {
                RemoveItem(child, ModifyAction.Remove);
            }

            RemoveItem(branchConnection, ModifyAction.Delete);
        }

        /// <summary>
        /// Removes a branch from a junction and merges the two branches left there: tooBranch takes
        /// over thirdBranch, thirdBranch is deleted and the junction turns into a plain visual
        /// point.
        /// </summary>
        private void RemoveBranchFromJunctionPoint(ConnectionPointDocumentItem junction, ConnectionDocumentItem branch)
        {
            //  У общего соединения и удаляемой ветви
            var otherBranches = junction.ConnectedBranches.Where(b => b != branch).ToArray();
            // Needs at least two other branches at the junction, or indexing fails.
            var tooBranch = otherBranches[0];              // другая ветвь
            var thirdBranch = otherBranches[1];            // третья ветвь

            var tooToJunction = tooBranch.GetVisualConnectionOfBranchToPoint(junction);    // общее соединение к другой ветви
            var junctionToThird = thirdBranch.GetVisualConnectionOfBranchToPoint(junction);    // общее соединение к третьей ветви

            // Устанавливаем параметры в направлениях вдоль третьей ветви
            bool combineConnList = junctionToThird.IsSameDirection(tooToJunction);

            // thirdBranch is unlinked from both ends because it is about to be deleted.
            AddPropertyChangeCommand(thirdBranch, c => c.FirstPoint, null);
            AddPropertyChangeCommand(thirdBranch, c => c.SecondPoint, null);

            // Whichever end of tooBranch sits on the junction is moved to thirdBranch's far end,
            // so tooBranch now covers both branches.
            if (tooBranch.SecondPoint == junction)
            {
                AddPropertyChangeCommand(tooBranch, b => b.SecondPoint, thirdBranch.OtherPoint(junction));
            }
            else
            {
                AddPropertyChangeCommand(tooBranch, b => b.FirstPoint, thirdBranch.OtherPoint(junction));
            }

            // Перемещаем визуальные связки при этом отсекая или объединяя связки
            foreach (DrawingDocumentItem child in thirdBranch.Children)
            {
                // Исключения: нельзя менять сам объект общего соединения, т.к. соединение перестает «работать»
                //             объединяющую связку ветвей соединений, если соединения сонаправлены
                if (!(combineConnList && child == junctionToThird))
                {
                    this.ChangeChild(child, thirdBranch, tooBranch);
                }
            }
            // Закрепляем параметры других компонентов
            AddPropertyChangeCommand(junction, j => j.ConnectionItemType, ConnectionDrawingItemTypes.Visual);
            AddPropertyChangeCommand(junction, j => j.PinItem, null);
            AddPropertyChangeCommand(junction, j => j.Direction, Vectors.Empty);
            ChangeChild(junction, branch.ConnectionGroup, tooBranch);
            RemoveItem(thirdBranch, ModifyAction.Delete);

            // When the two segments meeting at the junction point the same way, they are joined
            // into one line and the junction point is dropped. Otherwise it remains as a bend and
            // is only redrawn.
            if (combineConnList)
            {
                if (tooToJunction.SecondPoint == junction)
                {
                    AddPropertyChangeCommand(tooToJunction, b => b.SecondPoint, junctionToThird.OtherPoint(junction));
                }
                else
                {
                    AddPropertyChangeCommand(tooToJunction, b => b.FirstPoint, junctionToThird.OtherPoint(junction));
                }

                RemoveVisualConnection(junctionToThird);
                RemoveItem(junction, ModifyAction.Delete);
            }
            else
            {
                AddInvalidateVisualCommand(junction);
            }
        }

        /// <summary>
        /// Removes all children from the group, using a snapshot array, and then removes the group
        /// from the page.
        /// </summary>
        public void RemoveConnectionGroup(ConnectionGroupDrawingDocumentItem group)
        {
            AddCommand(new AddOrRemoveChildrenCommand(ModifyAction.Remove, group, group.Children.ToArray()));
            AddCommand(new AddOrRemoveDocumentItemCommand(this.page, group, AddOrRemoveOperation.Remove));
        }

        /// <summary>
        /// Both end references are cleared before deletion, so no point keeps pointing at a deleted
        /// line.
        /// </summary>
        private void RemoveVisualConnection(ConnectionDocumentItem visualConnection)
        {
            AddPropertyChangeCommand(visualConnection, c => c.FirstPoint, null);
            AddPropertyChangeCommand(visualConnection, c => c.SecondPoint, null);

            RemoveItem(visualConnection, ModifyAction.Delete);
        }

        /// <summary>
        /// Rebuilds the point's branch from its other end to the moved point along the new path,
        /// using the group's line style.
        /// </summary>
        private void ChangeConnectionPointPosition(ConnectionPointDocumentItem point, CornerPointItem[] path)
        {
            var branch = point.BranchItem;
            this.RebuildConnectionVisualPath(branch, branch.OtherPoint(point), point, path, branch.ConnectionGroup.LineStyle);
            this.AddInvalidateVisualCommand(branch);
        }

        /// <summary>
        /// Deletes a branch end point; any mating is cleared on both sides first, because the link
        /// is stored on each point.
        /// </summary>
        private void RemoveBranchConnectionPoint(ConnectionPointDocumentItem connectionPoint)
        {
            var mateConnectionPoint = connectionPoint.MatedConnectionPoint;
            if (mateConnectionPoint != null)
            {
                this.AddPropertyChangeCommand(connectionPoint, p => p.MatedConnectionPoint, null);
                this.AddPropertyChangeCommand(mateConnectionPoint, p => p.MatedConnectionPoint, null);
            }
            RemoveAllChilds(connectionPoint);

            RemoveItem(connectionPoint, ModifyAction.Delete);
        }
        #endregion

        #endregion

        /// <summary>
        /// Reassigns the logical entries when a connection point moves from one module entry to
        /// another.
        /// </summary>
        private void ChangeConnectionPointEntry(ConnectionPointDocumentItem point,
            ModuleEntryDocumentItem disconnectedModuleEntry, ModuleEntryDocumentItem connectedModuleEntry)
        {
            ConnectionGroupDrawingDocumentItem connectionGroup = point.ConnectionGroup;
            // New entry set: the old entries minus the disconnected one, plus the connected one,
            // without nulls; Union also drops duplicates. For example, {A, B} with B disconnected
            // and C connected gives {A, C}.
            var moduleEntries = connectionGroup.ModuleEntries.Where(c => c != disconnectedModuleEntry?.LogicalObject)
                .Union(new[] { connectedModuleEntry?.LogicalObject })
                .Where(c => c != null)
                .ToArray();
            // Checked against the point entries before any change is applied; an inter-connection
            // entry keeps the logical connection alive even with no module entries.
            bool hasInterConnection = connectionGroup.ConnectionPoints
                                          .Select(connectionPoint => connectionPoint.LogicalObject).Any(entry => entry?.IsInterConnection == true);

            ChangeConnectionGroupEntries(connectionGroup, moduleEntries);

            var logicCommandBuilder = new LogicalCommandBuilder(propertyCommandService);
            // With nothing left to connect, the whole logical connection is removed instead of
            // being edited.
            if (moduleEntries.IsNullOrEmpty() && !hasInterConnection)
            {
                logicCommandBuilder.RemoveConnection(connectionGroup.LogicalConnection);
            }
            else if (disconnectedModuleEntry != connectedModuleEntry)
            {
                // The disconnected entry is unmated if the connection is a harness or cable, or if
                // it is currently mated, and is then detached from the connection.
                if (disconnectedModuleEntry != null)
                {
                    if (connectionGroup.LogicalConnection.IsHarnessOrCable())
                    {
                        logicCommandBuilder.UnmateEntry(disconnectedModuleEntry.LogicalObject);
                    }
                    else if (disconnectedModuleEntry.LogicalObject.MatedEntry != null)
                    {
                        logicCommandBuilder.UnmateEntry(disconnectedModuleEntry.LogicalObject);
                    }
                    logicCommandBuilder.SetModuleEntryConnection(disconnectedModuleEntry.LogicalObject, null);
                }

                if (connectedModuleEntry != null)
                {
                    // For a harness or cable, the point's own entry is mated to the new module
                    // entry unless they are already mated. Its type is set to the opposite gender:
                    // Male gives Female, and any other type gives Male.
                    if (connectionGroup.LogicalConnection.IsHarnessOrCable())
                    {
                        if (point.LogicalObject != null && point.LogicalObject.MatedEntry != connectedModuleEntry.LogicalObject)
                        {
                            var entryType = connectedModuleEntry.EntryType == Rt_SystemDesign.EntryType.Male ? Rt_SystemDesign.EntryType.Female : Rt_SystemDesign.EntryType.Male;
                            AddPropertyChangeCommand(point.LogicalObject, e => e.EntryType, entryType);
                            logicCommandBuilder.SetModuleEntryConnection(connectedModuleEntry.LogicalObject, connectionGroup.LogicalConnection);
                            logicCommandBuilder.MateEntries(connectedModuleEntry.LogicalObject, point.LogicalObject, connectionGroup.LogicalConnection, document.LogicalDocument);
                        }
                    }
                    else if (moduleEntries.Length > 1)
                    {
                        // For other connections, mating only happens once at least two module
                        // entries exist, and it pairs the first and last of the new set.
                        logicCommandBuilder.MateEntries(moduleEntries.First(), moduleEntries.Last(), connectionGroup.LogicalConnection, document.LogicalDocument);
                    }

                    // The connected entry is always attached to the group's logical connection,
                    // whatever the mating result.
                    logicCommandBuilder.SetModuleEntryConnection(connectedModuleEntry.LogicalObject, connectionGroup.LogicalConnection);
                }

            }

            // If disconnected and connected are the same entry, only the group's entry list
            // changes before the commands are copied.
            commands.AddRange(logicCommandBuilder.Commands);
        }

        /// <summary>
        /// Moves a dragged point onto another entry: logical changes are queued first, then the new
        /// geometry, then redraws of both entries, the point, its linked property and the group.
        /// </summary>
        public void DragPointToOtherEntry(ConnectionPointDocumentItem point,
            ModuleEntryDocumentItem disconnectedModuleEntry, ModuleEntryDocumentItem connectedModuleEntry, CornerPointItem[] path)
        {
            ChangeConnectionPointEntry(point, disconnectedModuleEntry, connectedModuleEntry);
            ChangeConnectionPointPosition(point, path);

            AddEntryInvalidateVisualIfNotNull(disconnectedModuleEntry);
            AddEntryInvalidateVisualIfNotNull(connectedModuleEntry);
            AddInvalidateVisualCommand(point);

            AddInvalidateVisualCommand(point, DrawingDocumentItemType.LinkedProperty);
            AddInvalidateVisualCommand(point.ConnectionGroup);
        }
    }

}
