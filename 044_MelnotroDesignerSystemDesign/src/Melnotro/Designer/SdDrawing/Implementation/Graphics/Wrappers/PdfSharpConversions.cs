using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using PdfSharp.Drawing;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers
{
    // The WPF values the PDF drawing wrappers hand PDFsharp, which takes its own: the served PDFsharp build has no
    // conversions from WPF points, rectangles, sizes, geometries and bitmaps (written for the wrappers' calls).
    internal static class PdfSharpConversions
    {
        public static XPoint ToXPoint(this Point point) => new XPoint(point.X, point.Y);

        public static XRect ToXRect(this Rect rect) => new XRect(rect.X, rect.Y, rect.Width, rect.Height);

        public static XSize ToXSize(this Size size) => new XSize(size.Width, size.Height);

        /// <summary>
        /// A path of the geometry's figures, each flattened to a polygon.
        /// </summary>
        public static XGraphicsPath ToXGraphicsPath(this Geometry geometry)
        {
            var path = new XGraphicsPath();
            foreach (PathFigure figure in geometry.GetFlattenedPathGeometry().Figures)
            {
                var points = new System.Collections.Generic.List<XPoint> { figure.StartPoint.ToXPoint() };
                foreach (PathSegment segment in figure.Segments)
                {
                    if (segment is PolyLineSegment polyLine)
                        foreach (Point point in polyLine.Points)
                            points.Add(point.ToXPoint());
                    else if (segment is LineSegment line)
                        points.Add(line.Point.ToXPoint());
                }

                path.AddPolygon(points.ToArray());
            }

            return path;
        }

        /// <summary>
        /// The bitmap as a PDF image (through PNG).
        /// </summary>
        public static XImage ToXImage(this BitmapSource source)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(source));
            var stream = new MemoryStream();
            encoder.Save(stream);
            stream.Position = 0;
            return XImage.FromStream(stream);
        }
    }
}
