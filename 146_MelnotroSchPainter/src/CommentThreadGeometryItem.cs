/*
 * Draws a comment marker as a rounded balloon with a pointed tail whose tip sits on an anchor
 * point, with the comment text centered inside the balloon. The constructor maps the anchor, pen
 * and brushes through the draw transform once, while Draw rebuilds the scaled font and all the
 * geometry from the current zoom on every call. The item owns two cache handles, one for the tail
 * fill and one for the text: Draw replaces both each time, and ClearCache and Dispose release
 * them.
 */
using Melnotro.GeometryMaker;
using Melnotro.GeometryMaker.GeometryItem;
using SharpDX.Mathematics.Interop;
using System;
using System.Drawing.Drawing2D;

namespace Melnotro.Sch.Painter
{
    // This is a geometry item used for drawing comment threads
    public class CommentThreadGeometryItem : GeometryItemBase
    {
        private readonly float x;
        private readonly float y;
        private readonly PenInfo pen;
        private readonly BrushInfo brush;
        private readonly string text;
        private readonly FontInfo font;
        private readonly BrushInfo textBrush;
        /// <summary>
        /// Value of the transform's ReverseZoom(1), captured at construction; Draw divides it by
        /// the live zoom to work out the font scale.
        /// </summary>
        private readonly double reversedZoom;
        private IDisposable tailCacheItem;
        private IDisposable textCacheItem;

        public CommentThreadGeometryItem(double x, double y, PenInfo pen, BrushInfo brush, string text,
            FontInfo font, BrushInfo textBrush, IDrawTransform transform)
        {
            transform.ApplyCoordXY(ref x, ref y);
            this.x = (float)x;
            this.y = (float)y;
            this.pen = pen.Transform(transform);
            this.brush = brush.Transform(transform);
            this.text = text;
            this.font = font;
            this.textBrush = textBrush.Transform(transform);
            this.reversedZoom = transform.ReverseZoom(1);
        }

        public override void Dispose()
        {
            // Cache handles are released before the pen and brushes they were built from are
            // disposed.
            ClearCache();
            pen.Dispose();
            brush.Dispose();
            textBrush.Dispose();
        }

        public override void ClearCache()
        {
            pen.ClearCache();
            brush.ClearCache();
            textBrush.ClearCache();
            tailCacheItem?.Dispose();
            tailCacheItem = null;
            textCacheItem?.Dispose();
            textCacheItem = null;
        }

        public override void MakeTransparent(byte alpha)
        {
            pen.MakeTransparent(alpha);
            brush.MakeTransparent(alpha);
            textBrush.MakeTransparent(alpha);
        }

        protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
        {

        }

        public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
        {
            var hasAA = RenderingSettings.UseAntiAliasing;
            var forcedAA = graphics.ForcedAntiAliasing;

            // Anti-aliasing is forced on for the whole drawing. The previous global and
            // per-graphics settings are restored in the finally block, even if a draw call throws.
            RenderingSettings.UseAntiAliasing = true;
            graphics.ForcedAntiAliasing = true;
            try
            {
                var magicZoomMultiplyer = 1.3f;
                double len = reversedZoom / zoom / 100000000 * magicZoomMultiplyer;
                var zoomTransform = new ScaleTransform(0, 0, len, len);
                var transformedFont = font.Transform(zoomTransform);
                var textSize = graphics.MeasureString(text, transformedFont);
                // Measuring the text with one extra W makes the balloon wider than the text by one
                // character, which leaves room on both sides once the text is centered.
                var balloonSize = graphics.MeasureString((text + "W"), transformedFont);
                balloonSize.Height *= 1.5f;
                // Corner radius is a sixth of the padded height and tail length a third. Example:
                // a measured height of 20 becomes 30, giving r = 5 and tailLength = 10, so the
                // balloon spans y - 40 to y - 10 and rect2 reaches down to the anchor at y.
                var r = balloonSize.Height / 6;
                var tailLength = balloonSize.Height / 3;
                var rect = new RawRectangleF(x, y - balloonSize.Height - tailLength,
                    x + balloonSize.Width, y - tailLength);
                var rect2 = new RawRectangleF(x, y - balloonSize.Height,
                    x + balloonSize.Width, y);

                pen.UpdateZoom(zoom);

                // Draw balloon
                graphics.FillRoundedRectangle(brush, rect.Left, rect.Top, rect.Right, rect.Bottom, r, r);
                graphics.DrawRoundedRectangle(pen, rect.Left, rect.Top, rect.Right, rect.Bottom, r, r);

                // The second and third tail corners sit inside the balloon, by r and by one zoomed
                // pen width, so the tail fill, painted after the border, covers the balloon's
                // bottom border where the two join.
                var tailWidth = pen.ZoomedWidth;

                // Draw tail
                var tailPolygon = new RawVector2[]
                {
                    new RawVector2(rect2.Left, rect2.Bottom),
                    new RawVector2(rect2.Left, rect2.Bottom - tailLength - r),
                    new RawVector2(rect2.Left + tailLength + tailWidth, rect2.Bottom - tailLength - tailWidth),
                };
                // The previous draw's handle is disposed and nulled so FillPolygons receives an
                // empty slot to fill for this draw.
                tailCacheItem?.Dispose();
                tailCacheItem = null;
                graphics.FillPolygons(brush, new[] { tailPolygon }, FillMode.Alternate, ref tailCacheItem);

                // Draw tailBorder
                graphics.DrawLine(pen, tailPolygon[0].X, tailPolygon[0].Y, tailPolygon[1].X, tailPolygon[1].Y);
                // The diagonal border runs from the tip to the third corner moved back by one pen
                // width, which lands on the balloon's bottom edge at x + tailLength; with
                // tailLength 10 it ends at (x + 10, y - 10).
                graphics.DrawLine(pen, tailPolygon[0].X, tailPolygon[0].Y, tailPolygon[2].X - tailWidth, tailPolygon[2].Y + tailWidth);

                // Draw text
                var cx = (rect.Left + rect.Right) / 2;
                // The text is centered on the balloon rect rather than on rect2, so it sits above
                // the tail.
                var cy = (rect.Top + rect.Bottom) / 2;
                textCacheItem?.Dispose();
                textCacheItem = null;
                graphics.DrawString(text, transformedFont, textBrush,
                    cx - textSize.Width / 2, cy - textSize.Height / 2, ref textCacheItem);                
            } 
            finally
            {
                RenderingSettings.UseAntiAliasing = hasAA;
                graphics.ForcedAntiAliasing = forcedAA;
            }
        }
    }
}
