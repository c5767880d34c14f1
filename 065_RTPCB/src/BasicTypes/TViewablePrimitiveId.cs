/*
 * Fifty-five viewable primitive kinds stored in one byte and numbered 0 to 54 by declared
 * position. eViewablePrimitive_None is 0 and so the default. Only None has an explicit value, so
 * inserting a member renumbers every member after it. First and Last span None to
 * SecondaryMeasurementCursor.
 */
namespace BasicTypes
{
    public enum TViewablePrimitiveId : byte
    {
        eViewablePrimitive_None = 0,
        eViewablePrimitive_ChartTitle,
        eViewablePrimitive_WaveLegend,
        eViewablePrimitive_PlotTitle,
        eViewablePrimitive_WaveLabel,
        eViewablePrimitive_ScrollArrow,
        eViewablePrimitive_SelectionButton,
        eViewablePrimitive_MeasurementCursorData,
        /// <summary>
        /// The Standard group (8 to 15) and the Cellular group (16 to 23) list Chart, Plot, Wave,
        /// MeasurementCursor, GridArea, Gridlines, XAxis and YAxis in the same order. Matching
        /// members therefore stay eight apart; for example, StandardWave is 10 and CellularWave is
        /// 18.
        /// </summary>
        eViewablePrimitive_StandardChart,
        eViewablePrimitive_StandardPlot,
        eViewablePrimitive_StandardWave,
        eViewablePrimitive_StandardMeasurementCursor,
        eViewablePrimitive_StandardGridArea,
        eViewablePrimitive_StandardGridlines,
        eViewablePrimitive_StandardXAxis,
        eViewablePrimitive_StandardYAxis,
        eViewablePrimitive_CellularChart,
        eViewablePrimitive_CellularPlot,
        eViewablePrimitive_CellularWave,
        eViewablePrimitive_CellularMeasurementCursor,
        eViewablePrimitive_CellularGridArea,
        eViewablePrimitive_CellularGridlines,
        eViewablePrimitive_CellularXAxis,
        eViewablePrimitive_CellularYAxis,
        /// <summary>
        /// Table kinds start at 24. Pole-zero and histogram then each pair a standard and a
        /// cellular wave, at 26/27 and 28/29.
        /// </summary>
        eViewablePrimitive_TableChart,
        eViewablePrimitive_TableWave,
        eViewablePrimitive_PoleZeroStandardWave,
        eViewablePrimitive_PoleZeroCellularWave,
        eViewablePrimitive_HistogramStandardWave,
        eViewablePrimitive_HistogramCellularWave,
        eViewablePrimitive_MeasTableChart,
        eViewablePrimitive_SensTableChart,
        eViewablePrimitive_SmokeTableChart,
        eViewablePrimitive_DigitalWave,
        eViewablePrimitive_GraphEditorGridArea,
        eViewablePrimitive_GraphEditorGridlines,
        eViewablePrimitive_GraphEditorPlot,
        eViewablePrimitive_StripChartPlot,
        eViewablePrimitive_TimeXAxis,
        eViewablePrimitive_TimeYAxis,
        eViewablePrimitive_BodePlotChart,
        eViewablePrimitive_SmithChart,
        eViewablePrimitive_NoiseChart,
        eViewablePrimitive_PolarChart,
        eViewablePrimitive_AnimatedChart,
        eViewablePrimitive_ImpedanceWave,
        eViewablePrimitive_PolarWave,
        eViewablePrimitive_BarChart,
        eViewablePrimitive_BarWave,
        eViewablePrimitive_ImpedanceBarWave,
        eViewablePrimitive_PolarBarWave,
        eViewablePrimitive_PieChart,
        eViewablePrimitive_PieSlice,
        eViewablePrimitive_StressChart,
        /// <summary>
        /// This member is 54, the highest value, so any member appended after it also needs Last
        /// updated.
        /// </summary>
        eViewablePrimitive_SecondaryMeasurementCursor
    }
    
    public static class TViewablePrimitiveIdConsts
    {
        public const TViewablePrimitiveId First = TViewablePrimitiveId.eViewablePrimitive_None;
        public const TViewablePrimitiveId Last = TViewablePrimitiveId.eViewablePrimitive_SecondaryMeasurementCursor;
    }
}
