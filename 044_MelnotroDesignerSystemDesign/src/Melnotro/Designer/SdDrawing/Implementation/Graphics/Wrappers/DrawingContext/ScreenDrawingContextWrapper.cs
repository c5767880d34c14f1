using System;
using System.Windows;
using System.Windows.Media;

using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SdDrawing.Implementation.Native;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;

using Colors = System.Windows.Media.Colors;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;
using HorizontalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment;
using VerticalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext
{
    using Math = System.Math;
    /// <summary>
    /// WPF drawing context. Draw grahical WPF on given canvas
    /// </summary>
    internal class ScreenDrawingContextWrapper : DrawingContextWrapper
    {
        /// <summary>
        /// Supplies WPF pens and brushes. No unit conversion takes place on screen, so coordinates
        /// pass through unchanged.
        /// </summary>
        private IGraphicResourcesService graphicResourcesService;

        private ITextCachingService textCachingService;

        /// <summary>
        /// INitialize WPF viewer for the given drawing context
        /// </summary>
        /// <param name="drawingContext"> Drawing context itself</param>
        /// <param name="graphicResourcesService">Service that creates WPF graphical resources.</param>
        /// <param name="textCachingService">Text caching service.</param>
        public ScreenDrawingContextWrapper(System.Windows.Media.DrawingContext drawingContext, IGraphicResourcesService graphicResourcesService, ITextCachingService textCachingService)
        {
            this.DrawingContext = drawingContext;

            this.graphicResourcesService = graphicResourcesService;

            this.textCachingService = textCachingService;
        }

        /// <summary>
        /// Drawing context which we are drawing to
        /// </summary>
        public System.Windows.Media.DrawingContext DrawingContext { get; private set; }

        /// <summary>
        /// Push translate transformation. After that all drawing will be done with translated transform. Call PopTransform to restore transformation.
        /// </summary>
        /// <param name="x">Horizontal translation</param>
        /// <param name="y">Vertical translation</param>
        public override void PushTranslateTransform(double x, double y)
        {
            // WPF keeps its own push stack, and Pop undoes the most recent push. Transforms and
            // clips share that stack.
            this.DrawingContext.PushTransform(new TranslateTransform(x, y));
        }

        /// <summary>
        /// Push scale transformation. After that all drawing will be done with scaled transform. Call PopTransform to restore transformation.
        /// </summary>
        /// <param name="x">Horizontal scale factor</param>
        /// <param name="y">Vertical scale factor</param>
        public override void PushScaleTransform(double x, double y)
        {
            this.DrawingContext.PushTransform(new ScaleTransform(x, y));
        }

        /// <summary>
        /// Push rotating transformation. After that all drawing will be done with rotated transform. Call PopTransform to restore transformation.
        /// </summary>
        /// <param name="angleInDegrees">Angle of rotation in degrees</param>
        /// <param name="centerX">Center of rotation X</param>
        /// <param name="centerY">Center of rotation Y</param>
        public override void PushRotateTransform(double angleInDegrees, double centerX, double centerY)
        {
            this.DrawingContext.PushTransform(new RotateTransform(angleInDegrees, centerX, centerY));
        }

        /// <summary>
        /// Push transform from WPF Transform object.
        /// </summary>
        /// <param name="transform">WPF Transform object</param>
        public override void PushTransform(Transform transform)
        {
            this.DrawingContext.PushTransform(transform);
        }

        /// <summary>
        /// Pops previously pushed transformation.
        /// </summary>
        public override void PopTransform()
        {
            // Pops whatever was pushed last, clip or transform, so callers must pop in exact
            // reverse order.
            this.DrawingContext.Pop();
        }

        /// <summary>
        /// Draws arc. Given rectangle provides center point, semi axes and arc bounds of an Arc.
        /// </summary>
        /// <param name="rect">Center and semi axes of the elliptic arc</param>
        /// <param name="startAngle">Elliptic arc starting angle</param>
        /// <param name="sweepAngle">Elliptic arc sweep angle. Equal to pi / 2 for a quarter of the circle.</param>
        /// <param name="lineStyle">Line style for Arc</param>
        /// <param name="fillStyle">Fill style for the inside of the arc (if contour is not closed)</param>
        public override void DrawArc(Rect rect, double startAngle, double sweepAngle, LineStyle lineStyle, FillStyle fillStyle)
        {
            // Radians are used directly here, unlike the PDF path, because the arc is built from
            // end points.
            Pen pen = graphicResourcesService.GetPen(lineStyle);
            Brush brush = null;
            bool isFilled = false;
            if (fillStyle != null)
            {
                brush = graphicResourcesService.GetBrush(fillStyle);
                isFilled = true;
            }

            var topLeft = DrawerHelper.ToVector(rect.Location);
            // The rectangle's size gives the full axes, so the semi-axes below are half of them.
            var size = DrawerHelper.ToVector(rect.Size);

            // Center coordinates:
            var arcCenter = topLeft + size / 2.0;
            double xc = arcCenter.X;
            double yc = arcCenter.Y;
            // Semi-major axis:
            double semiMajorAxis = size.X / 2.0;
            // Semi-minor axis:
            double semiMinorAxis = size.Y / 2.0;

            // Compute parametric coordinates
            double x1c1 = xc + semiMajorAxis * Math.Cos(startAngle);
            // Y is subtracted for the same reason as on the PDF side: angles count upwards while Y
            // grows downwards.
            double y1c1 = yc - semiMinorAxis * Math.Sin(startAngle);
            double x2c2 = xc + semiMajorAxis * Math.Cos(startAngle + sweepAngle);
            double y2c2 = yc - semiMinorAxis * Math.Sin(startAngle + sweepAngle);

            System.Windows.Media.StreamGeometry geometry = new System.Windows.Media.StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                // A sweep larger than pi needs the large-arc flag. Otherwise WPF picks the shorter
                // of the two possible arcs between the points.
                bool isLargeArc = Math.Abs(sweepAngle) > Math.PI;
                // A positive sweep is counterclockwise, matching the PDF side's negated degrees.
                SweepDirection sweepDirection = sweepAngle >= 0.0 ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;
                // The figure is left open. With a fill, the two radii below return to the start
                // point.
                context.BeginFigure(new Point(x1c1, y1c1), isFilled, false);
                // When the sweep is a full 2*pi, the start and end points coincide and the arc
                // segment draws nothing.
                context.ArcTo(new Point(x2c2, y2c2), new System.Windows.Size(semiMajorAxis, semiMinorAxis), 0.0, isLargeArc, sweepDirection, true, false);
                if (fillStyle != null)
                {
                    // The radii are added unstroked, so only the curved edge gets the pen, while
                    // the fill still covers the sector.
                    context.LineTo(DrawerHelper.ToPoint(arcCenter), false, false);
                    context.LineTo(new Point(x1c1, y1c1), false, false);
                }
            }

            // The geometry is frozen before being handed to the drawing context, so it can no
            // longer be changed.
            geometry.Freeze();

            this.DrawingContext.DrawGeometry(brush, pen, geometry);
        }

        /// <summary>
        /// Draws line on graphics
        /// </summary>
        /// <param name="p1"> One of the ends of the line</param>
        /// <param name="p2">Second end of the line</param>
        /// <param name="lineStyle">Stroke style for the graphic object</param>
        public override void DrawLine(Point p1, Point p2, LineStyle lineStyle)
        {
            this.DrawingContext.DrawLine(graphicResourcesService.GetPen(lineStyle), p1, p2);
        }

        /// <summary>
        /// Draws rectangle on given graphics
        /// </summary>
        /// <param name="rect">Rectangle to draw</param>
        /// <param name="lineStyle">Stroke style for the rectangle graphic object or null if it is normally not needed</param>
        /// <param name="fillStyle">Fill style for rectangle or null if it is normally not needed</param>
        public override void DrawRectangle(Rect rect, LineStyle lineStyle, FillStyle fillStyle)
        {
            this.DrawingContext.DrawRectangle(fillStyle == null ? null : graphicResourcesService.GetBrush(fillStyle),
                                              lineStyle == null ? null : graphicResourcesService.GetPen(lineStyle),
                                              rect);
        }

        /// <summary>
        /// Draw glyph
        /// </summary>
        public override void DrawGlyph(Rect rect, BaseGlyph glyph, LineStyle lineStyle, FillStyle fillStyle)
        {
            DrawingImage image = new DrawingImage();
            // Builds the glyph as a drawing image so WPF scales it into the rectangle. Either the
            // brush or the pen may be null.
            image.Drawing = new GeometryDrawing(fillStyle == null ? null : graphicResourcesService.GetBrush(fillStyle),
                                                lineStyle == null ? null : graphicResourcesService.GetPen(lineStyle),
                                                glyph.GlyphGeometry);
            // Frozen before it is handed to the drawing context, so it can no longer be changed.
            image.Freeze();

            this.DrawingContext.DrawImage(image, rect);
        }

        /// <summary>
        /// Draws text
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="location">Left-bottom canvas position for the text</param>
        /// <param name="font">Font to use</param>
        /// <param name="color">Text color</param>
        public override void DrawText(string text, Point location, FontStyle font, System.Windows.Media.Color color, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, VerticalAlignment verticalAlignment = VerticalAlignment.Top, double? maxTextWidth = null, double? maxTextHeight = null)
        {
            // On screen the height limit is passed into the layout itself, while the PDF path cuts
            // lines while drawing.
            IFormattedText formattedText = textCachingService.GetFormattedText(text, font, color, horizontalAlignment, maxTextWidth, maxTextHeight);
            // Only Bottom anchors the text at location itself. Every other alignment draws from
            // location minus the text height, treating location as the bottom-left corner.
            if (verticalAlignment == VerticalAlignment.Bottom)
            {
                formattedText.DrawOnScreen(this.DrawingContext, new Point(location.X, location.Y), true);
            }
            else
            {
                formattedText.DrawOnScreen(this.DrawingContext, new Point(location.X, location.Y - formattedText.Height), false);
            }
        }

        /// <summary>
        /// Draws rounded rectangle on given graphics
        /// </summary>
        /// <param name="rect">Rectangle to draw</param>
        /// <param name="radius">Radius of the corners</param>
        /// <param name="lineStyle">Stroke style for the rectangle graphic object or null if it is normally not needed</param>
        /// <param name="fillStyle">Fill style for rectangle or null if it is normally not needed</param>
        public override void DrawRoundedRectangle(Rect rect, System.Windows.Size radius, LineStyle lineStyle, FillStyle fillStyle)
        {
            // WPF takes corner radii directly, so no doubling is needed here, unlike the PDF path.
            this.DrawingContext.DrawRoundedRectangle(fillStyle == null ? null : graphicResourcesService.GetBrush(fillStyle),
                                                     lineStyle == null ? null : graphicResourcesService.GetPen(lineStyle),
                                                     rect, radius.Width, radius.Height);
        }

        /// <summary>
        /// Push clipping
        /// </summary>
        public override void PushClip(StreamGeometryWrapper clip)
        {
            // Only screen geometry wrappers are accepted here. Any other wrapper makes the cast
            // yield null.
            System.Windows.Media.StreamGeometry geometry = (clip as ScreenStreamGeometryWrapper).StreamGeometry;
            this.DrawingContext.PushClip(geometry);
        }

        /// <summary>
        /// Pops previously pushed clip
        /// </summary>
        public override void PopClip()
        {
            this.DrawingContext.Pop();
        }

        /// <summary>
        /// Draws bitmap image
        /// </summary>
        /// <param name="rect">Location rectangle of the bitmap image in drawing units (not in design system units)</param>
        /// <param name="bitmap">Bitmap to draw</param>
        public override void DrawBitmap(Rect rect, System.Drawing.Bitmap bitmap)
        {
            BitmapSource source;
            // The GDI handle from GetHbitmap is freed in finally, whether or not the conversion
            // succeeds.
            IntPtr hbitmap = bitmap.GetHbitmap();
            try
            {
                source = Imaging.CreateBitmapSourceFromHBitmap(
                    hbitmap,
                    IntPtr.Zero,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                NativeMethods.DeleteObject(hbitmap);
            }

            this.DrawingContext.DrawImage(source, rect);
        }

        public override bool IsScreen => true;
    }
}
