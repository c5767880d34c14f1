/*
 * Exposes MeasurementUnitsHelper's conversions as extension methods on double and Point, and adds
 * conversions between points and the host's coordinates and PDF points. Each of the added
 * conversions divides by the source unit's count per inch and multiplies by the target unit's
 * count per inch.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Extensions
{
    /// <summary>
    /// The conversions of MeasurementUnitsHelper on the values themselves, and between the drawing's
    /// points and the host's coordinates and PDF points.
    /// </summary>
    public static class MeasurementUnitsExtensions
    {
        public static double MmsToPoints(this double mms) => MeasurementUnitsHelper.MmsToPoints(mms);

        public static double MilsToPoints(this double mils) => MeasurementUnitsHelper.MilsToPoints(mils);

        public static double PointsToMms(this double points) => MeasurementUnitsHelper.PointsToMms(points);

        public static double PointsToMils(this double points) => MeasurementUnitsHelper.PointsToMils(points);

        /// <summary>
        /// With 96 points and 10,000,000 coordinates to an inch, 96 points give 10,000,000
        /// coordinates.
        /// </summary>
        public static double PointsToCoords(this double points) => points / MeasurementUnitsHelper.PointsInInch * MeasurementUnitsHelper.CoordsInInch;

        public static double CoordsToPoints(this double coords) => coords / MeasurementUnitsHelper.CoordsInInch * MeasurementUnitsHelper.PointsInInch;

        public static Point CoordsToPoints(this Point coords) => new Point(coords.X.CoordsToPoints(), coords.Y.CoordsToPoints());

        /// <summary>
        /// Each coordinate is cast to double so the double overload of the conversion is the one
        /// called.
        /// </summary>
        public static Point CoordsToPoints(this RT_PCB.TCoordPoint coords) => new Point(((double)coords.x).CoordsToPoints(), ((double)coords.y).CoordsToPoints());

        /// <summary>
        /// The rectangle between the coordinate rectangle's corners, in points.
        /// </summary>
        public static Rect CoordsRectToPoints(this Basic.TCoordRect coordRect)
        {
            // Rect(Point, Point) sorts each axis's two values, so the size is never negative
            // whichever of Bottom and Top is larger.
            return new Rect(
                new Point(((double)coordRect.Left).CoordsToPoints(), ((double)coordRect.Bottom).CoordsToPoints()),
                new Point(((double)coordRect.Right).CoordsToPoints(), ((double)coordRect.Top).CoordsToPoints()));
        }

        /// <summary>
        /// With 72 PDF points to 96 points, 36 PDF points give 48 points.
        /// </summary>
        public static double PdfToPoints(this double pdfPoints) => pdfPoints / MeasurementUnitsHelper.PdfPointsInInch * MeasurementUnitsHelper.PointsInInch;

        public static double PointsToPdf(this double points) => points / MeasurementUnitsHelper.PointsInInch * MeasurementUnitsHelper.PdfPointsInInch;

        public static Point PointsToPdf(this Point points) => new Point(points.X.PointsToPdf(), points.Y.PointsToPdf());
    }
}
