/*
 * Draws comment markers onto an overlay WinForms form and turns mouse input on it into selecting
 * and dragging markers. Markers live in a dictionary keyed by thread id, with at most one tracked
 * as selected. The public Draw, Update, Remove and Select methods edit them, and the Paint handler
 * reads them. Painting asks the document adapter to place each marker, draws unselected markers
 * first and the selected one last with its freehand lines, then raises LayerPainted. Mouse-down
 * selects a marker and may arm a drag, mouse moves shift the thread's text position, and mouse-up
 * raises CommentMarkerSelected.
 */
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Views.CommentsLayer.DocumentAdapters;
using Melnotro.Comments.UI.Views.CommentsLayer.Events;
using Melnotro.Comments.UI.Views.CommentsLayer.Markers;
using Melnotro.Controls.Wpf.DragDropSupport;
using Basic;
using Rt_Comments.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace Melnotro.Comments.UI.Views.CommentsLayer.Painters
{
   internal class GdiPainter : IGraphicalLayerPainter
   {
      /// <summary>
      /// Ids are compared case-insensitively, so ids that differ only in case share one marker.
      /// </summary>
      private readonly ConcurrentDictionary<string, CommentMarkerModel> markers = new (StringComparer.InvariantCultureIgnoreCase);
      private readonly CommentsLayerForm commentsLayerForm;
      private readonly Stopwatch layerUpdateDelay;
      private readonly int layerUpdateDelayMs = 20;
      private IGraphicalLayerDocumentAdapter document;

      private CommentMarkerModel selectedMarker;
      private bool isDragging;
      /// <summary>
      /// dragOffset holds the pin's offset from the grab point with Y stored negated. A
      /// dragStartPoint equal to Point.Empty means no drag is armed.
      /// </summary>
      private Point dragOffset = Point.Empty;
      private Point dragStartPoint = Point.Empty;

      private const int dragErrorPx = 5;

      public event EventHandler<LayerPaintedEventArgs> LayerPainted;
      public event EventHandler<CommentMarkerSelectedEventArgs> CommentMarkerSelected;

      public GdiPainter()
      {
         commentsLayerForm = new();
         commentsLayerForm.Paint += CommentsLayerForm_Paint;
         commentsLayerForm.MouseDown += CommentsLayerForm_MouseDown;
         commentsLayerForm.MouseUp += CommentsLayerForm_MouseUp;
         commentsLayerForm.ClientSizeChanged += CommentsLayerForm_ClientSizeChanged;
         // LocationChanged reuses the size handler, so moving the overlay also triggers a redraw.
         commentsLayerForm.LocationChanged += CommentsLayerForm_ClientSizeChanged;

         layerUpdateDelay = new Stopwatch();
      }

      /// <summary>
      /// Captures the screen pixels under the overlay's bounds as a GDI bitmap handle, which the
      /// caller must release with DeleteObject.
      /// </summary>
      public IntPtr GetWorkingAreaScreenshotHbitmap()
      {
         var bounds = commentsLayerForm.Bounds;
         using var screenshot = new Bitmap(bounds.Width, bounds.Height);
         using var graphics = Graphics.FromImage(screenshot);
         graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
         return screenshot.GetHbitmap();
      }

      public void RedrawLayer()
      {
         /*
          * DxpWindow's ArrangeMdiChildView method runs on thread pool
          * and different dll (Melnotro.Comments.Mba.dll) is actually trying to invoke a method here.
          * This leads to a long-standing conflict when trying to update a form from a thread pool thread.
          * If painter is trying to repaint on the window rearrange, we just return (possibly some graphics will be shifted)
          */
         if (Thread.CurrentThread.IsThreadPoolThread)
         {
            return;
         }

         if (!commentsLayerForm.Visible)
         {
            return;
         }

         // Invalidate always queues a paint, while Update forces one synchronously only outside
         // the 20 ms window. Trace: a call at 0 ms starts the stopwatch and paints; at 5 ms a call
         // only invalidates; at 25 ms a call resets (stopping) the stopwatch and paints; the next
         // call restarts it and paints at once.
         commentsLayerForm.Invalidate();
         if (!layerUpdateDelay.IsRunning)
         {
            layerUpdateDelay.Start();
            commentsLayerForm.Update();
         }
         else if (layerUpdateDelay.ElapsedMilliseconds >= layerUpdateDelayMs)
         {
            layerUpdateDelay.Reset();
            commentsLayerForm.Update();
         }
      }

      public void ClearLayer()
      {
         markers.Clear();
         // Dropping the selection keeps a stale marker from being painted on top.
         selectedMarker = null;
         RedrawLayer();
      }

      private bool HitTest(int x, int y, out CommentMarkerModel marker)
      {
         // Returns the first marker whose last drawn badge contains the point; with overlapping
         // badges, dictionary enumeration order decides which one wins.
         marker = markers.Values.FirstOrDefault(g => g.HitTest(new Point(x, y)));
         return marker != null;
      }

      private void CommentsLayerForm_Paint(object sender, PaintEventArgs e)
      {
         if (document == null || !commentsLayerForm.Visible)
         {
            return;
         }

         // draw all markers except the selected one
         foreach (var marker in markers.Values)
         {
            // Markers the adapter cannot place, or reports as off screen, are skipped. The
            // selected marker is held back so that it paints above the others.
            if (document.TryFixMarkerPositionOnScreen(marker, out var isOnScreen) && isOnScreen && !marker.IsSelected)
            {
               Markers.CommentMarkerFactory.DrawMarkerOnGraphics(e.Graphics, marker);
            }
         }

         // draw the selected marker on top, together with its freehand drawings
         if (selectedMarker != null && document.TryFixMarkerPositionOnScreen(selectedMarker, out var isSelectedOnScreen) && isSelectedOnScreen)
         {
            Markers.CommentMarkerFactory.DrawMarkerOnGraphics(e.Graphics, selectedMarker);
            // Only the selected thread's freehand drawings are shown, mapped through the adapter's
            // ToClientPoint.
            Markers.CommentMarkerFactory.DrawFreehandOnGraphics(e.Graphics, selectedMarker, document.ToClientPoint);
         }

         LayerPainted?.Invoke(this, new LayerPaintedEventArgs(isDragging));
      }

      private void CommentsLayerForm_MouseDown(object sender, MouseEventArgs e)
      {
         if (HitTest(e.X, e.Y, out var marker))
         {
            SelectMarker(marker.CommentThread.GetThreadId());
            // A drag is armed only when the adapter supports it; otherwise the click just selects.
            if (document.CommentMarkerDragSupport)
            {
               EnterDragMode(e.Location);
            }
         }
         else
         {
            SelectMarker(string.Empty);
         }
      }

      private void CommentsLayerForm_MouseMove(object sender, MouseEventArgs e)
      {
         // This handler is subscribed only between EnterDragMode and ExitDragMode.
         if (selectedMarker == null || dragStartPoint == Point.Empty)
         {
            return;
         }

         // The marker does not move until the pointer has left the dead zone on either axis, which
         // keeps small jitter on a click from counting as a drag.
         isDragging = DragErrorGuard(e.Location);
         if (!isDragging)
         {
            return;
         }

         // Rebuilds the pin from the grab offset, adding Y because the offset's Y is negated.
         // Example: pin (100, 200) grabbed at (110, 190) gives offset (10, 10); moving to (130,
         // 220) puts the pin at (120, 230), the same shift as the mouse.
         Point newPin = new Point(e.X - dragOffset.X, e.Y + dragOffset.Y);
         // The thread moves only if the adapter can convert the point to document coordinates, but
         // the redraw runs either way.
         if (document.ToDocumentPoint(newPin, out var newPinInDocument))
         {
            selectedMarker.DragTo(newPinInDocument.X, newPinInDocument.Y);
         }

         RedrawLayer();
      }

      private void CommentsLayerForm_MouseUp(object sender, MouseEventArgs e)
      {
         // Evaluated before ExitDragMode clears dragStartPoint. A click that stays inside the dead
         // zone reports LocationChanged false.
         var wasDragging = dragStartPoint != Point.Empty && DragErrorGuard(e.Location);
         ExitDragMode();

         // Raised after every mouse-up while a marker is selected, whether or not it was dragged.
         if (GetCommentLocationOnScreen(selectedMarker, out var commentScreenPoint))
         {
            CommentMarkerSelected?.Invoke(this, new CommentMarkerSelectedEventArgs(selectedMarker.CommentThread.GetThreadId(), commentScreenPoint, wasDragging));
         }
      }

      /// <summary>
      /// True when the move exceeds dragErrorPx on either X or Y; with 5 px, a move of (10, 3)
      /// counts, so a purely horizontal or vertical drag moves the pin.
      /// </summary>
      private bool DragErrorGuard(Point currentMousePoint)
      {
         return Math.Abs(currentMousePoint.X - dragStartPoint.X) > dragErrorPx || Math.Abs(currentMousePoint.Y - dragStartPoint.Y) > dragErrorPx;
      }

      private void EnterDragMode(Point currentMousePoint)
      {
         dragStartPoint = currentMousePoint;
         // Records the grab point relative to the pin with Y negated, which MouseMove undoes.
         dragOffset.X = currentMousePoint.X - selectedMarker.CommentPinLocation.X;
         dragOffset.Y = selectedMarker.CommentPinLocation.Y - currentMousePoint.Y;
         commentsLayerForm.MouseMove += CommentsLayerForm_MouseMove;
      }

      private void ExitDragMode()
      {
         isDragging = false;
         dragOffset = Point.Empty;
         dragStartPoint = Point.Empty;
         commentsLayerForm.MouseMove -= CommentsLayerForm_MouseMove;
      }

      private void CommentsLayerForm_ClientSizeChanged(object sender, EventArgs e)
      {
         RedrawLayer();
      }

      public void HideLayer()
      {
         commentsLayerForm.Hide();
      }

      public void ShowLayer()
      {
         commentsLayerForm.Show();
      }

      public void RemoveMarker(string argThreadId)
      {
         if (markers.TryRemove(argThreadId, out _))
         {
            RedrawLayer();
         }
      }

      public bool GetMarker(string argThreadId, out CommentMarkerModel commentMarkerModel)
      {
         return markers.TryGetValue(argThreadId, out commentMarkerModel);
      }

      public bool IsMarkerDrawnFor(string argThreadId)
      {
         return markers.ContainsKey(argThreadId);
      }

      public void SelectMarker(string argThreadId)
      {
         // Re-selecting the selected marker does nothing. Otherwise the old selection is cleared,
         // and the new marker is selected if the id is known; an unknown id only deselects.
         markers.TryGetValue(argThreadId, out var marker);

         if (marker != null && marker.IsSelected)
         {
            return;
         }

         if (selectedMarker != null)
         {
            selectedMarker.IsSelected = false;
            selectedMarker = null;
         }

         if (marker != null)
         {
            selectedMarker = marker;
            selectedMarker.IsSelected = true;
         }

         RedrawLayer();
      }

      public bool GetCommentLocationOnScreen(string argThreadId, out System.Windows.Point commentScreenPoint)
      {
         var commentMarkerModel = markers.TryGetValue(argThreadId, out var marker);

         if (!commentMarkerModel)
         {
            commentScreenPoint = default;
            return false;
         }

         return GetCommentLocationOnScreen(marker, out commentScreenPoint);
      }

      public bool GetCommentLocationOnScreen(CommentMarkerModel commentMarker, out System.Windows.Point commentScreenPoint)
      {
         if (commentMarker == null)
         {
            commentScreenPoint = default;
            return false;
         }

         // The pin is in the overlay's client pixels, and adding the form's position gives device
         // pixels, which are then converted to logical units. Example: pin (50, 40) on a form at
         // (300, 200) becomes device point (350, 240).
         var x = commentMarker.CommentPinLocation.X + commentsLayerForm.Left;
         var y = commentMarker.CommentPinLocation.Y + commentsLayerForm.Top;

         var devicePixelPoint = new System.Windows.Point(x, y);
         commentScreenPoint = DpiHelper.DevicePixelsToLogical(devicePixelPoint);

         return true;
      }

      public void SetDocument(IGraphicalLayerDocumentAdapter focusedDocument)
      {
         if (document != null)
         {
            document.DocumentViewChanged -= Document_DocumentViewChanged;

            // Markers are kept when both adapters wrap the same server document and cleared
            // otherwise.
            if (!document.ServerDocument.SameDocument(focusedDocument?.ServerDocument))
            {
               ClearLayer();
            }
         }

         document = focusedDocument;
         if (document == null)
         {
            // A null adapter hides the layer, but a non-null adapter does not show it; ShowLayer
            // does that.
            HideLayer();
            return;
         }

         document.DocumentViewChanged += Document_DocumentViewChanged;
      }

      private void Document_DocumentViewChanged(object sender, EventArgs e)
      {
         RedrawLayer();
      }

      public CommentMarkerModel DrawMarker(ICommentThread argThread, bool highlight = false)
      {
         return DrawMarkerInternal(argThread, false, highlight);
      }

      public void DrawMarkers(ICommentThreadList argThreads)
      {
         ClearLayer();
         for (int i = 0; i < argThreads.GetCount(); i++)
         {
            var thread = argThreads.GetThread(i);
            if (thread != null)
            {
               // Redraw is suppressed for each marker so that the whole list paints once at the
               // end.
               DrawMarkerInternal(thread, true);
            }
         }
         RedrawLayer();
      }

      private CommentMarkerModel DrawMarkerInternal(ICommentThread commentThread, bool suppressRedraw = false, bool highlight = false)
      {
         var marker = CommentMarkerFactory.CreateMarker(commentThread);
         // Overwrites any marker already stored under the same thread id.
         markers[marker.CommentThread.GetThreadId()] = marker;

         if (highlight)
         {
            SelectMarker(marker.CommentThread.GetThreadId());
         }

         if (!suppressRedraw)
         {
            RedrawLayer();
         }

         return marker;
      }

      public void UpdateMarker(ICommentThread commentThread)
      {
         var threadId = commentThread.GetThreadId();
         var newMarker = CommentMarkerFactory.CreateMarker(commentThread);
         // Unlike DrawMarker, this carries the selected state over to the rebuilt model so the
         // selection survives the update.
         if (markers.TryRemove(threadId, out var removedMarker) && removedMarker.IsSelected)
         {
            newMarker.IsSelected = true;
            selectedMarker = newMarker;
         }

         markers[threadId] = newMarker;
         RedrawLayer();
      }
   }
}
