/*
 * Describes a stroke by color, width, dash style, caps and join, and turns it into a GDI+ pen, a
 * Direct2D solid brush or Direct2D stroke-style properties. The width is worked out in three
 * steps. Transform maps the logical Width through the draw transform into transformedWidth, and
 * UpdateZoom records the current zoom. UpdateZoomedWidth then combines these with MinWidth,
 * Thickened and the anti-aliasing choice into ZoomedWidth. The GDI+ pen and the Direct2D brush are
 * built lazily and kept in fields until ClearCache or Dispose releases them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using SharpDX.Direct2D1;
using DashCap = System.Drawing.Drawing2D.DashCap;
using DashStyle = System.Drawing.Drawing2D.DashStyle;
using LineJoin = SharpDX.Direct2D1.LineJoin;
using Pen = System.Drawing.Pen;

namespace Melnotro.GeometryMaker
{
    public class PenInfo : IDisposable
    {
        private Pen gdiPen;
        private SolidColorBrush dxbrush;
        /// <summary>
        /// Current view zoom; starts at 1 and changes only through UpdateZoom.
        /// </summary>
        private float zoom = 1;
        /// <summary>
        /// Width after the draw transform; 0 means Transform has not yet run on this instance,
        /// which Transform relies on.
        /// </summary>
        private float transformedWidth;
        /// <summary>
        /// Transformed widths closer than this count as equal in Transform, so the same instance is
        /// reused.
        /// </summary>
        private const float PenEpsilon = 0.1f;
        /// <summary>
        /// Extra width for thickened pens, always divided by zoom where it is added, so it amounts
        /// to 2 after zooming.
        /// </summary>
        private const float ThickenedAdd = 2;

        public Color Color { get; set; }
        public DashStyleInfo DashStyle { get; set; }
        public double Width { get; set; }
        public float MinWidth { get; set; }
        public bool Thickened { get; set; }

        public bool? ForcedAntiAliasing { get; set; }
        public virtual float[] DashPattern { get; set; }
        public CapStyle StartCapStyle { get; set; } = CapStyle.Round;
        public CapStyle EndCapStyle { get; set; } = CapStyle.Round;
        public CapStyle DashCapStyle { get; set; } = CapStyle.Round;
        public LineJoin LineJoin { get; set; } = LineJoin.Round;
        public float DashOffset { get; set; } = 10f;

        /// <summary>
        /// Respects the zoom and the AntiAliasing setting.
        /// </summary>
        public float ZoomedWidth { get; private set; }
        
        public float TransformedWidth
        {
            get { return transformedWidth; }
        }

        /// <summary>
        /// Used by Transform to build a copy that already holds the new transformed width, so
        /// ZoomedWidth is computed from it at once.
        /// </summary>
        private PenInfo(Color color, double width, DashStyleInfo style, LineJoin lineJoin, float minWidth, float transformedWidth, bool thickened)
        {
            Color = color;
            Width = width;
            DashStyle = style;
            MinWidth = minWidth;
            LineJoin = lineJoin;
            Thickened = thickened;
            this.transformedWidth = transformedWidth;
            UpdateZoomedWidth();
        }

        public PenInfo(Color color, double width, DashStyleInfo style, float minWidth, bool thickened = false)
        {
            Color = color;
            Width = width;
            DashStyle = style;
            MinWidth = minWidth;
            Thickened = thickened;
            UpdateZoomedWidth();
        }

        public PenInfo(PenInfo source)
        {
            Color = source.Color;
            Width = source.Width;
            DashStyle = source.DashStyle;
            MinWidth = source.MinWidth;
            Thickened = source.Thickened;
            UpdateZoomedWidth();
        }

        /// <summary>
        /// ForcedAntiAliasing, when set, overrides the global setting; a later change to the global
        /// setting reaches ZoomedWidth only on the next UpdateZoomedWidth.
        /// </summary>
        private bool UseAntiAliasing
        {
            get
            {
                return ForcedAntiAliasing ?? RenderingSettings.UseAntiAliasing;
            }
        }

        /// <summary>
        /// With anti-aliasing the width is max(MinWidth / zoom, transformedWidth), plus
        /// ThickenedAdd / zoom if thickened. Without it, the value is snapped to a whole number of
        /// device units. At zoom 2 with MinWidth 1 and transformedWidth 0.3: max(0.5, 0.3) = 0.5,
        /// times 2 rounds to 1, so ZoomedWidth is 0.5. With Thickened this becomes 1.5, which times
        /// 2 is 3, giving 1.5.
        /// </summary>
        private void UpdateZoomedWidth()
        {
            if (UseAntiAliasing)
            {
                ZoomedWidth = Math.Max(MinWidth / zoom, transformedWidth);
                if (Thickened)
                {
                    ZoomedWidth += ThickenedAdd / zoom;
                }                
            }
            else
            {
                double res = Math.Max(MinWidth / zoom, transformedWidth);
                if (Thickened)
                {
                    res += ThickenedAdd / zoom;
                }

                float zres = (float)Math.Round(zoom * res);
                // A width that rounds to zero, such as MinWidth 0 with transformedWidth 0, is
                // raised to one device unit, that is 1 / zoom.
                if (zres <= 0)
                    zres = 1;
                ZoomedWidth = zres / zoom;
            }
        }

        /// <summary>
        /// The first call stores the width on this instance and returns it. Later calls return this
        /// when the new width is within PenEpsilon, and otherwise a new PenInfo. Example: a Width
        /// mapped to 4.05 while transformedWidth is 4.0 differs by 0.05 and reuses this; mapped to
        /// 4.2 it yields a new pen.
        /// </summary>
        public PenInfo Transform(IDrawTransform transform)
        {
            var w = (float)transform.ApplyZoom(Width);
            if (transformedWidth == 0)
            {
                transformedWidth = w;
                UpdateZoomedWidth();
                return this;
            }

            
            if (Math.Abs(transformedWidth - w) < PenEpsilon)
            {
                return this;
            }

            // The copy carries Color, Width, DashStyle, LineJoin, MinWidth, Thickened and
            // ForcedAntiAliasing; its zoom starts at 1 until UpdateZoom is called on it.
            return new PenInfo(Color, Width, DashStyle, LineJoin, MinWidth, w, Thickened)
            {
                ForcedAntiAliasing = ForcedAntiAliasing
            };
        }

        public void UpdateZoom(float newZoom)
        {
            // Exact float comparison; an unchanged zoom skips the recalculation.
            if (zoom.Equals(newZoom))
                return;

            zoom = newZoom;
            UpdateZoomedWidth();
        }

        

        private System.Drawing.Drawing2D.LineJoin GetGdiLineJoin()
        {
            switch (LineJoin)
            {
                case LineJoin.Round:
                    return System.Drawing.Drawing2D.LineJoin.Round;
                case LineJoin.Bevel:
                    return System.Drawing.Drawing2D.LineJoin.Bevel;
                case LineJoin.Miter:
                    return System.Drawing.Drawing2D.LineJoin.Miter;
                // GDI+ has no miter-or-bevel join, so MiterClipped is used, which clips the corner
                // when the miter limit is exceeded.
                case LineJoin.MiterOrBevel:
                    return System.Drawing.Drawing2D.LineJoin.MiterClipped;
                default:
                    return System.Drawing.Drawing2D.LineJoin.Round;
            }
        }

        private System.Drawing.Drawing2D.LineCap GetGdiCapStyle(CapStyle capStyle)
        {
            switch (capStyle)
            {
                case CapStyle.Flat:
                    return System.Drawing.Drawing2D.LineCap.Flat;
                case CapStyle.Square:
                    return LineCap.Square;
                case CapStyle.Round:
                    return LineCap.Round;
                case CapStyle.Triangle:
                    return System.Drawing.Drawing2D.LineCap.Triangle;
                default:
                    return System.Drawing.Drawing2D.LineCap.Round;
            }
        }

        private System.Drawing.Drawing2D.DashCap GetGdiDashCapStyle(CapStyle capStyle)
        {
            switch (capStyle)
            {
                case CapStyle.Flat:
                    return System.Drawing.Drawing2D.DashCap.Flat;
                // GDI+ DashCap offers only Flat, Round and Triangle, so square dashes fall back to
                // Flat.
                case CapStyle.Square:
                    return System.Drawing.Drawing2D.DashCap.Flat;
                case CapStyle.Round:
                    return System.Drawing.Drawing2D.DashCap.Round;
                case CapStyle.Triangle:
                    return System.Drawing.Drawing2D.DashCap.Triangle;
                default:
                    return System.Drawing.Drawing2D.DashCap.Round;
            }
        }

        public Pen ToGDIPen()
        {
            
            // The pen is built once from the ZoomedWidth and styles of that moment and reused
            // until ClearCache, so later changes reach it only after a ClearCache.
            gdiPen = gdiPen ?? new Pen(Color)
            {
                Width = ZoomedWidth, 
                DashStyle = DashStyleInfoHelper.ToGdiDashStyle(DashStyle),
                DashOffset = DashOffset,
                DashCap = GetGdiDashCapStyle(DashCapStyle),
                LineJoin = GetGdiLineJoin(),
                EndCap = GetGdiCapStyle(EndCapStyle),
                StartCap = GetGdiCapStyle(StartCapStyle)
            };
            
            // Only the Custom style uses DashPattern, and it is assigned on every call, to a
            // cached pen as well.
            if(DashStyle == DashStyleInfo.Custom)
            {
                gdiPen.DashPattern = DashPattern;
            }

            return gdiPen;

        }

        public SolidColorBrush ToDirectXBrush(RenderTarget d2dRenderTarget)
        {
            // The brush is bound to the render target of the first call; later calls return it
            // whatever target is passed, until ClearCache.
            return dxbrush ??
                   (dxbrush = new SolidColorBrush(d2dRenderTarget, ColorUtils.ToDirectXColor(Color)));
        }

        public StrokeStyleProperties GetDirectXProperties()
        {

            if (!UseAntiAliasing)
            {

                // Without anti-aliasing, dotted styles one device unit wide or less get square
                // caps and a round join. ZoomedWidth times zoom gives the device width, so 0.5 at
                // zoom 2 is 1.
                if (DashStyle == DashStyleInfo.Dot ||
                    DashStyle == DashStyleInfo.DashDot ||
                    DashStyle == DashStyleInfo.DashDotDot)
                {
                    if (ZoomedWidth * zoom <= 1)
                    {

                        return new StrokeStyleProperties()
                        {
                            DashCap = CapStyle.Square
                            , DashOffset = this.DashOffset
                            , DashStyle = DashStyleInfoHelper.ToDirectXDashStyle(DashStyle)
                            , EndCap = CapStyle.Square
                            , LineJoin = SharpDX.Direct2D1.LineJoin.Round
                            , MiterLimit = 1000
                            , StartCap = CapStyle.Square
                        };
                        
                    }
                }

            }

            return new StrokeStyleProperties()
            {
                DashCap = this.DashCapStyle
                , DashOffset = this.DashOffset
                , DashStyle = DashStyleInfoHelper.ToDirectXDashStyle(DashStyle)
                , EndCap = this.EndCapStyle
                , LineJoin = this.LineJoin
                , MiterLimit = 1000
                , StartCap = this.StartCapStyle
            };
        }
               

        public void ClearCache()
        {
            dxbrush?.Dispose();
            dxbrush = null;
            gdiPen?.Dispose();
            gdiPen = null;
        }

        public void Dispose()
        {
            ClearCache();
        }

        /// <summary>
        /// Only lowers opacity: a color already at or below alpha is left as is. FromArgb keeps the
        /// RGB channels, and the cached pen and brush are dropped so they are rebuilt in the new
        /// color.
        /// </summary>
        public void MakeTransparent(byte alpha)
        {
            if (Color.A > alpha)
            {
                Color = Color.FromArgb(alpha, Color);
                ClearCache();
            }
        }
    }
}
