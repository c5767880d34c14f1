using System;

namespace Melnotro.Designer.SystemDesign.Infrastructure.Mapping.Serialization
{
    /// <summary>
    /// A length (in points) or an angle (in degrees) as a document file stores it: the same unit,
    /// rounded so that a value that only carries arithmetic noise is written the same each time
    /// (the load maps read it back as it is).
    /// </summary>
    public static class Units
    {
        /// <summary>
        /// Decimal places kept: a millionth of a point is far below what the drawing shows.
        /// </summary>
        private const int StoredDecimals = 6;

        public static double PointsData(double points) => Round(points);

        public static double AngleDegreesData(double degrees) => Round(degrees);

        private static double Round(double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value) ? value : Math.Round(value, StoredDecimals, MidpointRounding.AwayFromZero);
        }
    }
}
