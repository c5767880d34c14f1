namespace Rt_SimView
{
    /// <summary>
    /// Byte-sized; numeric values are part of the COM contract and must not be renumbered.
    /// </summary>
    public enum TSimViewChartType : byte
    {
        eSimViewChartType_XYscatter = 0,
        eSimViewChartType_Table = 1,
        eSimViewChartType_PoleZero = 2,
        eSimViewChartType_Histogram = 3,
        eSimViewChartType_XYscatterNoApproximation = 4,
        eSimViewChartType_MeasTable = 5,
        eSimViewChartType_Sensitivity = 6,
        eSimViewChartType_Smoke = 7,
        // The time-domain reflectometry chart, which the sim data panel (151) gives no waveform
        // measurements; numbered after the others: the host's own number is not in the tree.
        eSimViewChartType_TDR = 8,
        eSimViewChartType_Polar = 9,
        eSimViewChartType_Impedance = 10,
        eSimViewChartType_MeasurementPlot = 11,
        eSimViewChartType_Stress = 12,
        eSimViewChartType_FrequencyDomain = 13,
        eSimViewChartType_StripChart = 14
    }


    /// <summary>
    /// Adding a type after Smoke requires moving Last to it.
    /// </summary>
    public static class TSimViewChartTypeConsts
    {
        public const TSimViewChartType First = TSimViewChartType.eSimViewChartType_XYscatter;
        public const TSimViewChartType Last = TSimViewChartType.eSimViewChartType_StripChart;
    }
}
