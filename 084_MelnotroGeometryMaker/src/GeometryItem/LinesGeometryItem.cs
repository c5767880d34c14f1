/*
 * Holds a polyline, either one segment or a point list, mapped once into world coordinates, and
 * draws and hit-tests it with a stroke-width tolerance. Draw refreshes the pen's zoom before
 * drawing, and HitTest reads the pen's zoomed width for both its box and its distance test.
 */
using System;
using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker.GeometryItem
{
    public class LinesGeometryItem : GeometryItemBase
    {
        private PenInfo pen;
        private RawVector2[] points;
        private IDisposable cacheItem;

        public LinesGeometryItem(PenInfo pen, double x1, double y1, double x2, double y2, IDrawTransform worldTransform)
        {
            double workingX1 = x1;
            double workingY1 = y1;
            worldTransform.ApplyCoordXY(ref workingX1, ref workingY1);
            double workingX2 = x2;
            double workingY2 = y2;
            worldTransform.ApplyCoordXY(ref workingX2, ref workingY2);
            this.points = new[]
            {
                new RawVector2((float) workingX1, (float) workingY1),
                new RawVector2((float) workingX2, (float) workingY2)
            };
            this.pen = pen.Transform(worldTransform);
        }

        public LinesGeometryItem(PenInfo pen, System.Windows.Point[] points, IDrawTransform worldTransform)
        {
            this.pen = pen.Transform(worldTransform);
            // Each point is mapped on its own, so the result has exactly as many vertices as the
            // input; an empty array yields an empty polyline.
            this.points = new RawVector2[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                double x = points[i].X;
                double y = points[i].Y;
                worldTransform.ApplyCoordXY(ref x, ref y);
                this.points[i] = new RawVector2((float)x, (float)y);
            }
        }

        public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
        {
            pen.UpdateZoom(zoom);
            graphics.DrawLines(pen, points, ref cacheItem);
        }

        public override void Dispose()
        {
            // Unlike ClearCache, Dispose also disposes and drops the pen, so Draw must not be
            // called afterwards.
            cacheItem?.Dispose();
            cacheItem = null;
            pen?.Dispose();
            pen = null;
        }

        public override void MakeTransparent(byte alpha)
        {
            pen.MakeTransparent(alpha);
        }

        public override void ClearCache()
        {
            cacheItem?.Dispose();
            cacheItem = null;
            pen?.ClearCache();
        }

        protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
        {
            RawRectangleF bounds = GeometryUtils.CalcPointsBounds(points);
            x1 = bounds.Left;
            x2 = bounds.Right;
            y1 = bounds.Top;
            y2 = bounds.Bottom;
        }

        protected override RawRectangleF HitTestBounds()
        {
            RawRectangleF base_bounds = base.HitTestBounds();
            // The box grows by half the zoomed stroke on each side: base bounds (0,0,10,0) with
            // ZoomedWidth 4 become (-2,-2,12,2), so a horizontal line still has a hittable height.
            float half_with = pen.ZoomedWidth / 2.0f;
            return new RawRectangleF(base_bounds.Left - half_with, base_bounds.Top - half_with, base_bounds.Right + half_with, base_bounds.Bottom + half_with);
        }

        public override bool HitTest(RawVector2 point)
        {
            if (!base.HitTest(point))
            {
                return false;
            }

            // The box check above only filters; this call decides whether the point lies within
            // half the stroke of the lines.
            if (GeometryUtils.IsPointOnLines(points, point, pen.ZoomedWidth / 2.0f, false))
            {
                return true;
            }

            return false;
        }
    }
}
