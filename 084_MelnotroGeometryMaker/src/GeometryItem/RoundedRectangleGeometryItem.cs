/*
 * Describes a rounded rectangle stored as a centre, half-sizes and corner radii. The centre is
 * mapped into world space once; the sizes are either zoomed once at construction or, in fixed-size
 * mode, kept unzoomed and divided by the draw zoom on every Draw call. Draw fills with the brush
 * and then outlines with the pen, skipping whichever is null, and the outline falls back to a
 * plain rectangle when both radii are zero. The hit area is the body grown by half the pen width;
 * a filled shape accepts any point in it, an outline-only shape only points near its straight
 * edges.
 */
using System;
using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker.GeometryItem
{
    public class RoundedRectangleGeometryItem : GeometryItemBase
    {
        PenInfo pen;
        BrushInfo brush;
        float xc, yc;
        float halfWidth, halfHeight;
        float radiusX, radiusY;
        bool fixedSize;
        /// <summary>
        /// Sizes are made non-negative and halved, and each radius is clamped to the matching
        /// half-size, e.g. width 10 with radiusX 8 gives halfWidth 5 and radiusX 5.
        /// </summary>
        public RoundedRectangleGeometryItem(PenInfo pen, BrushInfo brush, double xc, double yc, double width, double height, double radiusX, double radiusY,
            bool fixedSize, IDrawTransform worldTransform)
        {
            this.pen = pen?.Transform(worldTransform);
            this.brush = brush?.Transform(worldTransform);
            double x = xc;
            double y = yc;
            worldTransform.ApplyCoordXY(ref x, ref y);
            this.xc = (float)x;
            this.yc = (float)y;
            double w = Math.Abs(width)/2;
            double h = Math.Abs(height) / 2;
            double rx = Math.Min(w, Math.Abs(radiusX));
            double ry = Math.Min(h, Math.Abs(radiusY));
            this.fixedSize = fixedSize;
            if (fixedSize) {
                this.halfWidth = (float)w;
                this.halfHeight = (float)h;
                this.radiusX = (float)rx;
                this.radiusY = (float)ry;
            } else {
                // Non-fixed sizes go through ApplyZoom once here, so later zoom changes do not
                // alter them; only fixed sizes are rescaled in Draw.
                this.halfWidth = (float)worldTransform.ApplyZoom(w);
                this.halfHeight = (float)worldTransform.ApplyZoom(h);
                this.radiusX = (float)worldTransform.ApplyZoom(rx);
                this.radiusY = (float)worldTransform.ApplyZoom(ry);
            }

        }

        /// <summary>
        /// Chooses the plain rectangle call only when both radii are exactly zero; fills always use
        /// the rounded call.
        /// </summary>
        private void DoDraw(I2DGraphics graphics, float x1, float y1, float x2, float y2, float rx, float ry)
        {
            if (rx == 0 && ry == 0)
            {
                graphics.DrawRectangle(pen, x1, y1, x2, y2);
            }
            else
            {
                graphics.DrawRoundedRectangle(pen, x1, y1, x2, y2, rx, ry);
            }
        }

        public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
        {
            if (fixedSize)
            {
                // Fixed sizes shrink as zoom grows, e.g. halfWidth 20 at zoom 2 draws 10 on each
                // side of the centre.
                float hw = halfWidth / zoom;
                float hh = halfHeight / zoom;
                float rx = radiusX / zoom;
                float ry = radiusY / zoom;
                if (brush != null)
                {
                    graphics.FillRoundedRectangle(brush, xc - hw, yc - hh, xc + hw, yc + hh, rx, ry);
                }
                if (pen != null)
                {
                    pen.UpdateZoom(zoom);
                    DoDraw(graphics, xc - hw, yc - hh, xc + hw, yc + hh, rx, ry);
                }
            }
            else
            {
                if (brush != null)
                {
                    graphics.FillRoundedRectangle(brush, xc - halfWidth, yc - halfHeight, xc + halfWidth, yc + halfHeight, radiusX, radiusY);
                }
                if (pen != null)
                {
                    pen.UpdateZoom(zoom);
                    DoDraw(graphics, xc - halfWidth, yc - halfHeight, xc + halfWidth, yc + halfHeight, radiusX, radiusY);
                }
            }
        }

        /// <summary>
        /// Disposes the pen and brush obtained from Transform in the constructor.
        /// </summary>
        public override void Dispose()
        {
            pen?.Dispose();
            brush?.Dispose();
        }

        public override void MakeTransparent(byte alpha)
        {
            pen?.MakeTransparent(alpha);
            brush?.MakeTransparent(alpha);
        }

        public override void ClearCache()
        {
            brush?.ClearCache();
            pen?.ClearCache();
        }

        protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
        {
            // Bounds exclude pen width and, in fixed mode, use the stored sizes rather than the
            // zoom-divided ones Draw uses.
            x1 = xc - halfWidth;
            x2 = xc + halfWidth;
            y1 = yc - halfHeight;
            y2 = yc + halfHeight;
        }

        /// <summary>
        /// Grows the base hit area by half the zoomed pen width on each side so points on the outer
        /// half of the stroke still count; width 4 adds 2.
        /// </summary>
        protected override RawRectangleF HitTestBounds()
        {
            RawRectangleF bounds = base.HitTestBounds();
            if (pen == null)
            {
                return bounds;
            }

            float d = pen.ZoomedWidth / 2;
            return new RawRectangleF(bounds.Left - d, bounds.Top - d, bounds.Right + d, bounds.Bottom + d);
        }

        /// <summary>
        /// Tests the four straight edges within half the pen width, each inset by the radius at
        /// both ends; e.g. the left edge runs from yc-halfHeight+radiusY to yc+halfHeight-radiusY.
        /// </summary>
        private bool HitTestLines(RawVector2 point)
        {
            float d = pen.ZoomedWidth / 2;
            RawVector2 p1 = new RawVector2(xc - halfWidth, yc - halfHeight + radiusY);
            RawVector2 p2 = new RawVector2(xc - halfWidth, yc + halfHeight - radiusY);
            if (GeometryUtils.IsPointOnLine(point, p1, p2, d))
            {
                return true;
            }


            RawVector2 p3 = new RawVector2(xc + halfWidth, yc - halfHeight + radiusY);
            RawVector2 p4 = new RawVector2(xc + halfWidth, yc + halfHeight - radiusY);
            if (GeometryUtils.IsPointOnLine(point, p3, p4, d))
            {
                return true;
            }

            RawVector2 p5 = new RawVector2(xc - halfWidth + radiusX, yc - halfHeight);
            RawVector2 p6 = new RawVector2(xc + halfWidth - radiusX, yc - halfHeight);
            if (GeometryUtils.IsPointOnLine(point, p5, p6, d))
            {
                return true;
            }

            RawVector2 p7 = new RawVector2(xc - halfWidth + radiusX, yc + halfHeight);
            RawVector2 p8 = new RawVector2(xc + halfWidth - radiusX, yc + halfHeight);
            if (GeometryUtils.IsPointOnLine(point, p7, p8, d))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A brush makes any point inside the widened bounds a hit; otherwise only the
        /// straight-edge test decides.
        /// </summary>
        public override bool HitTest(RawVector2 point)
        {
            if (!base.HitTest(point))
            {
                return false;
            }
            if (brush != null)
            {
                return true;
            }
            if (HitTestLines(point))
                return true;
            return false;
        }

    }
}
