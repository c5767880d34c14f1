using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SdDrawing.Implementation.Native;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Interfaces.Units;

using PdfSharp.Drawing;

using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;
using HorizontalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment;
using VerticalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext
{
    using Math = System.Math;
    /// <summary>
    /// PDF drawing context. Draw grahical PDF on given canvas
    /// </summary>
    internal class PdfDrawingContextWrapper : DrawingContextWrapper
    {
        /// <summary>
        /// Supplies the PDF pens, brushes and fonts built from the design line, fill and font
        /// styles.
        /// </summary>
        private IGraphicResourcesService graphicResourcesService;

        /// <summary>
        /// Every coordinate, length and font size crosses this service, because callers pass design
        /// points and the PDF graphics expect their own units.
        /// </summary>
        private IMeasurementUnitsService measurementUnitsService;

        /// <summary>
        /// Used both to lay out text into lines and to measure strings on behalf of PdfSharp, so
        /// both agree on line breaks.
        /// </summary>
        private ITextCachingService textCachingService;

        /// <summary>
        /// Each PushClip saves the whole graphics state here, and PopClip restores it. Clip pushes
        /// and pops must therefore pair in last-in, first-out order with each other.
        /// </summary>
        private Stack<XGraphicsState> clipStack = new Stack<XGraphicsState>();

        /// <summary>
        /// Holds the transform in force before each push. PopTransform reassigns it whole rather
        /// than undoing one step, so pops must mirror pushes exactly. Popping an empty stack
        /// throws.
        /// </summary>
        private Stack<XMatrix> transformStack = new Stack<XMatrix>();

        /// <summary>
        /// INitialize PDF viewer for the given XGraphics drawing context
        /// </summary>
        public PdfDrawingContextWrapper(XGraphics drawingContext, IGraphicResourcesService graphicResourcesService, ITextCachingService textCachingService, IMeasurementUnitsService measurementUnitsService)
        {
            // The wrapper draws into this XGraphics but does not own or dispose it.
            this.DrawingContext = drawingContext;

            this.graphicResourcesService = graphicResourcesService;

            this.textCachingService = textCachingService;

            this.measurementUnitsService = measurementUnitsService;
        }

        /// <summary>
        /// Drawing context which we are drawing to
        /// </summary>
        public XGraphics DrawingContext { get; private set; }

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
            // Corners are converted one by one before the size is taken. The size is then in PDF
            // units and already includes the unit scale.
            Vector topLeft = DrawerHelper.ToVector(measurementUnitsService.PointsToPdf(rect.TopLeft));
            Vector bottomRight = DrawerHelper.ToVector(measurementUnitsService.PointsToPdf(rect.BottomRight));

            // The width and height of the arc's bounding ellipse. They are treated as the full
            // axes, so the semi-axes are half of them.
            Vector size = bottomRight - topLeft;

            //convert to angles in degrees
            float startA = (float)((startAngle * 180) / Math.PI);
            // Callers pass radians, while PdfSharp arc methods take degrees. For example, pi / 2
            // becomes 90.
            float sweepA = (float)((sweepAngle * 180) / Math.PI);

            // The same pen strokes both the open arc and the border over a filled sector.
            XPen pen = graphicResourcesService.GetPdfPen(lineStyle);
            // Without a fill only the curve is stroked. Angles are negated because the arc's
            // angles run counterclockwise with the Y axis up, while the PDF Y axis points down.
            if (fillStyle == null)
                this.DrawingContext.DrawArc(pen, topLeft.X, topLeft.Y, size.X, size.Y, -startA, -sweepA);
            else
            {
                // The fill turns the arc into a pie sector: the arc, then lines to the centre and
                // back to the start point.
                XBrush brush = graphicResourcesService.GetPdfBrush(fillStyle);

                // Center coordinates:
                var arcCenter = topLeft + size / 2.0;
                // The centre of the bounding box is the centre of the ellipse. For example,
                // top-left (10,20) with size (40,20) gives (30,30).
                double xc = arcCenter.X;
                double yc = arcCenter.Y;
                // Semi-major axis:
                double semiMajorAxis = size.X / 2.0;
                // Semi-minor axis:
                double semiMinorAxis = size.Y / 2.0;

                // Compute parametric coordinates
                double x1c1 = xc + semiMajorAxis * Math.Cos(startAngle);
                // Y is subtracted because the angles count upwards while screen and PDF Y grows
                // downwards. Angle 0 lands on the right-hand end of the horizontal axis.
                double y1c1 = yc - semiMinorAxis * Math.Sin(startAngle);
                // The end point is the start angle plus the sweep. A negative sweep runs
                // clockwise.
                double x2c2 = xc + semiMajorAxis * Math.Cos(startAngle + sweepAngle);
                double y2c2 = yc - semiMinorAxis * Math.Sin(startAngle + sweepAngle);

                // The path starts with the arc, so the two lines close it through the centre. This
                // only lines up if the arc ends where (x2c2, y2c2) lies.
                XGraphicsPath path = new XGraphicsPath();
                path.StartFigure();
                // Uses the same negated degree angles as the stroke, so the filled sector matches
                // the stroked curve.
                path.AddArc(topLeft.X, topLeft.Y, size.X, size.Y, -startA, -sweepA);
                path.AddLine(x2c2, y2c2, xc, yc);
                path.AddLine(xc, yc, x1c1, y1c1);
                path.CloseFigure();
                // The path is drawn with both pen and brush. The straight radii are therefore
                // stroked as well as the curved edge.
                this.DrawingContext.DrawPath(pen, brush, path);

                // To draw line border over filled sector
                this.DrawingContext.DrawArc(pen, topLeft.X, topLeft.Y, size.X, size.Y, -startA, -sweepA);
            }
        }

        /// <summary>
        /// Draws bitmap image
        /// </summary>
        /// <param name="rect">Location rectangle of the bitmap image in drawing units (not in design system units)</param>
        /// <param name="bitmap">Bitmap to draw</param>
        public override void DrawBitmap(Rect rect, System.Drawing.Bitmap bitmap)
        {
            System.Windows.Media.Imaging.BitmapSource source;
            // GetHbitmap allocates a GDI bitmap that .NET does not free. The finally block
            // releases it even if the conversion throws.
            IntPtr hbitmap = bitmap.GetHbitmap();
            try
            {
                // The copy into a WPF BitmapSource is made before the handle is deleted, so the
                // source no longer needs the handle.
                source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                    hbitmap,
                    IntPtr.Zero,
                    System.Windows.Int32Rect.Empty,
                    System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            }
            finally
            {
                NativeMethods.DeleteObject(hbitmap);
            }

            // The image is placed in the rectangle given by the two converted corners, so it is
            // stretched to fit.
            var image = source.ToXImage();
            this.DrawingContext.DrawImage(image, new Rect(measurementUnitsService.PointsToPdf(rect.TopLeft), measurementUnitsService.PointsToPdf(rect.BottomRight)).ToXRect());
        }

        /// <summary>
        /// Draw glyph
        /// </summary>
        public override void DrawGlyph(Rect rect, BaseGlyph glyph, LineStyle lineStyle, FillStyle fillStyle)
        {
            // A null line style is rejected here, while the other shapes accept a missing stroke.
            if (lineStyle == null)
            {
                throw new ArgumentNullException(nameof(lineStyle));
            }

            // The target rectangle is built from converted corners, so its size is in PDF units.
            Rect pdfRect = new Rect(measurementUnitsService.PointsToPdf(rect.TopLeft), measurementUnitsService.PointsToPdf(rect.BottomRight));

            // We must draw half of the needed thickness because full thickness will be drawn on bottom and on top of geometry.
            // The caller's style is left as it is: a copy is halved.
            lineStyle = lineStyle.Clone();
            lineStyle.Thickness = lineStyle.Thickness / 2.0;
            // The glyph geometry is flattened to line segments before scaling and moving.
            PathGeometry polyline = glyph.GlyphGeometry.GetFlattenedPathGeometry();
            // Scaling must come before moving, because the move is computed from the bounds of the
            // already scaled geometry.
            PathGeometry scaledGeometry = GetScaledGeometry(polyline, pdfRect);
            XGraphicsPath path = GetTranslatedGeometry(pdfRect, scaledGeometry).ToXGraphicsPath();
            // A missing fill draws only the outline. The pen is built after the thickness has been
            // halved above.
            this.DrawingContext.DrawPath(graphicResourcesService.GetPdfPen(lineStyle), fillStyle != null ? graphicResourcesService.GetPdfBrush(fillStyle) : null, path);
        }

        /// <summary>
        /// Draws line on graphics
        /// </summary>
        /// <param name="p1"> One of the ends of the line</param>
        /// <param name="p2">Second end of the line</param>
        /// <param name="lineStyle"> Stroke style for the graphic object</param>
        public override void DrawLine(Point p1, Point p2, LineStyle lineStyle)
        {
            // Both ends are converted separately, so the line keeps its direction and length in
            // PDF units.
            this.DrawingContext.DrawLine(graphicResourcesService.GetPdfPen(lineStyle), measurementUnitsService.PointsToPdf(p1).ToXPoint(), measurementUnitsService.PointsToPdf(p2).ToXPoint());
        }

        /// <summary>
        /// Draws rectangle on given graphics
        /// </summary>
        /// <param name="rect"> Rectangle to draw</param>
        /// <param name="lineStyle"> Stroke style for the rectangle graphic object or null if it is normally not needed</param>
        /// <param name="fillStyle"> Fill style for rectangle or null if it is normally not needed</param>
        public override void DrawRectangle(Rect rect, LineStyle lineStyle, FillStyle fillStyle)
        {
            // Either the pen or the brush may be null, which gives an unstroked or unfilled
            // rectangle. The rectangle is rebuilt from converted corners.
            this.DrawingContext.DrawRectangle(lineStyle == null ? null : graphicResourcesService.GetPdfPen(lineStyle), fillStyle == null ? null : graphicResourcesService.GetPdfBrush(fillStyle), new Rect(measurementUnitsService.PointsToPdf(rect.TopLeft), measurementUnitsService.PointsToPdf(rect.BottomRight)).ToXRect());
        }

        /// <summary>
        /// Draws rounded rectangle on given graphics
        /// </summary>
        /// <param name="rect"> Rectangle to draw</param>
        /// <param name="radius">Radius of the corners</param>
        /// <param name="lineStyle">Stroke style for the rectangle graphic object or null if it is normally not needed</param>
        /// <param name="fillStyle">Fill style for rectangle or null if it is normally not needed</param>
        public override void DrawRoundedRectangle(Rect rect, System.Windows.Size radius, LineStyle lineStyle, FillStyle fillStyle)
        {
            // The corner size is doubled because the PDF call takes the ellipse size of each
            // corner, while the design value is a radius. For example, radius 3 becomes 6 after
            // conversion.
            this.DrawingContext.DrawRoundedRectangle(lineStyle == null ? null : graphicResourcesService.GetPdfPen(lineStyle), fillStyle == null ? null : graphicResourcesService.GetPdfBrush(fillStyle), new System.Windows.Rect(measurementUnitsService.PointsToPdf(rect.TopLeft), measurementUnitsService.PointsToPdf(rect.BottomRight)).ToXRect(), new XSize(measurementUnitsService.PointsToPdf(radius.Width) * 2, measurementUnitsService.PointsToPdf(radius.Height) * 2));
        }

        /// <summary>
        /// Draws text
        /// </summary>
        /// <param name="text">Text to draw</param>
        /// <param name="location">Left-bottom canvas position for the text</param>
        /// <param name="font">Font to use</param>
        /// <param name="color">Text color</param>
        public override void DrawText(string text, Point location, FontStyle font, System.Windows.Media.Color color, HorizontalAlignment horizontalAlignment= HorizontalAlignment.Left, VerticalAlignment verticalAlignment = VerticalAlignment.Top, double? maxTextWidth = null, double? maxTextHeight = null)
        {
            // The font, brush and line layout come from the same style, so the PDF lines match the
            // layout measured in points.
            XFont xfont = graphicResourcesService.GetPdfFont(font);
            XBrush xbrush = graphicResourcesService.GetPdfBrush(color);
            // The layout wraps at maxTextWidth. The height limit is applied below, line by line.
            IFormattedText formattedText = textCachingService.GetFormattedText(text, font, color, horizontalAlignment, maxTextWidth);
            Point lineLocation = location;
            // location is the bottom-left corner. Moving up by the total text height gives the top
            // of the first line.
            lineLocation.Y -= formattedText.Height;

            // Sums the heights of lines already drawn, in points, to check against maxTextHeight.
            double heightCount = 0;
            foreach (var lineInfo in formattedText.FormattedLines)
            {
                // A line that would exceed the height limit stops drawing, so only whole lines are
                // ever drawn. With no limit, all lines are drawn.
                if (maxTextHeight.HasValue && heightCount + lineInfo.Size.Height > maxTextHeight.Value)
                    break;
                // Each line is cut from the original text by the index and length the layout
                // recorded.
                string lineText = text.Substring(lineInfo.TextStartIndex, lineInfo.TextLength);
                // Only the location is set. Without a width limit the rectangle has zero width,
                // and alignment is relative to that point.
                XRect layoutRectangle = new XRect()
                {
                    Location = measurementUnitsService.PointsToPdf(lineLocation).ToXPoint(),
                };
                if (maxTextWidth.HasValue)
                    layoutRectangle.Width = measurementUnitsService.PointsToPdf(maxTextWidth.Value);

                // Line breaks are trimmed because each formatted line is drawn on its own.
                // Measuring goes through the callback so PdfSharp uses the same metrics as the
                // layout.
                this.DrawingContext.DrawString(lineText.TrimEnd('\r', '\n'), xfont, xbrush, layoutRectangle, new XStringFormat { Alignment = HorizontalAlignmentToXStringAlignment(horizontalAlignment) });
                // Advances in points, before the next conversion. The location and the limit stay
                // in design units throughout.
                lineLocation.Y += lineInfo.Size.Height;
                heightCount += lineInfo.Size.Height;
            }
        }

        /// <summary>
        /// Pops previously pushed clip
        /// </summary>
        public override void PopClip()
        {
            // Restoring the saved state also resets any transform changed since that clip was
            // pushed.
            this.DrawingContext.Restore(clipStack.Pop());
        }

        /// <summary>
        /// Pops previously pushed transformation.
        /// </summary>
        public override void PopTransform()
        {
            // Brings the saved matrix back, so any transform applied since is discarded with it (the served PDFsharp
            // has no setter of the transform: the current one is undone and the saved one applied).
            XMatrix undo = this.DrawingContext.Transform;
            undo.Invert();
            this.DrawingContext.MultiplyTransform(undo * transformStack.Pop(), XMatrixOrder.Append);
        }

        /// <summary>
        /// Push clipping
        /// </summary>
        public override void PushClip(StreamGeometryWrapper clip)
        {
            // Only PDF geometry wrappers are accepted here. Any other wrapper makes the cast yield
            // null.
            XGraphicsPath path = (clip as PdfStreamGeometryWrapper).Path;

            // The state must be saved before intersecting, because a PDF clip can only shrink
            // until the state is restored.
            clipStack.Push(this.DrawingContext.Save());

            // Clips nest: each new clip intersects with the current one.
            this.DrawingContext.IntersectClip(path);
        }

        /// <summary>
        /// Push rotating transformation. After that all drawing will be done with rotated transform. Call PopTransform to restore transformation.
        /// </summary>
        /// <param name="angleInDegrees">Angle of rotation in degrees</param>
        /// <param name="centerX">Center of rotation X</param>
        /// <param name="centerY">Center of rotation Y</param>
        public override void PushRotateTransform(double angleInDegrees, double centerX, double centerY)
        {
            // The angle is in degrees and passed as it is. Only the centre needs converting to PDF
            // units.
            transformStack.Push(this.DrawingContext.Transform);
            this.DrawingContext.RotateAtTransform(angleInDegrees, new XPoint(measurementUnitsService.PointsToPdf(centerX), measurementUnitsService.PointsToPdf(centerY)));
        }

        /// <summary>
        /// Push scale transformation. After that all drawing will be done with scaled transform. Call PopTransform to restore transformation.
        /// </summary>
        /// <param name="x">Horizontal scale factor</param>
        /// <param name="y">Vertical scale factor</param>
        public override void PushScaleTransform(double x, double y)
        {
            transformStack.Push(this.DrawingContext.Transform);
            // Scale factors have no units, so they are applied without conversion.
            this.DrawingContext.ScaleTransform(x, y);
        }

        /// <summary>
        /// Push transform from WPF Transform object.
        /// </summary>
        /// <param name="transform">WPF Transform object</param>
        public override void PushTransform(System.Windows.Media.Transform transform)
        {
            // Common transform types go through the dedicated push methods, which convert their
            // distances to PDF units.
            System.Windows.Media.TranslateTransform translate = transform as System.Windows.Media.TranslateTransform;
            if (translate is not null)
            {
                PushTranslateTransform(translate.X, translate.Y);
                return;
            }

            System.Windows.Media.RotateTransform rotate = transform as System.Windows.Media.RotateTransform;
            if (rotate is not null)
            {
                PushRotateTransform(rotate.Angle, rotate.CenterX, rotate.CenterY);
                return;
            }

            System.Windows.Media.ScaleTransform scale = transform as System.Windows.Media.ScaleTransform;
            if (scale is not null)
            {
                PushScaleTransform(scale.ScaleX, scale.ScaleY);
                return;
            }
            // Any other transform is applied as a full matrix. Only the offsets are converted,
            // since M11 to M22 carry no units.
            transformStack.Push(this.DrawingContext.Transform);
            System.Windows.Media.Matrix matrix = transform.Value;
            // Multiplies onto the current transform, so it nests inside earlier pushes, like the
            // other push methods.
            this.DrawingContext.MultiplyTransform(new XMatrix(matrix.M11,
                                                             matrix.M12,
                                                             matrix.M21,
                                                             matrix.M22,
                                                             measurementUnitsService.PointsToPdf(matrix.OffsetX),
                                                             measurementUnitsService.PointsToPdf(matrix.OffsetY)));
        }

        /// <summary>
        /// Push Translate transformation. After that all drawing will be done with translated transform. Call PopTransform to restore transformation.
        /// </summary>
        /// <param name="x">Horizontal translation</param>
        /// <param name="y">Vertical translation</param>
        public override void PushTranslateTransform(double x, double y)
        {
            transformStack.Push(this.DrawingContext.Transform);
            this.DrawingContext.TranslateTransform(measurementUnitsService.PointsToPdf(x), measurementUnitsService.PointsToPdf(y));
        }

        /// <summary>
        /// Calculates proportional between pin geometry dimension and its geometry bounds for given axis
        /// </summary>
        /// <param name="dimension1">First dimension</param>
        /// <param name="dimension2">Second dimension</param>
        private static double GetGeometryDelta(double dimension1, double dimension2)
        {
            // Dimensions within 0.001 of each other count as equal and scale by 1. Otherwise the
            // factor scales the first dimension to the second. For example, 10 and 40 give 4,
            // and 40 and 10 give 0.25.
            if (Math.Abs(dimension1 - dimension2) < 0.001)
                return 1.0;
            else if (dimension1 > dimension2)
                return dimension2 / dimension1;
            else
                return dimension1 > 0 ? dimension2 / dimension1 : 1.0;
        }

        /// <summary>
        /// Move pin geometry to target pin rectangle.
        /// </summary>
        /// <param name="pdfRect">Pin rectangle</param>
        /// <param name="scaledGeometry">Pin geometry</param>
        private static PathGeometry GetTranslatedGeometry(Rect pdfRect, PathGeometry scaledGeometry)
        {
            // The offset moves the bounds' top-left corner onto the rectangle's top-left corner.
            double deltaX = pdfRect.X - scaledGeometry.Bounds.X;
            double deltaY = pdfRect.Y - scaledGeometry.Bounds.Y;

            // Replaces any transform already on the geometry. Flattening then bakes the
            // translation into new coordinates.
            scaledGeometry.Transform = new TranslateTransform(deltaX, deltaY);

            return scaledGeometry.GetFlattenedPathGeometry();
        }

        /// <summary>
        /// Scale pin geometry to target pin rectangle.
        /// </summary>
        /// <param name="geometry">Pin geometry</param>
        /// <param name="rect">Target rectangle</param>
        private PathGeometry GetScaledGeometry(PathGeometry geometry, Rect rect)
        {
            // Each axis gets its own factor, so the aspect ratio of the glyph can change.
            double deltaX = GetGeometryDelta(geometry.Bounds.Width, rect.Width);
            double deltaY = GetGeometryDelta(geometry.Bounds.Height, rect.Height);

            // Setting Transform replaces any earlier transform on this geometry rather than
            // composing with it.
            geometry.Transform = new ScaleTransform(deltaX, deltaY);

            return geometry.GetFlattenedPathGeometry();
        }

        /// <summary>
        /// Convert HorizontalAlignment from Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment namespace to XLineAlignment from PdfSharp.Drawing.
        /// </summary>
        /// <param name="horizontalAlignment">HorizontalAlignment from Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment namespace</param>
        /// <returns>XLineAlignment from PdfSharp.Drawing</returns>
        private XLineAlignment HorizontalAlignmentToXLineAlignment(HorizontalAlignment horizontalAlignment)
        {
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    return XLineAlignment.Near;
                case HorizontalAlignment.Right:
                    return XLineAlignment.Far;
                case HorizontalAlignment.Center:
                    return XLineAlignment.Center;
            }

            // Any value other than the three handled ones throws.
            throw new Exception();
        }

        /// <summary>
        /// Convert HorizontalAlignment from Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment namespace to XStringAlignment from PdfSharp.Drawing.
        /// </summary>
        /// <param name="horizontalAlignment">HorizontalAlignment from Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment namespace</param>
        /// <returns>XStringAlignment from PdfSharp.Drawing</returns>
        private XStringAlignment HorizontalAlignmentToXStringAlignment(HorizontalAlignment horizontalAlignment)
        {
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    return XStringAlignment.Near;
                case HorizontalAlignment.Right:
                    return XStringAlignment.Far;
                case HorizontalAlignment.Center:
                    return XStringAlignment.Center;
                default:
                    // Any other alignment value throws instead of falling back to a default.
                    throw new Exception();
            }
        }

        /// <summary>
        /// Measure text callback.
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="font">XFont</param>
        /// <returns>Size of text</returns>
        private XSize MeasureStringCallback(string text, XFont font)
        {
            // Rebuilds a design font style from the PDF font, so measuring uses the same text
            // cache as the layout.
            FontDecorationFlags flags = FontDecorationFlags.None;
            if (font.Bold)
            {
                flags |= FontDecorationFlags.Bold;
            }
            if (font.Italic)
            {
                flags |= FontDecorationFlags.Italic;
            }
            if (font.Strikeout)
            {
                flags |= FontDecorationFlags.StrikeOut;
            }
            if (font.Underline)
            {
                flags |= FontDecorationFlags.Underline;
            }

            FontStyle fontDescriptor = new FontStyle()
            {
                FamilyName = font.FontFamily.Name,
                Decorations = flags,
                Size = measurementUnitsService.PdfToPoints(font.Size),
            };

            // Colour and alignment do not affect the size, so fixed values are passed.
            IFormattedText formattedText = textCachingService.GetFormattedText(text, fontDescriptor, System.Windows.Media.Colors.Black, HorizontalAlignment.Left);
            // The cached size is in points and is converted to PDF units for PdfSharp.
            return new XSize(measurementUnitsService.PointsToPdf(formattedText.Width), measurementUnitsService.PointsToPdf(formattedText.Height));
        }

        public override bool IsScreen => false;
    }
}
