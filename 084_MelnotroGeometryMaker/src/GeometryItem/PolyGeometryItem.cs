/*
 * Stores one or more polygon rings whose points are mapped into world space once, at construction,
 * and draws them through I2DGraphics as a fill followed by an outline. Pen and brush are kept as
 * the results of their Transform calls; either may be null, which skips its step. Two IDisposable
 * cache slots are passed by ref to the graphics calls, and ClearCache disposes and nulls them. Hit
 * testing checks fill containment when a brush exists, otherwise closeness to the outline.
 */
using System;
using System.Drawing.Drawing2D;
using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker.GeometryItem
{
    public class PolyGeometryItem : GeometryItemBase
    {
        private PenInfo pen;
        private BrushInfo brush;
        private RawVector2[][] points;
        private FillMode fillMode;
        private IDisposable fillCache;
        private IDisposable drawCache;

        /// <summary>
        /// Maps each point through ApplyCoordXY and narrows it to float, keeping length and order;
        /// an empty array gives an empty array.
        /// </summary>
        private RawVector2[] TransformPoints(System.Windows.Point[] points, IDrawTransform worldTransform)
        {
            RawVector2[] transformed = new RawVector2[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                double x = points[i].X;
                double y = points[i].Y;
                worldTransform.ApplyCoordXY(ref x, ref y);
                transformed[i] = new RawVector2((float)x, (float)y);
            }
            return transformed;
        }

        /// <summary>
        /// Single-ring form: fillMode keeps the enum default, Alternate.
        /// </summary>
        public PolyGeometryItem(PenInfo pen, BrushInfo brush, System.Windows.Point[] points, IDrawTransform worldTransform)
        {
            this.pen = pen?.Transform(worldTransform);
            this.brush = brush?.Transform(worldTransform);
            this.points = new RawVector2[][] { TransformPoints(points, worldTransform) };
        }

        /// <summary>
        /// Multi-ring form: each inner array becomes its own ring, filled together under fillMode.
        /// </summary>
        public PolyGeometryItem(PenInfo pen, BrushInfo brush, System.Windows.Point[][] points, FillMode fillMode, IDrawTransform worldTransform)
        {
            this.pen = pen?.Transform(worldTransform);
            this.brush = brush?.Transform(worldTransform);
            this.points = new RawVector2[points.Length][];
            for (int i = 0; i < points.Length; i++)
            {
                this.points[i] = TransformPoints(points[i], worldTransform);
            }
            this.fillMode = fillMode;
        }

        public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
        {
            if (brush != null)
            {
                graphics.FillPolygons(brush, points, fillMode, ref fillCache);
            }
            if (pen != null)
            {
                pen.UpdateZoom(zoom);
                graphics.DrawPolygons(pen, points, ref drawCache);
            }
        }

        public override void Dispose()
        {
            ClearCache();
        }

        public override void MakeTransparent(byte alpha)
        {
            pen?.MakeTransparent(alpha);
            brush?.MakeTransparent(alpha);
        }

        public override void ClearCache()
        {
            pen?.ClearCache();
            brush?.ClearCache();
            fillCache?.Dispose();
            fillCache = null;
            drawCache?.Dispose();
            drawCache = null;
        }

        /// <summary>
        /// With no rings the passed values are left unchanged; otherwise the first ring's box is
        /// widened by each later one, e.g. rings over x 0..5 and 3..10 give x1=0, x2=10.
        /// </summary>
        protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
        {
            if (points.Length == 0)
            {
                return;
            }
            RawRectangleF bounds = GeometryUtils.CalcPointsBounds(points[0]);
            for (int i = 1; i < points.Length; i++)
            {
                bounds = RawRectangleFHelper.Union(bounds, GeometryUtils.CalcPointsBounds(points[i]));
            }
            x1 = bounds.Left;
            x2 = bounds.Right;
            y1 = bounds.Top;
            y2 = bounds.Bottom;
        }

        /// <summary>
        /// After the base check, with a brush any ring containing the point is a hit; with only a
        /// pen the point must lie within half the zoomed pen width of a ring's lines; with neither
        /// the result is false.
        /// </summary>
        public override bool HitTest(RawVector2 point)
        {
            if (!base.HitTest(point))
            {
                return false;
            }
            for (int i = 0; i < points.Length; i++)
            {
                if (brush != null)
                {
                    if (GeometryUtils.IsPointInPolygon(points[i], point.X, point.Y))
                    {
                        return true;
                    }
                } else
                if (pen != null)
                {
                    if (GeometryUtils.IsPointOnLines(points[i], point, pen.ZoomedWidth / 2, true))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
