/*
 * Holds one elliptical arc already mapped into world coordinates, and draws, bounds and hit-tests
 * it. The constructor runs position, size, angles and pen through the world transform once, so
 * Draw only refreshes the pen's zoom and hands the stored floats to the graphics object. Any
 * rendering resource the graphics call keeps in cacheItem is released by ClearCache and Dispose.
 */
using System;
using SharpDX.Mathematics.Interop;

namespace Melnotro.GeometryMaker.GeometryItem
{
    public class ArcGeometryItem : GeometryItemBase
    {
        private PenInfo pen;
        private IDisposable cacheItem;
        private float x;
        private float y;
        private float width;
        private float height;
        private float startAngle;
        private float endAngle;

        public ArcGeometryItem(PenInfo pen, double x, double y, double width, double height, double startAngle,
            double endAngle, IDrawTransform worldTransform)
        {
            this.pen = pen.Transform(worldTransform);
            double workingX = x;
            double workingY = y;
            // The corner point gets the full coordinate mapping, while width and height below are
            // only scaled by ApplyZoom.
            worldTransform.ApplyCoordXY(ref workingX, ref workingY);
            this.x = (float) workingX;
            this.y = (float) workingY;
            double workingWidth = width;
            workingWidth = worldTransform.ApplyZoom(workingWidth);
            this.width = (float) workingWidth;
            double workingHeight = height;
            workingHeight = worldTransform.ApplyZoom(workingHeight);
            this.height = (float) workingHeight;
            double workingStartAngle = startAngle;
            double workingEndAngle = endAngle;
            worldTransform.ApplyArcRotation(ref workingStartAngle, ref workingEndAngle);
            this.startAngle = (float) workingStartAngle;
            this.endAngle = (float) workingEndAngle;
        }

        public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
        {
            pen.UpdateZoom(zoom);
            // cacheItem is passed by ref, so the graphics object can store a cached resource in it
            // and reuse it on later draws until ClearCache disposes it.
            graphics.DrawArc(pen, x, y, width, height, startAngle, endAngle, ref cacheItem);
        }

        public override void ClearCache()
        {
            pen?.ClearCache();
            // Nulling after Dispose lets ClearCache run again, and lets the next Draw start a
            // fresh cache, without touching a disposed object.
            cacheItem?.Dispose();
            cacheItem = null;
        }

        public override void Dispose()
        {
            ClearCache();
        }

        public override void MakeTransparent(byte alpha)
        {
            pen?.MakeTransparent(alpha);
        }

        protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
        {
            RawRectangleF bounds = GeometryUtils.CalcArcBounds(x, y, width, height, startAngle, endAngle);
            x1 = bounds.Left;
            x2 = bounds.Right;
            y1 = bounds.Top;
            y2 = bounds.Bottom;
        }

        public override bool HitTest(RawVector2 point)
        {
            // The box test against the arc's bounds runs first as a cheap filter.
            if (!base.HitTest(point))
            {
                return false;
            }
            // The tolerance is half the zoomed pen width, so with a zoomed width of 4 a point up
            // to 2 units from the outline still counts as a hit.
            return GeometryUtils.IsPointOnEllipse(new RawVector2(x, y), width, height, point,
                pen.ZoomedWidth / 2.0f);
        }
    }
}
