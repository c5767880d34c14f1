/*
 * Draws a grid of vertical and horizontal lines clipped to a visible region. The constructor maps
 * the grid rectangle, clip rectangle, step and two pens into drawing space once. Draw updates both
 * pens for the current zoom, intersects the clip with the visible area and calls DrawLineGrid.
 * DrawLineGrid picks a pen by the on-screen step size and strokes each line that falls inside the
 * clipped area. The reported bounds are the clip rectangle.
 */
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using SharpDX.Mathematics.Interop;
using System;
using System.Windows;

namespace Melnotro.Sch.Painter
{
    // This is a geometry item used for drawing a grid with lines
    public class LineGridGeometryItem : GeometryItemBase
    {
        private RawRectangleF rect;
        private RawRectangleF clipRect;
        private float gridSize;
        private PenInfo fullPen;
        private PenInfo halfPen;

        /// <summary>
        /// Min and max of the two mapped corners keep the rectangle ordered even when the transform
        /// flips an axis.
        /// </summary>
        private RawRectangleF TransformRect(Rect rect, IDrawTransform worldTransform)
        {
            double leftPoint = rect.Left;
            double rightPoint = rect.Right;
            double topPoint = rect.Top;
            double bottomPoint = rect.Bottom;
            worldTransform.ApplyCoordXY(ref leftPoint, ref topPoint);
            worldTransform.ApplyCoordXY(ref rightPoint, ref bottomPoint);
            return new RawRectangleF((float)Math.Min(leftPoint, rightPoint), (float)Math.Min(topPoint, bottomPoint),
                (float)Math.Max(leftPoint, rightPoint), (float)Math.Max(topPoint, bottomPoint));
        }

        public LineGridGeometryItem(Rect rect, Rect clipRect, double gridSize, PenInfo fullPen, PenInfo halfPen, IDrawTransform worldTransform)
        {
            this.rect = TransformRect(rect, worldTransform);
            this.clipRect = TransformRect(clipRect, worldTransform);
            this.gridSize = (float)worldTransform.ApplyZoom(gridSize);
            this.fullPen = fullPen.Transform(worldTransform);
            this.halfPen = halfPen.Transform(worldTransform);
        }

        private void DrawLineGrid(I2DGraphics graphics, RawRectangleF drawRect, RawRectangleF drawClip, float zoom)
        {
            // Steps under 6 draw nothing; steps from 6 up to 60 use halfPen, and larger steps use
            // fullPen.
            if (gridSize * zoom < 6f)
            {
                return;
            }
            PenInfo pen;

            if (gridSize * zoom < 60f)
            {
                pen = halfPen;
            }
            else
            {
                pen = fullPen;
            }


            var right = Math.Min(drawRect.Right, drawClip.Right);
            var left = Math.Max(drawRect.Left, drawClip.Left);
            var top = Math.Max(drawRect.Top, drawClip.Top);
            var bottom = Math.Min(drawRect.Bottom, drawClip.Bottom);

            // Each line is inset by this amount at both ends so the stroke ends inside the clipped
            // area: half the zoomed width with anti-aliasing, the whole width without it.
            float halfPenWidth;
            if (RenderingSettings.UseAntiAliasing)
            {
                halfPenWidth = pen.ZoomedWidth / 2f;
            }
            else
            {
                halfPenWidth = pen.ZoomedWidth;
            }

            {
                var x = rect.Left;
                // Jumps toward left by a whole number of steps, truncating toward zero, so x keeps
                // the phase of rect.Left. Example: with rect.Left 0, left 35 and step 10, n = -3
                // and x starts at 30; 30 fails x > left, so the first line drawn is at 40.
                var n = (int)((x - left) / gridSize);
                x = x - gridSize * n;
                while (x < right)
                {
                    if (x > left)
                    {
                        graphics.DrawLine(pen, x, top + halfPenWidth, x, bottom - halfPenWidth);
                    }

                    x += gridSize;
                }
            }

            {
                var y = rect.Bottom;
                // Rows repeat this from rect.Bottom, walking upward and drawing only while y stays
                // above the clipped bottom.
                var n = (int)((y - bottom) / gridSize);
                y = y - gridSize * n;
                while (y > top)
                {
                    if (y < bottom)
                    {
                        graphics.DrawLine(pen, left + halfPenWidth, y, right - halfPenWidth, y);
                    }
                    y -= gridSize;
                }
            }
        }

        public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
        {
            halfPen.UpdateZoom(zoom);
            fullPen.UpdateZoom(zoom);
            // drawRect here is the caller's visible area. DrawLineGrid receives the grid rect as
            // its own drawRect and clips it against this intersection.
            var drawClip = RawRectangleFHelper.Intersect(clipRect, drawRect);
            DrawLineGrid(graphics, rect, drawClip, zoom);
        }

        public override void Dispose()
        {
            fullPen.Dispose();
            halfPen.Dispose();
        }

        public override void MakeTransparent(byte alpha)
        {
            fullPen.MakeTransparent(alpha);
            halfPen.MakeTransparent(alpha);
        }

        public override void ClearCache()
        {
            fullPen.ClearCache();
            halfPen.ClearCache();
        }

        protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
        {
            x1 = clipRect.Left;
            x2 = clipRect.Right;
            y1 = clipRect.Top;
            y2 = clipRect.Bottom;
        }        
    }
}
