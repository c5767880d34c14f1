/*
 * Renders a WPF vector cross-section of a transmission-line configuration, and can also save any
 * Drawing as a bitmap file. Generate reads a TLConfig and sizes every layer band as a fraction of
 * Height. It stacks the trace, coating, dielectric and reference-plane layer drawings around one
 * edge of the trace by moving each one vertically. It then orders the fills, outlines the layers
 * and clips them with zigzag sides. Dimension labels (W1, W2, S, G, C1, C2) are built in a second
 * group from the finished layers' lines and bounds, so they can only be made after every layer is
 * positioned.
 */
using Melnotro.ImpedanceCalculator;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Melnotro.LayerStackManager.UI.TraceLineImages
{
    /// <summary>
    /// Instances hold only size and style settings, and Generate keeps no state between calls, so
    /// one generator can render several configurations in turn.
    /// </summary>
    public class TLImageGenerator
    {
        /// <summary>
        /// Width is the pixel width given to every layer drawing. Height is the total pixel height;
        /// Generate derives text, arrow and layer band sizes from it as fractions.
        /// </summary>
        public double Width { get; set; }
        public double Height { get; set; }
        public Color TextColor { get; set; } = Colors.White;

        public Color ArrowLineColor { get; set; } = Colors.White;

        public Color DimensionLineColor { get; set; } = Colors.LightGray;

        public Color LayerOutlineColor { get; set; } = Colors.Black;

        public Color DielectricLayerColor { get; set; } = TLHelper.ColorFromHTML("#807c69");
        public Color TraceLayerColor { get; set; } = Colors.Orange;
        public Color ReferenceLayerColor { get; set; } = Colors.Orange;
        /// <summary>
        /// Coating1 fills the first coating in each chain built by GetCoatingLayers, and Coating2
        /// fills every coating after it.
        /// </summary>
        public Color Coating1LayerColor { get; set; } = Colors.Green;
        public Color Coating2LayerColor { get; set; } = Colors.GreenYellow;

        // Dimensions are in pixels.
        public double LayerOutlineWidth { get; set; } = 1;
        /// <summary>
        /// Besides stroke width, this sets small gaps: arrows are inset by twice this width from
        /// their extension lines, and coating arrows start half or twice this width off the coating
        /// face.
        /// </summary>
        public double ArrowLineWidth { get; set; } = 1;
        /// <summary>
        /// Font used for every label text created by the label methods.
        /// </summary>
        public string TextFontName { get; set; } = "Arial";

        public TLImageGenerator()
        {
        }

        /// <summary>
        /// With the parameterless constructor Width and Height stay 0 until set, and then every
        /// band and text size computed in Generate is 0.
        /// </summary>
        public TLImageGenerator(double width, double height)
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Hosts the drawing in an Image so it can be arranged at a chosen size and rendered. An
        /// argWidth or argHeight of zero or less falls back to the drawing's own bounds. Fractional
        /// sizes are truncated by the int cast, so bounds 300.7 wide give a 300-pixel bitmap.
        /// </summary>
        public static void SaveDrawingToFile(Drawing drawing, string fileName, int argWidth = -1, int argHeight = -1, bool saveToBmp = false)
        {
            Image im = new Image()
            {
                Source = new DrawingImage(drawing)
            };

            double width = argWidth > 0 ? argWidth : drawing.Bounds.Width;
            double height = argHeight > 0 ? argHeight : drawing.Bounds.Height;
            // Arrange gives the Image a layout rectangle to render into; the drawing is fitted to
            // this rectangle by the Image's stretch setting.
            im.Arrange(new Rect(0, 0, width, height));

            // At 96 DPI one device-independent unit is one pixel. Pbgra32 is the pixel format
            // RenderTargetBitmap works with.
            RenderTargetBitmap bmp = new RenderTargetBitmap((int)width, (int)height, 96, 96, PixelFormats.Pbgra32);
            bmp.Render(im);

            BitmapEncoder encoder;
            if (saveToBmp)
            {
                encoder = new BmpBitmapEncoder();
            }
            else
            {
                encoder = new PngBitmapEncoder();
            }
            encoder.Frames.Add(BitmapFrame.Create(bmp));

            // FileMode.Create replaces an existing file, and the using block closes the stream
            // even if encoding throws.
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                encoder.Save(stream);
            }
        }

        /// <summary>
        /// Returns null for a null config. Otherwise it returns a DrawingImage whose group holds
        /// the clipped layer stack first and the unclipped labels after it.
        /// </summary>
        public DrawingImage Generate(TLConfig tlconfig)
        {
            if (tlconfig == null)
            {
                return null;
            }

            // Each side's dielectrics are split into plain ones, which share the free height
            // equally, and coating ones, which get the fixed coating height.
            int dielectricLargesCount = tlconfig.DielectricsAbove.Where(x => !x.IsCoating).Count();
            int coatingAbovesCount = tlconfig.DielectricsAbove.Where(x => x.IsCoating).Count();
            int dielectricLowersCount = tlconfig.DielectricsBelow.Where(x => !x.IsCoating).Count();
            int coatingBelowsCount = tlconfig.DielectricsBelow.Where(x => x.IsCoating).Count();
            // When IsCoated is true, coatings wrap the trace itself. When it is false, coating
            // entries are laid on the outer face of that side's dielectric stack instead, and only
            // if no reference plane sits there.
            bool isCoated = tlconfig.IsCoated();
            bool isCoplanar = tlconfig.IsCoplanar;
            bool hasReferenceLayer = tlconfig.TopRef != null && tlconfig.BottomRef != null;
            bool isDifferential = tlconfig.IsDifferential;
            // The unary ! lifts over bool?, so a null SignalTraces array or a null first trace
            // yields null, which ?? turns into false (top orientation). Only the first trace's
            // AtTop is consulted.
            bool isBottomOrientation = !tlconfig.SignalTraces?[0]?.AtTop ?? false;

            double width = this.Width;
            double imgWidth = this.Width;
            // Every vertical size is a fixed fraction of Height. With Height 200 these are text
            // 16, arrow offset 20, text offset 30, trace band 22, reference band 16 and coating
            // band 14 pixels.
            double textHeight = 0.08 * Height;
            double arrowOffset = 0.10 * Height;
            double textOffset = 0.15 * Height;
            double traceLayerHeight = 0.11 * Height;
            double referenceLayerHeight = 0.08 * Height;
            double coatingLayerHeight = 0.07 * Height;

            // A dielectric band gets what remains after the trace, each coating and each present
            // reference plane, shared equally among the plain dielectrics. For example, Height 200
            // with one coating, both planes and one dielectric per side gives (200 - 22 - 14 - 32)
            // / 2 = 66.
            double dielectricLayersHeight = Height - traceLayerHeight;
            dielectricLayersHeight -= (coatingAbovesCount + coatingBelowsCount) * coatingLayerHeight;
            if (tlconfig.TopRef != null)
            {
                dielectricLayersHeight -= referenceLayerHeight;
            }
            if (tlconfig.BottomRef != null)
            {
                dielectricLayersHeight -= referenceLayerHeight;
            }
            // Math.Max(1, ...) avoids dividing by zero when there are no plain dielectrics. The
            // next line keeps each band at least as high as a coating, even when many layers leave
            // a small or negative remainder.
            dielectricLayersHeight /= Math.Max(1, (dielectricLargesCount + dielectricLowersCount));
            dielectricLayersHeight = Math.Max(dielectricLayersHeight, coatingLayerHeight);

            // TraceCount falls back to 1 when SignalTraces is null.
            TLTraceLayerDrawing traceLayerDrawing = new TLTraceLayerDrawing()
            {
                Width = Width,
                Height = traceLayerHeight,
                FillColor = TraceLayerColor,
                OutlineColor = LayerOutlineColor,
                OutlineWidth = LayerOutlineWidth,
                TraceCount = tlconfig.SignalTraces?.Length ?? 1,
                IsCoplanar = isCoplanar,
                BottomOrientation = isBottomOrientation
            };

            // The trace layer is never moved; every other layer is placed relative to its
            // rectangle.
            List<TLLayerDrawing> layerDrawings = new List<TLLayerDrawing>();
            layerDrawings.Add(traceLayerDrawing);
            if (isCoated)
            {
                // Coatings on a coated trace start from the trace's bottom line in bottom
                // orientation, otherwise from its top line, and use the count from that side. With
                // offsetY left at 0 they share the trace's coordinates.
                List<TLLayerDrawing> coatingLayers = GetCoatingLayers(isBottomOrientation ? traceLayerDrawing.BottomLine : traceLayerDrawing.TopLine, isBottomOrientation ? coatingBelowsCount : coatingAbovesCount, coatingLayerHeight, isBottomOrientation);
                layerDrawings.AddRange(coatingLayers);
            }

            Rect rect = traceLayerDrawing.GetLayerRect();
            // Both dielectric stacks grow from this same trace edge: upper layers by subtracting
            // band heights and lower ones by adding them. The first layer on the trace's side
            // therefore overlaps the trace band, and the trace is painted over it because
            // dielectrics are sorted to draw first.
            double nextOffsetY = traceLayerDrawing.BottomOrientation ? rect.Top : rect.Bottom;

            for (int loop = 0; loop < dielectricLargesCount; loop++)
            {
                TLDielectricLayerDrawing dielectricLayerDrawing = new TLDielectricLayerDrawing()
                {
                    Width = Width,
                    Height = dielectricLayersHeight,
                    FillColor = DielectricLayerColor,
                    OutlineColor = LayerOutlineColor,
                    OutlineWidth = LayerOutlineWidth
                };
                // The offset is decremented before the move, so each upper layer sits one band
                // height above the previous one. After the loop, nextOffsetY is the offset of the
                // highest upper dielectric, or still the trace edge when there are none.
                nextOffsetY -= dielectricLayersHeight;
                dielectricLayerDrawing.Drawing.MoveDrawingGroup(0, nextOffsetY);
                layerDrawings.Add(dielectricLayerDrawing);
            }

            // Passing nextOffsetY reuses the offset the last upper dielectric was moved by. Its
            // top line, taken in untransformed coordinates, then lands on that layer's placed top
            // edge.
            if (tlconfig.TopRef == null && !isCoated && coatingAbovesCount > 0)
            {
                TLLayerDrawing lastLayerDrawing = layerDrawings.Last();
                List<TLLayerDrawing> coatingLayers = GetCoatingLayers(lastLayerDrawing.TopLine, coatingAbovesCount, coatingLayerHeight, false, nextOffsetY);
                layerDrawings.AddRange(coatingLayers);
            }

            if (tlconfig.TopRef != null)
            {
                TLInternalPlaneLayerDrawing referencelayerDrawing = new TLInternalPlaneLayerDrawing()
                {
                    Width = Width,
                    Height = referenceLayerHeight,
                    FillColor = ReferenceLayerColor,
                    OutlineColor = LayerOutlineColor,
                    OutlineWidth = LayerOutlineWidth
                };
                // The top plane goes directly above the highest upper dielectric, or above the
                // trace edge when there are none.
                nextOffsetY -= referenceLayerHeight;
                referencelayerDrawing.Drawing.MoveDrawingGroup(0, nextOffsetY);
                layerDrawings.Add(referencelayerDrawing);
            }

            // Reset so the lower stack starts from the same trace edge as the upper stack.
            nextOffsetY = traceLayerDrawing.BottomOrientation ? rect.Top : rect.Bottom;
            for (int loop = 0; loop < dielectricLowersCount; loop++)
            {
                TLDielectricLayerDrawing dielectricLayerDrawing = new TLDielectricLayerDrawing()
                {
                    Width = Width,
                    Height = dielectricLayersHeight,
                    FillColor = DielectricLayerColor,
                    OutlineColor = LayerOutlineColor,
                    OutlineWidth = LayerOutlineWidth
                };
                // Here the move happens before the increment, so each lower layer starts where the
                // previous one ended. With edge 100 and 66-high bands, the offsets are 100 and 166
                // and the stack ends at 232.
                dielectricLayerDrawing.Drawing.MoveDrawingGroup(0, nextOffsetY);
                nextOffsetY += dielectricLayerDrawing.Height;
                layerDrawings.Add(dielectricLayerDrawing);
            }

            if (tlconfig.BottomRef == null && !isCoated && coatingBelowsCount > 0)
            {
                TLLayerDrawing lastLayerDrawing = layerDrawings.Last();
                // When lower dielectrics exist, nextOffsetY minus the last layer's height recovers
                // the offset that layer was moved by. In the example above, 232 - 66 = 166, so its
                // untransformed bottom line lines up with its placed bottom edge.
                List<TLLayerDrawing> coatingLayers = GetCoatingLayers(lastLayerDrawing.BottomLine, coatingBelowsCount, coatingLayerHeight, true, nextOffsetY - lastLayerDrawing.Height);
                layerDrawings.AddRange(coatingLayers);
            }

            if (tlconfig.BottomRef != null)
            {
                TLInternalPlaneLayerDrawing referencelayerDrawing = new TLInternalPlaneLayerDrawing()
                {
                    Width = Width,
                    Height = referenceLayerHeight,
                    FillColor = ReferenceLayerColor,
                    OutlineColor = LayerOutlineColor,
                    OutlineWidth = LayerOutlineWidth
                };
                // The bottom plane starts where the lower stack ended.
                referencelayerDrawing.Drawing.MoveDrawingGroup(0, nextOffsetY);
                layerDrawings.Add(referencelayerDrawing);
            }

            // Sort for drawing (bottom first).
            layerDrawings.Sort((l1, l2) => (l2 is TLDielectricLayerDrawing).CompareTo(l1 is TLDielectricLayerDrawing));

            // Children are added in list order, so the dielectrics that the sort put first are
            // painted under the trace, coatings and planes. The comparator only separates
            // dielectrics from the rest, and List.Sort is not stable, so order within each group
            // is not kept.
            DrawingGroup drawingGroup = new DrawingGroup();
            foreach (var item in layerDrawings)
            {
                drawingGroup.Children.Add(item.Drawing);
            }

            // Outlines are appended after the fills so they paint on top. OutlineLayers also
            // re-sorts layerDrawings by top edge; the label methods find layers by type, so that
            // order does not matter to them. MakeClipping reads drawingGroup.Bounds, so the
            // outlines must already be present.
            OutlineLayers(drawingGroup, layerDrawings);
            MakeClipping(drawingGroup, layerDrawings);

            // Labels live in their own group so the clip set on the layer group does not cut them.
            DrawingGroup labelsDrawingGroup = new DrawingGroup();
            // Add labels to the layers.
            LabelTraceW1(labelsDrawingGroup, layerDrawings, isCoplanar, textHeight, arrowOffset, textOffset);
            LabelTraceW2(labelsDrawingGroup, layerDrawings, isCoplanar, textHeight, arrowOffset, textOffset);
            // S is labelled only for coplanar configurations and G only for differential ones.
            if (isCoplanar)
            {
                LabelTraceS(labelsDrawingGroup, layerDrawings, textHeight, arrowOffset, textOffset);
            }
            if (isDifferential)
            {
                LabelTraceG(labelsDrawingGroup, layerDrawings, isCoplanar, textHeight, arrowOffset, textOffset);
            }

            if (isCoated)
            {
                LabelCoatingC1(labelsDrawingGroup, layerDrawings, isCoplanar, isDifferential, textHeight, arrowOffset, textOffset);
                LabelCoatingC2(labelsDrawingGroup, layerDrawings, isCoplanar, isDifferential, textHeight, arrowOffset, textOffset);
            }

            // The layer group is added first so the labels paint over it.
            DrawingGroup mergedGroup = new DrawingGroup();
            mergedGroup.Children.Add(drawingGroup);
            mergedGroup.Children.Add(labelsDrawingGroup);

            return new DrawingImage(mergedGroup);
        }

        /// <summary>
        /// Builds coatingCount layers in a chain: each later layer takes the previous layer's
        /// bottom line (when isBottomOrientation) or top line as its base line, so each coating is
        /// built on the one before it. All share the same offsetY, since the base lines already
        /// carry the stacking. A count of zero returns an empty list.
        /// </summary>
        private List<TLLayerDrawing> GetCoatingLayers(List<Point> startBaseLine, int coatingCount, double coatingLayerHeight, bool isBottomOrientation, double offsetY = 0)
        {
            List<TLLayerDrawing> layers = new List<TLLayerDrawing>();

            List<Point> baseLine = startBaseLine;
            for (int loop = 0; loop < coatingCount; loop++)
            {
                TLCoatingLayerDrawing coatingLayerDrawing = new TLCoatingLayerDrawing()
                {
                    Width = Width,
                    Height = coatingLayerHeight,
                    FillColor = (loop == 0) ? Coating1LayerColor : Coating2LayerColor,
                    OutlineColor = LayerOutlineColor,
                    OutlineWidth = LayerOutlineWidth,
                    BottomOrientation = isBottomOrientation,
                    BaseLine = baseLine,
                    Index = loop
                };

                coatingLayerDrawing.Drawing.MoveDrawingGroup(0, offsetY);
                layers.Add(coatingLayerDrawing);
                if (isBottomOrientation)
                {
                    baseLine = coatingLayerDrawing.BottomLine;
                }
                else
                {
                    baseLine = coatingLayerDrawing.TopLine;
                }
            }

            return layers;
        }

        /// <summary>
        /// Returns the bounding box of the layers' lines after each layer's own transform, with
        /// stroke width left out. Only the end points of each top and bottom line are used, the
        /// first taken as the left end and the last as the right end, so inner points beyond the
        /// ends are not counted. Needs at least one layer with non-empty lines; Generate always
        /// passes the trace layer.
        /// </summary>
        private Rect GetLayersRect(List<TLLayerDrawing> layers)
        {
            double rectLeftX = double.MaxValue;
            double rectTopY = double.MaxValue;
            double rectRightX = double.MinValue;
            double rectBottomY = double.MinValue;

            foreach (var item in layers)
            {
                List<Point> top = item.TopLine.TransformPoints(item.Drawing.Transform);
                List<Point> bottom = item.BottomLine.TransformPoints(item.Drawing.Transform);

                Point topFirstPoint = top[0];
                Point topLastPoint = top[top.Count - 1];
                Point bottomFirstPoint = bottom[0];
                Point bottomLastPoint = bottom[bottom.Count - 1];

                // Get the outer boundary.
                rectLeftX = Math.Min(rectLeftX, topFirstPoint.X);
                rectLeftX = Math.Min(rectLeftX, bottomFirstPoint.X);
                rectTopY = Math.Min(rectTopY, topFirstPoint.Y);
                rectTopY = Math.Min(rectTopY, topLastPoint.Y);
                rectRightX = Math.Max(rectRightX, topLastPoint.X);
                rectRightX = Math.Max(rectRightX, bottomLastPoint.X);
                rectBottomY = Math.Max(rectBottomY, bottomFirstPoint.Y);
                rectBottomY = Math.Max(rectBottomY, bottomLastPoint.Y);
            }

            return new Rect(rectLeftX, rectTopY, rectRightX - rectLeftX, rectBottomY - rectTopY);
        }

        /// <summary>
        /// Union of each layer drawing's rendered Bounds, which include its transform and outline
        /// thickness. The label methods use it to place dimension lines clear of the layer stack.
        /// </summary>
        private Rect GetLayersDrawingRect(List<TLLayerDrawing> layers)
        {
            double rectLeftX = double.MaxValue;
            double rectTopY = double.MaxValue;
            double rectRightX = double.MinValue;
            double rectBottomY = double.MinValue;

            foreach (var item in layers)
            {
                Rect drawingRect = item.Drawing.Bounds;

                rectLeftX = Math.Min(rectLeftX, drawingRect.Left);
                rectTopY = Math.Min(rectTopY, drawingRect.Top);
                rectRightX = Math.Max(rectRightX, drawingRect.Right);
                rectBottomY = Math.Max(rectBottomY, drawingRect.Bottom);
            }

            return new Rect(rectLeftX, rectTopY, rectRightX - rectLeftX, rectBottomY - rectTopY);
        }

        /// <summary>
        /// Sorting by Top in descending order numbers the lowest dielectric H1, since WPF's y axis
        /// points down. Three layers therefore give H1 at the bottom and H3 at the top.
        /// </summary>
        private void LabelDielectricLayersHeights(DrawingGroup drawingGroup, List<TLLayerDrawing> layers, double textHeight, double leftOffset)
        {
            List<TLLayerDrawing> dielectricLayers = layers.Where(l => l is TLDielectricLayerDrawing).ToList();

            dielectricLayers.Sort((l1, l2) =>
            {
                double d1 = l1.Drawing.Bounds.Top;
                double d2 = l2.Drawing.Bounds.Top;
                return d2.CompareTo(d1);
            });

            // Extension lines reach 10% of leftOffset beyond the arrow, so the arrow at leftOffset
            // lies between their ends.
            double arrowLengthOffset = leftOffset * 0.1;
            for (int loop = 0; loop < dielectricLayers.Count; loop++)
            {
                Rect bounds = dielectricLayers[loop].Drawing.Bounds;
                GeometryDrawing topLine = TLHelper.CreateLineDrawing(
                    new Point(bounds.Left - leftOffset - arrowLengthOffset, bounds.Top),
                    new Point(bounds.Left, bounds.Top),
                    ArrowLineWidth, DimensionLineColor);

                GeometryDrawing bottomLine = TLHelper.CreateLineDrawing(
                    new Point(bounds.Left - leftOffset - arrowLengthOffset, bounds.Bottom),
                    new Point(bounds.Left, bounds.Bottom),
                    ArrowLineWidth, DimensionLineColor);

                // The arrow is inset by two line widths at each end so it stays clear of the
                // extension lines it spans.
                GeometryDrawing arrowLine = TLHelper.CreateArrowDrawing(
                    new Point(bounds.Left - leftOffset, bounds.Top + ArrowLineWidth * 2),
                    new Point(bounds.Left - leftOffset, bounds.Bottom - ArrowLineWidth * 2),
                    ArrowLineWidth, ArrowLineColor, true, true);

                GeometryDrawing text = TLHelper.CreateTextDrawing($"H{loop + 1}", this.TextFontName, textHeight, TextColor);
                // The text is right-aligned two line widths left of the extension lines and
                // centred vertically on the layer.
                Point textLocation = new Point(bounds.Left - leftOffset - arrowLengthOffset - text.Bounds.Width - ArrowLineWidth * 2, (bounds.Top + bounds.Bottom) / 2 - text.Bounds.Height / 2);
                text.MoveDrawingTo(textLocation);

                // Draw top line only for last layer.
                if (loop == dielectricLayers.Count - 1)
                {
                    drawingGroup.Children.Add(topLine);
                }
                // Every layer gets a bottom line; where the bands touch, a layer's top edge is the
                // bottom edge of the next one up, already drawn.
                drawingGroup.Children.Add(bottomLine);

                drawingGroup.Children.Add(arrowLine);
                drawingGroup.Children.Add(text);
            }
        }

        /// <summary>
        /// Uses the same bottom-to-top numbering as the height labels, so Er1 and H1 name the same
        /// layer. Each text starts rightOffset right of the layer's left edge and is centred
        /// vertically.
        /// </summary>
        private void LabelDielectricLayersErs(DrawingGroup drawingGroup, List<TLLayerDrawing> layers, double textHeight, double rightOffset)
        {
            List<TLLayerDrawing> dielectricLayers = layers.Where(l => l is TLDielectricLayerDrawing).ToList();

            dielectricLayers.Sort((l1, l2) =>
            {
                double d1 = l1.Drawing.Bounds.Top;
                double d2 = l2.Drawing.Bounds.Top;
                return d2.CompareTo(d1);
            });

            for (int loop = 0; loop < dielectricLayers.Count; loop++)
            {
                Rect bounds = dielectricLayers[loop].Drawing.Bounds;

                GeometryDrawing text = TLHelper.CreateTextDrawing($"Er{loop + 1}", this.TextFontName, textHeight, TextColor);
                Point textLocation = new Point(bounds.Left + rightOffset, (bounds.Top + bounds.Bottom) / 2 - text.Bounds.Height / 2);
                text.MoveDrawingTo(textLocation);

                drawingGroup.Children.Add(text);
            }
        }

        /// <summary>
        /// Dimensions two points on the trace's outer line (its bottom line in bottom orientation):
        /// indices 1 to 4, or 3 to 6 when coplanar. Unlike W2, S and G, it passes the orientation
        /// itself as drawAbove, so W1 lands on the opposite side, below the stack for a
        /// top-oriented trace.
        /// </summary>
        private void LabelTraceW1(DrawingGroup drawingGroup, List<TLLayerDrawing> layers, bool isCoplanar, double textHeight, double arrowOffset, double textOffset)
        {
            TLTraceLayerDrawing traceDrawing = layers.Where(l => l is TLTraceLayerDrawing).FirstOrDefault() as TLTraceLayerDrawing;
            if (traceDrawing == null)
            {
                return;
            }

            Rect rect = GetLayersDrawingRect(layers);

            List<Point> startPointsLine = traceDrawing.BottomOrientation ? traceDrawing.BottomLine : traceDrawing.TopLine;
            int startIndex = isCoplanar ? 3 : 1;
            int endIndex = isCoplanar ? 6 : 4;
            // Only endIndex is checked, since startIndex is always the smaller index; a line with
            // too few points is left unlabelled.
            if (endIndex >= startPointsLine.Count)
            {
                return;
            }

            MakeHorizDimension(drawingGroup, rect, "W1", startPointsLine[startIndex], startPointsLine[endIndex], traceDrawing.BottomOrientation, textHeight, arrowOffset, textOffset);
        }

        /// <summary>
        /// W2 spans the inner pair of points, 2 to 3 or 4 to 5 when coplanar, and is drawn on the
        /// side opposite W1.
        /// </summary>
        private void LabelTraceW2(DrawingGroup drawingGroup, List<TLLayerDrawing> layers, bool isCoplanar, double textHeight, double arrowOffset, double textOffset)
        {
            TLTraceLayerDrawing traceDrawing = layers.Where(l => l is TLTraceLayerDrawing).FirstOrDefault() as TLTraceLayerDrawing;
            if (traceDrawing == null)
            {
                return;
            }

            Rect rect = GetLayersDrawingRect(layers);

            List<Point> startPointsLine = traceDrawing.BottomOrientation ? traceDrawing.BottomLine : traceDrawing.TopLine;
            int startIndex = isCoplanar ? 4 : 2;
            int endIndex = isCoplanar ? 5 : 3;
            if (endIndex >= startPointsLine.Count)
            {
                return;
            }

            MakeHorizDimension(drawingGroup, rect, "W2", startPointsLine[startIndex], startPointsLine[endIndex], !traceDrawing.BottomOrientation, textHeight, arrowOffset, textOffset);
        }

        /// <summary>
        /// S spans points 2 to 3. In the coplanar layout these come just before the W1 span, which
        /// starts at index 3.
        /// </summary>
        private void LabelTraceS(DrawingGroup drawingGroup, List<TLLayerDrawing> layers, double textHeight, double arrowOffset, double textOffset)
        {
            TLTraceLayerDrawing traceDrawing = layers.Where(l => l is TLTraceLayerDrawing).FirstOrDefault() as TLTraceLayerDrawing;
            if (traceDrawing == null)
            {
                return;
            }

            Rect rect = GetLayersDrawingRect(layers);

            List<Point> startPointsLine = traceDrawing.BottomOrientation ? traceDrawing.BottomLine : traceDrawing.TopLine;
            int startIndex = 2;
            int endIndex = 3;
            if (endIndex >= startPointsLine.Count)
            {
                return;
            }

            MakeHorizDimension(drawingGroup, rect, "S", startPointsLine[startIndex], startPointsLine[endIndex], !traceDrawing.BottomOrientation, textHeight, arrowOffset, textOffset);
        }

        /// <summary>
        /// G spans points 4 to 5, or 6 to 7 when coplanar, which is the segment starting at W1's
        /// end point.
        /// </summary>
        private void LabelTraceG(DrawingGroup drawingGroup, List<TLLayerDrawing> layers, bool isCoplanar, double textHeight, double arrowOffset, double textOffset)
        {
            TLTraceLayerDrawing traceDrawing = layers.Where(l => l is TLTraceLayerDrawing).FirstOrDefault() as TLTraceLayerDrawing;
            if (traceDrawing == null)
            {
                return;
            }

            Rect rect = GetLayersDrawingRect(layers);

            List<Point> startPointsLine = traceDrawing.BottomOrientation ? traceDrawing.BottomLine : traceDrawing.TopLine;
            int startIndex = isCoplanar ? 6 : 4;
            int endIndex = isCoplanar ? 7 : 5;
            if (endIndex >= startPointsLine.Count)
            {
                return;
            }

            MakeHorizDimension(drawingGroup, rect, "G", startPointsLine[startIndex], startPointsLine[endIndex], !traceDrawing.BottomOrientation, textHeight, arrowOffset, textOffset);
        }

        /// <summary>
        /// Marks the first coating's thickness (Index 0) with two arrows at the midpoint of a
        /// segment of its bottom line: points Count-2 to Count-1, or Count-4 to Count-3 when
        /// coplanar. One arrow runs from just outside the coating's outer face to arrowOffset
        /// beyond the whole stack, where the C1 text goes; the other runs arrowOffset away from the
        /// inner face.
        /// </summary>
        private void LabelCoatingC1(DrawingGroup drawingGroup, List<TLLayerDrawing> layers, bool isCoplanar, bool isDifferential,
            double textHeight, double arrowOffset, double textOffset)
        {
            TLTraceLayerDrawing traceDrawing = layers.Where(l => l is TLTraceLayerDrawing).FirstOrDefault() as TLTraceLayerDrawing;
            if (traceDrawing == null)
            {
                return;
            }

            TLCoatingLayerDrawing coatingDrawing = layers.Where(l => l is TLCoatingLayerDrawing c && c.Index == 0).FirstOrDefault() as TLCoatingLayerDrawing;
            if (coatingDrawing == null)
            {
                return;
            }

            Rect rect = GetLayersDrawingRect(layers);
            // A bottom line of 10 points gives segment 8 to 9, or 6 to 7 when coplanar. Fewer than
            // 2 points (or 4 when coplanar) makes startIndex negative and returns without drawing.
            int startIndex = isCoplanar ? coatingDrawing.BottomLine.Count - 4 : coatingDrawing.BottomLine.Count - 2;
            int endIndex = startIndex + 1;
            if (startIndex < 0)
            {
                return;
            }

            // Half a line width keeps the arrow tips off the coating's outline.
            double offset = ArrowLineWidth * 0.5;

            Point startPoint, endPoint;
            double midX = (coatingDrawing.BottomLine[startIndex].X + coatingDrawing.BottomLine[endIndex].X) / 2;
            if (traceDrawing.BottomOrientation)
            {
                startPoint = new Point(midX, coatingDrawing.BottomLine[startIndex].Y + offset);
                endPoint = new Point(startPoint.X, rect.Bottom + arrowOffset);
            }
            else
            {
                startPoint = new Point(midX, coatingDrawing.TopLine[startIndex].Y - offset);
                endPoint = new Point(startPoint.X, rect.Top - arrowOffset);
            }
            GeometryDrawing arrowAbove = TLHelper.CreateArrowDrawing(startPoint, endPoint, ArrowLineWidth, ArrowLineColor, true, false);

            Point startPointLower, endPointLower;
            if (traceDrawing.BottomOrientation)
            {
                startPointLower = new Point(midX, coatingDrawing.TopLine[startIndex].Y - offset);
                endPointLower = new Point(startPointLower.X, startPointLower.Y - arrowOffset);
            }
            else
            {
                startPointLower = new Point(midX, coatingDrawing.BottomLine[startIndex].Y + offset);
                endPointLower = new Point(startPointLower.X, startPointLower.Y + arrowOffset);
            }
            GeometryDrawing arrowBelow = TLHelper.CreateArrowDrawing(startPointLower, endPointLower, ArrowLineWidth, ArrowLineColor, true, false);

            GeometryDrawing text = TLHelper.CreateTextDrawing("C1", this.TextFontName, textHeight, TextColor);
            // The C1 text is centred on the arrow's x and placed textOffset beyond the stack edge,
            // on the same side as the outer arrow.
            Point location = new Point(startPoint.X - text.Bounds.Width / 2,
                !traceDrawing.BottomOrientation ? rect.Top - textOffset - text.Bounds.Height : rect.Bottom + textOffset);
            text.MoveDrawingTo(location);

            drawingGroup.Children.Add(arrowAbove);
            drawingGroup.Children.Add(arrowBelow);
            drawingGroup.Children.Add(text);
        }

        /// <summary>
        /// Built like C1 but on the other segment of the same Index 0 coating: points Count-4 to
        /// Count-3 normally and Count-2 to Count-1 when coplanar.
        /// </summary>
        private void LabelCoatingC2(DrawingGroup drawingGroup, List<TLLayerDrawing> layers, bool isCoplanar, bool isDifferential,
            double textHeight, double arrowOffset, double textOffset)
        {
            TLTraceLayerDrawing traceDrawing = layers.Where(l => l is TLTraceLayerDrawing).FirstOrDefault() as TLTraceLayerDrawing;
            if (traceDrawing == null)
            {
                return;
            }

            TLCoatingLayerDrawing coatingDrawing = layers.Where(l => l is TLCoatingLayerDrawing c && c.Index == 0).FirstOrDefault() as TLCoatingLayerDrawing;
            if (coatingDrawing == null)
            {
                return;
            }

            Rect rect = GetLayersDrawingRect(layers);
            int startIndex = isCoplanar ? coatingDrawing.BottomLine.Count - 2 : coatingDrawing.BottomLine.Count - 4;
            int endIndex = startIndex + 1;
            if (startIndex < 0)
            {
                return;
            }

            // When the configuration is neither coplanar nor differential, the arrows move beside
            // the segment instead of onto it: 2 × arrowOffset right of its end point, 40 px for
            // arrowOffset 20. Their tips sit two line widths off the faces, and extension lines
            // carry both faces out to them.
            bool drawDimensionLine = !isCoplanar && !isDifferential;

            double offset = drawDimensionLine ? ArrowLineWidth * 2 : ArrowLineWidth * 0.5;
            double midX;
            if (drawDimensionLine)
            {
                midX = coatingDrawing.BottomLine[endIndex].X + (arrowOffset * 2);
            }
            else
            {
                midX = (coatingDrawing.BottomLine[startIndex].X + coatingDrawing.BottomLine[endIndex].X) / 2;
            }

            Point startPoint, endPoint;
            if (traceDrawing.BottomOrientation)
            {
                startPoint = new Point(midX, coatingDrawing.BottomLine[startIndex].Y + offset);
                endPoint = new Point(startPoint.X, rect.Bottom + arrowOffset);
            }
            else
            {
                startPoint = new Point(midX, coatingDrawing.TopLine[startIndex].Y - offset);
                endPoint = new Point(startPoint.X, rect.Top - arrowOffset);
            }
            GeometryDrawing arrowAbove = TLHelper.CreateArrowDrawing(startPoint, endPoint, ArrowLineWidth, ArrowLineColor, true, false);

            Point startPointLower, endPointLower;
            if (traceDrawing.BottomOrientation)
            {
                startPointLower = new Point(midX, coatingDrawing.TopLine[startIndex].Y - offset);
                endPointLower = new Point(startPointLower.X, startPointLower.Y - arrowOffset);
            }
            else
            {
                startPointLower = new Point(midX, coatingDrawing.BottomLine[startIndex].Y + offset);
                endPointLower = new Point(startPointLower.X, startPointLower.Y + arrowOffset);
            }
            GeometryDrawing arrowBelow = TLHelper.CreateArrowDrawing(startPointLower, endPointLower, ArrowLineWidth, ArrowLineColor, true, false);

            if (drawDimensionLine)
            {
                // Extension lines start 0.2 × arrowOffset right of the segment end point and stop
                // the same distance past the arrow, 4 px for arrowOffset 20. The top line runs at
                // the outer face's y and the lower line at the inner face's y.
                double horizOffset = arrowOffset * 0.2;
                double startX = (traceDrawing.BottomOrientation ? coatingDrawing.TopLine[endIndex].X : coatingDrawing.BottomLine[endIndex].X) + horizOffset;
                double startYtop = traceDrawing.BottomOrientation ? coatingDrawing.BottomLine[startIndex].Y : coatingDrawing.TopLine[startIndex].Y;
                GeometryDrawing dimLineTop = TLHelper.CreateLineDrawing(new Point(startX, startYtop), new Point(startPoint.X + horizOffset, startYtop), ArrowLineWidth, DimensionLineColor);

                double startYlower = traceDrawing.BottomOrientation ? coatingDrawing.TopLine[startIndex].Y : coatingDrawing.BottomLine[startIndex].Y;
                GeometryDrawing dimLineLower = TLHelper.CreateLineDrawing(new Point(startX, startYlower), new Point(startPointLower.X + horizOffset, startYlower), ArrowLineWidth, DimensionLineColor);

                drawingGroup.Children.Add(dimLineTop);
                drawingGroup.Children.Add(dimLineLower);
            }

            // Placed like the C1 text, so C2 sits at the same height on the same side.
            GeometryDrawing text = TLHelper.CreateTextDrawing("C2", this.TextFontName, textHeight, TextColor);
            Point location = new Point(startPoint.X - text.Bounds.Width / 2,
                !traceDrawing.BottomOrientation ? rect.Top - textOffset - text.Bounds.Height : rect.Bottom + textOffset);
            text.MoveDrawingTo(location);

            drawingGroup.Children.Add(arrowAbove);
            drawingGroup.Children.Add(arrowBelow);
            drawingGroup.Children.Add(text);
        }

        /// <summary>
        /// Draws a horizontal dimension between p1 and p2. Two extension lines run from the points
        /// to just past an arrow line set arrowOffset beyond the rect edge. The arrow between them
        /// is inset by two line widths, and the text is centred on it. drawAbove flips the
        /// overshoot and text offset so everything goes above rect.Top instead of below
        /// rect.Bottom.
        /// </summary>
        private void MakeHorizDimension(DrawingGroup drawingGroup, Rect rect, string text, Point p1, Point p2, bool drawAbove,
            double textHeight, double arrowOffset, double textOffset)
        {
            double arrowLengthOffset = arrowOffset * 0.1;
            // Subtracting arrowOffset makes textOffset a distance from the arrow line rather than
            // from the rect edge, never negative. With Height 200 this gives 30 - 20 = 10 and an
            // overshoot of 2: below the stack the arrow is 20 px under rect.Bottom, the extension
            // lines end at 22 and the text top is at 30.
            textOffset = Math.Max(0, textOffset - arrowOffset);

            Point lineStartAbove, lineEndAbove;
            if (drawAbove)
            {
                lineStartAbove = new Point(p1.X, rect.Top - arrowOffset);
                lineEndAbove = new Point(p2.X, rect.Top - arrowOffset);
                arrowLengthOffset *= -1;
                textOffset *= -1;
            }
            else
            {
                lineStartAbove = new Point(p1.X, rect.Bottom + arrowOffset);
                lineEndAbove = new Point(p2.X, rect.Bottom + arrowOffset);
            }

            GeometryDrawing dottedLineStart = TLHelper.CreateLineDrawing(new Point(p1.X, p1.Y), new Point(p1.X, lineStartAbove.Y + arrowLengthOffset),
                ArrowLineWidth, DimensionLineColor);
            GeometryDrawing dottedLineEnd = TLHelper.CreateLineDrawing(new Point(p2.X, p2.Y), new Point(p2.X, lineEndAbove.Y + arrowLengthOffset),
                ArrowLineWidth, DimensionLineColor);

            GeometryDrawing arrow = TLHelper.CreateArrowDrawing(new Point(lineStartAbove.X + ArrowLineWidth * 2, lineStartAbove.Y),
                new Point(lineEndAbove.X - ArrowLineWidth * 2, lineEndAbove.Y), ArrowLineWidth, ArrowLineColor, true, true);
            GeometryDrawing drawingText = TLHelper.CreateTextDrawing(text, this.TextFontName, textHeight, TextColor);

            Point drawingTextLocation = new Point((lineStartAbove.X + lineEndAbove.X) / 2 - drawingText.Bounds.Width / 2, lineStartAbove.Y + textOffset);
            if (drawAbove)
            {
                // Above the stack, the text is raised by its own height so that its bottom, not
                // its top, sits textOffset beyond the arrow.
                drawingTextLocation.Y = drawingTextLocation.Y - drawingText.Bounds.Height;
            }

            drawingText.MoveDrawingTo(drawingTextLocation);

            drawingGroup.Children.Add(dottedLineStart);
            drawingGroup.Children.Add(dottedLineEnd);
            drawingGroup.Children.Add(arrow);
            drawingGroup.Children.Add(drawingText);
        }

        /// <summary>
        /// Clips the layer group to a figure whose left and right sides zigzag, giving the stack
        /// jagged side edges. For a stack 400 wide and 180 high, offsetX is 8, and each side has
        /// seven points 30 px apart that alternate between 8 px inside the edge and on it.
        /// </summary>
        private void MakeClipping(DrawingGroup drawingGroup, List<TLLayerDrawing> layers)
        {
            Rect rect = GetLayersRect(layers);

            double offsetX = rect.Width * 0.02;
            int steps = 6;

            // Right part.
            List<Point> rightPoints = new List<Point>();
            // Even indices sit inside the edge and odd ones on it. With 6 steps there are 7
            // points, and both the first and the last point are inside, since 0 and 6 are even.
            for (int loop = 0; loop <= steps; loop++)
            {
                double startX = (loop % 2 == 0) ? rect.Right - offsetX : rect.Right;
                double startY = rect.Top + loop * (rect.Height / steps);
                rightPoints.Add(new Point(startX, startY));
            }

            // Left part.
            List<Point> leftPoints = new List<Point>();
            // The left side runs from bottom to top so the figure keeps going round in one
            // direction.
            for (int loop = 0; loop <= steps; loop++)
            {
                double startX = (loop % 2 == 0) ? rect.Left + offsetX : rect.Left;
                double startY = rect.Bottom - loop * (rect.Height / steps);
                leftPoints.Add(new Point(startX, startY));
            }

            PolyLineSegment pls = new PolyLineSegment();

            // All points comb.
            Rect drawingBounds = drawingGroup.Bounds;
            // Inflating by the bounds' own height above and below puts the clip's top and bottom
            // well outside the content, so only the sides are trimmed.
            drawingBounds.Inflate(0, drawingBounds.Height);
            pls.Points.Add(drawingBounds.TopLeft);
            pls.Points.Add(drawingBounds.TopRight);
            pls.Points.AddRange(rightPoints);
            pls.Points.Add(drawingBounds.BottomRight);
            pls.Points.Add(drawingBounds.BottomLeft);
            pls.Points.AddRange(leftPoints);

            PathFigure pf = new PathFigure();
            pf.StartPoint = drawingBounds.TopRight;
            pf.Segments.Add(pls);
            // IsClosed joins the last left-side point back to the start point.
            pf.IsClosed = true;
            pf.IsFilled = true;

            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.Figures.Add(pf);
            drawingGroup.ClipGeometry = pathGeometry;
        }

        /// <summary>
        /// Sorts the caller's list in place by top edge, from top to bottom. It then strokes each
        /// layer's top line (the bottom line for a bottom-oriented trace) with the layer's own
        /// transform, so lines given in local coordinates land where the fill was moved. Only the
        /// lowest layer also gets its bottom line; the code relies on each other bottom edge
        /// coinciding with the top of the layer below.
        /// </summary>
        private void OutlineLayers(DrawingGroup drawingGroup, List<TLLayerDrawing> layers)
        {
            layers.Sort((l1, l2) => l1.Drawing.Bounds.Top.CompareTo(l2.Drawing.Bounds.Top));

            for (int loop = 0; loop < layers.Count; loop++)
            {
                TLLayerDrawing item = layers[loop];
                List<Point> startLine = item.TopLine;
                if (item is TLTraceLayerDrawing traceLayerDrawing && traceLayerDrawing.BottomOrientation)
                {
                    startLine = item.BottomLine;
                }

                GeometryDrawing topOutline = TLHelper.CreateOutlinePathDrawing(startLine, LayerOutlineWidth, LayerOutlineColor, false);
                topOutline.Geometry.Transform = item.Drawing.Transform;
                drawingGroup.Children.Add(topOutline);

                if (loop == layers.Count - 1)
                {
                    GeometryDrawing bottomOutline = TLHelper.CreateOutlinePathDrawing(item.BottomLine, LayerOutlineWidth, LayerOutlineColor, false);
                    bottomOutline.Geometry.Transform = item.Drawing.Transform;
                    drawingGroup.Children.Add(bottomOutline);
                }
            }
        }
    }
}
