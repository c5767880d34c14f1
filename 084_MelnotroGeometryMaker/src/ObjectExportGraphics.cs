/*
 * Records drawing calls as a list of export operation objects instead of rendering them, so a
 * scene can be replayed or written out later. Each draw and fill call copies its arguments into
 * one operation appended in call order; push calls add a push operation and return a disposable
 * that appends the matching pop. GetOperationList hands over everything recorded so far and starts
 * an empty list. Text measuring goes through a small offscreen GDI+ surface, while reset, set and
 * device-context calls record nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using GeometryUtilities;
using RT_GeometryMaker;
using SharpDX;
using SharpDX.Mathematics.Interop;
using Matrix = System.Numerics.Matrix3x2;

namespace Melnotro.GeometryMaker
{
    public class ObjectExportGraphics : I2DGraphics, IDisposable
    {
        //We use graphics object as backup for measuring strings while exporting so some methods fallback to GDI
        private Graphics graphics;
        /// <summary>
        /// A 10×10 bitmap only gives the measuring Graphics a surface to attach to.
        /// </summary>
        private Bitmap bitmap;
        /// <summary>
        /// List order is call order, which is what keeps pushes, pops, groups and shapes correctly
        /// nested on replay.
        /// </summary>
        private List<ObjectExport.GraphicOperation> operations = new ();

        public ObjectExportGraphics()
        {
            bitmap = new Bitmap(10,10);
            graphics = Graphics.FromImage(bitmap);
        }
        
        public bool? ForcedAntiAliasing { get; set; }

        public void BeginGroup(GeometryItem.GeometryItemsGroup geometryGroup, string parameters)
        {
            // Only the parameters string is recorded; the group object itself is not kept.
            operations.Add(new ObjectExport.ExportBeginGroupOperation(parameters));
        }

        public void Dispose()
        {
            graphics.Dispose();
            bitmap.Dispose();
        }

        public void DrawArc(
            PenInfo pen, 
            float centerX, 
            float centerY, 
            float width, 
            float height, 
            float startAngle, 
            float endAngle, 
            ref IDisposable cacheItem)
        {
            // Angles are stored as given, start and end rather than a computed sweep.
            operations.Add(new ObjectExport.ExportArcOperation(pen, centerX, centerY, width, height, startAngle, endAngle));
        }
        public void DrawEllipse(PenInfo pen, float x, float y, float width, float height)
        {
            // A null brush marks an outline; FillEllipse records the reverse, a null pen with a
            // brush.
            operations.Add(new ObjectExport.ExportEllipseOperation(pen, null, x, y, width, height));
        }
        
        public void DrawImage(global::System.Drawing.Image image, float x, float y, float width, float height, float alpha,  ref IDisposable cacheItem)
        {
            // The source covers the whole image; the destination is recorded from the corners (x,
            // y) and (x + width, y + height).
            var sourceRect = new RectangleD(0, 0, image.Width, image.Height);
            var destRect = new RectangleD(x, y, x + width, y + height);
            operations.Add(new ObjectExport.ExportImageOperation(image, sourceRect, destRect, alpha));
        }
        
        public void DrawImage(global::System.Drawing.Image image, RawRectangleF source, RawRectangleF dest, float alpha, ref IDisposable cacheItem)
        {
            operations.Add(new ObjectExport.ExportImageOperation(image, source.ToRectangleD(), dest.ToRectangleD(), alpha));
        }
        public void DrawLine(PenInfo pen, float x1, float y1, float x2, float y2)
        {
            // A single line is recorded as a two-point polyline in WPF point form.
            var data = new global::System.Windows.Point[] { new (x1, y1), new (x2, y2) };
            operations.Add(new ObjectExport.ExportLinesOperation(data, pen));
        }
        
        public void DrawLines(PenInfo pen, RawVector2[] points)
        {
            // Each RawVector2 is copied into a WPF Point, so later changes to the caller's array
            // do not alter the recorded operation.
            var data = new global::System.Windows.Point[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                data[i] = new(points[i].X, points[i].Y);
            }
            operations.Add(new ObjectExport.ExportLinesOperation(data, pen));
        }

        public void DrawLines(PenInfo pen, RawVector2[] points, ref IDisposable cacheItem)
        {
            DrawLines(pen, points);
        }

        public void DrawPolygons(PenInfo pen, RawVector2[][] points, ref IDisposable cacheItem)
        {
            // Every ring is copied point by point; the pen is set and the brush left null to mark
            // an outline.
            var data = new global::System.Windows.Point[points.Length][];
            for (int p = 0; p < points.Length; p++)
            {
                data[p] = new global::System.Windows.Point[points[p].Length];
                for (int i = 0; i < points[p].Length; i++)
                {                
                    data[p][i] = new global::System.Windows.Point(points[p][i].X, points[p][i].Y);
                }
            }
            operations.Add(new ObjectExport.ExportPolygonsOperation(data, pen, null));
        }
        
        public void DrawRectangle(PenInfo pen, float x1, float y1, float x2, float y2)
        {
            // Rectangles are recorded as rounded rectangles with zero radii, with corners kept in
            // the order given.
            operations.Add(new ObjectExport.ExportRoundedRectangleOperation(pen, null, x1, y1, x2, y2, 0, 0));
        }
        
        public void DrawRoundedRectangle(PenInfo pen, float x1, float y1, float x2, float y2, float cornerXRadius, float cornerYRadius)
        {
            operations.Add(new ObjectExport.ExportRoundedRectangleOperation(pen, null, x1, y1, x2, y2, cornerXRadius, cornerYRadius));
        }
        
        public void DrawString(string text, FontInfo font, BrushInfo brush, float x, float y,  ref IDisposable cacheItem)
        {
            operations.Add(new ObjectExport.ExportStringOperation(text, font, brush, x, y));
        }
        
        public void EndDraw()
        {
            
        }
        
        public void EndGroup()
        {
            operations.Add(new ObjectExport.ExportEndGroupOperation());
        }
        
        public void FillEllipse(BrushInfo brush, float x, float y, float width, float height)
        {
            operations.Add(new ObjectExport.ExportEllipseOperation(null, brush, x, y, width, height));
        }

        public void FillPolygons(BrushInfo brush, RawVector2[][] points, FillMode fillMode, ref IDisposable cacheItem)
        {
            // Rings are copied as for DrawPolygons, but with the pen null and the brush set.
            var data = new global::System.Windows.Point[points.Length][];
            for (int p = 0; p < points.Length; p++)
            {
                data[p] = new global::System.Windows.Point[points[p].Length];
                for (int i = 0; i < points[p].Length; i++)
                {                
                    data[p][i] = new global::System.Windows.Point(points[p][i].X, points[p][i].Y);
                }
            }
            operations.Add(new ObjectExport.ExportPolygonsOperation(data, null, brush));
        }
        
        public void FillRectangle(BrushInfo brush, float x1, float y1, float x2, float y2)
        {
            operations.Add(new ObjectExport.ExportRoundedRectangleOperation(null, brush, x1, y1, x2, y2, 0, 0));
        }
        
        public void FillRoundedRectangle(BrushInfo brush, float x1, float y1, float x2, float y2, float cornerXRadius, float cornerYRadius)
        {
            operations.Add(new ObjectExport.ExportRoundedRectangleOperation(null, brush, x1, y1, x2, y2, cornerXRadius, cornerYRadius));
        }

        public IntPtr GetDC()
        {
            // There is no device context behind the recording, so the handle is zero.
            return IntPtr.Zero;
        }

        public void HandleResize()
        {
            
        }

        /// <summary>
        /// Measured with the fallback GDI+ Graphics, so sizes match the GDI backend's measurement.
        /// </summary>
        public SizeF MeasureString(string text, FontInfo font)
        {
            return graphics.MeasureString(text, font.ToGdiFont());
        }

        private void PopClip()
        {
            operations.Add(new ObjectExport.ExportPopClipOperation());
        }

        /// <summary>
        /// Records the clip corners as given; the returned disposable appends the matching pop
        /// operation.
        /// </summary>
        public IDisposable PushClip(float x1, float y1, float x2, float y2)
        {
            operations.Add(new ObjectExport.ExportPushClipOperation(x1, y1, x2, y2));
            return new EventDisposible(PopClip);
        }
  
        private void PopTransforn()
        {
            operations.Add(new ObjectExport.ExportPopTransformOperation());
        }
         
        /// <summary>
        /// Stores the six matrix components, M31 and M32 being the translation, and returns a
        /// disposable that appends the pop.
        /// </summary>
        public IDisposable PushTransform(Matrix transform)
        {
            operations.Add(new ObjectExport.ExportPushTransformOperation(
                transform.M11, 
                transform.M12, 
                transform.M21, 
                transform.M22, 
                transform.M31,
                transform.M32));
            return new EventDisposible(PopTransforn);
        }
        public void ReleaseDC()
        {
            
        }
        /// <summary>
        /// Reset and set calls record nothing, so only push and pop operations affect clip and
        /// transform on replay.
        /// </summary>
        public void ResetClip()
        {
            
        }
        public void ResetTransform()
        {
            
        }

        public void SetClip(float x1, float y1, float x2, float y2)
        {
            
        }
        
        public void SetTransform(global::System.Drawing.Drawing2D.Matrix transform)
        {
            
        }

        public void StartDraw()
        {
        }

        /// <summary>
        /// Wraps the current list and swaps in a fresh one, so later calls do not change the
        /// returned operations; after two draws it holds two operations and a second call with no
        /// drawing in between returns an empty list.
        /// </summary>
        public IGeometryOperationList GetOperationList()
        {
            var retval = new ObjectExport.GeometryOperationList(operations);
            operations = new List<ObjectExport.GraphicOperation>();
            return retval;
        }
    }
}
