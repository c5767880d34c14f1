/*
 * Converts lengths between the document's internal integer units and millimetres or mils, always
 * passing through mils in both directions, with 0.0254 mm to the mil for metric. A null internal
 * length stays null.
 */
using System;

namespace Melnotro.Designer.InteractiveProperties.Common.Implementation.Converters
{
    /// <summary>
    /// Lengths between the document's internal units (10000 to the mil) and the measurement
    /// system's unit (mm or mil).
    /// </summary>
    public static class Converter
    {
        private const decimal InternalUnitsPerMil = 10000m;
        private const decimal MillimetresPerMil = 0.0254m;

        public static decimal? InternalToMeasurementSystem(long? value, MeasurementSystem measurementSystem)
        {
            if (value == null)
                return null;
            var mils = value.Value / InternalUnitsPerMil;
            return measurementSystem == MeasurementSystem.Metric ? mils * MillimetresPerMil : mils;
        }

        public static decimal MeasurementSystemToInternal(decimal value, MeasurementSystem measurementSystem)
        {
            var mils = measurementSystem == MeasurementSystem.Metric ? value / MillimetresPerMil : value;
            // Rounds to a whole internal unit, with midpoints going to the even neighbour by
            // Math.Round's default. For example, 1 mm is 1 / 0.0254 ≈ 39.3700787 mils, which times
            // 10000 is ≈ 393700.79 and rounds to 393701.
            return Math.Round(mils * InternalUnitsPerMil);
        }

        public static string GetMeasurementUnitName(MeasurementSystem measurementSystem)
        {
            return measurementSystem == MeasurementSystem.Metric ? "mm" : "mil";
        }
    }
}
