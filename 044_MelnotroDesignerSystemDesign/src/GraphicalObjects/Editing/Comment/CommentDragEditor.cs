/*
 * Drags one part of an existing comment mark: its text mark or, for point comments, the commented
 * point. OnBeginEdit finds which part lies under the drag start and stores the offset from the
 * cursor to it. OnMouseMove then places that part at the cursor plus that offset, snapped to the
 * grid, and reports each change to the comments service. A release on the page commits and sends
 * the thread to the server only if something moved. A release off the page, a new press or a move
 * with the button up cancels and restores the saved text position.
 */
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Common.Services;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Undo;
using Melnotro.Designer.SystemDesign.Interfaces.Commenting;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.Interfaces.Undo;
using Melnotro.Designer.SystemDesign.Monolithic.Rendering.Services;
using Melnotro.Designer.SystemDesign.UI.Controls;
using System.Windows;
using System.Windows.Input;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.ColorSchemes;
using Rect = System.Windows.Rect;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.UI.Graphics.Pipeline;
using System;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Comment
{
    /// <summary>
    ///     Editor for dragging comment mark.
    /// </summary>
    [Export(typeof(IDrawingItemEditor))]
    public class CommentDragEditor : DrawingItemEditor<CommentMarkDocumentItem>
    {
        [Import] private IDrawingCommentsService drawingCommentsService;

        /// <summary>
        /// Text position at drag start, kept so a cancel can put it back.
        /// </summary>
        private Point? savedLocation;
        /// <summary>
        /// Vector from the cursor to the grabbed part, so the part keeps its distance from the
        /// cursor instead of jumping under it.
        /// </summary>
        private Vector? grabOffset;
        /// <summary>
        /// Null when the drag start hit neither part; moves are then ignored.
        /// </summary>
        private CommentImagePart? grabbedImagePart;
        /// <summary>
        /// Set by the first move that changes the mark; decides whether a commit contacts the
        /// server.
        /// </summary>
        private bool modified;

        private enum CommentImagePart
        {
            CommentedPoint,         // the "commented point"
            TextMark,               // the mark/dot on the text
        }

        public override bool CanEdit(DrawingDocumentEditingData data)
        {
            return base.CanEdit(data) && data.EditingMode == DrawingItemEditingMode.ObjectDrag;
        }

        public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
        {
            // A new press while this drag is active cancels it and leaves the press unhandled.
            this.OnEndEdit(cancel: true);
            return false;
        }

        public override bool OnLeftMouseButtonUp(Point cursorLocationInWindow)
        {
            grabOffset = null;
            grabbedImagePart = null;

            var pageHit = EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.PagesOnly);

            // A release off the page cancels the drag, which puts the text mark back where it was.
            if (!IsCurrentPageSpec.IsSatisfiedBy(pageHit))
            {
                this.OnEndEdit(cancel: true);
                return false;
            }
            savedLocation = null;

            // Read before OnEndEdit, which resets the flag to false.
            var hasModified = modified;

            this.OnEndEdit(cancel: false);

            return hasModified;
        }

        public override bool OnMouseMove(Point cursorLocationInWindow)
        {
            // The live button state is read, so a release the editor never saw, for example
            // outside the window, still cancels the drag.
            var mouseState = Mouse.LeftButton;
            if (mouseState != MouseButtonState.Pressed)
            {
                this.OnEndEdit(cancel: true);
                this.savedLocation = null;
                return false;
            }

            if (!this.grabOffset.HasValue || !this.grabbedImagePart.HasValue)
                return false;

            var pageHit = EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.PagesOnly);
            if (!IsCurrentPageSpec.IsSatisfiedBy(pageHit))
                return false;

            // No movement from the drag start yet, so nothing is changed and the move counts as
            // handled.
            if (pageHit.PointOnPage == ItemEditingData.MouseDraggingStartPointOnPage)
                return true;

            // Example: text position (100,50) grabbed at (98,47) gives offset (2,3); the cursor at
            // (120,60) yields (122,63) before grid snapping.
            var point = pageHit.PointOnPage + grabOffset.Value;
            point = GridSnappingSevice.GetPointOnGrid(point, EditingData.UI.DrawingDocument.DocumentOptions.GridSize,
                EditingItemRenderer.DrawingItem.Page.SheetProperties);

            switch (grabbedImagePart.Value)
            {
                case CommentImagePart.CommentedPoint:
                    // The commented point is only moved for point comments, and it is stored as a
                    // zero-size area at the new point.
                    if (Model.CommentKind == Rt_Comments.Interfaces.TCommentThreadKind.ctkPoint)
                        Model.Area = new Rect(point, new System.Windows.Size(0, 0));
                    break;

                case CommentImagePart.TextMark:
                    Model.TextPosition = point;
                    break;
            }

            // Every move updates the thread locally; the server is only contacted once, at commit.
            this.drawingCommentsService.UpdateCommentThread(this.Model.CommentsThreadId, this.Model);


            modified = true;
            return true;
        }

        public override void OnBeginEdit(DrawingDocumentEditingData data)
        {
            base.OnBeginEdit(data);

            // Without editing items nothing is grabbed, so later moves do nothing.
            if (data.EditingItems.Length == 0)
                return;

            var pageRenderer = data.UI.GetPageRenderer(this.Model.Page);
            var renderer = pageRenderer?.GetItemRenderer(this.Model) as CommentMarkDrawingItemRenderer;
            if (renderer is null)
                return;

            renderer.MeasureMark(out Point shadowVector, out Rect rect, out IFormattedText commentMarkText,
                                out Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle fontStyle, out double commentMarkSize);
            // The mark's measured rectangle is in canvas coordinates and is converted to page
            // coordinates to compare it with the drag start.
            rect = pageRenderer.RectOnCanvasToPage(rect);

            var point = data.EditingItems.First().MouseDraggingStartPointOnPage;

            // The text mark is tested first, so it wins when it overlaps the commented point.
            if (rect.Contains(point))
            {
                grabbedImagePart = CommentImagePart.TextMark;
                grabOffset = Model.TextPosition - point;
            }
            else if ((Model.CommentKind == Rt_Comments.Interfaces.TCommentThreadKind.ctkPoint)
                  && Model.Area.HasValue
                  && (Model.Area.Value.TopLeft - point).Length < RenderingDefaults.Comment.PlacingPointerSize)
            {
                // Grabbed only within PlacingPointerSize page units of the area's top-left corner,
                // which is where a point comment's point is kept.
                grabbedImagePart = CommentImagePart.CommentedPoint;
                grabOffset = Model.Area.Value.TopLeft - point;
            }
            else
                return;

            // Reached only when a part was grabbed; a miss returns earlier and leaves the saved
            // state unset.
            modified = false;
            savedLocation = Model.TextPosition;
        }

        public override void OnEndEdit(bool cancel)
        {
            if (cancel)
            {
                // Only the text position is restored; the area is not reset here.
                if (savedLocation.HasValue)
                    Model.TextPosition = savedLocation.Value;
            }
            else
            {
                if (modified)
                    this.drawingCommentsService.UpdateThreadOnServer(this.Model);
            }

            // Cleared on both paths so a later session starts without leftover state.
            savedLocation = null;
            modified = false;

            base.OnEndEdit(cancel);
        }

        public override bool NeedGridCursor => false;
    }
}
