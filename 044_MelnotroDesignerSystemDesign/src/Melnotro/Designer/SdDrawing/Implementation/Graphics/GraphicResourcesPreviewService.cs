/*
 * Renders small preview images of fill styles, line thicknesses, arrow styles, dash patterns and
 * line styles, and paints them onto a GDI+ Graphics. Each public Draw method builds a key from its
 * input and the target rectangle. On a cache miss it calls DrawToGdiBitmap with a lambda that
 * draws through a DrawingContextWrapper into a WPF visual, and the rendered pixels are stored as a
 * GDI+ Bitmap. Every call then copies the cached bitmap into the caller's bounds. Entries are only
 * added, and they stay until Dispose releases the GDI+ bitmaps and empties all five caches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Units;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Composition;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics
{
    /// <summary>
    /// Exported through MEF under its interface. The container fills the [Import] fields at the
    /// bottom, and the drawing lambdas rely on those services.
    /// </summary>
    [Export(typeof(IGraphicResourcesPreviewService))]
    public class GraphicResourcesPreviewService : IGraphicResourcesPreviewService, IDisposable
    {
        /// <summary>
        /// Each key pairs a style with the full Rectangle, including X and Y. The same style drawn
        /// at another position therefore renders and caches a separate bitmap.
        /// </summary>
        private readonly Dictionary<Tuple<ArrowStyle,Rectangle>, BitmapCacheData> arrowStylePreviewCache = new Dictionary<Tuple<ArrowStyle,Rectangle>, BitmapCacheData>();

        private readonly Dictionary<Tuple<FillStyle, Rectangle>, BitmapCacheData> fillStylePreviewCache = new Dictionary<Tuple<FillStyle, Rectangle>, BitmapCacheData>();

        private readonly Dictionary<Tuple<double, Rectangle>, BitmapCacheData> lineThicknessPreviewCache = new Dictionary<Tuple<double, Rectangle>, BitmapCacheData>();

        /// <summary>
        /// Uses DashPatternKey rather than a plain tuple, so that equal dash arrays share one
        /// entry.
        /// </summary>
        private readonly Dictionary<DashPatternKey, BitmapCacheData> lineDashPatternPreviewCache = new Dictionary<DashPatternKey, BitmapCacheData>();

        private readonly Dictionary<Tuple<LineStyle, Rectangle>, BitmapCacheData> lineStylePreviewCache = new Dictionary<Tuple<LineStyle, Rectangle>, BitmapCacheData>();

        /// <summary>
        /// Arrays compare by reference, so a plain tuple key would miss the cache for every new
        /// array with the same dashes. This key hashes and compares the element values instead.
        /// </summary>
        private class DashPatternKey : Tuple<double[], Rectangle>
        {
            public DashPatternKey(double[] dashes, Rectangle rect) : base(dashes, rect)
            {
            }

            public override bool Equals(object obj)
            {
                // Only another DashPatternKey can be equal, and only when its rectangles match as
                // well.
                if (obj is not DashPatternKey other)
                    return false;
                if (!Item2.Equals(other.Item2))
                    return false;
                // A null dash array equals only another null array, which keeps SequenceEqual from
                // receiving null.
                if (Item1 is null || other.Item1 is null)
                    return Item1 is null && other.Item1 is null;
                return Item1.SequenceEqual(other.Item1);
            }

            /// <summary>
            /// XOR of the element hashes ignores order, so {4, 2} and {2, 4} hash alike; Equals
            /// still separates them through SequenceEqual. Equal arrays always give equal hashes,
            /// which the dictionary requires.
            /// </summary>
            public override int GetHashCode()
            {
                double[] dashes = Item1;
                int dashHash = 0;
                if (dashes is not null)
                {
                    foreach (double dash in dashes)
                        dashHash ^= dash.GetHashCode();
                }
                return dashHash ^ Item2.GetHashCode();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the GDI+ bitmap of every cached entry, then clears each cache, so a later Draw
        /// call would render afresh.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (BitmapCacheData item in arrowStylePreviewCache.Values)
                {
                    item.GdiBitmap.Dispose();
                }
                arrowStylePreviewCache.Clear();
                foreach (BitmapCacheData item in fillStylePreviewCache.Values)
                {
                    item.GdiBitmap.Dispose();
                }
                fillStylePreviewCache.Clear();
                foreach (BitmapCacheData item in lineThicknessPreviewCache.Values)
                {
                    item.GdiBitmap.Dispose();
                }
                lineThicknessPreviewCache.Clear();
                foreach (BitmapCacheData item in lineDashPatternPreviewCache.Values)
                {
                    item.GdiBitmap.Dispose();
                }
                lineDashPatternPreviewCache.Clear();
                foreach (BitmapCacheData item in lineStylePreviewCache.Values)
                {
                    item.GdiBitmap.Dispose();
                }
                lineStylePreviewCache.Clear();
            }
        }

        /// <summary>
        /// Draws in local coordinates starting at (0, 0), rasterizes the visual at the size of
        /// bounds, and returns the pixels both as a WPF bitmap and as a GDI+ bitmap over the same
        /// memory.
        /// </summary>
        private BitmapCacheData DrawToGdiBitmap(Rectangle bounds, Action<DrawingContextWrapper> drawingAction)
        {
            DrawingVisual visual = new DrawingVisual();
            RenderingContext renderContext;
            // Disposing the context closes it, and the visual's content is only complete after
            // that, so Render must come after this block.
            using (var context = visual.RenderOpen())
            {
                renderContext = new RenderingContext { WpfDrawingContext = context };
                DrawingContextWrapper wrapper = DrawingContextWrapper.Create(renderContext, componentCompositionService);
                drawingAction.Invoke(wrapper);
            }

            // At 96 DPI one drawing unit is one pixel. A 100 by 20 rectangle gives a 100 by 20
            // image, and anything drawn outside it is cut off.
            var renderBitmap = new RenderTargetBitmap(bounds.Width, bounds.Height, 96, 96, PixelFormats.Default);
            renderBitmap.Render(visual);

            var wpfBitmap = new WriteableBitmap(renderBitmap);
            // Locking exposes BackBuffer and BackBufferStride for the GDI+ bitmap below.
            wpfBitmap.Lock();

            // This Bitmap constructor uses the supplied memory rather than copying it, so the
            // WriteableBitmap must stay referenced for as long as the GDI+ bitmap is in use.
            // BitmapCacheData keeps both together for that reason.
            Bitmap bitmap = new Bitmap(wpfBitmap.PixelWidth, wpfBitmap.PixelHeight, wpfBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format32bppPArgb, wpfBitmap.BackBuffer);

            return new BitmapCacheData(bitmap, wpfBitmap);
        }

        public void DrawFillStylePreview(FillStyle style, System.Drawing.Graphics graphics, Rectangle bounds)
        {
            var key = new Tuple<FillStyle, Rectangle>(style, bounds);
            if (!fillStylePreviewCache.TryGetValue(key, out var cachedData))
            {
                // The rectangle starts at (0, 0) and not at bounds' location, because placement
                // happens when the image is copied to graphics.
                fillStylePreviewCache.Add(key, DrawToGdiBitmap(bounds, wrapper =>
                {
                    wrapper.DrawRectangle(new System.Windows.Rect(0, 0, bounds.Width, bounds.Height), null, style);
                }));
            }

            // Positions the image at bounds.X and bounds.Y at its pixel size, and clips it to
            // bounds.
            graphics.DrawImageUnscaledAndClipped(fillStylePreviewCache[key].GdiBitmap, bounds);
        }

        public void DrawLineThicknessPreview(double lineThickness, System.Drawing.Graphics graphics, Rectangle bounds)
        {
            var key = new Tuple<double, Rectangle>(lineThickness, bounds);
            if (!lineThicknessPreviewCache.TryGetValue(key, out var cachedData))
            {
                // Integer division comes before the conversion to double: a height of 15 gives 7,
                // not 7.5.
                double vertOffset = bounds.Height / 2;
                lineThicknessPreviewCache.Add(key, DrawToGdiBitmap(bounds, wrapper =>
                {
                    // A black line across the full width at mid-height. Only the thickness varies
                    // between entries.
                    wrapper.DrawLine(new System.Windows.Point(0, vertOffset), new System.Windows.Point(bounds.Width, vertOffset), new LineStyle { Color = System.Windows.Media.Colors.Black, Thickness = lineThickness });
                }));
            }

            graphics.DrawImageUnscaledAndClipped(lineThicknessPreviewCache[key].GdiBitmap, bounds);
        }

        public void DrawArrowStylePreview(ArrowStyle style, System.Drawing.Graphics graphics, Rectangle bounds)
        {
            var key = new Tuple<ArrowStyle, Rectangle>(style, bounds);
            if (!arrowStylePreviewCache.TryGetValue(key, out var cachedData))
            {
                double vertOffset = bounds.Height / 2;
                arrowStylePreviewCache.Add(key, DrawToGdiBitmap(bounds, wrapper =>
                {
                    System.Windows.Point p1 = new System.Windows.Point(0, vertOffset);
                    // The shaft ends one arrow length, taken from the unmodified style, before the
                    // right edge, which leaves room for the head.
                    System.Windows.Point p2 = new System.Windows.Point(bounds.Width - style.Length, vertOffset);

                    // Works on a clone so that the caller's style, which also sits in the cache
                    // key, is not changed. Width and length each grow by one.
                    ArrowStyle arrowStyle = style.Clone();
                    arrowStyle.Width = arrowStyle.Width + 1;
                    arrowStyle.Length = arrowStyle.Length + 1;

                    // A head taller than the image is scaled down while keeping its proportions.
                    // For example, width 20, length 30 and height 16 give a ratio of 1.5, so the
                    // width becomes 16 and both Length and FullLength become 24.
                    if (arrowStyle.Width > bounds.Height)
                    {
                        double oldWidthLengthRatio = arrowStyle.Length / arrowStyle.Width;
                        arrowStyle.Width = bounds.Height;
                        arrowStyle.Length = arrowStyle.FullLength = arrowStyle.Width * oldWidthLengthRatio;
                    }

                    // The shaft and the head use the same 0.1 mm black stroke.
                    arrowDrawingService.DrawArrowLine(wrapper, arrowStyle, p1, p2, new LineStyle { Color = System.Windows.Media.Colors.Black, Thickness = measurementUnitsService.MmsToPoints(0.1) });
                    arrowDrawingService.DrawArrowHead(wrapper, arrowStyle, p1, p2, new LineStyle { Color = System.Windows.Media.Colors.Black, Thickness = measurementUnitsService.MmsToPoints(0.1) });
                }));
            }

            graphics.DrawImageUnscaledAndClipped(arrowStylePreviewCache[key].GdiBitmap, bounds);
        }

        public void DrawLineDashPatternPreview(double[] dashPattern, System.Drawing.Graphics graphics, Rectangle bounds)
        {
            DashPatternKey key = new DashPatternKey(dashPattern, bounds);
            if (!lineDashPatternPreviewCache.TryGetValue(key, out var cachedData))
            {
                double vertOffset = bounds.Height / 2;
                lineDashPatternPreviewCache.Add(key, DrawToGdiBitmap(bounds, wrapper =>
                {
                    // The thickness is fixed at 0.5 mm, so the previews differ only by dash
                    // pattern.
                    wrapper.DrawLine(new System.Windows.Point(0, vertOffset), new System.Windows.Point(bounds.Width, vertOffset), new LineStyle { Color = System.Windows.Media.Colors.Black, Thickness = measurementUnitsService.MmsToPoints(0.5), DashPattern = dashPattern });
                }));
            }

            graphics.DrawImageUnscaledAndClipped(lineDashPatternPreviewCache[key].GdiBitmap, bounds);
        }

        public void DrawLineStylePreview(LineStyle lineStyle, LineStyleSettings lineStyleSettings, System.Drawing.Graphics graphics, Rectangle bounds)
        {
            var key = new Tuple<LineStyle, Rectangle>(lineStyle, bounds);
            if (!lineStylePreviewCache.TryGetValue(key, out var cachedData))
            {
                double vertOffset = bounds.Height / 2;
                lineStylePreviewCache.Add(key, DrawToGdiBitmap(bounds, wrapper =>
                {
                    string defaultText = "Custom";
                    string text = null;

                    // Presets are matched by Id, taking the first match. An unset or unmatched Id
                    // leaves the preset null.
                    LineDashPatternPreset dashPreset = lineStyle.DashPatternPresetId.HasValue ? lineStyleSettings.DashPatternPresets.FirstOrDefault(p => p.Id == lineStyle.DashPatternPresetId.Value) : null;
                    LineThicknessPreset thicknessPreset = lineStyle.ThicknessPresetId.HasValue ? lineStyleSettings.ThicknessPresets.FirstOrDefault(p => p.Id == lineStyle.ThicknessPresetId.Value) : null;
                    if (dashPreset is not null || thicknessPreset is not null)
                    {
                        // Each slot shows its preset's ToString, or Custom when that preset is
                        // missing. If neither preset matches, the label is just (Custom).
                        text = $"({(dashPreset is not null ? dashPreset.ToString() : defaultText)}, {(thicknessPreset is not null ? thicknessPreset.ToString() : defaultText)})";
                    }
                    else
                    {
                        text = $"({defaultText})";
                    }

                    FontStyle fontStyle = new FontStyle { FamilyName = "Microsoft Sans Serif", Size = 10 };
                    // The measured size decides where the label and the line go.
                    var measurement = textCachingService.GetFormattedText(text, fontStyle, Colors.Black);
                    int textWidthPadding = 10;

                    double xOffset = 0;
                    // Right-aligns the label. A label wider than bounds starts at 0 and is clipped
                    // on the right.
                    if (measurement.Width > bounds.Width)
                    {
                        xOffset = 0;
                    }
                    else
                    {
                        xOffset = bounds.Width - measurement.Width;
                    }
                    // For example, a height of 20 and a text height of 14 give y = 20 - 3 = 17.
                    wrapper.DrawText(text, new System.Windows.Point(xOffset, bounds.Height - ((bounds.Height - measurement.Height) / 2)), fontStyle, Colors.Black);

                    // The line is drawn only when the label leaves room on its left.
                    if (measurement.Width < bounds.Width)
                    {
                        // Each end is inset by half the thickness so that the stroke stays inside,
                        // and a 10-pixel gap is left before the text. For example, with width 100,
                        // text width 40 and thickness 2, xOffset is 60 and the line runs from 1 to
                        // 49.
                        wrapper.DrawLine(new System.Windows.Point(lineStyle.Thickness / 2, vertOffset), new System.Windows.Point(xOffset - textWidthPadding - lineStyle.Thickness / 2, vertOffset), lineStyle);
                    }
                }));
            }

            graphics.DrawImageUnscaledAndClipped(lineStylePreviewCache[key].GdiBitmap, bounds);
        }

        /// <summary>
        /// Holds the GDI+ bitmap together with the WPF bitmap whose back buffer supplies its
        /// pixels.
        /// </summary>
        private class BitmapCacheData(Bitmap gdiBitmap, WriteableBitmap wpfBitmap)
        {
            public Bitmap GdiBitmap { get; private set; } = gdiBitmap;
            public WriteableBitmap WpfBitmap { get; private set;} = wpfBitmap;
        }

        /// <summary>
        /// Supplied by the MEF container and passed into every DrawingContextWrapper that
        /// DrawToGdiBitmap creates.
        /// </summary>
        [Import]
        private IComponentCompositionService componentCompositionService;

        [Import]
        private IMeasurementUnitsService measurementUnitsService;

        [Import]
        private IArrowDrawingService arrowDrawingService;

        [Import]
        private ITextCachingService textCachingService;
    }
}
