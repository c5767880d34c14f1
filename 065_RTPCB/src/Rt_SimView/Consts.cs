/*
 * Holds the log-scale floor for the Y axis and a read-only table mapping each of the eight
 * TSimViewChartType values to its display text.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Rt_SimView
{
    public class Consts
    {
        /// <summary>
        /// The floor and its order must stay in step: log10(1E-16) = -16, so changing one requires
        /// changing the other.
        /// </summary>
        public const double cLogYMin = 1E-16;
        public const int cLogYMinOrder = -16;

        /// <summary>
        /// Display text can differ from the key's name; for example, eSimViewChartType_Smoke shows
        /// as "Stress".
        /// </summary>
        public static readonly IReadOnlyDictionary<TSimViewChartType, string> cChartTypeStrings = new ReadOnlyDictionary<TSimViewChartType, string>(new Dictionary<TSimViewChartType, string>
        {
            { TSimViewChartType.eSimViewChartType_XYscatter, "XY Scatter" },
            { TSimViewChartType.eSimViewChartType_Table, "Table" },
            { TSimViewChartType.eSimViewChartType_PoleZero, "Pole-Zero" },
            { TSimViewChartType.eSimViewChartType_Histogram, "Histogram" },
            { TSimViewChartType.eSimViewChartType_XYscatterNoApproximation, "XY Scatter Without Approximation" },
            { TSimViewChartType.eSimViewChartType_MeasTable, "MeasTable" },
            { TSimViewChartType.eSimViewChartType_Sensitivity, "Sensitivity" },
            { TSimViewChartType.eSimViewChartType_Smoke, "Stress" }
        });
    }
}
