/*
 * Builds one shared table of drawing objects, indexed by the ordinal of TViewablePrimitiveId, so
 * code can look up a renderer from a primitive id. The array has one slot per enum name. The
 * static constructor puts a single instance of each drawing class into its slot, and the None slot
 * holds null. Most primitive kinds come in standard and cellular variants, each with its own
 * drawing class.
 */
using System;
using BasicTypes;

namespace SimView;

public static class Draw
{
    /// <summary>
    /// The length is the count of enum names, so indexing by (int)id holds only while the enum
    /// values run contiguously from 0. A slot the constructor does not assign stays null, which is
    /// why the element type is nullable.
    /// </summary>
    public static readonly TDrawPrimitive?[] GvDrawPrimitives = new TDrawPrimitive[Enum.GetNames(typeof(TViewablePrimitiveId)).Length];

    /// <summary>
    /// The runtime runs this before the first access to GvDrawPrimitives, so the table is filled
    /// before any caller reads it. Every chart that uses a given primitive id gets the same
    /// instance.
    /// </summary>
    static Draw()
    {
        // None has no drawing object, so lookups must check for null before use.
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_None] = null;
        // The chart-level entries (standard, cellular, table and the table variants) come first.
        // The plot, wave, legend, label and control entries follow them.
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardChart] = new TDrawStandardChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularChart] = new TDrawCellularChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_TableChart] = new TDrawTableChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_MeasTableChart] = new TDrawMeasTableChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_SensTableChart] = new TDrawSensTableChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_SmokeTableChart] = new TDrawSmokeTableChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardPlot] = new TDrawStandardPlot();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularPlot] = new TDrawCellularPlot();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardWave] = new TDrawStandardWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularWave] = new TDrawCellularWave();
        // The pole-zero, histogram and digital wave kinds each have their own drawing class,
        // separate from the plain standard and cellular wave classes.
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_PoleZeroStandardWave] = new TDrawPoleZeroStandardWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_PoleZeroCellularWave] = new TDrawPoleZeroCellularWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_TableWave] = new TDrawTableWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_WaveLegend] = new TDrawWaveLegend();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_WaveLabel] = new TDrawWaveLabel();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_ScrollArrow] = new TDrawScrollArrow();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_SelectionButton] = new TDrawSelectionButton();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_ChartTitle] = new TDrawChartTitle();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_PlotTitle] = new TDrawPlotTitle();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardMeasurementCursor] = new TDrawStandardMeasurementCursor();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_MeasurementCursorData] = new TDrawMeasurementCursorData();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularMeasurementCursor] = new TDrawCellularMeasurementCursor();
        // The grid areas, grid lines and both axes also come in standard and cellular forms,
        // matching the chart kind that uses them.
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardGridArea] = new TDrawStandardGridArea();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularGridArea] = new TDrawCellularGridArea();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardGridlines] = new TDrawStandardGridLines();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularGridlines] = new TDrawCellularGridLines();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardXAxis] = new TDrawStandardXAxis();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularXAxis] = new TDrawCellularXAxis();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_StandardYAxis] = new TDrawStandardYAxis();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_CellularYAxis] = new TDrawCellularYAxis();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_HistogramStandardWave] = new TDrawHistogramStandardWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_HistogramCellularWave] = new TDrawHistogramCellularWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.eViewablePrimitive_DigitalWave] = new TDrawDigitalWave();
    }
}
