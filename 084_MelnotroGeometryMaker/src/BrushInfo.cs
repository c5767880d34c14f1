/*
 * Describes a fill as a solid colour, a two-colour linear gradient or a tiled bitmap, and builds
 * the matching GDI+ brush on demand in a single cache slot. Constructors that take an
 * IDrawTransform map gradient endpoints and pattern size once, at construction. After that, the
 * same BrushInfo is never re-mapped. MakeTransparent drops the cached brush, and SetCache disposes
 * the previous cached object before replacing it. Dispose releases both the cached object and the
 * pattern bitmap, so the instance owns both.
 */
using SharpDX.Direct2D1;
using SharpDX.Mathematics.Interop;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows;
namespace Melnotro.GeometryMaker
{
    public class BrushInfo : IDisposable
    {
        public BrushInfo(System.Drawing.Color color)
        {
            Color = color;
            Type = BrushType.Solid;
        }

        /// <summary>
        /// Both endpoints pass through worldTransform here, so PointFrom and PointTo are already in
        /// output coordinates and go to GDI+ unchanged.
        /// </summary>
        public BrushInfo(System.Drawing.Color colorFrom, System.Drawing.Color colorTo, System.Windows.Point pointFrom, System.Windows.Point pointTo, IDrawTransform worldTransform)
        {
            var x1 = pointFrom.X;
            var y1 = pointFrom.Y;
            worldTransform.ApplyCoordXY(ref x1, ref y1);
            PointFrom = new PointF((float)x1, (float)y1);

            var x2 = pointTo.X;
            var y2 = pointTo.Y;
            worldTransform.ApplyCoordXY(ref x2, ref y2);
            PointTo = new PointF((float)x2, (float)y2);

            Color = colorFrom;
            ColorTo = colorTo;
            Type = BrushType.LinearGradient;
        }

        /// <summary>
        /// PatternSize holds the zoomed visual size; e.g. a size of 5 x 5 under a zoom of 4 becomes
        /// 20 x 20, which InternalToGdiBrush later uses to scale the texture.
        /// </summary>
        public BrushInfo(System.Drawing.Bitmap pattern, System.Windows.Size size, IDrawTransform worldTransform)
        {
            Pattern = pattern;
            Type = BrushType.Pattern;
            Color = System.Drawing.Color.Black;
            PatternSize = new SizeF((float)worldTransform.ApplyZoom(size.Width), (float)worldTransform.ApplyZoom(size.Height));
        }

        /// <summary>
        /// Holds whatever rendering object was last built or stored: the GDI+ brush from ToGdiBrush
        /// or any value given to SetCache.
        /// </summary>
        private object cache;

        /// <summary>
        /// Main color of the brush
        /// </summary>
        public System.Drawing.Color Color { get; set; }

        /// <summary>
        /// Secondary color of a BrushType.LinearGradient
        /// </summary>
        public System.Drawing.Color ColorTo { get; set; }

        /// <summary>
        /// Point from which LinearGradient is starting
        /// </summary>
        public PointF PointFrom { get; set; }

        /// <summary>
        /// Point on which LinearGradient is ending
        /// </summary>
        public PointF PointTo { get; set; }

        /// <summary>
        /// Type of brush
        /// </summary>
        public BrushType Type { get; set; }

        /// <summary>
        /// Raster image, used in case of BrushType.Pattern
        /// </summary>
        public System.Drawing.Bitmap Pattern { get; set; }

        /// <summary>
        /// Visual size of the pattern brush
        /// </summary>
        public SizeF PatternSize { get; set; }

        public void ClearCache()
        {
            (cache as IDisposable)?.Dispose();
            cache = null;
        }

        #region IDisposable

        /// <summary>
        /// Pattern is disposed here, so the bitmap passed to the pattern constructor belongs to
        /// this instance.
        /// </summary>
        public void Dispose()
        {
            Pattern?.Dispose();
            Pattern = null;

            ClearCache();
        }

        #endregion // IDisposable

        /// <summary>
        /// Returns the same instance unchanged, because coordinates were already transformed when
        /// it was constructed.
        /// </summary>
        public BrushInfo Transform(IDrawTransform transform)
        {
            return this;
        }

        #region GDI+

        private System.Drawing.Brush InternalToGdiBrush()
        {
            switch (Type)
            {
                case BrushType.Solid:
                    return new System.Drawing.SolidBrush(Color);
                case BrushType.LinearGradient:
                    return new System.Drawing.Drawing2D.LinearGradientBrush(PointFrom, PointTo, Color, ColorTo);
                case BrushType.Pattern:
                    var brush = new TextureBrush(Pattern);
                    // Scales the texture from its pixel size to PatternSize; e.g. a 16 px wide
                    // bitmap with PatternSize.Width 32 gets an X scale of 2.
                    brush.ScaleTransform(PatternSize.Width / Pattern.Width, PatternSize.Height / Pattern.Height);
                    return brush;
            }
            // Any other Type value falls back to a solid brush of Color.
            return new System.Drawing.SolidBrush(Color);
        }
        
        /// <summary>
        /// Builds the brush on the first call and returns that same object until ClearCache or
        /// SetCache runs. The cast throws if SetCache stored something that is not a
        /// System.Drawing.Brush.
        /// </summary>
        public System.Drawing.Brush ToGdiBrush()
        {
            if (cache == null)
            {
                cache = InternalToGdiBrush();
            }
            return (System.Drawing.Brush)cache;
        }

        /// <summary>
        /// Only ever lowers opacity: with Color.A 255 and alpha 128, the colour becomes alpha 128
        /// and the cached brush is dropped; with Color.A 100, nothing changes.
        /// </summary>
        public void MakeTransparent(byte alpha)
        {
            if (Color.A > alpha)
            {
                Color = System.Drawing.Color.FromArgb(alpha, Color);
                ClearCache();
            }
        }

        #endregion // GDI+

        #region caching

        public object GetCache()
        {
            return cache;
        }

        /// <summary>
        /// The previous value is disposed when it implements IDisposable, so a caller must not keep
        /// using it after handing in a replacement.
        /// </summary>
        public void SetCache(object value)
        {
            (cache as IDisposable)?.Dispose();
            cache = value;
        }

        #endregion // caching

    }
}
