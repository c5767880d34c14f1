/*
 * Draws a rectangular grid of dots clipped to a visible region, choosing for each grid point one
 * of four dot shapes. The shape depends on how large one grid step appears at the current zoom and
 * on the GridDotSize style. The constructor maps the grid rectangle, clip rectangle, step and pens
 * into drawing space once. Draw refreshes the pens' zoom, intersects the clip with the visible
 * area and hands off to DrawDotGrid, which walks the grid points and asks GetSmartDotSize for each
 * point's shape. The reported bounds are the clip rectangle.
 */
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using SharpDX.Mathematics.Interop;
using System;
using System.Windows;

namespace Melnotro.Sch.Painter
{
    // This is a geometry item used for drawing a grid as dots
    public class DotGridGeometryItem : GeometryItemBase
    {
        private RawRectangleF rect;
        private RawRectangleF clipRect;
        private float gridSize;
        private PenInfo pen;
        /// <summary>
        /// Secondary pens for the three larger dot shapes, each paired with pen by one of the
        /// DrawLargeGridDot methods.
        /// </summary>
        private PenInfo backPen0;
        private PenInfo backPen1;
        private PenInfo backPen2;
        private GridDotSize dotSize;

        /// <summary>
        /// Maps two opposite corners through the transform and rebuilds the rectangle from their
        /// min and max, so a transform that flips an axis still yields Left &lt;= Right and Top
        /// &lt;= Bottom.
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

        public DotGridGeometryItem(Rect rect, Rect clipRect, double gridSize, PenInfo pen, 
            PenInfo backPen0, PenInfo backPen1, PenInfo backPen2,
            GridDotSize dotSize, IDrawTransform worldTransform)
        {
            this.rect = TransformRect(rect, worldTransform);
            this.clipRect = TransformRect(clipRect, worldTransform);
            this.gridSize = (float)worldTransform.ApplyZoom(gridSize);
            this.pen = pen.Transform(worldTransform);
            this.backPen0 = backPen0.Transform(worldTransform);
            this.backPen1 = backPen1.Transform(worldTransform);
            this.backPen2 = backPen2.Transform(worldTransform);
            this.dotSize = dotSize;
        }

        /// <summary>
        /// z1 is the on-screen grid step rounded to an integer and z2 is that step divided by ten.
        /// The two Small styles test thresholds 33 and 70 against z1 and top out at size 3; every
        /// other style tests 6, 33 and 70 against z2 and can reach size 4. Example: for a step of
        /// 100, z1 = 100 and z2 = 10, so a Small style returns 3 and a Large style returns 2.
        /// </summary>
        private int GetSmartDotSize(int z1, int z2, float x, float y, GridDotSize dotStyle)
        {
            int size = 1;

            if (dotStyle != GridDotSize.GridDotSmall
                && dotStyle != GridDotSize.GridDotSmallNoneOnAxes
                && z2 <= 6)
            {
                 return size;
            }

            if (dotStyle == GridDotSize.GridDotSmall
                || dotStyle == GridDotSize.GridDotSmallNoneOnAxes)
            {
                if (z1 <= 33)
                {
                    return size;
                }
            }

            if (dotStyle == GridDotSize.GridDotLargeNoneOnAxes
                || dotStyle == GridDotSize.GridDotSmallNoneOnAxes)
            {
                // x and y arrive relative to the grid rectangle's center, so the NoneOnAxes styles
                // get size 1 on that rectangle's two center lines, within 0.5.
                if (Math.Abs(x) < 0.5f || Math.Abs(y) < 0.5f)
                {
                    return size;
                }
            }

            size += 1;

            if (dotStyle != GridDotSize.GridDotSmall
                && dotStyle != GridDotSize.GridDotSmallNoneOnAxes
                && z2 <= 33)
            {
                return size;
            }

            if (dotStyle == GridDotSize.GridDotSmall
                || dotStyle == GridDotSize.GridDotSmallNoneOnAxes)
            {
                if (z1 <= 70)
                {
                    return 2;
                }
            }

            size++;

            if (dotStyle == GridDotSize.GridDotSmall
                || dotStyle == GridDotSize.GridDotSmallNoneOnAxes ||
                z2 <= 70)
            {
                return size;
            }

            size++;

            return size;
        }

        /// <summary>
        /// Two strokes of length zoom1 go from the point along +x and +y, forming a corner shape.
        /// </summary>
        private void DrawLargeGridDot0(I2DGraphics graphics, float x, float y, PenInfo pen, float zoom1)
        {
            graphics.DrawLine(pen, x, y, x + zoom1, y);
            graphics.DrawLine(pen, x, y, x, y + zoom1);
        }

        /// <summary>
        /// A cross of half-length zoom1 in pen, flanked by two vertical backPen strokes at x -
        /// zoom1 and x + zoom1.
        /// </summary>
        private void DrawLargeGridDot1(I2DGraphics graphics, float x, float y, PenInfo pen, PenInfo backPen, float zoom1)
        {
            graphics.DrawLine(backPen, x - zoom1, y - zoom1, x - zoom1, y + zoom1);
            graphics.DrawLine(backPen, x + zoom1, y - zoom1, x + zoom1, y + zoom1);
            graphics.DrawLine(pen, x - zoom1, y, x + zoom1, y);
            graphics.DrawLine(pen, x, y - zoom1, x, y + zoom1);
        }

        /// <summary>
        /// backPen strokes at x - zoom2 and x + zoom1 bound a wider block, and four pen strokes at
        /// x - zoom2, x - zoom1, x and x + zoom1 fill it with differing heights.
        /// </summary>
        private void DrawLargeGridDot2(I2DGraphics graphics, float x, float y, PenInfo pen, PenInfo backPen, float zoom1, float zoom2)
        {
            graphics.DrawLine(backPen, x - zoom2, y - zoom2, x - zoom2, y + zoom1);
            graphics.DrawLine(backPen, x + zoom1, y - zoom2, x + zoom1, y + zoom1);
            graphics.DrawLine(pen, x, y - zoom2, x, y + zoom1);
            graphics.DrawLine(pen, x + zoom1, y - zoom1, x + zoom1, y);
            graphics.DrawLine(pen, x - zoom1, y - zoom2, x - zoom1, y + zoom1);
            graphics.DrawLine(pen, x - zoom2, y - zoom2, x - zoom2, y);
        }

        private void DrawDotGrid(I2DGraphics graphics, RawRectangleF drawRect, RawRectangleF drawClip, float zoom)
        {
            // Below 6 per step nothing is drawn, not even the outline.
            if (gridSize*zoom < 6f)
            {
                return;
            }

            var xOffset = (drawRect.Left + drawRect.Right) / 2;
            var yOffset = (drawRect.Top + drawRect.Bottom) / 2;

            var right = Math.Min(drawRect.Right, drawClip.Right);
            var left = Math.Max(drawRect.Left, drawClip.Left);
            var top = Math.Max(drawRect.Top, drawClip.Top);
            var bottom = Math.Min(drawRect.Bottom, drawClip.Bottom);
            // The outline of the visible part of the grid is drawn before any dot.
            graphics.DrawRectangle(pen, left, top, right, bottom);

            var forLineSize = (int)Math.Round(gridSize * zoom);
            var forDotSize = (int)Math.Round(gridSize * zoom / 10f);
            
            // These sizes scale with 1/zoom, so their product with zoom stays fixed: at zoom 2,
            // dotSize is 0.5, singleDotSize 1 and zoom1 0.25. This local shadows the style field,
            // which is why the call below names this.dotSize.
            var dotSize = 1 / zoom;
            var singleDotSize = dotSize * 2f;
            var zoom1 = dotSize / 2f;

            // Columns start at the grid's left edge and rows at its bottom edge stepping upward,
            // so every point keeps the grid's own phase. Points outside the visible area are still
            // visited and are filtered inside the switch.
            for (float x = rect.Left; x < right; x = x + gridSize)
            {
                for (float y = rect.Bottom; y > top; y = y - gridSize)
                {
                    switch (GetSmartDotSize(forLineSize, forDotSize, x - xOffset, y - yOffset, this.dotSize))
                    {
                        case 1:
                            if (x > left && y < bottom)
                            {
                                graphics.DrawLine(pen, x - zoom1, y, x + zoom1, y);
                            }
                            break;
                        case 2:
                            if (x > left && y < bottom)
                            {
                                DrawLargeGridDot0(graphics, x, y, backPen0, dotSize);
                            }
                            break;
                        case 3:
                            // The larger shapes extend past their point, so their visibility test
                            // is widened by 1 or 2 units and a dot whose edge reaches into view is
                            // still drawn.
                            if (x > left - 1f && y < bottom + 1f)
                            {
                                DrawLargeGridDot1(graphics, x, y, pen, backPen1, dotSize);
                            }
                            break;
                        default:
                            if (x > left - 2f && y < bottom + 2f)
                            {
                                DrawLargeGridDot2(graphics, x, y, pen, backPen2, dotSize, singleDotSize);
                            }
                            break;
                    }
                }
            }
        }

        public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
        {
            // Pen widths are refreshed for the current zoom before any stroke uses them.
            pen.UpdateZoom(zoom);
            backPen0.UpdateZoom(zoom);
            backPen1.UpdateZoom(zoom);
            backPen2.UpdateZoom(zoom);

            var drawClip = RawRectangleFHelper.Intersect(clipRect, drawRect);
            DrawDotGrid(graphics, rect, drawClip, zoom);
        }

        public override void Dispose()
        {
            pen.Dispose();
            backPen0.Dispose();
            backPen1.Dispose();
            backPen2.Dispose();
        }

        public override void MakeTransparent(byte alpha)
        {
            pen.MakeTransparent(alpha);
            backPen0.MakeTransparent(alpha);
            backPen1.MakeTransparent(alpha);
            backPen2.MakeTransparent(alpha);
        }

        public override void ClearCache()
        {
            pen.ClearCache();
            backPen0.ClearCache();
            backPen1.ClearCache();
            backPen2.ClearCache();
        }

        protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
        {
            // Bounds are those of the clip rectangle, not of the full grid.
            x1 = clipRect.Left;
            x2 = clipRect.Right;
            y1 = clipRect.Top;
            y2 = clipRect.Bottom;
        }
    }
}
