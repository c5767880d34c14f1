/*
 * Renders comment markers with GDI+ and builds each marker's badge image with WPF. CreateMarker
 * turns a comment thread into a model, and picks the document-point subtype when the thread
 * carries serialized point data. DrawMarkerOnGraphics asks CommentMarkerImageFactory for a badge
 * bitmap sized to the measured label. It stores where the badge landed in the model's Rect, which
 * later hit tests read, and then adds the selection overlays and the label. The image factory
 * fills path templates with widths derived from the text, renders them at screen DPI and copies
 * the pixels into a GDI+ bitmap.
 */
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Views.CommentsLayer.DocumentAdapters;
using Melnotro.Controls.Wpf.DragDropSupport;
using Newtonsoft.Json;
using Rt_Comments.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using static Melnotro.Comments.UI.Utilities.ExtensionsInternal;

namespace Melnotro.Comments.UI.Views.CommentsLayer.Markers
{
   internal class CommentMarkerFactory
   {
      private static readonly Font TextFont = new Font("Segoe UI Semibold", 11, FontStyle.Regular);
      private static readonly Brush TextBrush = new SolidBrush(Color.FromArgb(255, 22, 22, 22));
      private static readonly Brush TextBrushDim = new SolidBrush(Color.FromArgb(127, 22, 22, 22));
      private static readonly Brush TextBrushHighlighted = Brushes.White;
      private static readonly Brush TextBrushHighlightedDim = new SolidBrush(Color.FromArgb(127, 255, 255, 255));
      private static readonly Brush CommentAreaBrush = new SolidBrush(Color.FromArgb(255, 100, 149, 237));
      private static readonly Pen CommentAreaPen = new Pen(CommentAreaBrush, 3);
      private static readonly StringFormat TextStringFormat = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

      /// <summary>
      /// The anchor circle where a leader line meets the commented area is anchorPinSize square. It
      /// is shifted by anchorPinOffset on both axes so that it is centred on that point.
      /// </summary>
      private const int anchorPinOffset = -5;
      private const int anchorPinSize = 10;

      /// <summary>
      /// A non-empty MbaDocumentPoint property is parsed as JSON into a document point and yields
      /// an MbaCommentMarkerModel. Any other thread gets the plain model. A deserialization
      /// exception is not caught here.
      /// </summary>
      public static CommentMarkerModel CreateMarker(ICommentThread commentThread)
      {
         var mbaDocPointAsExtraProp = commentThread.GetExtraProperty("MbaDocumentPoint");
         if (!string.IsNullOrEmpty(mbaDocPointAsExtraProp))
         {
            var documentPoint = JsonConvert.DeserializeObject<MbaDocumentPointImpl>(mbaDocPointAsExtraProp);
            return new MbaCommentMarkerModel(commentThread, documentPoint);
         }
         return new CommentMarkerModel(commentThread);
      }

      /// <summary>
      /// Besides drawing, this rewrites marker.Rect to the badge's bounds, so a marker can only be
      /// hit-tested after it has been drawn once. CommentPinLocation must already be in the
      /// graphics' coordinate space.
      /// </summary>
      internal static void DrawMarkerOnGraphics(Graphics graphics, CommentMarkerModel marker)
      {
         if (graphics == null || marker == null)
         {
            return;
         }

         // Drawing is skipped when the clip region is smaller than the badge from the previous
         // draw. A marker that was never drawn has an empty Rect and passes this check.
         var clipBounds = graphics.ClipBounds;
         if (clipBounds.Width < marker.Rect.Width || clipBounds.Height < marker.Rect.Height)
         {
            return;
         }

         var isSelected = marker.IsSelected;

         var textSize = graphics.MeasureString(marker.DisplayText, TextFont);

         // The bitmap is disposed when the method returns, after both the image and the label box
         // have used its size.
         using var bitmap = CommentMarkerImageFactory.GetMarkerBitmapForTextWidth(

            (int)textSize.Width, isSelected);
         var pinCenterPoint = marker.CommentPinLocation;
         // The badge's lower-left corner sits on the pin, one pixel to the left, so the tip at the
         // image's bottom-left points at the pin. Example: pin (200, 150) with a 60 × 48 bitmap
         // gives Rect (199, 102, 60, 48).
         marker.Rect = new Rectangle {
            X = pinCenterPoint.X-1,
            Y = pinCenterPoint.Y - bitmap.Height,
            Width = bitmap.Width,
            Height = bitmap.Height
         };

         graphics.DrawImageUnscaled(bitmap, marker.Rect.Location);
        

         if (isSelected)
         {
            var commentedAreaRect = marker.CommentedAreaRect;

            // Non-balloon threads get their area outlined. A balloon's area is drawn only as a
            // filled ellipse, and only when its pin was moved away.
            if (marker.CommentThread.GetKind() != TCommentThreadKind.TCK_Balloon)
            {
               graphics.DrawRectangle(CommentAreaPen, commentedAreaRect);
            }

            if (marker.IsCustomPinLocation)
            {
               if (marker.CommentThread.GetKind() == TCommentThreadKind.TCK_Balloon)
               {
                  var ellipseCenter = commentedAreaRect.CenterPoint();
                  graphics.FillEllipse(CommentAreaBrush, commentedAreaRect);
                  graphics.DrawLine(CommentAreaPen, pinCenterPoint, ellipseCenter);
               }
               else
               {
                  // The flags use <= and >=, so a pin exactly on an edge counts as outside and
                  // still gets a leader line. A pin strictly inside the area gets none.
                  var isBeyondLeftRectSide = pinCenterPoint.X <= commentedAreaRect.Left;
                  var isBeyondRightRectSide = pinCenterPoint.X >= commentedAreaRect.Right;
                  var isBeyondTopRectSide = pinCenterPoint.Y <= commentedAreaRect.Top;
                  var isBeyondBottomRectSide = pinCenterPoint.Y >= commentedAreaRect.Bottom;

                  if (isBeyondLeftRectSide || isBeyondRightRectSide || isBeyondTopRectSide || isBeyondBottomRectSide)
                  {
                     // Clamps the pin into the area to find its nearest border point. Example:
                     // area (100, 100, 50, 30) and pin (80, 120) give closestX 100 and closestY
                     // 120, so the anchor circle occupies (95, 115, 10, 10).
                     var closestX = isBeyondLeftRectSide ? commentedAreaRect.Left : isBeyondRightRectSide ? commentedAreaRect.Right : pinCenterPoint.X;
                     var closestY = isBeyondTopRectSide ? commentedAreaRect.Top : isBeyondBottomRectSide ? commentedAreaRect.Bottom : pinCenterPoint.Y;
                     var enlargedPinRectPoint = new Point(closestX, closestY);
                     enlargedPinRectPoint.Offset(anchorPinOffset, anchorPinOffset);
                     var enlargedPinRect = new Rectangle(enlargedPinRectPoint,
                        new Size(anchorPinSize, anchorPinSize));
                     graphics.FillEllipse(CommentAreaBrush, enlargedPinRect);
                     graphics.DrawLine(CommentAreaPen, pinCenterPoint, new Point(closestX, closestY));
                  }
               }
            }
         }

         // precise the text center
         var textRect = new Rectangle {
            X= marker.Rect.X,
            Y=marker.Rect.Y+2,
            Width = bitmap.Width,
            Height = (int)textSize.Height
         };

         // The label box spans the badge width and the measured text height, starting 2 px below
         // the badge top. The centred StringFormat places the text in the middle of that box.
         graphics.DrawString(marker.DisplayText, TextFont, GetTextBrushForMarker(marker), textRect, TextStringFormat);
      }

      /// <summary>
      /// Only polyline items are drawn; other drawing item kinds are ignored. The converter maps
      /// each vertex to client coordinates and may reject it.
      /// </summary>
      public static void DrawFreehandOnGraphics(Graphics graphics, CommentMarkerModel commentMarker, CommonHelper.TryValueConverter<Point, Point> converter)
      {
         foreach (var item in commentMarker.GetFreehandDrawingItems().OfType<IPolylineDrawingItem>())
         {
            var verticesCount = item.GetVerticesCount();
            if (verticesCount <= 0)
            {
               continue;
            }

            var points = new List<Point>();
            // The pen width comes from the item's line size but never goes below 3 pixels.
            var linetype = new Pen(new SolidBrush(item.GetColor().FromDelphiColor()), Math.Max(3, (int)item.GetLineSize()));
            // to use AntiAliasing, will need to custom paint it see https://stackoverflow.com/questions/1020334/how-to-make-system-drawing-draw-smooth-curves-on-a-form
            for (var i = 0; i < verticesCount; i++)
            {
               var vertex = item.GetVertex(i);
               // Rejected vertices are dropped, so the line joins the remaining points directly.
               if (converter(new Point(vertex.X, vertex.Y), out var converted))
               {
                  points.Add(converted);
               }
            }
            // DrawLines needs at least two points, so a polyline left with one converted vertex
            // draws nothing.
            if (points.Count > 1)
            {
               graphics.DrawLines(linetype, points.ToArray());
            }
         }
      }

      /// <summary>
      /// Chooses among four label brushes: white on the highlighted badge when selected, near-black
      /// otherwise. Each is used at half alpha when the thread's status value is 0.
      /// </summary>
      private static Brush GetTextBrushForMarker(CommentMarkerModel commentMarker)
      {
         var isDimmed = commentMarker.CommentThread.GetStatus() == 0;

         if (commentMarker.IsSelected)
         {
            return isDimmed ? TextBrushHighlightedDim : TextBrushHighlighted;
         }
         return isDimmed ? TextBrushDim : TextBrush;
      }
   }

   internal class CommentMarkerImageFactory
   {
      private static readonly System.Windows.Media.Brush BorderBrush = new System.Windows.Media.SolidColorBrush(
         (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF222222"));
      private static readonly System.Windows.Media.Pen BorderPen = new System.Windows.Media.Pen(BorderBrush, 3);
      private static readonly System.Windows.Media.Brush BackBrush = System.Windows.Media.Brushes.White; 
      private static readonly System.Windows.Media.Brush BackBrushHighlighted =new System.Windows.Media.SolidColorBrush(
         (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF6495ED"));
      
      /// <summary>
      /// The templates work in DIPs for a badge 32 units tall, and the format arguments supply the
      /// widths computed in GetMarkerBitmapForTextWidth.
      /// </summary>
      private static readonly string MarkerClipPathStringFormat = "M0,0 V32 H{0} V0 H0 Z";
      private static readonly string MarkerBodyPathStringFormat = "F1 M{0},32z M0,0z M0.5,4C0.5,2.067,2.067,0.5,4,0.5L{1},0.5C{2}.933,0.5,{3}.5,2.067,{3}.5,4L{3}.5,20C{3}.5,21.933,{2}.933,23.5,{1},23.5L0.5,23.5 0.5,4z";
      private static readonly string MarkerTipPathStringFormat = "F1 M{0},32z M0,0z M0.5,30.7929L0.5,23.5 7.7929,23.5 0.5,30.7929z";
      private static readonly string MarkerTipBorderPathStringFormat = "F1 M{0},32z M0,0z M1,23L8.59,23 8.0042,23C7.739,23,7.4846,23.1054,7.2971,23.2929L1,29.59 1,23z";


      /// <summary>
      /// Returns a new bitmap that the caller must dispose. The text width arrives in device
      /// pixels, and dividing it by the DPI scale turns it into DIPs for the geometry. Rendering at
      /// screen DPI then scales the result back up.
      /// </summary>
      public static Bitmap GetMarkerBitmapForTextWidth(int textWidth, bool highlight)
      {
         var scale = DpiHelper.DpiX / 96d;
         var scaleY = DpiHelper.DpiY / 96d;

         // Example at 144 DPI (scale 1.5): textWidth 60 becomes 40, which gives borderedWidth 48,
         // finalPathLeft 49, borderedTipStart 51 and finalWidth 52. The body's right edge then
         // sits near x = 51.5.
         textWidth = (int)(textWidth/scale);
         var bodyWidth = 8;
         var borderedWidth = textWidth + bodyWidth;


         var finalPathLeft = borderedWidth + 1;
         var borderedTipStart = borderedWidth + 3;
         var finalWidth = borderedWidth + 4;

         var clipPath = string.Format(MarkerClipPathStringFormat, finalWidth);
         var bodyPath = string.Format(MarkerBodyPathStringFormat, finalWidth, borderedWidth, finalPathLeft, borderedTipStart);
         var bodyTipPath = string.Format(MarkerTipPathStringFormat, finalWidth);
         var bodyTipBorderPath = string.Format(MarkerTipBorderPathStringFormat, finalWidth);

         // The clip geometry bounds the drawing to finalWidth × 32 DIPs, which also caps the
         // marker width and height read below.
         var marker = new System.Windows.Media.DrawingImage();
         marker.Drawing = new System.Windows.Media.DrawingGroup
         {
            ClipGeometry = System.Windows.Media.Geometry.Parse(
               clipPath),
            Opacity = 1,
            Children = {
               GetDrawing(true, bodyPath, highlight), // border to pop off background for the body
               GetDrawing(false, bodyTipPath, highlight), // transparent to remove border
               GetDrawing(true, bodyTipBorderPath, highlight)} // border
         };
         
         var drawingVisual = new System.Windows.Media.DrawingVisual();
         using (var drawingContext = drawingVisual.RenderOpen())
         {
            drawingContext.DrawDrawing(marker.Drawing);
         }
         // The pixel size is the DIP size times the DPI scale, and passing the screen DPI makes
         // WPF scale the content to fill it. For example, a 52 × 32 DIP drawing at 144 DPI gives a
         // 78 × 48 pixel image.
         var scaledImage = new System.Windows.Media.Imaging.RenderTargetBitmap(
            (int)(marker.Width * scale),
            (int)(marker.Height * scaleY),
            Melnotro.Controls.Wpf.DragDropSupport.DpiHelper.DpiX, Melnotro.Controls.Wpf.DragDropSupport.DpiHelper.DpiY,
            System.Windows.Media.PixelFormats.Pbgra32);
         scaledImage.Render(drawingVisual);
         return BitmapFromSource(scaledImage);
      }

      /// <summary>
      /// Both sides use premultiplied 32-bit BGRA, so the pixel bytes copy across without
      /// conversion.
      /// </summary>
      private static Bitmap BitmapFromSource(System.Windows.Media.Imaging.BitmapSource bitmapSource)
      {
         var bitmap = new Bitmap(bitmapSource.PixelWidth, bitmapSource.PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
         var bitmapData = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

         // Int32Rect.Empty copies the whole source. The buffer size is the locked bitmap's rows ×
         // stride, and its stride is used for every row.
         bitmapSource.CopyPixels(
            System.Windows.Int32Rect.Empty,
            bitmapData.Scan0,
            bitmapData.Height * bitmapData.Stride,
            bitmapData.Stride);

         bitmap.UnlockBits(bitmapData);
         return bitmap;
      }

      /// <summary>
      /// Every part uses the same fill, blue when highlighted and white otherwise. Only drawBorder
      /// decides whether the dark 3-unit outline is stroked.
      /// </summary>
      private static System.Windows.Media.GeometryDrawing GetDrawing(bool drawBorder, string path, bool isHighlihghted)
      {
         return new System.Windows.Media.GeometryDrawing
         {
            Brush = isHighlihghted?BackBrushHighlighted:BackBrush,
            Pen = drawBorder ? BorderPen : null,
            Geometry = System.Windows.Media.Geometry.Parse(path)
         };
      }
   }
}
