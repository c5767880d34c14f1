/*
 * Drags the branch points and module entries of a group, using one ConnectionPointEditor per item.
 * Editors are created lazily and cached in pointEditors. An item for which no editor can be
 * created is skipped by every operation. BeginDragItems starts a host drag for each item at a
 * position derived from the origin. EndDrag then drags each cached item to a position derived from
 * the given point and ends that drag. Validation, end-of-edit, invalidation and HasErrors act on
 * every cached editor.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Melnotro.Designer.SdDrawing.Interfaces.UI;
using Melnotro.Infrastructure.Composition;
using System.Linq;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection
{
    public class ConnectionGroupDragBranchBehaviour : IConnectionGroupDragBehaviour
    {
        private readonly PathObstacleDataCache pathObstacleDataCache;
        /// <summary>
        /// The keys of this dictionary are the items that have editors. Later passes iterate these
        /// keys, not the original item list.
        /// </summary>
        private readonly Dictionary<DrawingDocumentItem, ConnectionPointEditor> pointEditors;

        [Import] private IComponentCompositionService compositionService;
        [Import] private ICollisionService collisionService;
        [Import] private IDrawingDocumentUiService uiService;

        public ConnectionGroupDragBranchBehaviour(PathObstacleDataCache pathObstacleDataCache)
        {
            this.pathObstacleDataCache = pathObstacleDataCache;
            pointEditors = new Dictionary<DrawingDocumentItem, ConnectionPointEditor>();
        }

        private ConnectionPointEditor TryGetEditor(DrawingDocumentItem item)
        {
            // A failed creation is not stored, so creation is attempted again on the next call for
            // that item.
            if (!pointEditors.TryGetValue(item, out ConnectionPointEditor editor))
            {
                editor = GraphicConnectionHelper.TryCreateConnectionPointEditor(item, pathObstacleDataCache, compositionService);
                if (editor is null)
                    return null;
                pointEditors[item] = editor;
            }

            return editor;
        }

        /// <summary>
        /// For a module entry, the given position is ignored and its pin point is used. For a
        /// connection point, the position moves one grid step along the point's Direction; for
        /// example, (100, 50) with a Direction of (1, 0) and a grid size of 10 gives (110, 50). Any
        /// other item type throws ArgumentException.
        /// </summary>
        private Point GetPositionByItem(DrawingDocumentItem item, Point position)
        {
            if (item is ModuleEntryDocumentItem entryItem)
            {
                return entryItem.EntryPinPoint;
            }
            else
                if (item is ConnectionPointDocumentItem pointItem)
                {
                    return position + pointItem.Direction * item.Document.DocumentOptions.GridSize;
                }

            throw new ArgumentException($"{item.GetType()} not supported");
        }

        public bool HasErrors => pointEditors.Any(editor => editor.Value.HasCollisions(false));

        /// <summary>
        /// Each item is dragged once to its target, and its host drag is ended immediately.
        /// </summary>
        private void TryDragItem(DrawingDocumentItem item, Point position)
        {
            var editor = TryGetEditor(item);
            editor?.TryDragWithHost(item, uiService.GetDocumentUi(item.Document), GetPositionByItem(item, position));
            editor?.EndDragWithHost();
        }

        private void BeginDragItem(DrawingDocumentItem item)
        {
            TryGetEditor(item)?.BeginDragWithHost(item, uiService.GetDocumentUi(item.Document), GetPositionByItem(item, new Point(0, 0)));
        }

        private void ValidateItem(DrawingDocumentItem item)
        {
            TryGetEditor(item)?.Validate();
        }

        public void ValidateItems()
        {
            var items = pointEditors.Keys.ToArray();
            foreach (var item in items)
                ValidateItem(item);
        }

        /// <summary>
        /// The loop runs over a snapshot of the cached keys, and the method returns true in every
        /// case.
        /// </summary>
        private bool EndDragItems(Point position)
        {
            var items = pointEditors.Keys.ToArray();
            foreach (var item in items)
                TryDragItem(item, position);

            return true;
        }

        public void EndDrag(Point position)
        {
            EndDragItems(position);
        }

        public void BeginDragItems(ItemsHostDrawingDocumentItem host, IEnumerable<DrawingDocumentItem> items)
        {
            foreach (var item in items)
                BeginDragItem(item);
        }

        /// <summary>
        /// Only editors whose editing has started receive OnEndEdit; null editors are skipped.
        /// </summary>
        public void EndEdit(bool cancel)
        {
            foreach (var editor in pointEditors)
            {
                if (editor.Value?.HasEditingStarted ?? false)
                    editor.Value.OnEndEdit(cancel);
            }
        }

        public void Invalidate()
        {
            // Collisions are invalidated once, before each cached item's visual is invalidated.
            collisionService.InvalidateCollisions();
            foreach (var editor in pointEditors)
            {
                editor.Key.InvalidateVisual();
            }
        }
    }
}
