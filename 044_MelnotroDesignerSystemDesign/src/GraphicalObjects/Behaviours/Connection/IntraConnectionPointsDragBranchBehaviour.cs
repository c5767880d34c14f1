/*
 * Drives the drag of a single connection-point item through a ConnectionPointEditor created on
 * demand from the item, a shared PathObstacleDataCache and the composition service. Instances come
 * from BeginEdit, which fills the imported services; callers then use BeginDragItem, EndDrag and
 * EndEdit, with HasCollisions and IsValid reading the editor's state. Both drag positions are
 * pushed one grid step along the point's direction before reaching the editor.
 */
using Melnotro.Designer.SdDrawing.Interfaces.UI;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;
using Melnotro.Infrastructure.Composition;
using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection
{
    public class IntraConnectionPointsDragBranchBehaviour
    {
        private readonly PathObstacleDataCache pathObstacleDataCache;
        private ConnectionPointEditor pointEditor;
        /// <summary>
        /// Returns null until BeginDragItem sets the item, or while the helper cannot build an
        /// editor; a null result is not cached, so later reads try again.
        /// </summary>
        private ConnectionPointEditor PointEditor
        {
            get
            {
                if (pointEditor != null)
                {
                    return pointEditor;
                }

                if (item == null)
                {
                    return null;
                }

                var editor = GraphicConnectionHelper.TryCreateConnectionPointEditor(item, pathObstacleDataCache, compositionService);

                if (editor == null)
                {
                    return null;
                }

                pointEditor = editor;
                return pointEditor;
            }
        }
        private DrawingDocumentItem item;

        [Import]
        private IComponentCompositionService compositionService;

        [Import]
        private ICollisionService collisionService;

        [Import]
        private IDrawingDocumentUiService uiService;

        /// <summary>
        /// Private so that construction goes through BeginEdit, where the [Import] fields are
        /// satisfied.
        /// </summary>
        private IntraConnectionPointsDragBranchBehaviour(PathObstacleDataCache pathObstacleDataCache)
        {
            this.pathObstacleDataCache = pathObstacleDataCache;
        }

        public static IntraConnectionPointsDragBranchBehaviour BeginEdit(IComponentCompositionService compositionService, PathObstacleDataCache pathObstacleDataCache)
        {
            var intraConnectionPointsDragBranchBehaviour = new IntraConnectionPointsDragBranchBehaviour(pathObstacleDataCache);
            compositionService.SatisfyImportsOnce(intraConnectionPointsDragBranchBehaviour);
            return intraConnectionPointsDragBranchBehaviour;
        }

        private Point GetPositionByItem(DrawingDocumentItem item, Point position)
        {
            if (item is ConnectionPointDocumentItem connectorPoint)
            {
                // Shifts one grid step along the point's direction: position (5, 5), direction (1,
                // 0) and grid size 10 give (15, 5). Any other item type throws.
                return position + connectorPoint.Direction * item.Document.DocumentOptions.GridSize * 1;
            }

            throw new ArgumentException($"{item.GetType()} not supported");
        }

        public void BeginDragItem(DrawingDocumentItem item)
        {
            this.item = item;
            // The drag starts from the origin, so the start position is just the grid-step offset.
            PointEditor?.BeginDragWithHost(item, uiService.GetDocumentUi(item.Document), GetPositionByItem(item, new Point()));
        }

        public void EndDrag(Point pos)
        {
            PointEditor?.TryDragWithHost(item, uiService.GetDocumentUi(item.Document), GetPositionByItem(item, pos));
            PointEditor?.EndDragWithHost();
            // Collisions are invalidated after the editor ends the drag and before Validate, so
            // validation sees fresh collision data.
            collisionService.InvalidateCollisions();
            PointEditor?.Validate();
        }

        public bool HasCollisions(bool ignoreChildren = false)
        {
            return PointEditor?.HasCollisions(ignoreChildren) == true;
        }

        public bool IsValid()
        {
            return PointEditor?.IsValid() == true;
        }

        public void EndEdit(bool cancel)
        {
            // OnEndEdit runs only when an editor exists and reports that editing started.
            if (PointEditor?.HasEditingStarted == true)
            {
                PointEditor.OnEndEdit(cancel);
            }
        }
    }
}
