/*
 * Twenty-two primitive identifiers stored in one byte and numbered 0 to 21 by declared position.
 * ePrimitive_None is 0 and so is the default of an unset field. Values come only from order, so
 * inserting a member mid-list shifts every later number; for example, ePrimitive_Chart is
 * currently 5.
 */
namespace BasicTypes
{
    public enum TPrimitiveId : byte
    {
        ePrimitive_None = 0,
        ePrimitive_Wave,
        ePrimitive_XAxis,
        ePrimitive_YAxis,
        ePrimitive_Plot,
        ePrimitive_Chart,
        ePrimitive_WaveLegend,
        ePrimitive_WaveLabel,
        ePrimitive_ScrollArrow,
        ePrimitive_SelectionButton,
        ePrimitive_ChartTitle,
        ePrimitive_PlotTitle,
        ePrimitive_GridArea,
        ePrimitive_GridLines,
        ePrimitive_MeasurementCursor,
        ePrimitive_MeasurementCursorData,
        ePrimitive_TableChart,
        ePrimitive_BodePlotChart,
        ePrimitive_SmithChart,
        ePrimitive_NoiseChart,
        ePrimitive_PolarChart,
        ePrimitive_AnimatedChart
    }
    
    public static class TPrimitiveIdConsts
    {
        public const TPrimitiveId First = TPrimitiveId.ePrimitive_None;
        public const TPrimitiveId Last = TPrimitiveId.ePrimitive_AnimatedChart;
    }
}
