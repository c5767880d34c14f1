using BasicTypes;

namespace SimView;

/// <summary>
/// Maps each viewable primitive id to the single object that draws it.
/// </summary>
public static class Draw
{
    /// <summary>
    /// Sized from the enum's name count, so it assumes the enum values run contiguously from zero.
    /// </summary>
    public static readonly TDrawPrimitive?[] GvDrawPrimitives = new TDrawPrimitive[Enum.GetNames(typeof(TViewablePrimitiveId)).Length];

    /// <summary>
    /// A new enum member needs a line here, or its slot stays null.
    /// </summary>
    static Draw()
    {
        // The undefined id has no drawer; callers must handle the null entry.
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_undefined] = null;
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_standardChart] = new TDrawStandardChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_cellularChart] = new TDrawCellularChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_tableChart] = new TDrawTableChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_measuretableChart] = new TDrawMeasTableChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_raddmgtableChart] = new TDrawSensTableChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_smoketableChart] = new TDrawSmokeTableChart();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_standardPlot] = new TDrawStandardPlot();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_cellularPlot] = new TDrawCellularPlot();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_standardWave] = new TDrawStandardWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_cellularWave] = new TDrawCellularWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_poleZeroStandardWave] = new TDrawPoleZeroStandardWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_poleZeroCellularWave] = new TDrawPoleZeroCellularWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_tableWave] = new TDrawTableWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_waveLegend] = new TDrawWaveLegend();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_waveLabel] = new TDrawWaveLabel();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_scrollArrow] = new TDrawScrollArrow();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_selectButton] = new TDrawSelectionButton();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_chartTitle] = new TDrawChartTitle();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_plotTitle] = new TDrawPlotTitle();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_standardMeasurementCursor] = new TDrawStandardMeasurementCursor();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_measurementCursorData] = new TDrawMeasurementCursorData();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_cellularMeasurementCursor] = new TDrawCellularMeasurementCursor();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_standardGridArea] = new TDrawStandardGridArea();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_cellularGridArea] = new TDrawCellularGridArea();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_standardGridLines] = new TDrawStandardGridLines();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_cellularGridLines] = new TDrawCellularGridLines();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_standardXAxis] = new TDrawStandardXAxis();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_cellularXAxis] = new TDrawCellularXAxis();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_standardYAxis] = new TDrawStandardYAxis();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_cellularYAxis] = new TDrawCellularYAxis();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_histogramStandardWave] = new TDrawHistogramStandardWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_histogramCellularWave] = new TDrawHistogramCellularWave();
        GvDrawPrimitives[(int)TViewablePrimitiveId.pi_tableDigitalWave] = new TDrawDigitalWave();
    }
}
