/*
 * Places a note with one click. Mouse moves over pages attach the preview note to the page under
 * the cursor and move its start point with snapping. A left click applies the user defaults, sets
 * the final location and adds the note to the page through the document's command context.
 * Clicking outside any page, or on a page other than the one already holding the preview, cancels
 * instead. The cursor is a cross while editing and the saved cursor is restored at the end.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Note;

using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Commands;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Note;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;

[Export(typeof(IDrawingItemEditor))]
internal class NoteDrawingItemCreator : DrawingItemEditor<NoteDocumentItem>
{
    /// <summary>
    /// Holds the cursor that was active before editing, so it can be restored on end.
    /// </summary>
    private Cursor previousCursor;

    [Import]
    private ITextCachingService textCachingService;

    [Import]
    private IPrimitiveDefaultsService primitiveDefaultsService;

    /// <summary>
    /// Padding in page units added on each side of the bullet measurement in GetBulletSize.
    /// </summary>
    private const double BulletSpacing = 3.0d;

    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        return base.CanEdit(data)
            && data.HasItemType(DrawingDocumentItemType.Note)
            && data.EditingMode == DrawingItemEditingMode.Creation;
    }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        base.OnBeginEdit(data);

        // User defaults are applied at the start so the preview already shows them.
        this.primitiveDefaultsService.SetUserDefaultsToPrimitive(this.Model);
        this.previousCursor = data.UI.MouseCursor;
        data.UI.MouseCursor = Cursors.Cross;
    }

    public override void OnEndEdit(bool cancel)
    {
        try
        {
            this.EditingData.UI.MouseCursor = this.previousCursor;
            DrawingDocumentPage page = this.Model.Page;

            if (this.Model.Page != null)
            {
                this.Model.Page.Remove(this.Model);
            }

            if (cancel)
            {
                return;
            }

            // The page is null when the note was never moved over a page, and then nothing is
            // added.
            if (page == null)
            {
                return;
            }

            // The note is added through the document's command context as an
            // AddOrRemoveDocumentItemCommand with the Add operation, not by calling Page.Add
            // directly.
            page.Document.CommandContext.Execute(
                new AddOrRemoveDocumentItemCommand(page, this.Model, Melnotro.Infrastructure.Commands.Types.AddOrRemoveOperation.Add));
        }
        finally
        {
            this.EditingData.UI.MouseCursor = this.previousCursor;

            base.OnEndEdit(cancel);
        }
    }

    /// <summary>
    /// Measures the text "99." in the note's font and color and returns the larger of its width and
    /// height plus twice BulletSpacing. For example, a 14 by 10 measurement gives 14 + 6 = 20.
    /// </summary>
    private double GetBulletSize()
    {
        IFormattedText formattedText = textCachingService.GetFormattedText(
                "99.",
                this.Model.ElementFont,
                this.Model.ElementTextColor,
                Implementation.Alignment.HorizontalAlignment.Left);

        return Math.Max(formattedText.Width, formattedText.Height) + 2 * BulletSpacing;
    }

    public override bool RightMouseClickStopsEditing => true;

    public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
    {
        DrawingHitTestResult hitTestResult = this.EditingData.UI.HitTest(
            cursorLocationInWindow, DrawingHitTestOptions.None);

        // Because && binds tighter than ||, this cancels when the click hits no page, or when the
        // preview is already on a page and the click hit a different one.
        if (hitTestResult.Page == null
            || hitTestResult.Page != this.Model.Page && this.Model.Page != null)
        {
            this.OnEndEdit(true);
            return true;
        }

        // The defaults are applied again at click time, so the placed note gets the user's current
        // settings.
        primitiveDefaultsService.SetUserDefaultsToPrimitive(this.Model);

        this.UpdatePageAndLocation(hitTestResult, hitTestResult.Page);
        this.OnEndEdit(false);
        return true;
    }

    public override bool OnMouseMove(Point cursorLocationInWindow)
    {
        DrawingHitTestResult hitTestResult = this.EditingData.UI.HitTest(
            cursorLocationInWindow, DrawingHitTestOptions.PagesOnly);

        if (hitTestResult.Page == null)
        {
            return false;
        }

        UpdatePageAndLocation(hitTestResult, hitTestResult.Page);
        return true;
    }

    private void UpdatePageAndLocation(DrawingHitTestResult hitTestResult, DrawingDocumentPage page)
    {
        // When the cursor moves to a different page, the preview leaves its old page, if any,
        // joins the new one and gets a renderer from the new page.
        if (hitTestResult.Page != this.Model.Page)
        {
            this.Model.Page?.Remove(this.Model);

            hitTestResult.Page.Add(this.Model);
            this.ItemEditingData.Renderer = this.EditingData.UI.GetPageRenderer(hitTestResult.Page).GetItemRenderer(this.Model);
        }

        if (page != null)
        {
            // The start point is snapped on the current page's sheet. The last argument is the
            // vector from the current start point to the cursor.
            this.Model.StartPoint = this.GetCreationPointSnapped(
                hitTestResult.PointOnPage, null, page.SheetProperties, 
                hitTestResult.PointOnPage - this.Model.StartPoint);
        }
    }
}
