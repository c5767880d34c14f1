/*
 * Exported editor that accepts data only in creation mode with a connection-point item type.
 * Everything else comes from DrawingItemEditorBase.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection
{
    [Export(typeof(IDrawingItemEditor))]
    internal class ConnectionPointCreator : DrawingItemEditorBase
    {
        public override bool CanEdit(DrawingDocumentEditingData data)
        {
            return data.EditingMode == DrawingItemEditingMode.Creation && data.HasItemType(DrawingDocumentItemType.ConnectionPoint);
        }
    }
}
