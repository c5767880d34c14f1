/*
 * Converts lengths between points and the user's measurement system: millimetres for Metric and
 * mils for any other value, through MeasurementUnitsHelper. Each direction has two overloads, one
 * for each MeasurementSystem enum, and both use the same logic.
 */
using System;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Units;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters
{
    public static class PointsToLengthConverter
    {
        /// <summary>
        /// Number of decimal places used when the caller passes a null precision.
        /// </summary>
        private const int DefaultPrecision = 3;

        public static double ConvertTo(double points, Rt_SystemDesign.MeasurementSystem measurementSystem, int? precision)
        {
            // With a null precision, the millimetre or mil value is rounded to three decimals.
            // Math.Round throws if precision is outside 0 to 15.
            return Math.Round(measurementSystem == Rt_SystemDesign.MeasurementSystem.Metric
                ? MeasurementUnitsHelper.PointsToMms(points)
                : MeasurementUnitsHelper.PointsToMils(points), precision ?? DefaultPrecision);
        }

        public static double ConvertTo(double points, Interfaces.Units.MeasurementSystem measurementSystem,
            int? precision)
        {
            return Math.Round(measurementSystem == Interfaces.Units.MeasurementSystem.Metric
                ? MeasurementUnitsHelper.PointsToMms(points)
                : MeasurementUnitsHelper.PointsToMils(points), precision ?? DefaultPrecision);
        }

        public static double ConvertFrom(double length, Rt_SystemDesign.MeasurementSystem measurementSystem)
        {
            // Points are rounded to a whole number here, using Math.Round's default round-to-even
            // rule, so 2.5 becomes 2 and 3.5 becomes 4.
            return Math.Round(measurementSystem == Rt_SystemDesign.MeasurementSystem.Metric
                ? MeasurementUnitsHelper.MmsToPoints(length)
                : MeasurementUnitsHelper.MilsToPoints(length));
        }

        public static double ConvertFrom(double length, Interfaces.Units.MeasurementSystem measurementSystem)
        {
            return Math.Round(measurementSystem == Interfaces.Units.MeasurementSystem.Metric
                ? MeasurementUnitsHelper.MmsToPoints(length)
                : MeasurementUnitsHelper.MilsToPoints(length));
        }
    }
}
