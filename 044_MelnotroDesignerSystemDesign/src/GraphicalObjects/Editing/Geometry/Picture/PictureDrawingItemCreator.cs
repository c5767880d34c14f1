/*
 * Creates a picture item with two clicks and a file choice. The first left click puts the model on
 * the hit page as a zero-size rectangle, mouse moves stretch it from that corner, and the second
 * click fixes the opposite corner and opens an image file dialog. A chosen, readable image becomes
 * the model's bitmap and the item is committed; otherwise creation is cancelled. currentPointIndex
 * separates the two phases, and OnEndEdit resets it, restores the cursor saved by OnBeginEdit and
 * replaces the preview with an AddOrRemoveDocumentItemCommand run through the document's command
 * context.
 */
namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Geometry.Picture;

using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.Services.Picture;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.PropertySets;
using Melnotro.Infrastructure.Commands.Types;
using Implementation;
using Implementation.Document;
using Implementation.Geometry;
using Implementation.Page;

[Export(typeof(IDrawingItemEditor))]
internal class PictureDrawingItemCreator : DrawingItemEditor<PictureDocumentItem>
{
    /// <summary>
    /// Open-file dialog filter made of pipe-separated pairs of label and pattern list; the first
    /// pair offers all accepted extensions at once.
    /// </summary>
    private const string SupportedPictureFormat =
        "Image files|*.png;*.jpeg;*.jpg;*.jpe;*.jfif;*.gif;*.bmp|PNG (*.png)|*.png|JPEG (*.jpeg;*.jpg;*.jpe;*.jfif)|*.jpeg;*.jpg;*.jpe;*.jfif|GIF (*.gif)|*.gif|BMP (*.bmp)|*.bmp";

    [Import]
    private IPictureService pictureService;

    /// <summary>
    /// 0 before the first click and 1 while the opposite corner follows the mouse; OnEndEdit sets
    /// it back to 0 on every exit.
    /// </summary>
    private int currentPointIndex;
    private Cursor previousCursor;
    /// <summary>
    /// Corner fixed by the first click; each later rectangle spans from here to the current cursor
    /// point.
    /// </summary>
    private Point firtsPoint;

    public override bool CanEdit(DrawingDocumentEditingData data)
    {
        // Accepts only picture items in creation mode, on top of whatever the base class requires.
        return base.CanEdit(data) && data.HasItemType(SystemDesign.Interfaces.Data.Document.Page.Items.DrawingDocumentItemType.Picture) && data.EditingMode == DrawingItemEditingMode.Creation;
    }

    public override void OnBeginEdit(DrawingDocumentEditingData data)
    {
        base.OnBeginEdit(data);

        this.PrimitiveDefaultsService.SetUserDefaultsToPrimitive(this.Model);
        this.Model.InCreation = true;
        // Saved so the finally block of OnEndEdit can put it back however the edit ends.
        this.previousCursor = data.UI.MouseCursor;
        data.UI.MouseCursor = Cursors.Cross;
    }

    public override void OnEndEdit(bool cancel)
    {
        try
        {
            this.EditingData.UI.Editing.HighlightedItems = null;
            this.Model.InCreation = false;

            // Captured before Remove so the add command below still has the page once the model
            // has been taken off it.
            DrawingDocumentPage? page = this.Model.Page;
            if (page != null)
            {
                // The preview was added to the page directly on the first click. Taking it off
                // here means a committed picture reaches the page only through the command below,
                // and a cancelled one leaves nothing behind.
                this.Model.Page.Remove(this.Model);
            }

            if (cancel)
            {
                return;
            }

            // Runs before the add command, so the item enters the document with the picture
            // service's aspect-ratio adjustment already applied.
            if (this.Model.MaintainAspectRatio)
            {
                this.pictureService.SetMaintainAspectRatio(this.Model);
            }

            if (page == null)
            {
                return;
            }

            page.Document.CommandContext.Execute(new AddOrRemoveDocumentItemCommand(page, this.Model, AddOrRemoveOperation.Add));
        }
        finally
        {
            // Runs on every path, early returns included, so the next creation starts again at its
            // first click.
            this.currentPointIndex = 0;

            if (cancel)
            {
                this.EndEditing();
            }

            this.EditingData.UI.MouseCursor = this.previousCursor;
            base.OnEndEdit(cancel);
        }
    }

    private DrawingSnapPrimitive? GetSnapPoint(DrawingHitTestResult hitTestResult)
    {
        if (!this.Model.Document.DocumentOptions.SnapEnabled)
        {
            return null;
        }

        DrawingDocumentOptions documentOptions = this.Model.Document.DocumentOptions;
        // Picks the closest snap within SnappingDistance of the hit point. The model itself is
        // skipped so the preview cannot snap to its own corners. Only point snaps pass, and only
        // for enabled kinds: designation None counts as a vertex, plus line centres and circle
        // centres.
        return hitTestResult.PageRenderer.GetClosestSnap(hitTestResult.PointOnPage, documentOptions.SnappingDistance, item => item != this.Model, (i, s) => s.SnapType == DrawingSnapType.Point && ((documentOptions.SnapToVertices && s.SnapDesignation == DrawingSnapDesignation.None) || (documentOptions.SnapToLineCenters && s.SnapDesignation == DrawingSnapDesignation.LineCenter) || (documentOptions.SnapToCircleCenters && s.SnapDesignation == DrawingSnapDesignation.CircleCenter)), out _);
    }

    /// <summary>
    /// True from the first click until OnEndEdit resets the index.
    /// </summary>
    public override bool HasEditingStarted => this.currentPointIndex > 0;

    public override bool RightMouseClickStopsEditing => true;

    public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
    {
        DrawingHitTestResult result = this.EditingData.UI.HitTest(cursorLocationInWindow);
        // A click outside any page, or on a page other than the one already holding the preview,
        // cancels. Before the first click Model.Page is null, so any page is accepted.
        if (result.Page == null || (result.Page != this.Model.Page && this.Model.Page != null))
        {
            this.OnEndEdit(true);
            return true;
        }

        DrawingSnapPrimitive? snap = this.GetSnapPoint(result);

        if (this.currentPointIndex == 0)
        {
            // The model goes onto the page as a live preview; OnEndEdit takes it off again before
            // committing.
            result.Page!.Add(this.Model);
            this.firtsPoint = this.GetEditingPoint(result.PointOnPage, snap, result.Page.SheetProperties);
            // Zero-size rectangle at the first corner until the mouse moves.
            this.Model.Rect = new Rect(this.firtsPoint, this.firtsPoint);
            this.currentPointIndex++;
        }
        else
        {
            // Rect(Point, Point) covers both corners in either order. A first corner of (10, 20)
            // and a second of (110, 70) give X 10, Y 20, width 100, height 50; a second corner of
            // (0, 0) gives X 0, Y 0, width 10, height 20.
            this.Model.Rect = new Rect(this.firtsPoint, this.GetEditingPoint(result.PointOnPage, snap, result.Page.SheetProperties));

            // OpenImageFile returns false when no file is chosen or the file cannot be loaded, and
            // that becomes cancel = true.
            this.OnEndEdit(!this.OpenImageFile());
        }
        return true;
    }

    /// <summary>
    /// Shows a modal WinForms open-file dialog and, on OK, loads the file into Model.Bitmap;
    /// returns true only when a bitmap was set.
    /// </summary>
    private bool OpenImageFile()
    {
        System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog
        {
            Filter = SupportedPictureFormat
        };

        if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            // The Bitmap constructor throws on a file it cannot read; such a file is treated as if
            // no file was chosen, so the creation is cancelled.
            try
            {
                this.Model.Bitmap = new System.Drawing.Bitmap(openFileDialog.FileName);
            }
            catch (System.ArgumentException)
            {
                return false;
            }

            return true;
        }

        return false;
    }

    public override bool OnMouseMove(Point cursorLocationInWindow)
    {
        DrawingHitTestResult result = this.EditingData.UI.HitTest(cursorLocationInWindow);

        // Unlike a click, leaving the page while moving does not cancel; the move is ignored and
        // reports false.
        if (result.Page == null || (result.Page != this.Model.Page && this.Model.Page != null))
        {
            return false;
        }

        DrawingSnapPrimitive? snap = this.GetSnapPoint(result);
        // Runs on every move in both phases, passing null to clear the highlight when no snap
        // qualifies.
        this.SnapHighlightingService.HighlightSnaps(this.EditingData.UI.Editing, result.Page, snap != null ? new[] { snap } : null);

        // Only the second phase reshapes the preview; true is returned only when the rectangle was
        // updated.
        if (this.currentPointIndex == 1)
        {
            this.Model.Rect = new Rect(this.firtsPoint, this.GetEditingPoint(result.PointOnPage, snap, result.Page.SheetProperties));
            return true;
        }

        return false;
    }

    public override bool HasSnapPointsAround(DrawingHitTestResult hitTestResult)
    {
        // True when a qualifying snap lies within snapping distance of the hit point, and always
        // false while snapping is disabled.
        if (this.GetSnapPoint(hitTestResult) is { } snap)
        {
            return true;
        }
        return false;
    }

    public override bool RepeatCreationAfterThisFinishes => true;

    public override bool DocumentDeactivationStopsEditing => false;
}
