using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Rt_SimView
{
    public class Consts
    {
        /// <summary>
        /// Smallest Y value on a logarithmic axis; it equals 10 to the power cLogYMinOrder, so keep
        /// the two constants in step.
        /// </summary>
        public const double cLogYMin = 1E-16;
        public const int cLogYMinOrder = -16;

        /// <summary>
        /// Caption for each chart type; a chart type missing from this table throws on indexer
        /// lookup.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSimViewChartType, string> cChartTypeStrings = new ReadOnlyDictionary<TSimViewChartType, string>(new Dictionary<TSimViewChartType, string>
        {
            { TSimViewChartType.eSVCT_XY, "XY Scatter" },
            { TSimViewChartType.eSVCT_Table, "Table" },
            { TSimViewChartType.eSVCT_PoleZero, "Pole-Zero" },
            { TSimViewChartType.eSVCT_Histogram, "Histogram" },
            { TSimViewChartType.eSVCT_XYWithoutApproximation, "XY Scatter Without Approximation" },
            { TSimViewChartType.eSVCT_MeasTable, "MeasTable" },
            { TSimViewChartType.eSVCT_SensTable, "Sensitivity" },
            { TSimViewChartType.eSVCT_Stress, "Stress" }
        });
    }
}
