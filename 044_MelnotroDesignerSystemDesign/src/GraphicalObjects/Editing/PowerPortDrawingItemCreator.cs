/*
 * Places a new power port with one left click. Beginning the edit applies user defaults to the
 * model and switches to a cross cursor. A click on a page adds the model there, fetches its
 * renderer, positions it at the grid-snapped point and ends the edit. Ending always detaches the
 * model from its page and restores the cursor. Unless cancelled, it then gives the model a new
 * logical power port and adds both objects in one Execute call.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.LogicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.Interfaces;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing;

[Export(typeof(IDrawingItemEditor))]
internal class PowerPortDrawingItemCreator : DrawingItemEditor<PowerPortDocumentItem>
{
    private Cursor previousCursor;

    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        return base.CanEdit(data)
               && data.HasItemType(DrawingDocumentItemType.PowerPort)
               && data.EditingMode == DrawingItemEditingMode.Creation;
    }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        base.OnBeginEdit(data);
        PrimitiveDefaultsService.SetUserDefaultsToPrimitive(Model);
        // Saved so OnEndEdit can restore it in its finally block.
        previousCursor = data.UI.MouseCursor;
        data.UI.MouseCursor = Cursors.Cross;
    }

    public override void OnEndEdit(bool cancel)
    {
        try
        {
            EditingData.UI.Editing.HighlightedItems = null;

            var page = Model.Page;
            if (page != null)
            {
                // Detached here so the add command below puts the item back on the page.
                Model.Page.Remove(Model);
            }

            if (cancel)
            {
                return;
            }

            var logicalObject = page.Document.LogicalDocument;
            // The new logical port gets an id generated by the page's logical document.
            Model.LogicalObject = new PowerPort(logicalObject.GenObjectId());

            page.Document.CommandContext.Execute(
                new AddOrRemoveLogicalObjectCommand<PowerPort>(logicalObject, Model.LogicalObject, Melnotro.Infrastructure.Commands.Types.AddOrRemoveOperation.Add, "PowerPorts"),
                new AddOrRemoveDocumentItemCommand(page, Model, AddOrRemoveOperation.Add));
        }
        finally
        {
            EditingData.UI.MouseCursor = previousCursor;
            base.OnEndEdit(cancel);
        }
    }

    public override bool RightMouseClickStopsEditing => true;

    public override bool RepeatCreationAfterThisFinishes => false;

    public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
    {
        var hitTestResult = EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.None);
        // A click off every page, or on a page other than the one already holding the model,
        // cancels creation.
        if (hitTestResult.Page == null || Model.Page != null && hitTestResult.Page != Model.Page)
        {
            OnEndEdit(true);
            return true;
        }

        hitTestResult.Page.Add(Model);
        ItemEditingData.Renderer = EditingData.UI.GetPageRenderer(hitTestResult.Page).GetItemRenderer(Model);
        // A null snap means only grid snapping can move the point. The model keeps its current
        // size.
        Model.Rect = new Rect(GetEditingPoint(hitTestResult.PointOnPage, null, hitTestResult.Page.SheetProperties), Model.Rect.Size);
        OnEndEdit(false);
        return true;
    }

    public override bool OnMouseMove(Point cursorLocationInWindow)
    {
        // Moves are reported as handled but change nothing; the port appears only on click.
        return true;
    }
}
