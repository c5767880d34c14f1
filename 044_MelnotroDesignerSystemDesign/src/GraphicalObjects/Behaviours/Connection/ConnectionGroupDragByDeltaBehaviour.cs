/*
 * Drags a whole connection group through a single ConnectionGroupDragByDeltaEditor. The first call
 * to BeginDragItems creates the editor. It satisfies the editor's imports and begins editing with
 * the group as the only editing item. Later calls reuse that editor, so the group is fixed by the
 * first call. EndDrag, EndEdit, Invalidate and ValidateItems forward to the editor when it exists.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Linq;
using Melnotro.Designer.SdDrawing.Interfaces.UI;
using Melnotro.Infrastructure.Composition;
using DevExpress.Utils.Extensions;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Connection
{
    public class ConnectionGroupDragByDeltaBehaviour : IConnectionGroupDragBehaviour
    {
        private ConnectionGroupDragByDeltaEditor editor;

        [Import] private IComponentCompositionService componentCompositionService;
        [Import] IDrawingDocumentUiService uiService;

        public void BeginDragItems(ItemsHostDrawingDocumentItem host, IEnumerable<DrawingDocumentItem> items)
        {
            if (editor is null)
            {
                // The group comes from the first item. A connection point is used directly; any
                // other item goes through its connected connection point.
                var point = items.Select(i => i.ItemType == DrawingDocumentItemType.ConnectionPoint ?
                            (ConnectionPointDocumentItem)i : GraphicConnectionHelper.GetConnectionPointConnected(i)).FirstOrDefault();

                editor = new ConnectionGroupDragByDeltaEditor();
                componentCompositionService.SatisfyImportsOnce(editor);
                editor.OnBeginEdit(new DrawingDocumentEditingData
                {
                    EditingItems = new[] { new DrawingItemEditingData { Item = point.ConnectionGroup, ItemType = DrawingDocumentItemType.ConnectionGroup } },
                    UI = uiService.GetDocumentUi(host.Document),
                });
            }
        }

        public void EndEdit(bool cancel)
        {
            editor?.OnEndEdit(cancel);
        }

        public void EndDrag(Point a)
        {
            // The editor receives a mouse move at (0, 0) whatever the drag end point passed in.
            editor?.OnMouseMove(new Point(0, 0));
        }

        public bool HasErrors => editor.HasCollisions(false);

        public void Invalidate()
        {
            editor?.Validate();
            // After validation, each editing item's visual is invalidated.
            editor?.EditingData?.EditingItems?.ForEach(i => i.Item?.InvalidateVisual());
        }

        public void ValidateItems()
        {
            editor?.Validate();
        }
    }
}
