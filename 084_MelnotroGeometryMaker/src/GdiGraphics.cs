/*
 * Draws 2D shapes, images and text straight onto a GDI+ Graphics, taken from a device context or
 * supplied by the caller, in pixel units. Shape calls turn pen and brush descriptions into GDI+
 * objects and draw immediately. PushTransform and PushClip save the current state on private
 * stacks and return a disposable that restores it, so nested pushes must be disposed in reverse
 * order. Arc and text failures from GDI+ are logged and swallowed so one bad item does not stop
 * the rest of the drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Numerics;
using GeometryUtilities;
using SharpDX;
using SharpDX.DirectWrite;
using SharpDX.Mathematics.Interop;
using Matrix = System.Drawing.Drawing2D.Matrix;

namespace Melnotro.GeometryMaker
{
    public class GdiGraphics : I2DGraphics, IDisposable
    {
        /// <summary>
        /// The Graphics every call draws on; Dispose disposes it, including one handed to the
        /// second constructor.
        /// </summary>
        private readonly Graphics graphics;

        protected Matrix Transform => graphics.Transform;

        /// <summary>
        /// Saved transforms and clips for PushTransform and PushClip; each returned disposable pops
        /// the top entry, so the stacks stay correct only when disposal follows push order.
        /// </summary>
        private readonly Stack<Matrix> transforms = new Stack<Matrix>();
        private readonly Stack<Region> clips = new Stack<Region>();
        /// <summary>
        /// Receives the arguments of arc and text calls that GDI+ rejects.
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Wraps a device context; pixel page units make all coordinates device pixels.
        /// </summary>
        public GdiGraphics(IntPtr dc)
        {
            graphics = Graphics.FromHdc(dc);
            graphics.PageUnit = GraphicsUnit.Pixel;
        }

        public GdiGraphics(Graphics graphics)
        {
            this.graphics = graphics;
            graphics.PageUnit = GraphicsUnit.Pixel;
        }

        public bool? ForcedAntiAliasing { get; set; }

        /// <summary>
        /// The arc is given by its centre, so the bounding box starts half a width left and half a
        /// height above it; the sweep is the negated normalized difference of start minus end.
        /// cacheItem is neither read nor set by this backend.
        /// </summary>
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
            try
            {
                graphics.DrawArc(pen.ToGDIPen(), centerX - (width/2), centerY - (height/2), width, height,
                    startAngle,
                    -GeometryUtils.NormalizeAngle(startAngle - endAngle));
            }
            catch (OutOfMemoryException e)
            {
                // The arc call's OutOfMemoryException is logged with the computed box and sweep
                // and not rethrown, so drawing continues.
                Logger.Error(e, $"pen: {pen.ToGDIPen()} x: {centerX - (width/2)} y: {centerY - (height/2)} width: {width} height: {height} startAngle: {startAngle} sweepAngle: {-GeometryUtils.NormalizeAngle(startAngle - endAngle)}");
            }
        }

        public void DrawEllipse(PenInfo pen, float x, float y, float width, float height)
        {
            graphics.DrawEllipse(pen.ToGDIPen(), x, y, width, height);
        }

        public void DrawImage(Image image, float x, float y, float width, float height, float alpha,
            ref IDisposable cacheItem)
        {
            // Only an alpha of exactly 1 takes the plain path; any other value goes through a
            // color matrix.
            if (alpha == 1)
            {
                graphics.DrawImage(image,x,y,width,height);
            }
            else
            {
                // RawRectangleF holds left, top, right, bottom, so x 10 with width 20 gives a
                // right edge of 30.
                var destRect = new RawRectangleF(x, y, x + width, y + height);
                var sourceRect = new RawRectangleF(0, 0, image.Size.Width, image.Size.Height);
                DrawTransparentImage(image, sourceRect, destRect, alpha);
            }
        }

        public void DrawImage(Image image, RawRectangleF source, RawRectangleF dest, float alpha,
            ref IDisposable cacheItem)
        {
            if (alpha == 1)
            {
                graphics.DrawImage(image, dest.ToRectangle(), source.ToRectangle(), GraphicsUnit.Pixel);
            }
            else
            {
                DrawTransparentImage(image, source, dest, alpha);
            }
        }

        /// <summary>
        /// A new ColorMatrix starts as identity; Matrix33 scales the alpha channel, so alpha 0.5
        /// halves every pixel's opacity while leaving colors as they are.
        /// </summary>
        private void DrawTransparentImage(Image image, RawRectangleF source, RawRectangleF dest, float alpha)
        {
            var matrix = new ColorMatrix();
            matrix.Matrix33 = alpha;

            var sourceRect = source.ToRectangle();

            var imageAttributes = new ImageAttributes();
            imageAttributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            graphics.DrawImage(image, dest.ToRectangle(), sourceRect.Left, sourceRect.Top, sourceRect.Width,
                sourceRect.Height,
                GraphicsUnit.Pixel, imageAttributes);
        }

        public void DrawLine(PenInfo pen, float x1, float y1, float x2, float y2)
        {
            graphics.DrawLine(pen.ToGDIPen(), x1, y1, x2, y2);
        }

        public void DrawLines(PenInfo pen, RawVector2[] points, ref IDisposable cacheItem)
        {
            DrawLines(pen, points);
        }

        public void DrawLines(PenInfo pen, RawVector2[] points)
        {
            // Draws a connected polyline through the points after converting them to GDI+ PointF
            // values.
            graphics.DrawLines(pen.ToGDIPen(), points.ToPointF());
        }

        /// <summary>
        /// Corners may come in any order; min and abs turn (50,10)-(20,40) into x 20, y 10, width
        /// 30, height 30.
        /// </summary>
        public void DrawRectangle(PenInfo pen, float x1, float y1, float x2, float y2)
        {
            graphics.DrawRectangle(pen.ToGDIPen(), Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1),
                Math.Abs(y2 - y1));
        }

        public void DrawString(string s, FontInfo font, BrushInfo brush, float x, float y, ref IDisposable cacheItem)
        {
            DrawString(s, font, brush, x, y);
        }

        /// <summary>
        /// Text is drawn with GenericTypographic format so its placement matches the typographic
        /// measure without GDI+ padding.
        /// </summary>
        public void DrawString(string s, FontInfo fontInfo, BrushInfo brush, float x, float y)
        {
            try
            {
                // A non-zero rotation turns the text about its own anchor point (x, y); disposing
                // the pushed transform restores the previous one after drawing.
                if (fontInfo.TransformedRotation != 0f)
                {
                    // Matrix3x2.CreateRotation expects radians, so the stored rotation is
                    // converted first.
                    using (PushTransform(Matrix3x2.CreateRotation(GeometryUtils.Radian(fontInfo.TransformedRotation), new Vector2(x, y))))
                    {
                        graphics.DrawString(s, fontInfo.ToGdiFont(), brush.ToGdiBrush(),
                            x, y,
                            StringFormat.GenericTypographic);
                    }
                }
                else
                {
                    graphics.DrawString(s, fontInfo.ToGdiFont(), brush.ToGdiBrush(),
                        x, y,
                        StringFormat.GenericTypographic);
                }
            }
            catch (System.Runtime.InteropServices.ExternalException e)
            {
                // GDI+ ExternalException during text drawing is logged with the font and brush and
                // swallowed.
                Logger.Error(e, $"fontInfo: {fontInfo.ToGdiFont()} brush: {brush.ToGdiBrush()} x: {x} y: {y}");
            }
        }

        public virtual void FillEllipse(BrushInfo brush, float x, float y, float width, float height)
        {
            graphics.FillEllipse(brush.ToGdiBrush(), x, y, width, height);
        }

        /// <summary>
        /// Builds one path from several rings; with Alternate fill, a ring nested inside another
        /// leaves a hole.
        /// </summary>
        private GraphicsPath PointsToPath(PointF[][] points, FillMode fillMode = FillMode.Alternate)
        {
            var path = new GraphicsPath() { FillMode = fillMode };
            for (int i = 0; i < points.Length; i++)
            {
                // Rings of two points or fewer cannot enclose an area and are left out of the
                // path.
                if (points[i].Length > 2)
                {
                    path.StartFigure();
                    path.AddLines(points[i]);
                    path.CloseFigure();    
                }
            }            
            return path;
        }

        public void DrawPolygons(PenInfo pen, RawVector2[][] points, ref IDisposable cacheItem)
        {
            for (int i = 0; i < points.Length; i++)
            {
                graphics.DrawPolygon(pen.ToGDIPen(), points[i].ToPointF());
            }
        }

        /// <summary>
        /// A single ring is filled directly with GDI+'s default fill mode; the fillMode argument
        /// only takes effect for several rings, which are joined into one path.
        /// </summary>
        public virtual void FillPolygons(BrushInfo brush, RawVector2[][] points, FillMode fillMode, ref IDisposable cacheItem)
        {
            if (points.Length == 1)
            {
                graphics.FillPolygon(brush.ToGdiBrush(), points[0].ToPointF());
            }
            else
            {
                graphics.FillPath(brush.ToGdiBrush(), PointsToPath(points.ToPointF(), fillMode));
            }
        }

        public virtual void FillRectangle(BrushInfo brush, float x1, float y1, float x2, float y2)
        {
            graphics.FillRectangle(brush.ToGdiBrush(), Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1),
                Math.Abs(y2 - y1));
        }

        /// <summary>
        /// The size comes back in pixels because of the pixel page unit set in both constructors.
        /// </summary>
        public SizeF MeasureString(string text, FontInfo font)
        {
            return graphics.MeasureString(text, font.ToGdiFont());
        }

        public void ResetClip()
        {
            graphics.ResetClip();
        }

        public void ResetTransform()
        {
            graphics.ResetTransform();
        }

        /// <summary>
        /// Disposes the Graphics even when it was supplied by the caller, so ownership passes to
        /// this object.
        /// </summary>
        public void Dispose()
        {
            graphics.Dispose();
        }

        public void SetTransform(Matrix transform)
        {
            graphics.Transform = transform;
        }

        /// <summary>
        /// Replaces the whole clip; unlike PushClip the corners are not reordered, so the width is
        /// x2 - x1 as given.
        /// </summary>
        public void SetClip(float x1, float y1, float x2, float y2)
        {
            graphics.SetClip(new RectangleF(x1, y1, x2-x1, y2-y1), CombineMode.Replace);
        }

        /// <summary>
        /// The new matrix is multiplied onto a copy of the current one in GDI+'s default prepend
        /// order, so it acts in the current local coordinates before the existing transform.
        /// </summary>
        public IDisposable PushTransform(Matrix3x2 transformMatrix)
        {
            // The Transform getter returns a new Matrix, so the saved value is unaffected by later
            // changes to graphics.Transform.
            var prevTransform = graphics.Transform;
            transforms.Push(prevTransform);
            var clone = prevTransform.Clone();
            // Matrix3x2 keeps its translation in M31 and M32, which map to the GDI+ offsets dx and
            // dy.
            using (var matrix = new Matrix(transformMatrix.M11, transformMatrix.M12, 
                transformMatrix.M21, 
                transformMatrix.M22, transformMatrix.M31, transformMatrix.M32))
            {
                clone.Multiply(matrix);        
            }
            graphics.Transform = clone;
            return new EventDisposible(() => { graphics.Transform = transforms.Pop(); });
        }

        /// <summary>
        /// The new rectangle is intersected with a copy of the current clip, so nested clips can
        /// only shrink; disposing restores the saved copy.
        /// </summary>
        public IDisposable PushClip(float x1, float y1, float x2, float y2)
        {
            clips.Push(graphics.Clip.Clone());
            graphics.SetClip(new RectangleF(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1)),
                CombineMode.Intersect);
            return new EventDisposible(() => { graphics.Clip = clips.Pop(); });
        }

        /// <summary>
        /// Builds a rectangle outline with elliptical corners: each corner arc is a quarter of an
        /// ellipse sized 2·radiusX by 2·radiusY, and the path links the four arcs with straight
        /// edges. For a 100×50 box at the origin with radii 10 and 5, the arc boxes are 20×10 at
        /// (0,0), (80,0), (80,40) and (0,40).
        /// </summary>
        private GraphicsPath RoundedRect(float x, float y, float width, float height, float radiusX, float radiusY)
        {
            var box = new RectangleF(x, y, width, height);
            // Create a GraphicsPath object so that we can add an outline
            var path = new GraphicsPath();
            // Is the corner radius equal to zero?
            // Yes: We don't need to draw an arc, so just add a rectangle
            if (radiusX == 0.0f || radiusY == 0.0f)
            {
                path.AddRectangle(box);
                return path;
            }
            // Calculate the diameter of the arc
            // as a factor of the corner radius
            float dia = radiusX * 2.0f;
            // The vertical diameter is kept apart so corners can be elliptical rather than
            // circular.
            float dia_y = radiusY * 2.0f;
            // Create a Size object that has the diameter
            // as the width and height
            SizeF size = new SizeF(dia, dia_y);
            // Create a RectangleF object called arc that is the 
            // dimensions and position of the arc.
            RectangleF arc = new RectangleF(box.Location, size);
            // Top-left corner, from 180 to 270 degrees.
            path.AddArc(arc, 180, 90);
            // Move to the top right corner
            arc.X = box.Right - dia;
            // Add arc from 270 to 360 degrees (90 sweep)
            path.AddArc(arc, 270, 90);
            // Move to the bottom right corner
            arc.Y = box.Bottom - dia_y;
            // Add arc from 0 to 90 degress (90 deg sweep)
            path.AddArc(arc, 0, 90);
            // Move to bottom left corner
            arc.X = box.Left;
            // Add arc from 90 to 180 degress (90 deg sweep)
            path.AddArc(arc, 90, 90);
            // Close the path so the two edges are connected
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Corners are normalized as in DrawRectangle before the rounded path is built.
        /// </summary>
        public void DrawRoundedRectangle(PenInfo pen, float x1, float y1, float x2, float y2, float cornerXRadius,
            float cornerYRadius)
        {
            graphics.DrawPath(pen.ToGDIPen(), RoundedRect(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x1 - x2),
                Math.Abs(y1 - y2), cornerXRadius, cornerYRadius));
        }

        public virtual void FillRoundedRectangle(BrushInfo brush, float x1, float y1, float x2, float y2,
            float cornerXRadius,
            float cornerYRadius)
        {
            graphics.FillPath(brush.ToGdiBrush(), RoundedRect(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x1 - x2),
                Math.Abs(y1 - y2), cornerXRadius, cornerYRadius));
        }
        /// <summary>
        /// StartDraw, EndDraw and HandleResize do nothing here because every call draws straight
        /// onto the Graphics.
        /// </summary>
        public void EndDraw()
        {

        }

        public void StartDraw()
        {
            
        }

        public void HandleResize()
        {
            
        }

        /// <summary>
        /// While this handle is held GDI+ drawing on the same Graphics is blocked, so ReleaseDC
        /// must come before further drawing calls.
        /// </summary>
        public IntPtr GetDC()
        {
            return graphics.GetHdc();
        }

        public void ReleaseDC()
        {
            graphics.ReleaseHdc();
        }

        /// <summary>
        /// Groups have no effect on GDI output.
        /// </summary>
        public void BeginGroup(GeometryItem.GeometryItemsGroup geometryGroup, string parameters)
        {

        }

        public void EndGroup()
        {

        }
    }
}
