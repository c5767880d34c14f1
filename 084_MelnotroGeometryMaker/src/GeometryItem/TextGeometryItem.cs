/*
 * Holds a text string at a world-space anchor and draws it in one of two ways. Normally the font
 * is transformed once at construction and the text is drawn at the anchor through a reusable draw
 * cache. In fixed mode a temporary font is scaled from the current zoom on each Draw, caches are
 * cleared first, and the text is centred on the anchor. Bounds come from WPF glyph metrics of the
 * stored font and, for rotated fonts, are expanded to the box of the rotated rectangle.
 */
using System;
using SharpDX.Mathematics.Interop;
using System.Windows.Media;

namespace Melnotro.GeometryMaker.GeometryItem
{
    public class TextGeometryItem : GeometryItemBase
    {
        private string text;
        private FontInfo font;
        private BrushInfo brush;
        private IDisposable drawCache;
        private float x, y;
        private bool fixedSize;
        /// <summary>
        /// Set only in fixed mode: the transform's reverse of zoom 1, later divided by the draw
        /// zoom to get the font scale.
        /// </summary>
        private double reversedZoom;
        /// <summary>
        /// Rotation used for bounds, created on the first rotated bounds calculation and then
        /// reused.
        /// </summary>
        private System.Windows.Media.Transform transform;
        public TextGeometryItem(string text, FontInfo font, BrushInfo brush, double x, double y, bool fixedSize, IDrawTransform worldTransform)
        {
            this.text = text;
            this.fixedSize = fixedSize;
            if (fixedSize)
            {
                // Fixed-size text keeps the caller's font untransformed; the other branch
                // transforms it once here.
                this.font = font;
                reversedZoom = worldTransform.ReverseZoom(1);
            } else
            {
                this.font = font.Transform(worldTransform);
            }
            this.brush = brush.Transform(worldTransform);
            double px = x;
            double py = y;
            worldTransform.ApplyCoordXY(ref px, ref py);
            this.x = (float)px;
            this.y = (float)py;
        }

        public override void Draw(I2DGraphics graphics, RawRectangleF drawRect, float zoom)
        {
            if (fixedSize)
            {
                ClearCache();
                // Example: reversedZoom 0.5 at zoom 2 gives scale 0.25.
                double scale = reversedZoom/ zoom;
                ScaleTransform fixedTransform = new ScaleTransform(x, y, scale, scale);
                FontInfo appliedFont = font.Transform(fixedTransform);
                System.Drawing.SizeF size = graphics.MeasureString(text, appliedFont);
                // Subtracting half the measured size centres the text on the anchor, e.g. size
                // 40x10 at (100,50) draws from (80,45).
                graphics.DrawString(text, appliedFont, brush, x - size.Width / 2, y- size.Height /2, ref drawCache);
                // Disposes the per-frame font right after use; the stored font is left as it is.
                appliedFont.Dispose();
            } else
            {
                graphics.DrawString(text, font, brush, x, y, ref drawCache);
            }
        }

        public override void Dispose()
        {
            font?.Dispose();
            font = null;
            brush?.Dispose();
            brush = null;
            drawCache?.Dispose();
            drawCache = null;
        }

        public override void MakeTransparent(byte alpha)
        {
            brush.MakeTransparent(alpha);
        }

        public override void ClearCache()
        {
            brush?.ClearCache();
            font?.ClearCache();
            drawCache?.Dispose();
            drawCache = null;
        }

        /// <summary>
        /// Starts with a zero-size box at the anchor, which empty text keeps. Each character found
        /// in the glyph map adds its advance width times TransformedSize to x2 and raises y2 to the
        /// tallest advance height; other characters add nothing, and with no glyph typeface the box
        /// stays empty before rotation.
        /// </summary>
        protected override void CalcBounds(ref float x1, ref float y1, ref float x2, ref float y2)
        {
            x1 = x;
            x2 = x;
            y1 = y;
            y2 = y;
            if (text.Length == 0)
            {
                return;
            }

            System.Windows.FontWeight weight = font.Bold ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Regular;
            System.Windows.FontStyle style = font.Italic ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
            System.Windows.Media.Typeface typeface = new System.Windows.Media.Typeface(new System.Windows.Media.FontFamily(font.FontName), style, weight, 
                System.Windows.FontStretches.Normal);
            if (typeface.TryGetGlyphTypeface(out System.Windows.Media.GlyphTypeface glyphTypeFace))
            {
                for (int i = 0; i < text.Length; i++)
                {
                    ushort glyphIndex;
                    if (glyphTypeFace.CharacterToGlyphMap.TryGetValue(text[i], out glyphIndex))
                    {
                        float height = (float)glyphTypeFace.AdvanceHeights[glyphIndex] * font.TransformedSize;
                        float width = (float)glyphTypeFace.AdvanceWidths[glyphIndex] * font.TransformedSize;
                        // Removes the last glyph's right side bearing so the box ends at its ink
                        // rather than at its advance.
                        if (i == text.Length - 1)
                        {
                            // last symbol
                            width -= (float)(glyphTypeFace.RightSideBearings[glyphIndex] * font.TransformedSize);
                        }
                        x2 += width;
                        y2 = Math.Max(y2, y + height);
                    }
                }
            }
            // fix width & height for rotated text, transform to keep origin at (x, y)
            if (font.TransformedRotation != 0)
            {
                if (transform == null)
                {
                    transform = new RotateTransform(font.TransformedRotation, x, y);
                }
                // TransformBounds gives the axis-aligned box of the rotated rectangle, e.g. a 10x0
                // box turned 90 degrees about (x, y) becomes 0 wide and 10 tall.
                System.Windows.Rect bounds = transform.TransformBounds(new System.Windows.Rect(new System.Windows.Point(x1, y1), new System.Windows.Point(x2, y2)));
                x1 = (float)bounds.Left;
                y1 = (float)bounds.Top;
                x2 = (float)bounds.Right;
                y2 = (float)bounds.Bottom;
            }
        }
    }
}
