/*
 * Exported through MEF, this editor accepts connection-group data in creation or deleting mode.
 * The base CanEdit always returns true, so the decision rests only on the item type and the
 * editing mode. Ending the edit does nothing.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Connection
{
    [Export(typeof(IDrawingItemEditor))]
    internal class ConnectionGroupCreator : ConnectionGroupEditorBase
    {
        public override bool CanEdit(DrawingDocumentEditingData data)
        {
            return base.CanEdit(data) && data.HasItemType(DrawingDocumentItemType.ConnectionGroup)
                && data.IsEditingMode(DrawingItemEditingMode.Creation, DrawingItemEditingMode.Deleting);

        }

        public override void OnEndEdit(bool cancel)
        {
        }
    }
}
