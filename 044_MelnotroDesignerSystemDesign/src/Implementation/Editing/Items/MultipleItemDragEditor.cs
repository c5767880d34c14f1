/*
 * Moves a multi-item selection as one group during an object drag, and turns the drop into
 * undoable document commands. OnBeginEdit keeps only the selected items whose direct parent is not
 * also selected, and drops restricted types from them. If nothing remains, every mouse event goes
 * to a MultipleModuleEntryDragHelper. Otherwise each kept item's control points are saved and
 * replaced on every mouse move by those points shifted by a grid-snapped offset. OnEndEdit puts
 * the renderers back at their saved points, then writes the final offset as commands inside one
 * document transaction.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.ModuleEntry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Math;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.Utilities.Collections;
using DevExpress.Utils;

namespace Melnotro.Designer.SystemDesign.Implementation.Editing.Items
{
    /// <summary>
    /// Each import gets a new instance, which matters because the drag state is held in instance
    /// fields.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IDrawingItemEditor))]
    internal class MultipleItemDragEditor : InteractiveDrawingItemEditorBase
    {
        public override bool RightMouseClickStopsEditing => true;

        /// <summary>
        /// Items of these types are removed from the group move; a selection made only of them is
        /// dragged by the module-entry helper instead.
        /// </summary>
        private readonly DrawingDocumentItemType[] restrictedItemTypes = new[]
        {
            DrawingDocumentItemType.ModuleEntry,

            DrawingDocumentItemType.FunctionalBlock,
            DrawingDocumentItemType.Connection,
            DrawingDocumentItemType.ConnectionPoint
        };

        /// <summary>
        /// Snapshot of each moved item's control points taken at the start of the drag; every
        /// offset is applied to these saved points rather than to the current positions.
        /// </summary>
        private readonly Dictionary<DrawingItemEditingData, ControlPointData[]> savedControlPoints = new Dictionary<DrawingItemEditingData, ControlPointData[]>();
        /// <summary>
        /// Holds an entry for every moved item, null for types that carry no connection points, so
        /// the indexer in OnMouseMove always finds a key.
        /// </summary>
        private Dictionary<DrawingItemEditingData, MultiConnectionGroupDragBehaviour?> connectionPointDragBehaviours = new Dictionary<DrawingItemEditingData, MultiConnectionGroupDragBehaviour?>();
        /// <summary>
        /// When set, the editor is in entry-only mode and the mouse move and end-edit handlers
        /// delegate to it.
        /// </summary>
        private MultipleModuleEntryDragHelper? multipleModuleEntryDraggingHelper;
        private Point mouseDraggingStartPointOnPage;
        /// <summary>
        /// The last snapped offset from OnMouseMove, used by CreateCommands when the drag is
        /// committed.
        /// </summary>
        private Vector offsetVector;
        /// <summary>
        /// The group's bounding corners at the start of the drag, compared in OnEndEdit to decide
        /// whether anything moved.
        /// </summary>
        private ControlPointData[]? savedGroupBounds;

        public override bool CanEdit(DrawingDocumentEditingData data)
        {
            // A single selected item is left to other editors.
            return data.EditingItems.Length > 1  
                   && data.EditingMode == DrawingItemEditingMode.ObjectDrag;
        }

        private void InitBehaviour(DrawingItemEditingData data)
        {
            // The behaviour is chosen by ItemType, while OnMouseMove checks the runtime class of
            // the item.
            connectionPointDragBehaviours[data] = data.ItemType.InSet(DrawingDocumentItemType.Module,
                DrawingDocumentItemType.PlaceableComponent,
                DrawingDocumentItemType.VirtualModule)
                ? MultiConnectionGroupDragBehaviour.BeginEdit(ComponentCompositionService)
                : null;
        }

        public override void OnBeginEdit(DrawingDocumentEditingData data)
        {
            base.OnBeginEdit(data);
            // A child whose direct parent is also selected is dropped here, because it already
            // moves with its parent.
            var dataArray = GetRootEditingData(data);
            if (dataArray.IsNullOrEmpty())
                return;

            var validData = dataArray.Where(editingData => !restrictedItemTypes.Contains(editingData.ItemType)).ToArray();
            if (validData.IsNullOrEmpty()) //существуют только запрещенные элементы
            {
                var helper = MakeMultipleEntryDragHelper();
                // If preparation fails, the helper is not stored, so later events take the normal
                // path with the unfiltered items.
                if (!helper.PrepareToDrag(data, dataArray))
                    return;

                EditingPage = helper.DocumentPage;

                multipleModuleEntryDraggingHelper = helper;
                return;
            }

            // The restricted items are dropped from the editing set, so the mouse and end-edit
            // handlers only ever see the valid items.
            EditingData.EditingItems = validData;
            var singleData = validData.First();
            // The drag origin and the page are taken from the first item.
            mouseDraggingStartPointOnPage = singleData.MouseDraggingStartPointOnPage;
            EditingPage = singleData.Renderer.DrawingItem.Page;
            savedGroupBounds = GetPrimitiveGroupBounds(validData.Select(d => d.Renderer));
            foreach (var editingData in validData)
            {
                savedControlPoints.Add(editingData, editingData.Renderer.ControlPoints.ToArray());
                InitBehaviour(editingData);
            }
        }

        private void CreateCommands(CommandBuilder builder, bool cancel)
        {
            if (!cancel)
            {
                // CreateCommands is called only after OnEndEdit has checked that the bounds
                // changed. OffsetControlPoints shifts the saved array in place, which is
                // acceptable here because the drag ends.
                foreach (var data in EditingData.EditingItems)
                {
                    builder.AddCommand(
                        new ChangeDocumentItemControlPointsCommand(
                            data.Item,
                            OffsetControlPoints(savedControlPoints[data], offsetVector),
                            data.Renderer.PageRenderer));
                }
            }
        }

        private void EndEditBehaviours(bool cancel)
        {
            // This can run after the editing data has been cleared, so a null set is tolerated.
            if (EditingData?.EditingItems is null)
                return;

            foreach (var data in EditingData.EditingItems)
            {
                if (connectionPointDragBehaviours.TryGetValue(data, out var behaviour))
                    behaviour?.EndEdit(cancel);
            }
        }

        public override void OnEndEdit(bool cancel)
        {
            try
            {
                if (EditingData.EditingItems.IsNullOrEmpty())
                    return;

                if (multipleModuleEntryDraggingHelper is not null)
                {
                    // The helper's result replaces cancel, and the outer finally passes that value
                    // to base.OnEndEdit.
                    cancel = multipleModuleEntryDraggingHelper.EndEditing(cancel);
                    return;
                }

                var newGroupBounds = GetPrimitiveGroupBounds(EditingData.EditingItems.Select(d => d.Renderer));
                // A null snapshot counts as unchanged, so no commands are built.
                var boundsNotChanged = savedGroupBounds?.SequenceEqual(newGroupBounds) ?? true;

                if (!boundsNotChanged)
                    OffsetGroup(default);

                var ctx = EditingData.Document.CommandContext;
                try
                {
                    // Behaviour cleanup and commands share one transaction, so a failure rolls
                    // back both before the exception is rethrown.
                    EditingData.Document.BeginUpdate();
                    ctx.BeginTransaction();
                    EndEditBehaviours(cancel);
                    if (!cancel && !boundsNotChanged)
                        ExecuteInCurrentContext(CreateCommands, false);

                    ctx.CommitTransaction();
                }
                catch
                {
                    ctx.RollbackTransaction();
                    throw;
                }
                finally
                {
                    EditingData.Document.EndUpdate();
                }
            }
            finally
            {
                base.OnEndEdit(cancel);
            }
        }


        public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
        {
            // A second press during a drag cancels it.
            OnEndEdit(true);
            return false;
        }

        bool CheckCollisions(bool ignoreChildren=false)
        {
            if (multipleModuleEntryDraggingHelper is not null && multipleModuleEntryDraggingHelper.HasCollisions())
                return true;

            return HasCollisions(ignoreChildren);
        }

        public override bool OnLeftMouseButtonUp(Point cursorLocationInWindow)
        {
            if (EditingData.EditingItems.IsNullOrEmpty())
                return false;

            var htr = EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.PagesOnly, null);
            // Dropping outside any page, on another page, or onto a collision cancels the whole
            // move.
            if (htr.Page is null || htr.Page != EditingPage || CheckCollisions())
            {
                OnEndEdit(true);
                return false;
            }

            OnEndEdit(false);
            return false;
        }

        public override bool OnMouseMove(Point cursorLocationInWindow)
        {
            if (multipleModuleEntryDraggingHelper is not null)
            {
                return multipleModuleEntryDraggingHelper.MouseMovement(cursorLocationInWindow);
            }

            if (EditingData.EditingItems.IsNullOrEmpty())
                return false;

            var htr = EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.PagesOnly, null);
            if (htr.Page is null || htr.Page != EditingPage)
                return false;

            // Until the pointer leaves its start point, nothing is moved.
            if (htr.PointOnPage == mouseDraggingStartPointOnPage)
                return true;

            foreach (var item in EditingData.EditingItems)
            {
                // Connection groups are dragged along with the entries of each moved module-like
                // item, one begin and end pair per mouse move.
                if (IsConnectionPointDragItem(item.Item))
                    connectionPointDragBehaviours[item]?.BeginDragChildren<ModuleEntryDocumentItem>((ItemsHostDrawingDocumentItem)item.Item, false);
            }

            Point endPoint = htr.PointOnPage;
            Point startPoint = GetEditingPoint(mouseDraggingStartPointOnPage, null, htr.Page.SheetProperties);
            endPoint = GetPointOnGrid(endPoint, EditingPage.SheetProperties);
            // Only the end point is grid-snapped here. For example, a start point of (10,10) and a
            // snapped end of (30,25) give an offset of (20,15), and every saved control point is
            // shifted by that amount.
            var delta = new Point(endPoint.X - startPoint.X, endPoint.Y - startPoint.Y);
            offsetVector = (Vector)delta;
            OffsetGroup(offsetVector);

            foreach (var item in EditingData.EditingItems)
            {
                if (IsConnectionPointDragItem(item.Item))
                    connectionPointDragBehaviours[item]?.EndDrag();
            }

            return false;
        }

        private bool IsConnectionPointDragItem(DrawingDocumentItem item) => item is ModuleDocumentItem or PlaceableComponentDocumentItem or VirtualModuleDocumentItem;

        private int GetDocumentItemDepth(DrawingDocumentItem[] items, DrawingDocumentItem item)
        {
            // The depth counts only chains of selected parents. An item whose parent is not
            // selected is 0 even when a grandparent is selected.
            if (item?.Parent is null)
                return 0;
            var parent = items.FirstOrDefault(i => i == item.Parent);
            if (parent == null)
                return 0;
            return GetDocumentItemDepth(items, parent) + 1;
        }

        private ControlPointData[]? GetPrimitiveGroupBounds(IEnumerable<IDrawingItemRenderer> renderers)
        {
            var points = renderers.SelectMany(renderer => renderer.GetAlignmentPoints());
            bool hasPoints = false;
            // The rectangle is seeded from the first point because a union with the default Rect
            // would also include the origin.
            Rect boundingRect = new();
            foreach (var p in points)
            {
                if (!hasPoints)
                {
                    hasPoints = true;
                    boundingRect = new Rect(p.Point, default(Size));
                }
                else
                {
                    boundingRect.Union(p.Point);   
                }
            }
            if (!hasPoints)
                return null;
            
            // The corners go clockwise from the top-left. For example, points (0,0) and (10,5)
            // give (0,0), (10,0), (10,5) and (0,5).
            return new[]
            {
                new ControlPointData() {Index = 0, Location = boundingRect.TopLeft},
                new ControlPointData() {Index = 1, Location = boundingRect.TopRight},
                new ControlPointData() {Index = 2, Location = boundingRect.BottomRight},
                new ControlPointData() {Index = 3, Location = boundingRect.BottomLeft},
            };
        }

        private DrawingItemEditingData[] GetRootEditingData(DrawingDocumentEditingData data)
        {
            var drawingItems = data.EditingItems.Select(d => d.Item).ToArray();
            var dataArray = data.EditingItems.Where(editingData => GetDocumentItemDepth(drawingItems, editingData.Item) == 0);
            return dataArray.ToArray();
        }

        private ControlPointData OffsetControlPoint(ControlPointData cp, Point delta)
        {
            return new ControlPointData()
            {
                Index = cp.Index,
                Location = new Point(cp.Location.X + delta.X, cp.Location.Y + delta.Y)
            };
        }

        private ControlPointData[] OffsetControlPoints(ControlPointData[] controlPoints, Vector offset)
        {
            // A zero offset returns the array untouched; otherwise the array passed in is
            // rewritten in place.
            if (offset != default)
                for (int i = 0; i < controlPoints.Length; i++)
                    controlPoints[i] = OffsetControlPoint(controlPoints[i], (Point)offset);
            return controlPoints;
        }

        private void OffsetGroup(Vector offset)
        {
            foreach (var d in savedControlPoints.Keys)
            {
                // The saved array is copied first so that repeated moves always start from the
                // original points and never accumulate.
                var cp = OffsetControlPoints(savedControlPoints[d].ToArray(), offset);
                d.Renderer.ApplyControlPointLocations(cp);
            }
        }
        
        /// <summary>
        /// The math service is resolved optionally, and the helper shares this editor's collision,
        /// snapping and highlighting services.
        /// </summary>
        private MultipleModuleEntryDragHelper MakeMultipleEntryDragHelper()
            => new MultipleModuleEntryDragHelper(ComponentCompositionService.TryResolve<IMathService>(),
                CollisionService, GridSnappingSevice, SnapHighlightingService, ComponentCompositionService);
    }
}
