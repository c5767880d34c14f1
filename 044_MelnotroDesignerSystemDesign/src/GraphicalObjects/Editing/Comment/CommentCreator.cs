/*
 * Creates a comment mark on the current page in one of three ways. A click places a point comment,
 * attached to the nearest commentable item under the cursor when there is one. A press and drag
 * beyond a small distance marks a rectangular area. A State naming an existing thread
 * freehand-draws strokes onto that thread's mark. Mouse handlers feed UpdateModel, which moves the
 * mark between pages and sets its kind, area and text position for the current mode. On a
 * committed end the page is rendered to a bitmap, a thread is created from it through the comments
 * service, and the new comment's popup is shown.
 */
using Melnotro.Designer.SdDrawing.Implementation.Native;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Comments;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Commenting;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Rt_Comments.Interfaces;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Rect = System.Windows.Rect;
using Size = System.Windows.Size;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Comment
{
    /// <summary>
    ///     Editor (create mode only) of comments.
    /// </summary>
    [Export(typeof(IDrawingItemEditor))]
    internal class CommentCreator : DrawingItemEditor<CommentMarkDocumentItem>
    {
        private const double StartDrawingThreshold = 3.0;   // The threshold which determines whether
                                                            // user began to draw a selection rect or keeps pointing at the item
        private const double CommentScreenShotDpi = 96;     // We use Windows' Default DPI

        [Import] private IPrimitiveDefaultsService primitiveDefaultsService;
        [Import] private IDrawingCommentsService commentsService;

        /// <summary>
        /// Page coordinates of the last left press; null when there is no press for a release to
        /// match.
        /// </summary>
        private Point? mouseDownPosition;
        private bool leftMouseDown;
        /// <summary>
        /// Pointing can switch to DrawingArea during a drag, but nothing in this class switches it
        /// back; only OnBeginEdit sets the starting mode.
        /// </summary>
        private Mode mode;

        private enum Mode
        {
            Pointing = 0,
            DrawingArea = 1,
            FreehandDrawing = 2
        }

        /// <summary> When starting a comment creation, two different kinds of data are accepted:
        ///     - any CommentMarkDocumentItem, in which case we're starting a new comment thread
        ///     - a State object, in which case we're starting to freehand draw an existing thread.
        ///     If we're dealing with a State object, we need to first retrieve the CommentMarkDocumentItem corresponding to
        ///     The State.FreeHandDrawCommentThreadId, by finding the object that has the same CommentsThreadId (hence the naming...)
        ///     Then, we can proceed with creating the graphical representation of that CommentMarkDocumentItem 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override CommentMarkDocumentItem GetModel(DrawingDocumentEditingData data)
        {
            if (data.State is State state)
            {
                var threadId = state.FreeHandDrawCommentThreadId;

                // Only items on the current page are searched, and thread ids are compared
                // ignoring case; an empty id or no match falls back to base.GetModel.
                if (!string.IsNullOrEmpty(threadId))
                {
                    var comment = data.Document.CurrentPage
                                            .Items
                                            .OfType<CommentMarkDocumentItem>()
                                            .FirstOrDefault(comment => string.Equals(threadId, comment.CommentsThreadId, StringComparison.InvariantCultureIgnoreCase));

                    if (comment is { })
                        return comment;
                }
            }

            return base.GetModel(data);
        }

        /// <summary>
        ///     A comment can be created if comment marks are being created
        /// </summary>
        /// <param name="data">         Editing data </param>
        /// <returns></returns>
        public override bool CanEdit(DrawingDocumentEditingData data)
        {
            return data.HasItemType(DrawingDocumentItemType.CommentMark)
                && data.EditingMode == DrawingItemEditingMode.Creation;
        }

        /// <summary>
        ///     Handles when creation is started.
        /// </summary>
        /// <param name="data">         Editing data </param>
        public override void OnBeginEdit(DrawingDocumentEditingData data)
        {
            base.OnBeginEdit(data);

            if (data.EditingMode == DrawingItemEditingMode.Creation)
            {
                // If the comments service declines to place a comment, the session is cancelled
                // before the mark is set up.
                if (!this.commentsService.PreviewPlaceComment())
                {
                    this.OnEndEdit(true);
                    return;
                }
            }

            EditingData.UI.EditorView.SetFocus();

            // A thread id in the State selects freehand drawing on that existing mark instead of
            // creating a new one.
            if (!string.IsNullOrEmpty((data.State as State)?.FreeHandDrawCommentThreadId))
            {
                this.commentsService.CloseActivePopup();

                mode = Mode.FreehandDrawing;
                Model.Active = true;
                Model.IsBeingFreehandDrawing = true;
            }
            else
            {
                data.UI.Editing.Comments.CloseActiveComments(null);

                mode = Mode.Pointing;
                primitiveDefaultsService.SetUserDefaultsToPrimitive(Model);
                Model.IsBeingCreated = true;
            }
        }

        /// <summary>
        ///     Handles when creation is stopped.
        /// </summary>
        /// <param name="cancel">           Is the editing cancelled </param>
        public override void OnEndEdit(bool cancel)
        {
            try
            {
                EditingData.UI.Editing.HighlightedItems = null;
                Model.IsBeingCreated = false;

                // Runs before the cancel check so the freehand flag is cleared on both paths; it
                // also shows the popup when the mark is active.
                this.StopFreehandDrawing();

                if (cancel)
                    return;

                // Makes a screenshot of the page on which the comment is found

                var pageScreenshot = this.MakeScreenShot(Model.Page);

                ICommentThreadGraphical commentThread;

                // The screenshot is a GDI bitmap handle, and it is deleted in finally whether or
                // not thread creation throws.
                try
                {
                    commentThread = commentsService.CreateCommentsThread(Model, pageScreenshot);
                }
                finally
                {
                    NativeMethods.DeleteObject(pageScreenshot);
                }

                // update graphical state
                commentsService.UpdateCommentMark(Model, commentThread);

                // Automatically shows the popup for the created comment
                commentsService.ShowCommentPopup(EditingData.UI, Model, null);
            }
            finally
            {
                // EndEditing is called only on the cancel path; a committed end relies on
                // base.OnEndEdit alone.
                if (cancel)
                    EndEditing();

                base.OnEndEdit(cancel);
            }
        }

        public override bool HasEditingStarted => true;

        /// <summary>
        /// Right clicks are handled in OnRightMouseButtonDown, which ends only the freehand stroke
        /// mode or cancels creation.
        /// </summary>
        public override bool RightMouseClickStopsEditing => false;

        public override bool OnLeftMouseButtonDown(Point cursorLocationInWindow)
        {
            leftMouseDown = true;

            var hitResult = EditingData.UI.HitTest(cursorLocationInWindow);
            if (!IsCurrentPageSpec.IsSatisfiedBy(hitResult))
            {
                this.OnEndEdit(cancel: true);
                return true;
            }

            // Stored in page coordinates so UpdateModel can measure the drag distance against
            // later cursor positions.
            mouseDownPosition = hitResult.PointOnPage;
            return true;
        }

        public override bool OnLeftMouseButtonUp(Point cursorLocationInWindow)
        {
            leftMouseDown = false;

            // A release without a matching press in this session is not handled here.
            if (!mouseDownPosition.HasValue)
                return false;

            if (Model.IsBeingFreehandDrawing)
            {
                // Each release ends one stroke, and a returned stroke goes to the service at once;
                // editing continues, so more strokes can follow.
                var lines = Model.StopFreehandDrawingLine();

                if (lines is { })
                    commentsService.AddFreehandLine(Model, lines);

                return true;
            }
            
            var hitResult = EditingData.UI.HitTest(cursorLocationInWindow);

            if (!IsCurrentPageSpec.IsSatisfiedBy(hitResult))
            {
                OnEndEdit(cancel: true);
                return true;
            }

            // The release point is applied once more, and creation commits only if it lands on a
            // page; otherwise editing continues with the press forgotten.
            if (UpdateModel(cursorLocationInWindow))
                OnEndEdit(cancel: false);

            mouseDownPosition = null;

            return true;
        }

        public override bool OnMouseMove(Point cursorLocationInWindow)
        {
            return UpdateModel(cursorLocationInWindow);
        }

        /// <summary>
        /// Escape does not end editing during freehand drawing; OnKeyDown instead only ends the
        /// drawing state.
        /// </summary>
        public override bool EscapePressStopsEditing => Model?.IsBeingFreehandDrawing != true;

        private bool UpdateModel(Point cursorLocationInWindow)
        {
            // The filter only reports drawing items that are commentable themselves or have a
            // commentable ancestor.
            var hitResult = EditingData.UI.HitTest(cursorLocationInWindow, DrawingHitTestOptions.None, item => FindCommentableItem(item) is { });

            if (hitResult.Page != Model.Page)
            {
                // A mark being freehand drawn stays on its own page.
                if (mode == Mode.FreehandDrawing && Model.Page is { })
                    return false;

                // The mark moves to the page under the cursor; when the cursor is over no page it
                // is only removed, and the method returns false below.
                Model.Page?.Remove(Model);
                hitResult.Page?.Add(Model);
            }

            if (hitResult.Page is null)
                return false;

            if ((mode == Mode.Pointing)  &&
                (mouseDownPosition != null))
            {
                // Distance in page units from the press point. Example: press at (10,10), cursor
                // at (12,12) gives about 2.83 and stays Pointing; cursor at (13,12) gives about
                // 3.61, above 3.0, so it becomes DrawingArea.
                var delta = (hitResult.PointOnPage - mouseDownPosition.Value).Length;
                if (delta > StartDrawingThreshold)
                    mode = Mode.DrawingArea;
            }

            switch (mode)
            {
                case Mode.Pointing:
                    Model.TextPosition = GetEditingPoint(hitResult.PointOnPage, null, hitResult.Page.SheetProperties);
                    Model.Area = new Rect(Model.TextPosition, new Size(0, 0));

                    var detectedItem = FindCommentableItem(hitResult.DrawingItem);

                    // If attaching to the item is refused, the mark falls back to a free point
                    // comment and is detached.
                    if (detectedItem is { } && Model.SetAttachedTo(detectedItem, true))
                        Model.CommentKind = Rt_Comments.Interfaces.TCommentThreadKind.ctkObject;
                    else
                    {
                        Model.CommentKind = Rt_Comments.Interfaces.TCommentThreadKind.ctkPoint;
                        Model.SetAttachedTo(null, false);
                    }
                    break;

                case Mode.DrawingArea:
                    Model.CommentKind = Rt_Comments.Interfaces.TCommentThreadKind.ctkArea;
                    // The rectangle built from two points covers both, so dragging up or left
                    // works; only the moving corner is snapped, not the press point.
                    Model.Area = new Rect(mouseDownPosition.Value, GetEditingPoint(hitResult.PointOnPage, null, hitResult.Page.SheetProperties));
                    Model.TextPosition = Model.Area.Value.BottomRight;
                    Model.SetAttachedTo(null, false);
                    break;

                case Mode.FreehandDrawing:
                    // Points are added unsnapped, and only while the button is held, so hovering
                    // between strokes draws nothing.
                    if (leftMouseDown)
                        Model.AppendFreehandPoint(hitResult.PointOnPage);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            return true;
        }


        public override bool OnRightMouseButtonDown(Point cursorLocationInWindow)
        {
            // During freehand drawing a right click ends only the drawing state; in the other
            // modes it cancels creation.
            if (mode == Mode.FreehandDrawing)
                this.StopFreehandDrawing();
            else
                this.OnEndEdit(true);
            
            return base.OnRightMouseButtonDown(cursorLocationInWindow);
        }

        public override bool OnKeyDown(Key key, Point cursorLocationInWindow)
        {
            if ((key == Key.Escape) && (mode == Mode.FreehandDrawing))
                this.StopFreehandDrawing();

            return base.OnKeyDown(key, cursorLocationInWindow);
        }

        private IntPtr MakeScreenShot(DrawingDocumentPage page)
        {
            // The page renderer draws the whole page into a visual, which is then rasterised.
            var view = new System.Windows.Media.DrawingVisual();
            using (var graphics = view.RenderOpen())
                EditingData.UI.GetPageRenderer(page).ExportToBitmap(graphics, false);

            var width = page.SheetProperties.Size.Width;
            var height = page.SheetProperties.Size.Height;
            // The pixel size is the sheet size truncated to whole numbers; at 96 DPI one
            // device-independent unit maps to one pixel.
            var renderTargetBitmap = new RenderTargetBitmap((int)width,
                (int)height, CommentScreenShotDpi, CommentScreenShotDpi, System.Windows.Media.PixelFormats.Pbgra32);
            renderTargetBitmap.Render(view);

            // The GDI+ bitmap is disposed here, but the HBITMAP made from it is a separate GDI
            // object the caller must delete.
            using (var bitmap = GetBitmap(renderTargetBitmap))
                return bitmap.GetHbitmap();
        }

        private System.Drawing.Bitmap GetBitmap(BitmapSource source)
        {
            // Format32bppPArgb has the same premultiplied BGRA byte layout as Pbgra32, so pixels
            // can be copied without conversion.
            var bitmap = new System.Drawing.Bitmap(source.PixelWidth, source.PixelHeight, PixelFormat.Format32bppPArgb);
            var data = bitmap.LockBits(
                new System.Drawing.Rectangle(System.Drawing.Point.Empty, bitmap.Size),
                ImageLockMode.WriteOnly, PixelFormat.Format32bppPArgb);
            try
            {
                // Int32Rect.Empty copies the whole source; the buffer size is rows times stride of
                // the locked bitmap.
                source.CopyPixels(Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }

        private DrawingDocumentItem FindCommentableItem(DrawingDocumentItem item)
        {
            // Walks up the Parent chain and returns the nearest item, itself included, that
            // implements ICommentableDocumentItem, or null at the top.
            if (item is null)
                return default;

            if (item is ICommentableDocumentItem)
                return item;

            return FindCommentableItem(item.Parent);
        }

        public bool StopFreehandDrawing()
        {
            // Returns false and does nothing when no drawing is in progress or the mark is not on
            // a page.
            if (!Model.IsBeingFreehandDrawing)
                return false;

            if (Model.Page is null)
                return false;

            Model.IsBeingFreehandDrawing = false;

            // Only an active mark gets its popup shown automatically after drawing stops.
            if (Model.Active)
                //! autoshow "Add new comment"/"Edit comment" popup
                this.commentsService.ShowCommentPopup(EditingData.UI, Model, null);    

            return true;
        }

        /// <summary>
        /// Passed in through DrawingDocumentEditingData.State to ask for freehand drawing on the
        /// thread with this id.
        /// </summary>
        public class State
        {
            public string FreeHandDrawCommentThreadId { get; set; }
        }
    }
}
