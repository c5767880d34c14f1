/*
 * Turns drawing-context calls into an in-memory SVG element tree. Each draw call skips invisible
 * styles, then writes through the SvgWriter property, which yields the main document writer or,
 * while the current layer is in stencil mode, that layer's mask writer. Elements drawn on a layer
 * other than 0 are tagged with its index as a string. Transforms and clips open nested groups that
 * the matching pop calls close, while a parallel TransformGroup tracks the transform stack to size
 * stencil masks. GetSvg finishes the tree once by placing masks and linking them to tagged
 * elements, then optionally optimizes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Contracts;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg.Optimizing;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;
using SvgElement = Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg.SvgElement;
using SvgVisual = Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg.SvgPrimitive;
using static Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg.SvgDocumentExtensions;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg
{
    public class SvgDrawingContextWrapper : DrawingContextWrapper
    {
        /// <summary>
        /// Layer 0 means no layer: SetLayer maps it to a null current layer, so its elements carry
        /// no layer index, get no mask and may not hold stencil cut-outs.
        /// </summary>
        const uint DefaultLayerIndex = 0;

        readonly SvgDocument document;
        readonly SvgDocumentWriter documentWriter;
        readonly SvgDocumentLayerSet layers;
        readonly Size drawingSize;
        /// <summary>
        /// Mirrors the nested transform groups, one child per push, so the inverse of the whole
        /// stack can map the drawing area back to untransformed coordinates.
        /// </summary>
        readonly TransformGroup currentTransform;
        /// <summary>
        /// Untransformed area covered so far; it starts as an empty rect at the origin and is only
        /// ever grown.
        /// </summary>
        Rect nonTransformedExtents;
        /// <summary>
        /// Set by Commit so masks are inserted only once, however often GetSvg is called.
        /// </summary>
        bool committed;

        [Import]
        private ITextCachingService textCachingService;

        SvgDocumentLayer currentLayer;

        public override bool IsScreen => false;
        public override bool IsExport => true;
        public override bool IsPdf => false;
        public override bool IsSnap => false;
        public override bool SupportsClipping => true;
        public override bool IsWpf => false;

        public SvgDrawingContextWrapper(IComponentCompositionService componentCompositionService, Size drawingSize)
        {
            componentCompositionService.SatisfyImportsOnce(this);

            document = new SvgDocument(drawingSize);
            documentWriter = new SvgDocumentWriter(document);
            layers = new SvgDocumentLayerSet(document);
            currentTransform = new TransformGroup();
            this.drawingSize = drawingSize;

            // Every later element is written inside the scene group opened here.
            SvgWriter.StartGroup("scene");
        }

        SvgDocumentWriter SvgWriter
        {
            get
            {
                // Stencil drawing is redirected into the layer's mask, which is created on first
                // use with the extents known at that moment; later growth of the extents does not
                // reach an existing mask.
                if (currentLayer?.CurrentDrawingMode == SvgDrawingMode.StencilCutout)
                {
                    return currentLayer.GetMaskWriter(nonTransformedExtents);
                }

                return documentWriter;
            }
        }

        void Commit()
        {
            if (committed)
                return;

            // Each mask goes to the front of the document's children, ahead of the content
            // referring to it; inserting at index 0 leaves masks in reverse enumeration order.
            foreach (var layer in layers)
            {
                if (layer.Mask != null)
                {
                    document.Children.Insert(0, layer.Mask);
                }
            }
            // Elements tagged with a layer index get that layer's mask through the string-keyed
            // lookup; the traversal is given a predicate matching masks and clip paths. Layers
            // that never drew a stencil have no mask to give.
            foreach (SvgElement element in document.TraverseElements(e => e is SvgMask || e is SvgClipPath, true))
            {
                if (!string.IsNullOrEmpty(element.LayerIndex))
                {
                    SvgDocumentLayer elementLayer;
                    if (layers.TryGet(element.LayerIndex, out elementLayer) && elementLayer.Mask != null)
                    {
                        element.Mask = elementLayer.Mask;
                    }
                }
            }
            committed = true;
        }

        internal SvgDocument GetSvg(bool optimizeSvg = true)
        {
            Commit();
            if (optimizeSvg)
                SvgOptimizations.Perform(document);
            return document;
        }

        public override StreamGeometryWrapper CreateStreamGeometry()
        {
            return new SvgStreamGeometryWrapper(this);
        }

        public override void DrawArc(Rect rect, double startAngle, double sweepAngle,
            LineStyle lineStyle, FillStyle fillStyle)
        {
            if (IsInvisibleStyle(lineStyle, fillStyle))
                return;

            // Only the rect's width sets the radius, so the arc is circular around the rect's
            // center.
            Point center = new Point((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2);
            double radius = rect.Width / 2;
            double start = startAngle;
            double end = startAngle + sweepAngle;
            Point startPoint = PolarToCartesian(center, radius, start);
            Point endPoint = PolarToCartesian(center, radius, end);
            // The flag is set for sweeps over 180 degrees either way and passed as the large-arc
            // argument; a positive sweep runs clockwise, as the angles grow.
            bool largeArcFlag = (Math.Abs(end - start) > 180);

            SvgPathGeometry geo = new SvgPathGeometry();
            geo.MoveTo(startPoint);
            geo.ArcTo(endPoint, radius, largeArcFlag, sweepAngle >= 0 ? System.Windows.Media.SweepDirection.Clockwise : System.Windows.Media.SweepDirection.Counterclockwise);

            DrawPath(geo, lineStyle, fillStyle);
        }

        Point PolarToCartesian(Point center, double radius, double angle)
        {
            // Angles run clockwise from straight up: subtracting 90 degrees puts angle 0 at the
            // top, and with Y growing downward 90 is at the right. Center (10,10), radius 5: angle
            // 0 gives (10,5), angle 90 gives (15,10).
            double radians = (angle - 90) * Math.PI / 180.0;
            double x = center.X + (radius * Math.Cos(radians));
            double y = center.Y + (radius * Math.Sin(radians));
            return new Point(x, y);
        }

        public override void DrawBitmap(Rect rect, System.Drawing.Bitmap bitmap, ref IDisposable cache)
        {
            // A cache already holding an SvgImageCache writes only the stored id, so the bitmap
            // data enters the document once; otherwise the bitmap is written and its new id stored
            // for later calls.
            if (cache is SvgImageCache cacheEntry)
            {
                SvgWriter.WriteImage(rect, cacheEntry.ImageId, GetCurrentLayerIndex());
            }
            else 
            {
                string id = SvgWriter.WriteImage(rect, bitmap, GetCurrentLayerIndex()).ImageId;
                cache = new SvgImageCache() { ImageId = id };
            }
        }

        public override void DrawLine(Point p1, Point p2, LineStyle lineStyle,
            PenLineCap startLineCap = PenLineCap.Round, PenLineCap endLineCap = PenLineCap.Round)
        {
            if (IsInvisibleStyle(lineStyle))
                return;

            // A zero-length line becomes a filled dot in the line color whose diameter equals the
            // thickness: thickness 0.4 gives radius 0.2.
            if (p1 == p2)
            {
                Size degeneratedLineRadius = new Size(lineStyle.Thickness / 2, lineStyle.Thickness / 2);
                SvgWriter.WriteEllipse(p1, degeneratedLineRadius, null, SolidFill.Of(lineStyle.Color), GetCurrentLayerIndex());
            }
            else
            {
                SvgWriter.WriteLine(p1, p2, lineStyle, Svg.SvgLineCapStyle.Round, layerIndex: GetCurrentLayerIndex());
            }
        }

        public override void DrawRectangle(Rect rect, LineStyle lineStyle, FillStyle fillStyle)
        {
            if (IsInvisibleStyle(lineStyle, fillStyle))
                return;

            // A zero radius makes SvgRectangle leave out the corner radius attribute.
            SvgWriter.WriteRectangle(rect, new Size(0, 0), lineStyle, fillStyle, GetCurrentLayerIndex());
        }
        public override void DrawRoundedRectangle(Rect rect, Size radius, LineStyle lineStyle, FillStyle fillStyle)
        {
            if (IsInvisibleStyle(lineStyle, fillStyle))
                return;

            SvgWriter.WriteRectangle(rect, radius, lineStyle, fillStyle, GetCurrentLayerIndex());
        }

        public override void DrawText(string text, Point location, Contracts.FontStyle font, System.Windows.Media.Color color, Contracts.HorizontalAlignment horizontalAlignment = Contracts.HorizontalAlignment.Left, Contracts.VerticalAlignment verticalAlignment = Contracts.VerticalAlignment.Top, double? maxTextWidth = null, double? maxTextHeight = null)
        {
            // The text service does the line breaking; each formatted line is then written as its
            // own text element.
            var fmtText = textCachingService.GetFormattedText(text, font, color, horizontalAlignment, maxTextWidth, maxTextHeight);

            IEnumerable<FormattedTextLineFragment> lines = fmtText.FormattedLines;

            var linePos = new Point(location.X, location.Y + fmtText.Baseline);
            // Bottom alignment emits lines last-first upward from location.Y plus the baseline,
            // each moved up by its own height: Y 100, baseline 12 and two 15-high lines put the
            // last line at 97 and the first at 82. Otherwise the start moves up by the whole
            // formatted height and lines go downward.
            bool reverse = verticalAlignment == Contracts.VerticalAlignment.Bottom;

            if (reverse)
            {
                lines = lines.Reverse();
            }
            else
            {
                linePos.Offset(0, -fmtText.Height);
            }

            double totalHeight = 0;
            foreach (FormattedTextLineFragment line in lines)
            {
                string subStr = text.Substring(line.TextStartIndex, line.TextLength);
                var subStrPos = linePos;

                // Writing stops once the next line would pass maxTextHeight: a limit of 20 with
                // 15-high lines writes one line. In bottom alignment the dropped lines are those
                // at the start of the text.
                if (maxTextHeight.HasValue && totalHeight + line.Size.Height > maxTextHeight)
                    break;

                if (reverse)
                    subStrPos.Offset(0, -line.Size.Height);

                // With a box width, the anchor x moves to the box's middle or right edge to suit
                // center or right alignment, which is also passed on to WriteText.
                if (maxTextWidth.HasValue)
                {
                    switch (horizontalAlignment)
                    {
                        case Contracts.HorizontalAlignment.Center:
                            subStrPos.Offset(maxTextWidth.Value / 2, 0);
                            break;
                        case Contracts.HorizontalAlignment.Right:
                            subStrPos.Offset(maxTextWidth.Value, 0);
                            break;
                    }
                }

                SvgWriter.WriteText(subStr, subStrPos, horizontalAlignment, font, SolidFill.Of(color), GetCurrentLayerIndex());

                linePos.Offset(0, reverse ? -line.Size.Height : line.Size.Height);
                totalHeight += line.Size.Height;
            }
        }

        internal void DrawPath(SvgPathGeometry pathGeometry, LineStyle lineStyle, FillStyle fillStyle)
        {
            if (pathGeometry.IsEmpty || IsInvisibleStyle(lineStyle, fillStyle))
                return;

            SvgWriter.WritePath(pathGeometry, lineStyle, fillStyle, GetCurrentLayerIndex(), SvgLineCapStyle.Round);
        }

        internal void DrawEllipse(Point center, Size radius, LineStyle lineStyle, FillStyle fillStyle)
        {
            if (IsInvisibleStyle(lineStyle, fillStyle))
                return;

            SvgWriter.WriteEllipse(center, radius, lineStyle, fillStyle, GetCurrentLayerIndex());
        }

        public override void PushClip(StreamGeometryWrapper clip)
        {
            // The finally block closes the clip path even if drawing the geometry throws, keeping
            // the writer's nesting balanced; the group that carries the clip stays open until
            // PopClip.
            var nullLineStyle = new LineStyle();
            var nullFillStyle = new FillStyle();

            var clipPath = SvgWriter.StartClipPath();
            try
            {
                clip.Draw(nullLineStyle, nullFillStyle);
            }
            finally
            {
                SvgWriter.EndClipPath();
            }

            SvgWriter.StartGroup().ClipPath = clipPath;
        }

        public override void PopClip()
        {
            // Closes the group PushClip opened, so pushes and pops must pair.
            SvgWriter.EndGroup();
        }

        protected override void PopTransformInScope()
        {
            // The count check keeps a pop without a push from throwing, but a group is still
            // ended.
            if (currentTransform.Children.Count > 0)
            {
                currentTransform.Children.RemoveAt(currentTransform.Children.Count - 1);
            }
            SvgWriter.EndGroup();
        }

        protected override void PushRotateTransformInScope(double angleInDegrees, double centerX, double centerY)
        {
            // Each push extends currentTransform before refreshing the extents, so the inverse
            // used there includes the new transform, then opens a group carrying the same
            // transform.
            currentTransform.Children.Add(new RotateTransform(angleInDegrees, centerX, centerY));
            UpdateNonTransformedExtents();
            SvgWriter.StartGroup().Rotate(angleInDegrees, centerX, centerY);
        }

        protected override void PushScaleTransformInScope(double x, double y)
        {
            currentTransform.Children.Add(new ScaleTransform(x, y));
            UpdateNonTransformedExtents();
            SvgWriter.StartGroup().Scale(x, y);
        }

        protected override void PushTransformInScope(Transform transform)
        {
            currentTransform.Children.Add(transform);
            UpdateNonTransformedExtents();
            SvgWriter.StartGroup().Transform(transform.Value);
        }

        protected override void PushTranslateTransformInScope(double x, double y)
        {
            currentTransform.Children.Add(new TranslateTransform(x, y));
            UpdateNonTransformedExtents();
            SvgWriter.StartGroup().Translate(x, y);
        }

        public override void SetLayer(uint layerIndex, bool stencilInverted = false)
        {
            // Any layer other than 0 is fetched or created in the layer set.
            base.SetLayer(layerIndex, stencilInverted);

            if (layerIndex == DefaultLayerIndex)
            {
                currentLayer = null;
            }
            else
            {
                currentLayer = layers.GetOrCreate(layerIndex, stencilInverted);
            }
        }

        public override void StartDrawingStencil()
        {
            base.StartDrawingStencil();

            if (currentLayer == null)
                throw new InvalidOperationException("Default layer cannot contain stencil cut-outs.");

            // Until StartDrawingVisible, SvgWriter now yields this layer's mask writer.
            currentLayer.CurrentDrawingMode = SvgDrawingMode.StencilCutout;
        }
        public override void StartDrawingVisible()
        {
            base.StartDrawingVisible();

            // On layer 0 there is no mode to reset, so the call is ignored.
            if (currentLayer == null)
                return;

            currentLayer.CurrentDrawingMode = SvgDrawingMode.Regular;
        }

        void UpdateNonTransformedExtents()
        {
            // Unions the drawing area's top-left and bottom-right corners, mapped through the
            // inverse of the whole stack, into the current extents. Size 100×50 and one translate
            // of (20,10) from the empty origin rect give corners (-20,-10) and (80,40), so the
            // extents become (-20,-10,100,50). A stack with no inverse leaves them unchanged.
            double minX = nonTransformedExtents.Left;
            double maxX = nonTransformedExtents.Right;
            double minY = nonTransformedExtents.Top;
            double maxY = nonTransformedExtents.Bottom;

            Point topLeft = new Point(0, 0);
            Point bottomRight = new Point(drawingSize.Width, drawingSize.Height);

            // Transform the corners back to the non-transformed coordinate system
            if (currentTransform.Inverse?.TryTransform(topLeft, out topLeft) ?? false)
            {
                minX = Math.Min(minX, topLeft.X);
                minY = Math.Min(minY, topLeft.Y);
            }

            if (currentTransform.Inverse?.TryTransform(bottomRight, out bottomRight) ?? false)
            {
                maxX = Math.Max(maxX, bottomRight.X);
                maxY = Math.Max(maxY, bottomRight.Y);
            }

            nonTransformedExtents = new Rect(minX, minY, maxX - minX, maxY - minY);
        }

        private bool IsInvisibleStyle(LineStyle lineStyle, FillStyle fillStyle = null)
        {
            // Invisible means no style at all, or every given style has alpha 0; a transparent
            // line with an opaque fill still draws.
            if (lineStyle == null && fillStyle == null)
                return true;

            if (lineStyle == null)
                return fillStyle.Color.A == 0;

            if (fillStyle == null)
                return lineStyle.Color.A == 0;

            if (fillStyle.Color.A == 0 && lineStyle.Color.A == 0)
                return true;

            return false;
        }

        string GetCurrentLayerIndex()
        {
            // Null on layer 0; otherwise the decimal string that the layer set's string lookup
            // matches in Commit.
            return currentLayer?.LayerIndex.ToString();
        }
    }
}
