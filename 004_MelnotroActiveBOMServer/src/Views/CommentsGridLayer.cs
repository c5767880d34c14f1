/*
 * Draws comment markers as an adorner over a DevExpress GridControl whose view is a TreeListView,
 * and lets the user attach comment threads to rows whose items implement ICommentedEntry. Three
 * fields hold its state: placing mode, the highlighted row and the active thread id. Each change
 * to them calls RefreshVisual, which makes the adorner layer run OnRender again. Rendering, hit
 * testing and tooltips all walk the visible RowData in RootRowsContainer. In placing mode, mouse
 * moves highlight the hovered row and a left click runs CommentOn. CommentOn reuses an open thread
 * or creates one with a screenshot, then shows the thread popup through the controller's
 * CommentService.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Melnotro.ActiveBOM.Server.Comments;
using Melnotro.ActiveBOM.Server.Properties;
using Melnotro.BOM.Common.UI.Utils;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.DragDropSupport;
using Melnotro.Controls.Wpf.Helpers;
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid;
using Rt_Comments.Interfaces;
using WindowsApi;
using WinApi = WindowsApi.WinApi;

namespace Melnotro.ActiveBOM.Server.Views
{
    /// <summary>
    /// The constructor rejects any adorned element that is not a GridControl, and GridView further
    /// casts the grid's view to TreeListView.
    /// </summary>
    public class CommentsGridLayer : Adorner
    {
        /// <summary>
        /// At 96 DPI one bitmap pixel equals one device-independent unit, so the screenshot's pixel
        /// size is the grid's ActualWidth and ActualHeight truncated to int.
        /// </summary>
        private const double ScreenShotBitmapDpi = 96;
        /// <summary>
        /// Marks "row not found": GetCommentedRowHandle returns it, and the handle-based ShowPopup
        /// treats any negative handle as having no row element.
        /// </summary>
        private const int UndefinedRowHandle = -1;
        /// <summary>
        /// Length of each leg of the visible corner triangle, in device-independent units.
        /// </summary>
        private const double CornerTipSize = 13;
        /// <summary>
        /// Threads whose GetStatus() equals this value count as open; an entry whose threads all
        /// have another status is drawn as resolved.
        /// </summary>
        private const int OpenCommentThreadStatus = 1;

        /// <summary>
        /// Inset applied on every side of the target rectangle in MoveMouseCursorInto.
        /// </summary>
        private static readonly double PopupOffset = 6;

        private readonly SolidColorBrush selectedCommentBrush;
        private readonly SolidColorBrush normalCommentBrush;
        private readonly SolidColorBrush normalResolvedCommentBrush;
        private readonly Pen selectedCommentFramePen;
        /// <summary>
        /// Invoked on each use instead of caching one controller; callers here mostly treat a null
        /// result as "commenting unavailable".
        /// </summary>
        private readonly Func<ICommentsController> getCommentsController;
        /// <summary>
        /// One tooltip instance is reused for every row; its Tag remembers the row it was opened
        /// for.
        /// </summary>
        private readonly ToolTip tooltip;

        /// <summary>
        /// True between StartPlacingComment and StopPlacingComment; it changes the cursor, row
        /// highlighting and how left clicks are handled.
        /// </summary>
        private bool isPlacingComment;
        /// <summary>
        /// Row under the mouse while placing a comment; OnRender frames it even when it has no
        /// comments yet.
        /// </summary>
        private RowData highlightedRow;
        /// <summary>
        /// Compared with each thread's GetThreadId() in HasComments to decide which row gets the
        /// accent brush and frame.
        /// </summary>
        private string activeThreadId;

        public CommentsGridLayer(UIElement adornedElement, Func<ICommentsController> getCommentsController) : base(adornedElement)
        {
            // The type check comes before any use of gridControl, so the event wiring below never
            // runs on a null cast result.
            var gridControl = adornedElement as GridControl;
            if (!(adornedElement is GridControl))
            {
                throw new ArgumentException(nameof(GridControl));
            }

            this.getCommentsController = getCommentsController;

            this.selectedCommentBrush = ResourceHelper.GetSolidBrushByKey("AccentBrush");
            this.normalCommentBrush = ResourceHelper.GetSolidBrushByKey("ContentControlBrush");
            this.normalResolvedCommentBrush = ResourceHelper.GetSolidBrushByKey("PlaceholderBrush");
            // A frozen pen can be shared and is cheaper to reuse in the repeated OnRender passes.
            this.selectedCommentFramePen = (Pen)new Pen(this.selectedCommentBrush, 1).GetAsFrozen();

            this.tooltip = new ToolTip();

            // CanExecute comes from GetPlaceCommentCommandState, so the command is disabled unless
            // commenting is on and a commented entry is selected.
            this.PlaceCommentCommand = new DelegateCommand(this.PlaceComment, this.GetPlaceCommentCommandState);

            // ScrollChanged bubbles up from the view's inner ScrollViewer; redrawing on it keeps
            // the markers aligned with rows that moved.
            gridControl.View.AddHandler(System.Windows.Controls.ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(this.OnGridScrollChanged));
            gridControl.QueryCursor += this.OnGridQueryCursor;
            // Both ToolTipOpening handlers mark the event handled, which suppresses the grid's own
            // tooltips so only this layer's comment tooltip appears.
            gridControl.ToolTipOpening += this.OnGridControlToolTipOpening;
            gridControl.View.ToolTipOpening += this.CommentsGridLayer_ToolTipOpening;
            gridControl.MouseEnter += this.OnGridControlMouseEnter;
            // Preview events let the layer see clicks and moves before the grid's own handlers act
            // on them.
            gridControl.PreviewMouseDown += this.OnAdornedElementPreviewMouseDown;
            gridControl.PreviewMouseMove += this.OnAdornedElementPreviewMouseMove;
            gridControl.MouseLeave += this.OnAdornedElementMouseLeave;
            gridControl.PreviewKeyDown += this.OnAdornedElementPreviewKeyDown;
        }

        public ICommand PlaceCommentCommand { get; }

        /// <summary>
        /// Redraws only when a thread was active, avoiding a needless adorner update; the popup is
        /// closed separately on request.
        /// </summary>
        public void ResetActiveThread(bool hidePopup)
        {
            if (this.activeThreadId != null)
            {
                this.activeThreadId = null;
                this.RefreshVisual();
            }
            if (hidePopup) this.HidePopups();
        }

        public void SetActiveThread(ICommentThread thread, bool displayPopup = false, Point? popupSpecificPosition = null)
        {
            // A null thread gives a null id, which clears the active thread and takes the
            // HidePopups branch below.
            var threadId = thread?.GetThreadId();
            if (threadId != this.activeThreadId)
            {
                this.activeThreadId = threadId;
                this.RefreshVisual();
            }

            if(!string.IsNullOrEmpty(threadId))
            {
                if (displayPopup)
                {
                    if (popupSpecificPosition.HasValue)
                    {
                        this.ShowPopup(thread, popupSpecificPosition.Value);
                    }
                    else
                    {
                        // The handle is declared here because the else branch must overwrite it
                        // when the lookup fails.
                        int gridRowHandle;
                        if (this.TryGetCommentRow(thread, out var commentedEntry, out gridRowHandle))
                        {
                            // Dispatcher.Invoke runs synchronously at Render priority, so the row
                            // is scrolled into view and realized before the popup position is
                            // computed.
                            this.Dispatcher.Invoke(() => this.GridView.ScrollIntoView(gridRowHandle), DispatcherPriority.Render);
                        }
                        else
                        {
                            // TryGetCommentRow can return false after finding the entry, so
                            // commentedEntry may still be set even though no row handle exists.
                            gridRowHandle = UndefinedRowHandle;
                        }

                        // Selecting the entry also applies when its row handle was not found in
                        // the tree nodes.
                        if (commentedEntry != null)
                        {
                            ((GridControl)this.AdornedElement).SelectedItem = commentedEntry;
                        }

                        // this.Dispatcher.Invoke to make tooltip position be calculated AFTER ScrollInto view.
                        this.Dispatcher.Invoke(() => this.ShowPopup(thread, commentedEntry, gridRowHandle), DispatcherPriority.Loaded);
                    }
                }
            }
            else
            {
                this.HidePopups();
            }
        }

        public void RefreshVisual()
        {
            // GetAdornerLayer returns null when the element is not in an adorner layer; Update
            // makes the layer re-render its adorners, which runs OnRender.
            AdornerLayer.GetAdornerLayer(this.AdornedElement)?.Update();
        }

        public void HidePopups()
        {
            // Looked up fresh each time through the controller factory.
            var gatewayPopup = this.getCommentsController.Invoke()?.CommentService;
            // When no controller or comment service is available there is no popup to close, so
            // nothing is done.
            if (gatewayPopup == null) return;
            gatewayPopup.CloseActiveCommentThreadPopup();
        }

        public void StartPlacingComment()
        {
            // Repeated calls while already placing do nothing, so the cursor is not moved again.
            if (this.isPlacingComment) return;

            // Clears the active thread and hides its popup before placing begins.
            this.SetActiveThread(null, false);
            // Moving the pointer into the rows area puts the add-comment cursor and hover
            // highlighting into effect immediately.
            this.MoveMouseCursorInto(this.GridView.ScrollContentPresenter);
            this.isPlacingComment = true;
        }

        public void StopPlacingComment()
        {
            this.isPlacingComment = false;
            this.SetHighlightedRow(null);
        }

        /// <summary>
        /// Draws nothing at all when there is no controller or commenting is disabled.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            var commentsController = this.getCommentsController.Invoke();
            if (commentsController?.GetIsCommentingEnabled() != true) return;

            // Clipping to the scroll content area keeps markers of partly scrolled-out rows from
            // painting over headers or other grid parts.
            var clipRegion = this.GetBounds(this.GridView.ScrollContentPresenter);
            drawingContext.PushClip(new RectangleGeometry(clipRegion));

            try
            {
                // Only rows realized in RootRowsContainer are visited; rows scrolled out of view
                // have no row element to draw on.
                foreach (var rowHandle in this.GridView.RootRowsContainer.Items.OfType<RowData>())
                {
                    if (!rowHandle.IsRowVisible)
                    {
                        continue;
                    }

                    if (!(rowHandle.Row is ICommentedEntry commentedEntry)) continue;

                    var isHighlightedRow = rowHandle == this.highlightedRow;
                    var hasComments = this.HasComments(commentedEntry, out var hasActiveComment, out var isResolved);

                    // A highlighted row without comments gets only the selection frame, because
                    // DrawRowAdorner draws the tip only when hasComments is true.
                    if (hasComments || isHighlightedRow)
                    {
                        var gridRow = (RowControl)this.GridView.GetRowElementByRowHandle(rowHandle.RowHandle.Value);
                        if (gridRow != null)
                        {
                            // The frame is drawn when the row holds the active thread or is the
                            // row being hovered during placing.
                            this.DrawRowAdorner(drawingContext, gridRow, hasComments, hasActiveComment || isHighlightedRow, isResolved);
                        }
                    }
                }
            }
            finally 
            {
                // In finally so the clip pushed above is always popped, even if drawing throws.
                drawingContext.Pop();
            }
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            // The loop exits after its first item, so a corner-tip click activates only the most
            // recently modified thread; an entry with no threads leaves the event unhandled.
            if (this.TryHitTestRow(e, RowHitTestArea.CornerTip, out var entry, out var clickedRow))
            {
                foreach (var commentThread in entry.GetComments().OrderByDescending(c => c.GetModifiedAt()))
                {
                    this.SetActiveThread(commentThread, true);
                    e.Handled = true; 
                    return;
                }
            }
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);

            // Hovering the corner tip shows a tooltip with the newest thread's summary text.
            if (this.TryHitTestRow(e, RowHitTestArea.CornerTip, out var entry, out var clickedRow) &&
                this.TryGetCommentPopupText(entry, out var popupText))
            {
                this.DisplayCommentTooltip(e, clickedRow, popupText);
            }
            else
            {
                this.HideCommentTooltip();
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            this.HideCommentTooltip();
        }

        protected override void OnQueryCursor(QueryCursorEventArgs e)
        {
            base.OnQueryCursor(e);

            if (this.isPlacingComment)
            {
                // While placing, the add-comment cursor replaces any cursor the adorner would
                // otherwise show.
                e.Cursor = AddCommentCursor.For(this.AdornedElement);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds a WPF cursor from an in-memory cursor resource.
        /// </summary>
        private static Cursor LoadCursor(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                return new Cursor(stream);
            }
        }

        /// <summary>
        /// Built once when the type initializes, from separate low and high DPI cursor resources.
        /// </summary>
        private static readonly DpiDepended<Cursor> AddCommentCursor = new DpiDepended<Cursor>(
            LoadCursor(Melnotro.BOM.Common.UI.Properties.Resources.addCommentLowDpi),
            LoadCursor(Melnotro.BOM.Common.UI.Properties.Resources.addCommentHighDpi));

        /// <summary>
        /// The cast throws InvalidCastException if the grid's view is not a TreeListView.
        /// </summary>
        private TreeListView GridView => (TreeListView)(this.AdornedElement as GridControl)?.View;

        /// <summary>
        /// A click with any button other than the left cancels placing mode and is otherwise
        /// ignored here.
        /// </summary>
        private void OnAdornedElementPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left)
            {
                if (this.isPlacingComment) this.StopPlacingComment();
                return;
            }

            if (this.isPlacingComment)
            {
                var currentRow = (this.highlightedRow?.Row as ICommentedEntry);
                // The click is consumed only when a comment was reached; otherwise placing mode
                // continues and the click goes on to the grid.
                if (currentRow != null && this.CommentOn(currentRow))
                {
                    this.StopPlacingComment();
                    e.Handled = true;
                }

                return;
            }

            // Outside placing mode, any left click on the grid clears the active thread and closes
            // its popup.
            this.ResetActiveThread(true);
            this.HidePopups();
        }

        private void OnAdornedElementPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape cancels placing mode; other keys and Escape outside placing mode reach the
            // grid unchanged.
            if (e.Key == Key.Escape)
            {
                if (this.isPlacingComment)
                {
                    this.StopPlacingComment();
                    e.Handled = true;
                }
            }
        }

        private void OnAdornedElementPreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Unlike the adorner's own corner-tip handler, this tests the whole row, so the
            // tooltip shows anywhere over a commented row.
            var isEntireRowHovered = this.TryHitTestRow(e, RowHitTestArea.EntireRow, out var entry, out var hoveredRow);

            if (this.isPlacingComment && isEntireRowHovered)
            {
                // Converts the hovered row control back to its RowData, the same objects OnRender
                // compares against highlightedRow.
                this.SetHighlightedRow(RowData.GetRowData((DependencyObject)hoveredRow));
            }
            else
            {
                this.SetHighlightedRow(null);
            }

            if (isEntireRowHovered && this.TryGetCommentPopupText(entry, out var popupText))
            {
                this.DisplayCommentTooltip(e, hoveredRow, popupText);
            }
            else
            {
                this.HideCommentTooltip();
            }
        }

        private void OnAdornedElementMouseLeave(object sender, MouseEventArgs e)
        {
            this.HideCommentTooltip();
        }

        private void OnGridControlToolTipOpening(object sender, ToolTipEventArgs e)
        {
            e.Handled = true;
        }

        private void CommentsGridLayer_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Focusing the grid while placing lets its PreviewKeyDown handler receive Escape.
        /// </summary>
        private void OnGridControlMouseEnter(object sender, MouseEventArgs e)
        {
            if (this.isPlacingComment && !this.AdornedElement.IsFocused)
            {
                this.AdornedElement.Focus();
            }
        }

        /// <summary>
        /// Scrolling moves rows, so the marker positions must be recomputed.
        /// </summary>
        private void OnGridScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            this.RefreshVisual();
        }

        private void OnGridQueryCursor(object sender, QueryCursorEventArgs e)
        {
            if (this.isPlacingComment)
            {
                e.Cursor = AddCommentCursor.For(this.AdornedElement);
                e.Handled = true;
            }
        }

        /// <summary>
        /// If comments are hidden on the document, they are shown temporarily first. An existing
        /// open thread on the entry is activated instead of creating a second one. Only when none
        /// exists is a screenshot taken and a new thread created. Returns true when a thread was
        /// activated or created.
        /// </summary>
        private bool CommentOn(ICommentedEntry item)
        {
            var commentsController = this.getCommentsController.Invoke();
            if (!commentsController.ShowCommentsOnDocument)
            {
                commentsController.ShowCommentsOnDocumentTemporary();
            }

            var commentThread = item.GetComments().FirstOrDefault(t => t.GetStatus() == OpenCommentThreadStatus);
            if (commentThread != null)
            {
                this.SetActiveThread(commentThread, true);
                return true;
            }

            // A GDI bitmap handle that this method owns; it is deleted in finally whether
            // CreateComment succeeds, returns null or throws.
            nint screenShotBitmap = this.MakeScreenShot();
            try
            {
                var newThread = item.CreateComment(screenShotBitmap);
                if (newThread != null)
                {
                    this.SetActiveThread(newThread, true);
                    this.StopPlacingComment();
                    return true;
                }
            }
            finally
            {
                WinApi.DeleteObject(screenShotBitmap);
            }

            // Reached when CreateComment returns null; the caller then stays in placing mode.
            return false;
        }

        /// <summary>
        /// Renders the whole grid into a WPF bitmap and copies its pixels into a GDI+ bitmap with
        /// the matching premultiplied 32-bit layout, then returns a GDI bitmap handle that the
        /// caller must delete. Example: a grid 800.7 by 600.2 units wide yields an 800 by 600 pixel
        /// image.
        /// </summary>
        private nint MakeScreenShot()
        {
            var scrollableGrid = (GridControl)this.AdornedElement;

            var scrollableGridWidth = (int)scrollableGrid.ActualWidth;
            var scrollableGridHeight = (int)scrollableGrid.ActualHeight;
            var renderTargetBitmap = new RenderTargetBitmap(
                scrollableGridWidth, scrollableGridHeight,
                ScreenShotBitmapDpi, ScreenShotBitmapDpi,
                PixelFormats.Pbgra32);
            renderTargetBitmap.Render(scrollableGrid);

            using (var bmp = new System.Drawing.Bitmap(renderTargetBitmap.PixelWidth, renderTargetBitmap.PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
            {
                var data = bmp.LockBits(new System.Drawing.Rectangle(System.Drawing.Point.Empty, bmp.Size), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                try
                {
                    // Int32Rect.Empty copies the whole bitmap; the buffer size is rows times
                    // stride, e.g. 600 × 3200 bytes for an 800 pixel wide 32-bit image.
                    renderTargetBitmap.CopyPixels(System.Windows.Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
                }
                finally
                {
                    bmp.UnlockBits(data);
                }

                // GetHbitmap creates a separate GDI bitmap, so the handle stays valid after bmp is
                // disposed by the using block.
                return bmp.GetHbitmap();
            }
        }

        private void SetHighlightedRow(RowData row)
        {
            // Skips the adorner update when the highlight did not change, which matters because
            // this runs on every mouse move.
            if (row == this.highlightedRow)
            {
                return;
            }

            this.highlightedRow = row;
            this.RefreshVisual();
        }

        /// <summary>
        /// Returns true only when both the entry and its row handle were found; the entry is still
        /// output when only the row lookup fails.
        /// </summary>
        private bool TryGetCommentRow(ICommentThread commentThread, out ICommentedEntry commentedEntry, out int rowHandle)
        {
            commentedEntry = null;
            rowHandle = UndefinedRowHandle;

            var commentsController = this.getCommentsController.Invoke();
            if (commentsController == null)
            {
                return false;
            }

            if (!commentsController.TryGetCommentedEntry(commentThread, out commentedEntry))
            {
                return false;
            }

            rowHandle = this.GetCommentedRowHandle(this.GridView.Nodes, commentedEntry);
            return rowHandle != UndefinedRowHandle;
        }

        /// <summary>
        /// Depth-first search that checks each node before its children and returns the first node
        /// whose Content equals the entry, e.g. a match in a child's subtree wins over later
        /// siblings.
        /// </summary>
        private int GetCommentedRowHandle(TreeListNodeCollection nodes, ICommentedEntry commentedEntry)
        {
            foreach (var treeListNode in nodes)
            {
                if (Equals(treeListNode.Content, commentedEntry))
                {
                    return treeListNode.RowHandle;
                }

                var commented = this.GetCommentedRowHandle(treeListNode.Nodes, commentedEntry);
                if (commented != UndefinedRowHandle)
                {
                    return commented;
                }
            }

            return UndefinedRowHandle;
        }

        private enum RowHitTestArea
        {
            EntireRow,
            CornerTip
        }

        /// <summary>
        /// Returns the first visible commented row the mouse is over. In CornerTip mode it first
        /// rejects any point to the right of the row indicator column, measured in view
        /// coordinates.
        /// </summary>
        private bool TryHitTestRow(MouseEventArgs args, RowHitTestArea area, out ICommentedEntry entry, out RowControl gridRow)
        {
            gridRow = null;
            entry = null;

            if (area == RowHitTestArea.CornerTip)
            {
                if (args.GetPosition(this.GridView).X > this.GridView.IndicatorWidth) return false;
            }

            foreach (var rowHandle in this.GridView.RootRowsContainer.Items.OfType<RowData>())
            {
                if (!rowHandle.IsRowVisible)
                {
                    continue;
                }

                if (!(rowHandle.Row is ICommentedEntry commentedEntry)) continue;

                var row = (RowControl)this.GridView.GetRowElementByRowHandle(rowHandle.RowHandle.Value);
                if (row != null)
                {
                    var pos = args.GetPosition(row);

                    bool match;
                    switch (area)
                    {
                        case RowHitTestArea.EntireRow:
                            // Strict comparisons leave the row's edge lines outside the hit area.
                            match = pos.X > 0 && pos.Y > 0
                                      && pos.X < row.ActualWidth && pos.Y < row.ActualHeight;
                            break;
                        case RowHitTestArea.CornerTip:
                            var height = row.ActualHeight;
                            // Points with X plus Y below the row height lie inside the triangle
                            // with legs of row height, the same shape as the transparent tip drawn
                            // in DrawRowAdorner. Example: for height 20, (5, 10) sums to 15 and
                            // matches; (12, 10) sums to 22 and does not.
                            match = pos.X > 0 && pos.Y > 0
                                      && pos.X + pos.Y < height;
                            break;
                        default: throw new ArgumentOutOfRangeException(nameof(area), area, null);
                    }
                    if (match)
                    {
                        gridRow = row;
                        entry = commentedEntry;
                        return true;
                    }
                }
            }

            return false;
        }

        private void DrawRowAdorner(DrawingContext drawingContext, RowControl gridRow, bool hasComments, bool active, bool resolved)
        {
            // Bounds are in the adorned element's coordinates, the space this adorner draws in.
            var bounds = this.GetBounds(gridRow);

            if (hasComments)
            {
                // Draw filled transparent rectangle to enable mouse input events on it
                this.DrawCornerTip(drawingContext, bounds, Brushes.Transparent, bounds.Height);

                // Draw appropriate color corner tip adorner
                var brush = active ? this.selectedCommentBrush : resolved ? this.normalResolvedCommentBrush : this.normalCommentBrush;
                this.DrawCornerTip(drawingContext, bounds, brush, CornerTipSize);
            }

            if (active)
            {
                // The one-unit accent frame is drawn around the whole row.
                drawingContext.DrawRectangle(null, this.selectedCommentFramePen, bounds);
            }
        }

        /// <summary>
        /// Fills a right triangle with both legs of the given size at the rectangle's top-left
        /// corner. With size 13 at (x, y) the corners are (x, y), (x + 13, y) and (x, y + 13).
        /// </summary>
        private void DrawCornerTip(DrawingContext context, Rect rowRect, Brush brush, double size)
        {
            var tipGeometry = new StreamGeometry();
            using (StreamGeometryContext ctx = tipGeometry.Open())
            {
                ctx.BeginFigure(rowRect.TopLeft, true, true);

                var points = new PointCollection { rowRect.TopLeft + new Vector(size, 0), rowRect.TopLeft + new Vector(0, size) };
                ctx.PolyLineTo(points, true, true);
            }

            // Frozen geometry cannot be changed and is cheaper for WPF to render.
            tipGeometry.Freeze();
            context.DrawGeometry(brush, null, tipGeometry);
        }

        /// <summary>
        /// Maps both corners through screen coordinates into the adorned element's space, so the
        /// result lines up with what the adorner draws.
        /// </summary>
        private Rect GetBounds(FrameworkElement gridRow)
        {
            var screenTl = gridRow.PointToScreen(new Point(0, 0));
            var screenBr = gridRow.PointToScreen(new Point(gridRow.ActualWidth, gridRow.ActualHeight));

            var adornedElementTl = this.AdornedElement.PointFromScreen(screenTl);
            var adornedElementBr = this.AdornedElement.PointFromScreen(screenBr);

            return new Rect(adornedElementTl, adornedElementBr - adornedElementTl);
        }

        /// <summary>
        /// Enumerates every thread of the entry. isActive is true when any thread id matches
        /// activeThreadId; isResolved is true only when there is at least one thread and none is
        /// open.
        /// </summary>
        private bool HasComments(ICommentedEntry entry, out bool isActive, out bool isResolved)
        {
            var hasComments = false;
            var active = false;
            var hasOpenThread = false;
            foreach (var commentThread in entry.GetComments())
            {
                hasComments = true;
                
                if (this.activeThreadId == commentThread.GetThreadId())
                {
                    active = true;
                }

                if (commentThread.GetStatus() == OpenCommentThreadStatus)
                {
                    hasOpenThread = true;
                }
            }

            isActive = active;
            isResolved = hasComments && !hasOpenThread;
            return hasComments;
        }

        private bool TryGetCommentPopupText(ICommentedEntry commentedEntry, out string text)
        {
            text = default(string);

            // The newest thread by modification time supplies the text; an entry with no threads
            // gets no tooltip.
            var firstThread = commentedEntry.GetComments().OrderByDescending(comment => comment.GetModifiedAt()).FirstOrDefault();
            if (firstThread == null) return false;

            text = this.GetPopupString(firstThread);
            return !string.IsNullOrEmpty(text);
        }

        private void DisplayCommentTooltip(MouseEventArgs mouseEventArgs, RowControl gridRow, string popupText)
        {
            // Do not reopen tooltip, otherwise it flashes.
            if (this.tooltip.IsOpen && this.tooltip.Tag == gridRow) return;

            // The row's top edge and the mouse position are both taken in screen coordinates so
            // they can be combined below.
            var screenTl = gridRow.PointToScreen(new Point(0, 0));
            var controlMousePosition = ((Visual)this.AdornedElement).PointToScreen(mouseEventArgs.GetPosition(this.AdornedElement));

            // A zero-width rectangle at the mouse X spanning the row's height; with Top placement
            // the tooltip appears just above the row under the cursor.
            var tooltipRect = new Rect(new Point(controlMousePosition.X, screenTl.Y), new Size(0, gridRow.ActualHeight));

            this.tooltip.Content = popupText;
            this.tooltip.Placement = PlacementMode.Top;
            this.tooltip.PlacementRectangle = tooltipRect;
            this.tooltip.IsOpen = true;
            // Recorded so the next mouse move over the same row skips reopening the tooltip.
            this.tooltip.Tag = gridRow;
        }

        private void HideCommentTooltip()
        {
            this.tooltip.IsOpen = false;
        }

        /// <summary>
        /// For an unassigned thread, returns its text, or "Open comment" when the text is blank.
        /// For an assigned thread, returns "Task X, assigned to Y" or "Assigned to Y". Y is "You"
        /// when the assignee matches the current user's GUID or the portal operator GUID, else the
        /// assignee's first and last name.
        /// </summary>
        private string GetPopupString(ICommentThread commentThread)
        {
            string ComposeTaskText(string task, string assignee)
            {
                return !string.IsNullOrWhiteSpace(task)
                           ? $"Task {task}, assigned to {assignee}"
                           : $"Assigned to {assignee}";
            }

            var assigneeId = commentThread.GetAssignedToId();
            if (string.IsNullOrEmpty(assigneeId))
            {
                var commentText = commentThread.GetText();
                return string.IsNullOrWhiteSpace(commentText) ? "Open comment" : commentText;
            }

            var taskId = commentThread.GetExtraProperty("LwTaskId");
            var taskHrId = commentThread.GetExtraProperty("LwTaskHrid");
            // The task label is the hrid, shown only when both the task id and the hrid are
            // non-empty.
            var taskDescription = !string.IsNullOrEmpty(taskId) && !string.IsNullOrEmpty(taskHrId) ? taskHrId : null;

            var currentUserInfo = EDP.Utils.GetDXPServerManager()?.GetUserInfo();

            if (string.Equals(assigneeId, currentUserInfo?.GetGUID(), StringComparison.OrdinalIgnoreCase))
            {
                return ComposeTaskText(taskDescription, "You");
            }

            var assigneeUserProfile = commentThread.GetAssignedTo();
            var assigneeGlobalUserId = assigneeUserProfile?.GetGlobalUserId();

            if (!string.IsNullOrEmpty(assigneeGlobalUserId) &&
                string.Equals(assigneeGlobalUserId, DXP.GlobalVars.Portal.OperatorGUID(),
                              StringComparison.OrdinalIgnoreCase))
            {
                return ComposeTaskText(taskDescription, "You");
            }

            // When the assignee profile is null, both name parts are empty and the name becomes a
            // single space.
            return ComposeTaskText(taskDescription, $"{assigneeUserProfile?.GetFirstName()} {assigneeUserProfile?.GetLastName()}");
        }

        /// <summary>
        /// The command uses the grid's selected item, not the hovered row, and leaves placing mode
        /// alone.
        /// </summary>
        private void PlaceComment()
        {
            if (this.AdornedElement is GridControl gridControl && gridControl.SelectedItem is ICommentedEntry entry)
            {
                this.CommentOn(entry);
            }
        }

        private bool GetPlaceCommentCommandState()
        {
            var commentsController = this.getCommentsController.Invoke();
            if (commentsController?.GetIsCommentingEnabled() != true) return false;

            return this.AdornedElement is GridControl gridControl && gridControl.SelectedItem is ICommentedEntry;
        }

        /// <summary>
        /// Unlike HidePopups, this throws when no comment service is available; coordinates are
        /// truncated to int.
        /// </summary>
        private void ShowPopup(ICommentThread commentThread, Point position)
        {
            var gatewayPopup = this.getCommentsController.Invoke()?.CommentService;
            if (gatewayPopup == null) throw new InvalidOperationException($"No {nameof(ICommentsController.CommentService)} available.");

            gatewayPopup.ShowCommentThreadPopup(commentThread.GetEntityId(), commentThread.GetThreadId(), (int)position.X, (int)position.Y);
        }

        /// <summary>
        /// Anchors the popup just below the row, at the end of its indicator column, and aligns it
        /// left. When the row has no element, it uses the top-right corner of the grid and aligns
        /// right. Screen positions are converted to logical units before being passed on.
        /// </summary>
        private void ShowPopup(ICommentThread commentThread, ICommentedEntry commentedEntry, int gridRowHandle)
        {
            const double offset = 6;
            Point offsetPos;

            string note = null;
            string noteDescription = null;

            var gridRow = gridRowHandle >= 0 ? (RowControl)this.GridView.GetRowElementByRowHandle(gridRowHandle) : null;
            TPopupHorizontalAlignment alignment;
            if (gridRow != null)
            {
                // PointToScreen returns device pixels, converted to logical units below after the
                // offset.
                offsetPos = gridRow.PointToScreen(new Point(this.GridView.ActualIndicatorWidth, gridRow.ActualHeight));
                offsetPos.Offset(offset, offset);
                alignment = TPopupHorizontalAlignment.Left;
            }
            else
            {
                // The adorner shares the adorned element's coordinate space, so the grid's width
                // gives its right edge.
                offsetPos = this.PointToScreen(new Point(((FrameworkElement)this.GridView).ActualWidth, 0));
                offsetPos.Offset(-offset, offset);
                alignment = TPopupHorizontalAlignment.Right;
            }

            offsetPos = DpiHelper.DevicePixelsToLogical(offsetPos);

            var gatewayPopup = this.getCommentsController.Invoke()?.CommentService;
            if (gatewayPopup == null) throw new InvalidOperationException($"No {nameof(ICommentsController.CommentService)} available.");

            // When the commented row no longer exists, the popup gets a note built from the
            // thread's stored Comment, Designator and Quantity BOM parameters.
            if (commentedEntry == null)
            {
                note = Melnotro.ActiveBOM.Server.Properties.Resources.RowWasRemoved;
                noteDescription = string.Format(Melnotro.ActiveBOM.Server.Properties.Resources.ThisRowWasRemovedTooltip, BomCommentBinding.GetBomParameter(commentThread, "Comment"), BomCommentBinding.GetBomParameter(commentThread, "Designator"), BomCommentBinding.GetBomParameter(commentThread, "Quantity"));
            }

            gatewayPopup.ShowCommentThreadPopupEx(commentThread.GetEntityId(), commentThread.GetThreadId(), (int)offsetPos.X, (int)offsetPos.Y, alignment, note, noteDescription);
        }

        /// <summary>
        /// Clamps the mouse pointer into the control's screen rectangle, inset by PopupOffset on
        /// every side, and leaves a pointer already inside unchanged. The size is converted to
        /// device units to match PointToScreen. Example: left 100 and width 400 give an X range of
        /// 106 to 494, so a pointer at X 50 moves to 106.
        /// </summary>
        private void MoveMouseCursorInto(FrameworkElement control)
        {
            var screenPos = control.PointToScreen(new Point(0, 0));
            var screenSize = DpiHelper.LogicalSizeToDevice(new Size(control.ActualWidth, control.ActualHeight));
            var rect = new Rect(screenPos, screenSize);
            rect.Inflate(-PopupOffset, -PopupOffset);

            POINT mousePoint;
            WinApi.GetCursorPos(out mousePoint);
            mousePoint.X = Math.Max(mousePoint.X, (int)rect.Left);
            mousePoint.X = Math.Min(mousePoint.X, (int)rect.Right);
            mousePoint.Y = Math.Max(mousePoint.Y, (int)rect.Top);
            mousePoint.Y = Math.Min(mousePoint.Y, (int)rect.Bottom);
            WinApi.SetCursorPos(mousePoint.X, mousePoint.Y);
        }
    }
}
