/*
 * Creates module-like items with two clicks. The first left click on a valid page puts the preview
 * model on that page, snaps the point to the grid and starts a zero-size rectangle. Mouse moves
 * then stretch the rectangle from that point to the snapped cursor, and the second click fixes it
 * and ends editing. On end, the preview model is taken off its page. Unless cancelled, the
 * subclass's AddItemsInternal and the linked-property creator then run inside one command
 * transaction, which is rolled back if either throws. The mouse cursor is a cross while editing
 * and is put back afterwards.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Module;

using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.Commands.Interfaces;

public abstract class ModuleBaseCreator<TDocumentItem, TLogicalItem>
    : DrawingItemEditor<TDocumentItem>
    where TDocumentItem : ModuleBaseDocumentItem<TLogicalItem>
    where TLogicalItem : ModuleBase
{
    [Import]
    private ILinkedPropertyCreator propertyCreator;

    /// <summary>
    /// Counts the clicks placed so far. It is 0 before the first click and 1 after it, and mouse
    /// moves resize the rectangle only when it is 1. OnBeginEdit resets it.
    /// </summary>
    private int currentPointIndex;

    private Cursor previousCursor;

    private Point firstPoint;
    private Point secondPoint;

    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        return base.CanEdit(data) && data.EditingMode == DrawingItemEditingMode.Creation;
    }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        base.OnBeginEdit(data);

        // The current cursor is saved so the finally block of OnEndEdit can put it back.
        this.previousCursor = data.UI.MouseCursor;
        data.UI.MouseCursor = Cursors.Cross;

        this.currentPointIndex = 0;
    }

    public override void OnEndEdit(bool cancel)
    {
        try
        {
            this.EditingData.UI.Editing.HighlightedItems = null;
            // The page is kept in a local before the preview model is taken off it, because adding
            // the real items afterwards needs it.
            DrawingDocumentPage page = this.Model.Page;

            if (this.Model.Page != null)
            {
                this.Model.Page.Remove(this.Model);
            }

            // An early return on cancel still runs the finally block, so the cursor is restored
            // and base.OnEndEdit is called in both cases.
            if (cancel)
            {
                return;
            }

            LogicalDocument logicalDocument = page.Document.LogicalDocument;

            ICommandContext commandContext = page.Document.CommandContext;

            // Grouping AddItemsInternal and the linked-property creation in one transaction means
            // a failure in either rolls back both.
            commandContext.BeginTransaction();
            try
            {
                this.AddItemsInternal(page, logicalDocument, commandContext);

                this.propertyCreator.Create(page, this.Model);

                commandContext.CommitTransaction();
            }
            catch
            {
                commandContext.RollbackTransaction();
                throw;
            }
        }
        finally
        {
            // EndEditing is called only when the edit was cancelled, the model has no collisions
            // and no first click was placed. An example is a cancel before any point was set.
            bool hasCollisions
                = this.HasCollisions(
                this.Model,
                false);

            if (cancel && !hasCollisions && this.currentPointIndex == 0)
            {
                this.EndEditing();
            }

            this.EditingData.UI.MouseCursor = this.previousCursor;
            
            this.HideIntersections();

            base.OnEndEdit(cancel);
        }
    }

    public override bool RightMouseClickStopsEditing => true;

    public override bool RepeatCreationAfterThisFinishes => true;

    /// <summary>
    /// Subclasses create the real document items here. It is called with the transaction already
    /// open and the preview model already removed from its page.
    /// </summary>
    protected abstract void AddItemsInternal(
        DrawingDocumentPage page,
        LogicalDocument logicalDocument,
        ICommandContext commandContext);

    public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
    {
        DrawingHitTestResult hitTestResult = this.EditingData.UI.HitTest(
            cursorLocationInWindow, DrawingHitTestOptions.None);

        // A click off the current page, or while the model collides, cancels the whole edit
        // instead of placing a point.
        bool revert = !this.IsCurrentPageSpec.IsSatisfiedBy(hitTestResult)
            || this.HasCollisions(false);

        if (revert)
        {
            this.OnEndEdit(true);
            return true;
        }

        if (this.currentPointIndex == 0)
        {
            // Adding the model to the clicked page makes it a live preview, and its renderer is
            // looked up from that page's renderer.
            hitTestResult.Page.Add(this.Model);
            this.ItemEditingData.Renderer = this.EditingData.UI.GetPageRenderer(hitTestResult.Page).GetItemRenderer(this.Model);
            this.ItemEditingData.Item = this.Model;

            this.firstPoint = this.GetPoint(hitTestResult.PointOnPage);

            // Both corners start at the same snapped point, so the rectangle has zero size until
            // the mouse moves.
            this.Model.Rect = new Rect(this.firstPoint, this.firstPoint);

            this.currentPointIndex++;

            this.BeginEditing();
        }
        else
        {
            // On the second click the rectangle runs from the first point to this snapped point,
            // and editing is committed with cancel false.
            this.secondPoint = this.GetPoint(hitTestResult.PointOnPage);

            this.Model.Rect = new Rect(this.firstPoint, this.secondPoint);

            this.OnEndEdit(false);
        }

        return true;
    }

    /// <summary>
    /// The grid snap uses the sheet properties of the page the model is on, so this is only called
    /// after the first click has added the model to a page.
    /// </summary>
    private Point GetPoint(Point pointOnPage)
    {
        return GetPointOnGrid(
            pointOnPage,
            this.Model.Page.SheetProperties
            );
    }

    public override bool OnMouseMove(Point cursorLocationInWindow)
    {
        DrawingHitTestResult hitTestResult = this.EditingData.UI.HitTest(
                cursorLocationInWindow, DrawingHitTestOptions.None);

        if (!this.IsCurrentPageSpec.IsSatisfiedBy(hitTestResult))
        {
            return false;
        }

        // Moves before the first click are ignored and return false.
        if (this.currentPointIndex != 1)
        {
            return false;
        }

        this.secondPoint = this.GetPoint(hitTestResult.PointOnPage);

        this.Model.Rect = new Rect(this.firstPoint, this.secondPoint);

        return true;
    }
}
