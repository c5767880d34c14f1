namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers
{
    /// <summary>
    /// Lengths between the drawing's points (1/96 inch, as WPF's units), millimetres, mils (1/1000
    /// inch), the host's coordinates (1/10,000,000 inch) and PDF points (1/72 inch).
    /// </summary>
    public static partial class MeasurementUnitsHelper
    {
        internal const double PointsInInch = 96;
        internal const double MmsInInch = 25.4;
        internal const double MilsInInch = 1000;
        internal const double CoordsInInch = 10000000;
        internal const double PdfPointsInInch = 72;

        public static double MmsToPoints(double mms) => mms / MmsInInch * PointsInInch;

        public static double MilsToPoints(double mils) => mils / MilsInInch * PointsInInch;

        public static double PointsToMms(double points) => points / PointsInInch * MmsInInch;

        public static double PointsToMils(double points) => points / PointsInInch * MilsInInch;
    }
}
