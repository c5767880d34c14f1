/*
 * Reads and writes the viewer's line-oriented chart files. The first is a data file: its first
 * line starts with "SDF:", then comes a chart-setup block, then per-chart wave data. The second is
 * a setup file holding only the setup block, and the third covers tab-separated single-wave and
 * text exports. Every saver writes to a temporary file and hands it to FileOwnershipMoveTempFile,
 * and the two binary savers first switch the thread culture's decimal separator to '.'. Loading a
 * data file takes two passes: Load_BinarySDF builds charts and source waves from the data
 * sections, then reopens the file through Load_ChartSetupsFromFile, because setup lines refer to
 * source waves by name and to plots and waves by index. The setup reader keeps the current chart,
 * plot, axis flag, wave and measurement in locals and routes each line by its leading key, so each
 * key must follow the line that created the object it changes.
 */
namespace SimView {
    using System;
    using System.Linq;
    public static class FileIOFunctions {
        /// <summary>
        /// Marker lines around the setup block. Save_ChartCollectionSetup writes both of them.
        /// Load_ChartSetupsFromFile searches for the begin line, while Skip_ChartSetups,
        /// Load_ChartSetups and LoadChartsInfo all stop at the end line.
        /// </summary>
        private const string ChartSetupsBeginKey = "#ChartSetupsBegin";
        private const string ChartSetupsEndKey = "#ChartSetupsEnd";
        /// <summary>
        /// Written once after all charts. On load it picks the active chart by name, but only while
        /// a chart is current and no single chart is being restored.
        /// </summary>
        private const string ActiveChartNameKey = "ActiveChartName:";
        private const string FilteredWavesBlendKey = "FilteredWavesBlend:";
        /// <summary>
        /// Version text; Save_BinarySDF writes the same text after the SDF key in the first line of
        /// every data file.
        /// </summary>
        private const string FileVersion = "1.0";
        /// <summary>
        /// Start of the first line of a data file. The data readers reject a file whose first line
        /// lacks it. A setup-only file starts with the begin marker instead, which is how
        /// Load_ChartSetupsFromFile tells the two kinds apart.
        /// </summary>
        private const string SDFKey = "SDF:";
        /// <summary>
        /// Second line of a data file. Its count becomes the progress bar total on save and on
        /// load, and Load_BinarySDF refuses a file whose second line lacks this key.
        /// </summary>
        private const string TotalPointsKey = "TotalPoints:";
        /// <summary>
        /// Leading text that routes a setup line to ProcessChartString. No plot, wave or
        /// measurement key may begin with it, or Load_ChartSetups would hand that line to the chart
        /// parser.
        /// </summary>
        private const string ChartPrefix = "Chart";
        /// <summary>
        /// Opens one chart's lines. In the setup block it selects an existing chart by name. In the
        /// data section Load_BinarySDF creates a new chart with that name.
        /// </summary>
        private const string ChartKey = "Chart:";
        /// <summary>
        /// Follows the chart line in both sections. In the setup block it reselects the chart by
        /// id, and LoadChartsInfo pairs it with the name read just before it.
        /// </summary>
        private const string ChartIdKey = "ChartId:";
        /// <summary>
        /// Data-section flag that is false for charts taken from the hidden list. Load_BinarySDF
        /// uses it to hide those charts again after everything is loaded.
        /// </summary>
        private const string ChartShowKey = "ChartShow:";
        private const string ChartXMinRealKey = "ChartXMinReal:";
        private const string ChartXMaxRealKey = "ChartXMaxReal:";
        private const string ChartViewKey = "ChartView:";
        private const string ChartTitleKey = "ChartTitle:";
        private const string ChartBackgroundColorKey = "ChartBackgroundColor:";
        private const string ChartForegroundColorKey = "ChartForegroundColor:";
        private const string ChartGridColorKey = "ChartGridColor:";
        private const string ChartXDivisionsKey = "ChartXDivisions:";
        private const string ChartXOffsetKey = "ChartXOffset:";
        private const string ChartXDivSizeKey = "ChartXDivSize:";
        private const string ChartXMinKey = "ChartXMin:";
        private const string ChartXMaxKey = "ChartXMax:";
        /// <summary>
        /// TRUE means the X range lines were left out because the chart's X axis was in its default
        /// state. On load the value becomes the chart's InitializeXNeeded flag.
        /// </summary>
        private const string ChartUseXDefaultsKey = "ChartUseXDefaults:";
        private const string ChartAutoXMinKey = "ChartAutoXMin:";
        private const string ChartAutoXMaxKey = "ChartAutoXMax:";
        /// <summary>
        /// Unlike most keys this one has no colon, and the writer emits it followed by a space. A
        /// colon added to the reader's test alone would no longer match the written lines.
        /// </summary>
        private const string ChartAutoXDivKey = "ChartAutoXDiv";
        private const string ChartXDataTypeKey = "ChartXDataType:";
        private const string ChartPrimaryYDataTypeKey = "ChartPrimaryYDataType:";
        private const string ChartXScaleModeKey = "ChartXScaleMode:";
        private const string ChartXScaleLogBaseKey = "ChartXScaleLogBase:";
        private const string ChartYScaleModeKey = "ChartYScaleMode:";
        private const string ChartBoldWavesKey = "ChartBoldWaves:";
        private const string ChartHighlightSimilarWavesKey = "ChartHighlightSimilarWaves:";
        private const string ChartShowDataPointsKey = "ChartShowDataPoints:";
        private const string ChartShowWaveSymbolsKey = "ChartShowWaveSymbols:";
        private const string ChartShowChartTitleKey = "ChartShowChartTitle:";
        private const string ChartShowPlotTitleKey = "ChartShowPlotTitle:";
        private const string ChartShowAxisLabelsKey = "ChartShowAxisLabels:";
        private const string ChartZoomPlotsSeparatelyKey = "ChartZoomPlotsSeparately:";
        private const string ChartFourierLengthKey = "ChartFFTLength:";
        private const string ChartDisplayMeasurementsKey = "ChartDisplayMeasurements:";
        private const string ChartTableKey = "ChartTable:";
        private const string ChartTypeKey = "ChartType:";
        private const string ChartFourierKey = "ChartFourier:";
        private const string ChartXUnitStrKey = "ChartXUnitStr:";
        private const string ChartXLabelKey = "ChartXLabel:";
        private const string ChartActiveWaveKey = "ChartActiveWaveId:";
        private const string ChartActiveCellIndexKey = "ChartActiveCellIndex:";
        private const string ChartTopCellIndexKey = "ChartTopCellIndex:";
        private const string ChartRelatedChartIdKey = "ChartRelatedChartId:";
        private const string ChartAnalysisTemperatureKey = "ChartAnalysisTemperature:";
        private const string ChartCursorAXPosKey = "ChartCursorAXPos:";
        private const string ChartCursorAXValKey = "ChartCursorAXVal:";
        private const string ChartCursorAYPosKey = "ChartCursorAYPos:";
        private const string ChartCursorAYValKey = "ChartCursorAYVal:";
        private const string ChartCursorAWaveKey = "ChartCursorAWaveId:";
        private const string ChartCursorBXPosKey = "ChartCursorBXPos:";
        private const string ChartCursorBYPosKey = "ChartCursorBYPos:";
        private const string ChartCursorBXValKey = "ChartCursorBXVal:";
        private const string ChartCursorBYValKey = "ChartCursorBYVal:";
        private const string ChartCursorBWaveKey = "ChartCursorBWaveId:";
        private const string ChartDeltaItemKey = "ChartDeltaItem:";
        private const string ChartCursorDisplayAcRms = "ChartCursorDisplay_AcRms:";
        private const string ChartCursorDisplayAverage = "ChartCursorDisplay_Average:";
        private const string ChartCursorDisplayBminusA = "ChartCursorDisplay_BminusA:";
        private const string ChartCursorDisplayFrequency = "ChartCursorDisplay_Frequency:";
        private const string ChartCursorDisplayMaximum = "ChartCursorDisplay_Maximum:";
        private const string ChartCursorDisplayMinimum = "ChartCursorDisplay_Minimum:";
        private const string ChartCursorDisplayRMS = "ChartCursorDisplay_RMS:";
        private const string ChartCursorDisplayXY = "ChartCursorDisplay_XY:";
        /// <summary>
        /// Leading text that routes a setup line to ProcessPlotString. Plot, Y-axis and X-axis keys
        /// all start with it.
        /// </summary>
        private const string CellPrefix = "Cell";
        private const string CellKey = "Cell:";
        private const string CellHeightKey = "CellHeight:";
        private const string CellYDivisionsKey = "CellYDivisions:";
        private const string CellPrimaryYDivisionsKey = "CellPrimaryYDivisions:";
        private const string CellIsScaledKey = "CellIsScaled:";
        private const string CellXGridKey = "CellXGrid:";
        private const string CellYGridKey = "CellYGrid:";
        private const string CellMinorGridKey = "CellMinorGrid:";
        private const string CellGridStyleKey = "CellGridStyle:";
        /// <summary>
        /// First line of each Y-axis group. On load it decides whether a new axis is created and
        /// selects that axis, so it must come before the axis's other lines.
        /// </summary>
        private const string CellAxisKey = "CellAxisDivisions:";
        private const string CellAxisDivSizeKey = "CellAxisDivSize:";
        private const string CellAxisOffsetKey = "CellAxisOffset:";
        private const string CellAxisLabelKey = "CellAxisLabel:";
        private const string CellAxisUnitsKey = "CellAxisUnits:";
        private const string CellAxisMinKey = "CellAxisAutoMin:";
        private const string CellAxisMaxKey = "CellAxisAutoMax:";
        private const string CellAxisDivKey = "CellAxisAutoDiv:";
        private const string CellSelectedAxisKey = "CellSelectedAxis:";
        /// <summary>
        /// No colon, matching the written title line, which is this key followed by a space.
        /// </summary>
        private const string CellTitleKey = "CellTitle";
        private const string CellAxisAutoUnitsKey = "CellAxisAutoUnits:";
        private const string CellAxisScaleModeKey = "CellAxisScaleMode:";
        private const string CellAxisLogScaleBaseKey = "CellAxisLogScaleBase:";
        /// <summary>
        /// X-axis keys start with CellXAxis and Y-axis keys with CellAxis. Because neither set is a
        /// prefix of the other, ProcessPlotString can offer each remaining Cell line to both axis
        /// parsers.
        /// </summary>
        private const string CellXAxisKey = "CellXAxisDivisions:";
        private const string CellXAxisDivSizeKey = "CellXAxisDivSize:";
        private const string CellXAxisOffsetKey = "CellXAxisOffset:";
        private const string CellXAxisLabelKey = "CellXAxisLabel:";
        private const string CellXAxisUnitsKey = "CellXAxisUnits:";
        private const string CellXAxisMinKey = "CellXAxisMin:";
        private const string CellXAxisMaxKey = "CellXAxisMax:";
        private const string CellXAxisAutoMinKey = "CellXAxisAutoMin:";
        private const string CellXAxisAutoMaxKey = "CellXAxisAutoMax:";
        private const string CellXAxisAutoDivKey = "CellXAxisAutoDiv:";
        /// <summary>
        /// No colon here either; the writer emits the key followed by a space and the reader tests
        /// the same text.
        /// </summary>
        private const string CellXAxisAutoLabelKey = "CellXAxisAutoLabel";
        private const string CellXAxisAutoUnitsKey = "CellXAxisAutoUnits:";
        private const string CellXAxisScaleModeKey = "CellXAxisScaleMode:";
        private const string CellXAxisLogScaleBaseKey = "CellXAxisLogScaleBase:";
        private const string CellXAxisZoomOffsetKey = "CellXAxisZoomOffset:";
        private const string CellXAxisZoomRangeKey = "CellXAxisZoomRange:";
        private const string CellIsDigitalKey = "CellIsDigital:";
        private const string CellIsPartialKey = "CellIsPartial:";
        /// <summary>
        /// Numeric wave type. While the current wave's type is generated, Load_BinarySDF copies the
        /// gathered generation values into it.
        /// </summary>
        private const string WaveTypeKey = "WaveType:";
        private const string WaveSineOffsetKey = "SineOffset:";
        private const string WaveSineAmpKey = "SineAmp:";
        private const string WaveSineFreqKey = "SineFreq:";
        private const string WaveSineDelayKey = "SineDelay:";
        private const string WaveSineDampKey = "SineDamp:";
        private const string WaveSinePhaseKey = "SinePhase:";
        private const string WavePulseInitKey = "PulseInit:";
        private const string WavePulsePulseKey = "PulsePulse:";
        private const string WavePulseDelayKey = "PulseDelay:";
        private const string WavePulseRiseKey = "PulseRise:";
        private const string WavePulseFallKey = "PulseFall:";
        private const string WavePulseWidthKey = "PulseWidth:";
        private const string WavePulsePeriodKey = "PulsePeriod:";
        private const string WavePulsePhaseKey = "PulsePhase:";
        /// <summary>
        /// Generation keys. Cycles and samples are written for every generated wave; the sine or
        /// pulse keys that follow depend on the generation type.
        /// </summary>
        private const string WaveCyclesGenKey = "Cycles:";
        private const string WaveSamplesGenKey = "Samples:";
        private const string WaveGenTypeKey = "WaveGenType:";
        /// <summary>
        /// Leading text that routes setup lines to ProcessWaveString. In the data section the same
        /// prefix marks the source-wave lines.
        /// </summary>
        private const string WavePrefix = "Wave";
        /// <summary>
        /// In the data section this line creates a source wave. In the setup block it plots a copy
        /// of the source wave with that name.
        /// </summary>
        private const string WaveKey = "Wave:";
        /// <summary>
        /// Setup line that creates a fresh plotted wave; the sensitivity and smoke keys below
        /// create the two record kinds instead.
        /// </summary>
        private const string WaveNameKey = "WaveName:";
        private const string WaveForSensChartKey = "WaveForSensChart:";
        private const string WaveForSmokeChartKey = "WaveForSmokeChart:";
        private const string WaveSmokeParameterNameKey = "WaveSmokeParameterName:";
        private const string WaveHintKey = "WaveHint:";
        private const string WaveYDivSizeKey = "WaveYDivSize:";
        private const string WaveYOffsetKey = "WaveYOffset:";
        private const string WavePrimaryYDivSizeKey = "WavePrimaryYDivSize:";
        private const string WavePrimaryYOffsetKey = "WavePrimaryYOffset:";
        private const string WaveDataTypeKey = "WaveDataType:";
        private const string WaveYUnitStrKey = "WaveYUnitStr:";
        private const string WaveXUnitStrKey = "WaveXUnitStr:";
        /// <summary>
        /// Point count of the wave whose lines follow. It sizes both data blocks, and in the
        /// readers it clears the flag that says the extended block was already read.
        /// </summary>
        private const string WavePointsKey = "WavePoints:";
        private const string WaveIsXComplexKey = "WaveIsXComplex:";
        private const string WaveIsYComplexKey = "WaveIsYComplex:";
        private const string WaveVariableTypeKey = "WaveVariableType:";
        /// <summary>
        /// Marker before the old copy of a wave's points; when this copy is skipped, each value
        /// counts as four bytes.
        /// </summary>
        private const string WaveDataStart = "WaveDataStart";
        /// <summary>
        /// Marker before the extended copy of a wave's points; when skipped, each value counts as
        /// eight bytes. It is written first, so readers use it and skip the old copy.
        /// </summary>
        private const string WaveExtendedDataStart = "WaveExtendedDataStart";
        private const string WavePeriodKey = "Period:";
        private const string WaveNumPeriodsKey = "NumPeriods:";
        private const string WaveMagnitudeKey = "Magnitude:";
        private const string WaveXOffsetKey = "XOffset:";
        private const string WaveYOffsetGenKey = "YOffset:";
        private const string WaveEqKey = "WaveEq:";
        private const string WaveXEqKey = "WaveXEq:";
        private const string WaveColorKey = "WaveColor:";
        private const string WaveSuffixKey = "WaveSuffix:";
        private const string WaveIndependentKey = "WaveIndependent:";
        /// <summary>
        /// Leading text that routes setup lines to ProcessMeasurementString, which attaches them to
        /// the current wave.
        /// </summary>
        private const string MeasurementPrefix = "Measurement";
        private const string MeasurementEnabledKey = "MeasurementEnabled:";
        private const string MeasurementNameKey = "MeasurementName:";
        private const string MeasurementTypeKey = "MeasurementType:";
        /// <summary>
        /// One line per parameter, in parameter order; the reader appends parameters in the order
        /// it meets them.
        /// </summary>
        private const string MeasurementParamKey = "MeasurementParamValue:";
        /// <summary>
        /// Column headings written by the table export.
        /// </summary>
        private const string DataTypePlot = "Plot";
        private const string DataTypeReal = "Real";
        private const string DataTypeImaginary = "Imaginary";
        private const string WaveForm = "Waveform";
        /// <summary>
        /// Column-name endings used by the complex text export.
        /// </summary>
        private const string ColumnSuffixReal = "_real";
        private const string ColumnSuffixImag = "_imag";
        /// <summary>
        /// Writes only the setup block, with no SDF header, so the file's first line is the begin
        /// marker that Load_ChartSetupsFromFile expects. With the flag false, a chart's X range is
        /// saved only when its X axis has left the default state.
        /// </summary>
        public static void Save_ChartSetupsFile(string argFileName, SDFInterfaces.IChartCollection argChartCollection)
        {
            // Numbers are formatted with the current thread culture. Switching its decimal
            // separator to '.' makes 2.5 come out as "2.5" even where the user's culture would
            // write "2,5". The returned separator is passed back at the end.
            string DecimalSeparator = SetDecimalSeparator(".");
            string OriginalFileName= argFileName;
            // All output goes to a temporary file first, so the destination is touched only after
            // the whole block has been written.
            argFileName = System.IO.Path.GetTempFileName();
            System.IO.BinaryWriter file = SimView.FileUtils.OpenBinaryFileForWriting(argFileName);
            SimView.FileIOFunctions.Save_ChartCollectionSetup(file, argChartCollection, false);
            SimView.FileUtils.CloseFile(file);
            // Moves the finished temporary file over the destination, or deletes it when another
            // owner holds the destination.
            SimView.FileIOFunctions.FileOwnershipMoveTempFile(argFileName, OriginalFileName);
            SetDecimalSeparator(DecimalSeparator);
        }
        
        /// <summary>
        /// Applies a setup block to charts that already exist: to every chart, or only to
        /// argSingleChart when one is given. Returns false when the file is missing or when no
        /// begin marker is found where expected.
        /// </summary>
        public static bool Load_ChartSetupsFromFile(string argFileName, SDFInterfaces.IChartCollection argChartCollection, SDFInterfaces.IChart argSingleChart)
        {
            if (!System.IO.File.Exists(argFileName))
            {
                return false;
            }
            System.IO.BinaryReader file = SimView.FileUtils.OpenBinaryFileForReading(argFileName);
            string line;
            // A data file starts with the SDF line and holds the block further on, so its lines
            // are read up to the begin marker. Any other file must have the marker as its very
            // first line.
            SimView.FileUtils.ReadLine(file, out line);
            if (StringUtils.Pos(SDFKey, line, 1) == 1)
            {
                while (SimView.FileUtils.ReadLine(file, out line))
                {
                    if (StringUtils.Pos(ChartSetupsBeginKey, line, 1) == 1)
                    {
                        break;
                    }
                }
            }
            bool loaded = false;
            // Reached either with the marker as the first line of a setup file or with the scan
            // above having stopped on it.
            if (StringUtils.Pos(ChartSetupsBeginKey, line, 1) == 1)
            {
                SimView.FileIOFunctions.Load_ChartSetups(file, argChartCollection, argSingleChart);
                loaded = true;
            }
            // A single chart whose restored flag is still false after loading gets
            // InitializeXNeeded set, so its X range is set up afresh.
            if ((argSingleChart != null) && !argSingleChart.GetProperty_RestoredFlag())
            {
                argSingleChart.SetProperty_InitializeXNeeded(true);
            }
            SimView.FileUtils.CloseFile(file);
            return loaded;
        }
        
        /// <summary>
        /// Writes a full data file. It writes the two header lines, then the setup block with X
        /// data always included. Then, for each chart, visible ones first and hidden ones after, it
        /// writes the chart's name, id, visibility and X range, followed by every source wave with
        /// its metadata and two copies of its points.
        /// </summary>
        public static void Save_BinarySDF(string argFileName, SDFInterfaces.IChartCollection argChartCollection)
        {
            string savedSeparator = SetDecimalSeparator(".");
            string DestFilename = argFileName;
            argFileName = System.IO.Path.GetTempFileName();
            System.IO.BinaryWriter file = SimView.FileUtils.OpenBinaryFileForWriting(argFileName);
            // These two lines form the header that Load_BinarySDF, LoadChartsInfo and
            // LoadWavesLastRealYValues check before they parse anything.
            SimView.FileUtils.WriteLine(file, "SDF: 1.0");
            int totalPoints = argChartCollection.GetProperty_TotalPointCount();
            // Progress is counted in points: the total is the collection's point count, and each
            // wave adds its own count once its data is written.
            MiscUtils.ProgressBar_Init("Saving " + MiscUtils.GetNewExtensionFileName(argFileName, "sdf"), totalPoints);
            SimView.FileUtils.WriteLine(file, "TotalPoints: " + totalPoints.ToString());
            // The setup block comes before the data. Load_BinarySDF skips it on its first pass and
            // applies it in a second pass, once the source waves it names exist.
            SimView.FileIOFunctions.Save_ChartCollectionSetup(file, argChartCollection, true);
            // Visible charts first, then hidden ones: the same order Save_ChartCollectionSetup
            // uses for the setup block.
            System.Collections.Generic.List<SDFInterfaces.IChart> charts = new System.Collections.Generic.List<SDFInterfaces.IChart>();
            int Count = argChartCollection.GetProperty_ChartCount();
            for (int i = 0; i<Count; i++)
            {
                charts.Add(argChartCollection.GetProperty_Chart(i));
            }
            int hiddenCount = argChartCollection.GetProperty_HiddenChartCount();
            for (int j=0; j<hiddenCount; j++)
            {
                charts.Add(argChartCollection.GetProperty_HiddenChart(j));
            }
            for (int k=0; k<charts.Count; k++)
            {
                SDFInterfaces.IChart chart = charts[k];
                SimView.FileUtils.WriteLine(file, "Chart: " + chart.GetProperty_Name());
                SimView.FileUtils.WriteLine(file, "ChartId: " + chart.GetProperty_UniqueId());
                // Visible charts fill the front of the list, so an index below the visible count
                // marks a shown chart. For example, with 3 visible and 2 hidden charts, k = 3 and
                // k = 4 write a false ChartShow.
                bool visibleFlag = k < argChartCollection.GetProperty_ChartCount();
                SimView.FileUtils.WriteLine(file, "ChartShow: " + MiscUtils.BooleanString(visibleFlag));
                SimView.FileUtils.WriteLine(file, "ChartXMinReal: " + MiscUtils.DoubleString(chart.GetProperty_XMin()));
                SimView.FileUtils.WriteLine(file, "ChartXMaxReal: " + MiscUtils.DoubleString(chart.GetProperty_XMax()));
                int sourceWaveCount = chart.GetProperty_SourceWaveCount();
                for (int m = 0; m < sourceWaveCount; m++)
                {
                    SDFInterfaces.ISourceWave wave = chart.GetProperty_SourceWave(m);
                    int pointCount = wave.GetProperty_PointCount();
                    bool isXComplex = wave.GetProperty_XComplex();
                    bool isYComplex = wave.GetProperty_YComplex();
                    SimView.FileUtils.WriteLine(file, "Wave: " + wave.GetProperty_Name());
                    SimView.FileUtils.WriteLine(file, "WaveYUnitStr: " + wave.GetProperty_YUnits());
                    SimView.FileUtils.WriteLine(file, "WaveHint: " + wave.GetProperty_Hint());
                    SimView.FileUtils.WriteLine(file, "WavePoints: " + pointCount.ToString());
                    SimView.FileUtils.WriteLine(file, "WaveIsXComplex: " + MiscUtils.BooleanString(isXComplex));
                    SimView.FileUtils.WriteLine(file, "WaveIsYComplex: " + MiscUtils.BooleanString(isYComplex));
                    // The wave type enum is written as its integer; the reader narrows that
                    // integer to a byte before casting it back.
                    SimView.FileUtils.WriteLine(file, "WaveType: " + ((int) wave.GetProperty_WaveType()).ToString());
                    // The variable type is written as its text from the shared table, and
                    // StringToVariableType turns it back by a case-insensitive lookup.
                    SimView.FileUtils.WriteLine(file, "WaveVariableType: " + BasicTypes.Consts.cVariableTypeStrings[wave.GetProperty_VariableType()]);
                    // Suffix and independence lines are written only when the suffix is non-empty
                    // or the flag is true. On load, their absence leaves the new wave's own values
                    // in place.
                    if (wave.GetProperty_Suffix() != "")
                    {
                        SimView.FileUtils.WriteLine(file, "WaveSuffix: " + wave.GetProperty_Suffix());
                    }
                    if (wave.GetProperty_Independent())
                    {
                        SimView.FileUtils.WriteLine(file, "WaveIndependent: " + MiscUtils.BooleanString(wave.GetProperty_Independent()));
                    }
                    // Generated waves also store their generation settings: type, cycles and
                    // samples always, then either the six sine values or the eight pulse values
                    // depending on the type.
                    if (wave.GetProperty_Generated())
                    {
                        SimView.FileUtils.WriteLine(file, "WaveGenType: " + ((int) wave.GetProperty_GenerationData().GenType).ToString());
                        SimView.FileUtils.WriteLine(file, "Cycles: " + wave.GetProperty_GenerationData().Cycles.ToString());
                        SimView.FileUtils.WriteLine(file, "Samples: " + wave.GetProperty_GenerationData().Samples.ToString());
                        if (wave.GetProperty_GenerationData().GenType == BasicTypes.TGenerationType.eSine)
                        {
                            SimView.FileUtils.WriteLine(file, "SineOffset: " + DoubleToStr(wave.GetProperty_GenerationData().Offset));
                            SimView.FileUtils.WriteLine(file, "SineAmp: " + DoubleToStr(wave.GetProperty_GenerationData().Amplitude));
                            SimView.FileUtils.WriteLine(file, "SineFreq: " + DoubleToStr(wave.GetProperty_GenerationData().Frequency));
                            SimView.FileUtils.WriteLine(file, "SineDelay: " + DoubleToStr(wave.GetProperty_GenerationData().Delay));
                            SimView.FileUtils.WriteLine(file, "SineDamp: " + DoubleToStr(wave.GetProperty_GenerationData().Damping));
                            SimView.FileUtils.WriteLine(file, "SinePhase: " + DoubleToStr(wave.GetProperty_GenerationData().Phase));
                        }
                        else if (wave.GetProperty_GenerationData().GenType == BasicTypes.TGenerationType.ePulse)
                        {
                            SimView.FileUtils.WriteLine(file, "PulseInit: " + DoubleToStr(wave.GetProperty_GenerationData().Initial));
                            SimView.FileUtils.WriteLine(file, "PulsePulse: " + DoubleToStr(wave.GetProperty_GenerationData().Pulse));
                            SimView.FileUtils.WriteLine(file, "PulseDelay: " + DoubleToStr(wave.GetProperty_GenerationData().PulseDelay));
                            SimView.FileUtils.WriteLine(file, "PulseRise: " + DoubleToStr(wave.GetProperty_GenerationData().Rise));
                            SimView.FileUtils.WriteLine(file, "PulseFall: " + DoubleToStr(wave.GetProperty_GenerationData().Fall));
                            SimView.FileUtils.WriteLine(file, "PulseWidth: " + DoubleToStr(wave.GetProperty_GenerationData().Width));
                            SimView.FileUtils.WriteLine(file, "PulsePeriod: " + DoubleToStr(wave.GetProperty_GenerationData().Period));
                            SimView.FileUtils.WriteLine(file, "PulsePhase: " + DoubleToStr(wave.GetProperty_GenerationData().PulsePhase));
                        }
                    }
                    // Each wave's points are written twice, extended copy first. Load_BinarySDF
                    // loads the extended copy and skips the old one by its byte size. A file with
                    // no extended block still loads from the old block.
                    SimView.FileUtils.WriteLine(file, "WaveExtendedDataStart");
                    SaveDataPoints(file, wave, pointCount, isXComplex, isYComplex, new WriteDataValueDelegate(FileUtils.WriteDataValue));
                    SimView.FileUtils.WriteLine(file, "WaveDataStart");
                    SaveDataPoints(file, wave, pointCount, isXComplex, isYComplex, new WriteDataValueDelegate(FileUtils.WriteOldDataValue));
                    // Advances the bar by this wave's point count, so after the last wave it has
                    // moved by the sum of all wave counts.
                    MiscUtils.ProgressBar_UpdateByNumber(pointCount);
                }
            }
            MiscUtils.ProgressBar_Finish();
            SimView.FileUtils.CloseFile(file);
            SimView.FileIOFunctions.FileOwnershipMoveTempFile(argFileName, DestFilename);
            SetDecimalSeparator(savedSeparator);
        }
        
        /// <summary>
        /// Writes points in the order x real, x imaginary if X is complex, y real, y imaginary if Y
        /// is complex, through the given value writer. LoadSingleDataPoint reads them back in the
        /// same order, and an empty line closes the block.
        /// </summary>
        private static void SaveDataPoints(System.IO.BinaryWriter file, SDFInterfaces.ISourceWave wave, int pointCount, bool isXComplex, bool isYComplex, WriteDataValueDelegate writeDataValueFunction)
        {
            for (int i = 0; i<pointCount; i++)
            {
                TDataValue xReal = wave.XReal(i);
                writeDataValueFunction(file, xReal);
                if (isXComplex)
                {
                    // xReal is reused as a scratch variable for every part of the point, not only
                    // the real x value.
                    xReal = wave.XImag(i);
                    writeDataValueFunction(file, xReal);
                }
                xReal = wave.YReal(i);
                writeDataValueFunction(file, xReal);
                if (isYComplex)
                {
                    xReal = wave.YImag(i);
                    writeDataValueFunction(file, xReal);
                }
            }
            SimView.FileUtils.WriteLine(file, "");
        }
        
        /// <summary>
        /// Rebuilds a chart collection from a data file in two passes. The first pass reads the
        /// data section, creating charts and source waves and loading their points. The second
        /// pass, through Load_ChartSetupsFromFile, applies plots, plotted waves and options, which
        /// need the source waves in place. Returns false only when a header line lacks its key.
        /// </summary>
        public static bool Load_BinarySDF(string argFileName, SDFInterfaces.IChartCollection argChartCollection)
        {
            System.IO.BinaryReader reader = SimView.FileUtils.OpenBinaryFileForReading(argFileName);
            string line;
            SimView.FileUtils.ReadLine(reader, out line);
            // Only a first line that does not contain the SDF key at all is rejected here; the
            // check does not require the key at the start.
            if (StringUtils.Pos(SDFKey, line, 1) == 0)
            {
                SimView.FileUtils.CloseFile(reader);
                return false;
            }
            SimView.FileUtils.ReadLine(reader, out line);
            if (StringUtils.Pos(TotalPointsKey, line, 1) == 0)
            {
                SimView.FileUtils.CloseFile(reader);
                return false;
            }
            // The total count only sizes the progress bar; the waves carry their own counts.
            int totalPoints = MiscUtils.ExtractIntegerAfterKey(line);
            // Per-wave state carried from line to line. The point count and complex flags must be
            // read before the data start markers, because the loaders use them to size each point.
            int pointCount = 0;
            SDFInterfaces.IChart chart = null;
            SDFInterfaces.ISourceWave wave = null;
            bool isXComplex = false;
            bool isYComplex = false;
            // Set once a wave's extended block is loaded, so that wave's old block is skipped. The
            // WavePoints line of the next wave clears it again.
            bool extendedDataLoaded = false;
            // One entry per chart created, in creation order, holding that chart's ChartShow
            // value. Hiding waits until the end, so these entries still line up with chart
            // indices.
            System.Collections.Generic.List<bool> chartShown = new System.Collections.Generic.List<bool>();
            // Generation settings are gathered here as their lines arrive. A field with no line
            // for the current wave keeps the value read for an earlier wave.
            BasicTypes.TGenerationData generationData = new BasicTypes.TGenerationData();
            MiscUtils.ProgressBar_Init("Loading " + argFileName, totalPoints);
            while (SimView.FileUtils.ReadLine(reader, out line))
            {
                line = StringUtils.Trim(line);
                if (StringUtils.Pos(ChartSetupsBeginKey, line, 1) == 1)
                {
                    // The setup block is skipped on this pass and read at the end, once all source
                    // waves exist.
                    SimView.FileIOFunctions.Skip_ChartSetups(reader);
                }
                else
                {
                    if (StringUtils.Pos(ChartKey, line, 1) == 1)
                    {
                        string chartName = MiscUtils.ExtractStringAfterKey(line);
                        // Each data-section chart becomes a new chart in the collection, counted
                        // as shown until its ChartShow line says otherwise.
                        chart = argChartCollection.NewChart(chartName);
                        chartShown.Add(true);
                    }
                    else if (StringUtils.Pos(ChartIdKey, line, 1) == 1)
                    {
                        chart.SetProperty_UniqueId(MiscUtils.ExtractStringAfterKey(line));
                    }
                    else if (StringUtils.Pos("ChartShow:", line, 1) == 1)
                    {
                        // Applies to the chart created most recently; a ChartShow line that comes
                        // before any chart is ignored.
                        if (chartShown.Count != 0)
                        {
                            chartShown[chartShown.Count - 1] = MiscUtils.ExtractBooleanAfterKey(line);
                        }
                    }
                    else if ((StringUtils.Pos(WaveKey, line, 1) == 1) && (chart != null))
                    {
                        string waveName = MiscUtils.ExtractStringAfterKey(line);
                        wave = chart.AddNewSourceWave(waveName, false, chart.GetProperty_IsYComplex(), "");
                    }
                    else if (StringUtils.Pos("WaveYUnitStr:", line, 1) == 1)
                    {
                        wave.SetProperty_YUnits(MiscUtils.ExtractStringAfterKey(line));
                    }
                    else if (StringUtils.Pos(WaveHintKey, line, 1) == 1)
                    {
                        wave.SetProperty_Hint(MiscUtils.ExtractStringAfterKey(line));
                    }
                    else if (StringUtils.Pos("WavePoints:", line, 1) == 1)
                    {
                        // Starts the point section of a new wave. The count is kept for both of
                        // the wave's data blocks, and the extended flag is cleared so the old
                        // block is not skipped by mistake.
                        pointCount = MiscUtils.ExtractIntegerAfterKey(line);
                        extendedDataLoaded = false;
                    }
                    else if (StringUtils.Pos("WaveIsXComplex:", line, 1) == 1)
                    {
                        isXComplex = MiscUtils.ExtractBooleanAfterKey(line);
                    }
                    else if (StringUtils.Pos("WaveIsYComplex:", line, 1) == 1)
                    {
                        isYComplex = MiscUtils.ExtractBooleanAfterKey(line);
                        // Only a true flag changes the data type; false leaves the wave with the
                        // type it was created with.
                        if (isYComplex)
                        {
                             wave.SetProperty_DataType(Rt_SimView.TDataType.eComplex);
                        }
                    }
                    else if (StringUtils.Pos(WaveTypeKey, line, 1) == 1)
                    {
                         // The stored integer is narrowed to a byte before the enum cast,
                         // mirroring how the writer emits the enum as an int.
                         wave.SetProperty_WaveType((BasicTypes.TWaveType) ((byte) MiscUtils.ExtractIntegerAfterKey(line)));
                    }
                    else if (StringUtils.Pos("WaveVariableType:", line, 1) == 1)
                    {
                         wave.SetProperty_VariableType(StringToVariableType(MiscUtils.ExtractStringAfterKey(line)));
                    }
                    else if (StringUtils.Pos("WaveGenType:", line, 1) == 1)
                    {
                        generationData.GenType = (BasicTypes.TGenerationType) ((byte) MiscUtils.ExtractIntegerAfterKey(line));
                    }
                    else if (StringUtils.Pos("Samples:", line, 1) == 1)
                    {
                        generationData.Samples = MiscUtils.ExtractIntegerAfterKey(line);
                    }
                    else if (StringUtils.Pos("Cycles:", line, 1) == 1)
                    {
                        generationData.Cycles = MiscUtils.ExtractIntegerAfterKey(line);
                    }
                    else if (StringUtils.Pos("SineOffset:", line, 1) == 1)
                    {
                        generationData.Offset = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("SineAmp:", line, 1) == 1)
                    {
                        generationData.Amplitude = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("SineFreq:", line, 1) == 1)
                    {
                        generationData.Frequency = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("SineDelay:", line, 1) == 1)
                    {
                        generationData.Delay = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("SineDamp:", line, 1) == 1)
                    {
                        generationData.Damping = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("SinePhase:", line, 1) == 1)
                    {
                        generationData.Phase = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("PulseInit:", line, 1) == 1)
                    {
                        generationData.Initial = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("PulsePulse:", line, 1) == 1)
                    {
                        generationData.Pulse = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("PulseDelay:", line, 1) == 1)
                    {
                        generationData.PulseDelay = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("PulseRise:", line, 1) == 1)
                    {
                        generationData.Rise = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("PulseFall:", line, 1) == 1)
                    {
                        generationData.Fall = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("PulseWidth:", line, 1) == 1)
                    {
                        generationData.Width = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("PulsePeriod:", line, 1) == 1)
                    {
                        generationData.Period = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("PulsePhase:", line, 1) == 1)
                    {
                        generationData.PulsePhase = MiscUtils.ExtractDoubleAfterKey(line);
                    }
                    else if (StringUtils.Pos("WaveSuffix:", line, 1) == 1)
                    {
                        wave.SetProperty_Suffix(MiscUtils.ExtractStringAfterKey(line));
                    }
                    else if (StringUtils.Pos("WaveIndependent:", line, 1) == 1)
                    {
                        wave.SetProperty_Independent(MiscUtils.ExtractBooleanAfterKey(line));
                    }
                    else if (StringUtils.Pos("WaveExtendedDataStart", line, 1) == 1)
                    {
                        // Extended values are read with FileUtils.ReadDataValue, using the count
                        // and complex flags from the lines above this marker.
                        SimView.FileIOFunctions.LoadDataPoints(reader, wave, pointCount, isXComplex, isYComplex, new ReadDataValueDelegate(FileUtils.ReadDataValue));
                        MiscUtils.ProgressBar_UpdateByNumber(pointCount);
                        extendedDataLoaded = true;
                    }
                    else if (StringUtils.Pos("WaveDataStart", line, 1) == 1)
                    {
                        // With the extended copy loaded, the old copy is skipped by byte count at
                        // 4 bytes per value. For example, 100 points with only Y complex take
                        // (2*100 + 100) * 4 = 1200 bytes.
                        if (extendedDataLoaded)
                        {
                            SimView.FileIOFunctions.SkipOldDataPoints(reader, pointCount, isXComplex, isYComplex);
                        }
                        else
                        {
                            // A wave with no extended block is loaded from the old values through
                            // FileUtils.ReadOldDataValue.
                            SimView.FileIOFunctions.LoadDataPoints(reader, wave, pointCount, isXComplex, isYComplex, new ReadDataValueDelegate(FileUtils.ReadOldDataValue));
                            MiscUtils.ProgressBar_UpdateByNumber(pointCount);
                        }
                    }
                    // Runs after every line while the current wave is generated, so the wave ends
                    // up with the generation values read up to its last line.
                    if ((wave != null) && (wave.GetProperty_WaveType() == BasicTypes.TWaveType.eGenerated))
                    {
                        wave.SetProperty_GenerationData(generationData);
                    }
                }
            }
            // Second pass: the same file is opened again and its setup block applied to every
            // chart, now that their source waves exist.
            SimView.FileIOFunctions.Load_ChartSetupsFromFile(argFileName, argChartCollection, null);
            argChartCollection.UpdateAllCharts();
            // Walks backwards, so that if hiding removes a chart from the visible list, the
            // indices still to be visited keep pointing at the right charts.
            for (int i = chartShown.Count - 1; i >= 0; i--)
            {
                if (!chartShown[i])
                {
                    argChartCollection.HideChart(i);
                }
            }
            MiscUtils.ProgressBar_Finish();
            SimView.FileUtils.CloseFile(reader);
            return true;
        }

        /// <summary>
        /// Reads pointCount points with the given value reader and appends each to the wave. The
        /// wave's data layout is set from the complex flags before any point is added.
        /// </summary>
        private static void LoadDataPoints(System.IO.BinaryReader file, SDFInterfaces.ISourceWave wave, int pointCount, bool isXComplex, bool isYComplex, ReadDataValueDelegate readDataValueFunction)
        {
            wave.SetDataIndeces(isXComplex, isYComplex);
            for (int i = 0; i < pointCount; i++)
            {
                LoadSingleDataPoint(file, isXComplex, isYComplex, readDataValueFunction, out TDataValue xReal, out TDataValue xImag, out TDataValue yReal, out TDataValue yImag);
                // Parts that are absent because an axis is real arrive as zero from
                // LoadSingleDataPoint.
                wave.AddPoint((double)xReal, (double)xImag, (double)yReal, (double)yImag);
            }
        }

        /// <summary>
        /// Reads one point in the order SaveDataPoints writes it. Imaginary parts that the flags
        /// mark as absent come back as zero, and the delegate decides how wide each value is in the
        /// file.
        /// </summary>
        private static void LoadSingleDataPoint(System.IO.BinaryReader file, bool isXComplex, bool isYComplex, ReadDataValueDelegate readDataValueFunction, out TDataValue realX, out TDataValue imaginaryX, out TDataValue realY, out TDataValue imaginaryY)
        {
            imaginaryX = (TDataValue)0.0;
            imaginaryY = (TDataValue)0.0;
            readDataValueFunction(file, out realX);
            if (isXComplex)
            {
                readDataValueFunction(file, out imaginaryX);
            }
            readDataValueFunction(file, out realY);
            if (isYComplex)
            {
                readDataValueFunction(file, out imaginaryY);
            }
        }

        /// <summary>
        /// The old encoding is skipped at four bytes per value.
        /// </summary>
        private static void SkipOldDataPoints(System.IO.BinaryReader file, int pointCount, bool isXComplex, bool isYComplex)
        {
            SkipDataPoints(file, pointCount, isXComplex, isYComplex, 4);
        }

        /// <summary>
        /// The extended encoding is skipped at eight bytes per value.
        /// </summary>
        private static void SkipExtendedDataPoints(System.IO.BinaryReader file, int pointCount, bool isXComplex, bool isYComplex)
        {
            SkipDataPoints(file, pointCount, isXComplex, isYComplex, 8);
        }

        /// <summary>
        /// Skips whole points without reading them. Every point has one x and one y value, plus one
        /// more per complex axis. For example, 10 points with real X, complex Y and 8-byte values
        /// skip 2*10*8 + 10*8 = 240 bytes.
        /// </summary>
        private static void SkipDataPoints(System.IO.BinaryReader file, int pointCount, bool isXComplex, bool isYComplex, int dataValueSize)
        {
            int numToSkip = ((2 * pointCount) * dataValueSize);
            if (isXComplex)
            {
                numToSkip += (pointCount * dataValueSize);
            }
            if (isYComplex)
            {
                numToSkip += (pointCount * dataValueSize);
            }
            SimView.FileUtils.SkipData(file, numToSkip);
        }

        /// <summary>
        /// Exports waves as delimited text with the X values of the first compatible wave in the
        /// first column, followed by either plot values or real and imaginary parts. The file is
        /// written under a temporary name held in argExportSettings.Filename and moved to the real
        /// name at the end.
        /// </summary>
        public static void SaveWaveAsText(SDFInterfaces.TSaveWaveAsTextOptions argExportSettings, SDFInterfaces.IChartCollection argChartCollection, SDFInterfaces.IWaveList argWavesList)
        {
            System.IO.StreamWriter waveFile;
            // Both local functions write to waveFile, which is assigned before either of them is
            // called.
            void ExportDataPlot()
            {
                SDFInterfaces.IChart activeChart = argChartCollection.GetProperty_ActiveChart();
                // The header row starts with the active chart's X units, then adds one column name
                // per compatible wave.
                string row = activeChart.GetProperty_XUnits();
                // Only the waves the active chart accepts as compatible are exported, in the order
                // of the compatible list.
                SDFInterfaces.ISourceWaveList compatibleWavesList = activeChart.GetCompatibleWavesList(argWavesList);
                int count = compatibleWavesList.GetCount();
                for (int i = 0; i<count; i++)
                {
                    row = row + argExportSettings.Delimiter + compatibleWavesList.GetProperty_Wave(i).GetProperty_Name();
                }
                FileUtils.WriteTextLine(waveFile, row);
                // An empty compatible list gives no rows. The row count comes from the first
                // wave, and each other wave is indexed by the same point number.
                int pointCount = (count == 0) ? 0 : compatibleWavesList.GetProperty_Wave(0).GetProperty_PointCount();
                for (int j = 0; j < pointCount; j++)
                {
                    // X comes from the first wave only, and every wave's y is read at the same
                    // index. Waves are lined up by point number, not by X value.
                    row = DoubleToStr((double)compatibleWavesList.GetProperty_Wave(0).XReal(j));
                    for (int k = 0; k<compatibleWavesList.GetCount(); k++)
                    {
                        // YPlot is the value the chart plots for the wave, as opposed to the raw
                        // real or imaginary part.
                        TDataValue yValue = compatibleWavesList.GetProperty_Wave(k).YPlot(j);
                        row = row + argExportSettings.Delimiter + DoubleToStr((double)yValue);
                    }
                    FileUtils.WriteTextLine(waveFile, row);
                }
            }
            void ExportDataComplex()
            {
                SDFInterfaces.IChart activeChart = argChartCollection.GetProperty_ActiveChart();
                // Complex header: real and imaginary X columns, then two columns for each wave in
                // argWavesList.
                string row = activeChart.GetProperty_XUnits() + ColumnSuffixReal;
                row = row + argExportSettings.Delimiter + activeChart.GetProperty_XUnits() + ColumnSuffixImag;
                for (int i = 0; i < argWavesList.GetCount(); i++)
                {
                    SDFInterfaces.IWave wave = argWavesList.GetProperty_Wave(i);
                    row = row + argExportSettings.Delimiter + wave.GetProperty_Name() + "_real";
                    row = row + argExportSettings.Delimiter + wave.GetProperty_Name() + "_imag";
                }
                FileUtils.WriteTextLine(waveFile, row);
                SDFInterfaces.ISourceWaveList compatibleWavesList = activeChart.GetCompatibleWavesList(argWavesList);
                // With no compatible wave, the file gets the header and no data rows.
                SDFInterfaces.IWave firstWave = (compatibleWavesList.GetCount() == 0) ? null : compatibleWavesList.GetProperty_Wave(0);
                int Count = (firstWave == null) ? 0 : firstWave.GetProperty_PointCount();
                for (int j = 0; j < Count; j++)
                {
                    TDataValue value = firstWave.XReal(j);
                    row = DoubleToStr((double)value);
                    value = firstWave.XImag(j);
                    row = row + argExportSettings.Delimiter + DoubleToStr((double)value);
                    for (int k = 0; k<compatibleWavesList.GetCount(); k++)
                    {
                        value = compatibleWavesList.GetProperty_Wave(k).YReal(j);
                        row = row + argExportSettings.Delimiter + DoubleToStr((double)value);
                        value = compatibleWavesList.GetProperty_Wave(k).YImag(j);
                        row = row + argExportSettings.Delimiter + DoubleToStr((double)value);
                    }
                    FileUtils.WriteTextLine(waveFile, row);
                }
            }
            string DestFilename = argExportSettings.Filename;
            // The settings' file name is swapped for a temporary one while writing, and set back
            // to the destination after the move.
            argExportSettings.Filename = System.IO.Path.GetTempFileName();
            try
            {
                waveFile = FileUtils.OpenTextFileForWriting(argExportSettings.Filename);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                DXP.Utils.ShowError("File write error.", "");
                return;
            }
            // For a chart export without the all-waves option, the caller's wave list is emptied
            // and refilled with every wave of every plot in the active chart, in plot order.
            if (!argExportSettings.ExportAllWaves && argExportSettings.ExportType == SDFInterfaces.TExportType.eExport_Chart)
            {
                argWavesList.Clear();
                SDFInterfaces.IChart activeChart = argChartCollection.GetProperty_ActiveChart();
                int plotCount = activeChart.GetProperty_PlotCount();
                for (int i = 0; i < plotCount; i++)
                {
                    SDFInterfaces.IPlottedWaveList fullWaveList = activeChart.GetProperty_Plot(i).GetFullWaveList();
                    int Count = fullWaveList.GetCount();
                    for (int j = 0; j < Count; j++)
                    {
                        argWavesList.Add(fullWaveList.GetProperty_PlottedWave(j));
                    }
                }
            }
            // Plot data wins when both data options are set. With neither set, the empty temporary
            // file still replaces the destination.
            if (argExportSettings.DataToExport_Plot)
            {
                ExportDataPlot();
            }
            else if (argExportSettings.DataToExport_Complex)
            {
                ExportDataComplex();
            }
            SimView.FileUtils.CloseFile(waveFile);
            FileOwnershipMoveTempFile(argExportSettings.Filename, DestFilename);
            argExportSettings.Filename = DestFilename;
        }

        /// <summary>
        /// Exports the active chart's waves as one text row per compatible wave, holding its name
        /// and its value at point 0. The value is either the plot value or the real and imaginary
        /// parts. The same temporary-file swap as SaveWaveAsText applies.
        /// </summary>
        public static void SaveWaveAsText_Table(SDFInterfaces.TSaveWaveAsTextOptions argExportSettings, SDFInterfaces.IChartCollection argChartCollection, SDFInterfaces.IWaveList argWavesList)
        {
            System.IO.StreamWriter waveFile;
            void ExportDataPlot()
            {
                string row = "Waveform" + argExportSettings.Delimiter + "Plot";
                FileUtils.WriteTextLine(waveFile, row);
                SDFInterfaces.ISourceWaveList compatibleWavesList = argChartCollection.GetProperty_ActiveChart().GetCompatibleWavesList(argWavesList);
                for (int i = 0; i<compatibleWavesList.GetCount(); i++)
                {
                    // Table rows read each wave at index 0 only.
                    TDataValue value = compatibleWavesList.GetProperty_Wave(i).YPlot(0);
                    row = compatibleWavesList.GetProperty_Wave(i).GetProperty_Name() + argExportSettings.Delimiter + DoubleToStr((double)value);
                    FileUtils.WriteTextLine(waveFile, row);
                }
            }
            void ExportDataComplex()
            {
                string row = "Waveform";
                row = row + argExportSettings.Delimiter + "Real";
                row = row + argExportSettings.Delimiter + "Imaginary";
                FileUtils.WriteTextLine(waveFile, row);
                SDFInterfaces.ISourceWaveList compatibleWavesList = argChartCollection.GetProperty_ActiveChart().GetCompatibleWavesList(argWavesList);
                int Count = compatibleWavesList.GetCount();
                for (int i=0; i < Count; i++)
                {
                    TDataValue value = compatibleWavesList.GetProperty_Wave(i).YReal(0);
                    row = compatibleWavesList.GetProperty_Wave(i).GetProperty_Name() + argExportSettings.Delimiter + DoubleToStr((double)value);
                    value = compatibleWavesList.GetProperty_Wave(i).YImag(0);
                    row = row + argExportSettings.Delimiter + DoubleToStr((double)value);
                    FileUtils.WriteTextLine(waveFile, row);
                }
            }
            string DestFilename = argExportSettings.Filename;
            argExportSettings.Filename = System.IO.Path.GetTempFileName();
            try
            {
                waveFile = FileUtils.OpenTextFileForWriting(argExportSettings.Filename);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                DXP.Utils.ShowError("File write error.", "");
                return;
            }
            // Unless all waves are exported, the caller's list is replaced by the active chart's
            // table waves. This branch does not look at the export type.
            if (!argExportSettings.ExportAllWaves)
            {
                argWavesList.Clear();
                SDFInterfaces.IChart activeChart = argChartCollection.GetProperty_ActiveChart();
                int Count = activeChart.Table_WaveCount();
                for (int i=0; i<Count; i++)
                {
                    argWavesList.Add(activeChart.Table_Waves(i));
                }
            }
            if (argExportSettings.DataToExport_Plot)
            {
                ExportDataPlot();
            }
            else if (argExportSettings.DataToExport_Complex)
            {
                ExportDataComplex();
            }
            FileUtils.CloseFile(waveFile);
            FileOwnershipMoveTempFile(argExportSettings.Filename, DestFilename);
            argExportSettings.Filename = DestFilename;
        }
        
        /// <summary>
        /// Writes one wave as tab-separated text lines, each ended by a carriage return. The lines
        /// hold the name, then the point count and a 1/0 flag for the active chart's Y complexity,
        /// then the chart's X units and the wave's Y units. One line per point follows, with x, y
        /// and, on complex charts, imaginary y. RecallWave reads this layout back.
        /// </summary>
        public static void StoreWave(string argFileName, SDFInterfaces.IChartCollection argChartCollection, SDFInterfaces.IWave argWave)
        {
            string DestFilename = argFileName;
            argFileName = System.IO.Path.GetTempFileName();
            System.IO.BinaryWriter file = FileUtils.OpenBinaryFileForWriting(argFileName);
            SDFInterfaces.IChart activeChart = argChartCollection.GetProperty_ActiveChart();
            // The count goes through DoubleToStr, so a whole count such as 100 prints as "100",
            // which RecallWave parses as an integer.
            string line = DoubleToStr((double) argWave.GetProperty_PointCount());
            // Convert.ToInt32 turns the chart flag into 1 for complex and 0 for real.
            line = line + "\t" + Convert.ToInt32(activeChart.GetProperty_IsYComplex()).ToString() + "\r";
            FileUtils.WriteLine(file, argWave.GetProperty_Name() + "\r");
            FileUtils.WriteLine(file, line);
            FileUtils.WriteLine(file, activeChart.GetProperty_XUnits() + "\r");
            FileUtils.WriteLine(file, argWave.GetProperty_YUnits() + "\r");
            int Count = argWave.GetProperty_PointCount();
            for (int i=0; i < Count; i++)
            {
                TDataValue xReal = argWave.XReal(i);
                TDataValue yReal = argWave.YReal(i);
                line = DoubleToStr((double)xReal) + "\t" + DoubleToStr((double)yReal);
                // Complexity comes from the chart, as in the header flag, so each point line has
                // the field count the header announces.
                if (activeChart.GetProperty_IsYComplex())
                {
                    TDataValue yImag = argWave.YImag(i);
                    line = line + "\t" + DoubleToStr((double)yImag);
                }
                FileUtils.WriteLine(file, line + "\r");
            }
            FileUtils.CloseFile(file);
            FileOwnershipMoveTempFile(argFileName, DestFilename);
        }
        
        /// <summary>
        /// Adds a wave saved by StoreWave to the active chart. When the file's complexity or X
        /// units differ from the chart, it asks the user and returns false if the user declines.
        /// The new wave is renamed until its name is unique among the chart's source waves.
        /// </summary>
        public static bool RecallWave(string argFileName, SDFInterfaces.IChartCollection argChartCollection, bool argComplexY)
        {
            System.IO.BinaryReader file = SimView.FileUtils.OpenBinaryFileForReading(argFileName);
            try
            {
                string line;
                SimView.FileUtils.ReadLine(file, out line);
                string waveName = GetNextTabToken(ref line);
                SimView.FileUtils.ReadLine(file, out line);
                int pointCount;
                int complexFlag;
                // int.TryParse leaves 0 on failure, so an unreadable count gives a wave with no
                // points and an unreadable flag counts as real.
                int.TryParse(GetNextTabToken(ref line), out pointCount);
                int.TryParse(GetNextTabToken(ref line), out complexFlag);
                // Two mismatch prompts: a complex wave into a real chart, or a real wave into a
                // complex chart. Matching complexity goes on without asking.
                if ((complexFlag == 1) && !argComplexY)
                {
                    if (!DXP.Utils.ConfirmNoYes("Wave is complex but active chart is real. Do you wish to continue?"))
                    {
                        return false;
                    }
                }
                else if (argComplexY && ((complexFlag == 0) && !DXP.Utils.ConfirmNoYes("Active Chart is complex but wave is real. Do you wish to continue?")))
                {
                    return false;
                }
                SDFInterfaces.IChart activeChart = argChartCollection.GetProperty_ActiveChart();
                SimView.FileUtils.ReadLine(file, out line);
                string xUnits = GetNextTabToken(ref line);
                // X units are compared as exact strings, and a difference only prompts; the wave
                // keeps the chart's X axis.
                if (xUnits != activeChart.GetProperty_XUnits())
                {
                    line = "Chart has x-axis: " + activeChart.GetProperty_XUnits() + " and wave has x-axis: ";
                    line = line + xUnits + ". Do you wish to continue?";
                    if (!DXP.Utils.ConfirmNoYes(line))
                    {
                        return false;
                    }
                }
                
                // The new source wave takes the chart's complexity from argComplexY, not the
                // file's flag.
                TSourceWave newWave = new TSourceWave(activeChart, waveName, false, argComplexY);
                int suffixIndex = 1;
                // NameChange is called with 1, 2, 3 and so on until no source wave of the active
                // chart has the new wave's current name.
                while (activeChart.GetProperty_SourceWaveByName(newWave.GetProperty_Name()) != null)
                {
                    newWave.NameChange(suffixIndex);
                    suffixIndex++;
                }
                if (newWave != null)
                {
                    SimView.FileUtils.ReadLine(file, out line);
                    newWave.SetProperty_YUnits(GetNextTabToken(ref line));
                    // The wave joins the chart before its points are read, so a failure partway
                    // leaves it in the chart with the points read so far.
                    activeChart.AddSourceWave(newWave);
                    // Declared outside the loop, it stays 0 unless both the chart and the file are
                    // complex.
                    double yImag = 0.0;
                    for (int i=0; i<pointCount; i++)
                    {
                        double valueReal = 0.0;
                        double valueImag = 0.0;
                        SimView.FileUtils.ReadLine(file, out line);
                        // On each point line the first token is x, stored in valueReal, and the
                        // second is y, stored in valueImag. A third token is the imaginary y when
                        // chart and file are both complex.
                        MiscUtils.ConvertStringToReal(GetNextTabToken(ref line), ref valueReal);
                        MiscUtils.ConvertStringToReal(GetNextTabToken(ref line), ref valueImag);
                        if (argComplexY && (complexFlag == 1))
                        {
                            MiscUtils.ConvertStringToReal(GetNextTabToken(ref line), ref yImag);
                        }
                        // Arguments are x real, x imaginary (always 0 here), y real and y
                        // imaginary.
                        newWave.AddPoint(valueReal, 0.0, valueImag, yImag);
                    }
                }
                return true;
            }
            finally
            {
                // The file is closed on every return, including after a declined prompt.
                SimView.FileUtils.CloseFile(file);
            }
        }
        
        /// <summary>
        /// Lists the (name, id) pairs of a data file's setup block without building any chart.
        /// Returns false when the file is missing or its first line lacks the SDF key.
        /// </summary>
        public static bool LoadChartsInfo(string argFileName, out System.Collections.Generic.List<System.Tuple<string, string>> chartsInfo)
        {
            chartsInfo = new System.Collections.Generic.List<System.Tuple<string, string>>();
            if (!System.IO.File.Exists(argFileName))
            {
                return false;
            }
            // Opened as text; the scan ends at the end marker, before any binary point data is
            // reached.
            System.IO.StreamReader file = SimView.FileUtils.OpenTextFileForReading(argFileName);
            string line;
            SimView.FileUtils.ReadTextLine(file, out line);
            if (StringUtils.Pos(SDFKey, line, 1) == 0)
            {
                SimView.FileUtils.CloseFile(file);
                return false;
            }
            string name = string.Empty;
            while (SimView.FileUtils.ReadTextLine(file, out line))
            {
                // A name is paired with the id line that follows it; a chart line with no id line
                // after it adds nothing.
                if (StringUtils.Pos(ChartKey, line, 1) == 1)
                {
                    name = MiscUtils.ExtractStringAfterKey(line);
                }
                else if (StringUtils.Pos(ChartIdKey, line, 1) == 1)
                {
                    string chartId = MiscUtils.ExtractStringAfterKey(line);
                    chartsInfo.Add(new System.Tuple<string, string>(name, chartId));
                }
                else if (StringUtils.Pos(ChartSetupsEndKey, line, 1) == 1)
                {
                    break;
                }
            }
            SimView.FileUtils.CloseFile(file);
            return true;
        }
        
        /// <summary>
        /// Collects the real y value of each wave's last point, tagged with chart id and wave name,
        /// by skipping every earlier point instead of loading the wave. Returns false when the file
        /// is missing or its first line lacks the SDF key.
        /// </summary>
        public static bool LoadWavesLastRealYValues(string argFileName, out System.Collections.Generic.List<System.Tuple<string, string, double>> wavesLastRealYValues)
        {
            wavesLastRealYValues = new System.Collections.Generic.List<System.Tuple<string, string, double>>();
            if (!System.IO.File.Exists(argFileName))
            {
                return false;
            }
            System.IO.BinaryReader file = SimView.FileUtils.OpenBinaryFileForReading(argFileName);
            string line;
            SimView.FileUtils.ReadLine(file, out line);
            if (StringUtils.Pos(SDFKey, line, 1) == 0)
            {
                SimView.FileUtils.CloseFile(file);
                return false;
            }
            // Chart id and wave name are whatever was seen last. Setup-block ids are replaced by
            // the data-section ChartId line that comes before each chart's waves.
            string chartId = string.Empty;
            string waveName = string.Empty;
            int pointCount = 0;
            bool isXComplex = false;
            bool isYComplex = false;
            bool extendedDataRead = false;
            while (SimView.FileUtils.ReadLine(file, out line))
            {
                if (StringUtils.Pos(ChartIdKey, line, 1) == 1)
                {
                    chartId = MiscUtils.ExtractStringAfterKey(line);
                }
                else if (StringUtils.Pos(WaveKey, line, 1) == 1)
                {
                    waveName = MiscUtils.ExtractStringAfterKey(line);
                }
                else if (StringUtils.Pos("WavePoints:", line, 1) == 1)
                {
                    pointCount = MiscUtils.ExtractIntegerAfterKey(line);
                    extendedDataRead = false;
                }
                else if (StringUtils.Pos("WaveIsXComplex:", line, 1) == 1)
                {
                    isXComplex = MiscUtils.ExtractBooleanAfterKey(line);
                }
                else if (StringUtils.Pos("WaveIsYComplex:", line, 1) == 1)
                {
                    isYComplex = MiscUtils.ExtractBooleanAfterKey(line);
                }
                else
                {
                    TDataValue realX;
                    TDataValue imaginaryX;
                    TDataValue realY;
                    TDataValue imaginaryY;
                    if (StringUtils.Pos("WaveExtendedDataStart", line, 1) == 1)
                    {
                        // Skips pointCount - 1 points of 8-byte values, then reads the last point.
                        // For example, 5 points with real X and Y skip 4 * 2 * 8 = 64 bytes. A
                        // wave with no points adds no entry.
                        if (pointCount != 0)
                        {
                            SimView.FileIOFunctions.SkipExtendedDataPoints(file, pointCount - 1, isXComplex, isYComplex);
                            FileIOFunctions.LoadSingleDataPoint(file, isXComplex, isYComplex, new ReadDataValueDelegate(FileUtils.ReadDataValue), out realX, out imaginaryX, out realY, out imaginaryY);
                            wavesLastRealYValues.Add(new Tuple<string, string, double>(chartId, waveName, (double)realY));
                            extendedDataRead = true;
                        }
                    }
                    else if (StringUtils.Pos("WaveDataStart", line, 1) == 1)
                    {
                        // After the extended copy was used, the whole old copy is skipped.
                        // Otherwise the last point is taken from the old copy with 4-byte values.
                        if (extendedDataRead)
                        {
                            SimView.FileIOFunctions.SkipOldDataPoints(file, pointCount, isXComplex, isYComplex);
                        }
                        else if (pointCount != 0)
                        {
                            SimView.FileIOFunctions.SkipOldDataPoints(file, pointCount - 1, isXComplex, isYComplex);
                            FileIOFunctions.LoadSingleDataPoint(file, isXComplex, isYComplex, new ReadDataValueDelegate(FileUtils.ReadOldDataValue), out realX, out imaginaryX, out realY, out imaginaryY);
                            wavesLastRealYValues.Add(new Tuple<string, string, double>(chartId, waveName, (double)realY));
                        }
                    }
                }
            }
            SimView.FileUtils.CloseFile(file);
            return true;
        }
        
        /// <summary>
        /// Writes one measurement. The name comes first because on load that line creates the
        /// measurement and attaches it to the current wave; then type, enabled flag and one line
        /// per parameter follow.
        /// </summary>
        private static void Save_MeasurementSetup(System.IO.BinaryWriter argFile, SDFInterfaces.IMeasurement argMeasurement)
        {
            FileUtils.WriteLine(argFile, "MeasurementName: " + argMeasurement.GetProperty_Name());
            FileUtils.WriteLine(argFile, "MeasurementType: " + argMeasurement.GetProperty_TypeName());
            FileUtils.WriteLine(argFile, "MeasurementEnabled: " + MiscUtils.BooleanString(argMeasurement.GetProperty_Enabled()));
            int Count = argMeasurement.GetProperty_TotalParams();
            for (int i = 0; i<Count; i++)
            {
                FileUtils.WriteLine(argFile, "MeasurementParamValue: " + argMeasurement.GetProperty_ParamValue(i));
            }
        }

        /// <summary>
        /// Writes one plotted wave's setup. The first line names the wave and decides its kind on
        /// load: sensitivity record, smoke record with component and parameter name, or plain
        /// plotted wave. The remaining lines then apply to that wave, and its measurements come
        /// last.
        /// </summary>
        private static void Save_WaveSetup(System.IO.BinaryWriter argFile, SDFInterfaces.IPlottedWave argWave, bool argSaveColorFlag)
        {
            if (argWave is TSensitivityRecord)
            {
                FileUtils.WriteLine(argFile, "WaveForSensChart: " + argWave.GetProperty_Name());
            }
            else if (argWave is TSmokeRecord smokeRecord)
            {
                FileUtils.WriteLine(argFile, "WaveForSmokeChart: " + smokeRecord.GetComponentName());
                FileUtils.WriteLine(argFile, "WaveSmokeParameterName: " + smokeRecord.GetParameterName());
            }
            else
            {
                FileUtils.WriteLine(argFile, "WaveName: " + argWave.GetProperty_Name());
            }
            // The equation line is written for every wave, even when empty; the optional lines
            // below are left out when their text is empty.
            FileUtils.WriteLine(argFile, "WaveEq: " + argWave.GetProperty_EquationString());
            if (argWave.GetProperty_XEquationString() != "")
            {
                FileUtils.WriteLine(argFile, "WaveXEq: " + argWave.GetProperty_XEquationString());
            }
            // Plot-axis waves pass true and table waves false, so only waves inside plots carry a
            // color.
            if (argSaveColorFlag)
            {
                FileUtils.WriteLine(argFile, "WaveColor: " + ((int) argWave.GetProperty_Color()).ToString());
            }
            FileUtils.WriteLine(argFile, "WaveYUnitStr: " + argWave.GetProperty_YUnits());
            // X units, suffix and hint lines appear only when non-empty, so on load the new wave
            // keeps its own values for those fields.
            if (argWave.GetProperty_XUnits() != "")
            {
                FileUtils.WriteLine(argFile, "WaveXUnitStr: " + argWave.GetProperty_XUnits());
            }
            if (argWave.GetProperty_Suffix() != "")
            {
                FileUtils.WriteLine(argFile, "WaveSuffix: " + argWave.GetProperty_Suffix());
            }
            if (argWave.GetProperty_Hint() != "")
            {
                FileUtils.WriteLine(argFile, "WaveHint: " + argWave.GetProperty_Hint());
            }
            int Count = argWave.GetProperty_TotalMeasurements();
            for (int i = 0; i < Count; i++)
            {
                Save_MeasurementSetup(argFile, argWave.GetProperty_Measurement(i));
            }
        }
        
        /// <summary>
        /// Writes one Y axis of a plot followed by the waves on it. The divisions line comes first
        /// because on load it creates or selects the axis that the following axis lines change.
        /// </summary>
        private static void Save_PlotAxisSetup(System.IO.BinaryWriter argFile, SDFInterfaces.IPlotAxis argPlotAxis)
        {
            FileUtils.WriteLine(argFile, "CellAxisDivisions: " + argPlotAxis.GetProperty_YDivisions().ToString());
            FileUtils.WriteLine(argFile, "CellAxisLabel: " + argPlotAxis.GetProperty_AxisLabel());
            FileUtils.WriteLine(argFile, "CellAxisUnits: " + argPlotAxis.GetProperty_Units());
            FileUtils.WriteLine(argFile, "CellAxisAutoMin: " + MiscUtils.BooleanString(argPlotAxis.GetProperty_AutoYMin()));
            FileUtils.WriteLine(argFile, "CellAxisAutoMax: " + MiscUtils.BooleanString(argPlotAxis.GetProperty_AutoYMax()));
            FileUtils.WriteLine(argFile, "CellAxisAutoDiv: " + MiscUtils.BooleanString(argPlotAxis.GetProperty_AutoYDiv()));
            FileUtils.WriteLine(argFile, "CellAxisAutoUnits: " + MiscUtils.BooleanString(argPlotAxis.GetProperty_AutoUnits()));
            FileUtils.WriteLine(argFile, "CellAxisDivSize: " + MiscUtils.DoubleString(argPlotAxis.GetProperty_YDivSize()));
            FileUtils.WriteLine(argFile, "CellAxisOffset: " + MiscUtils.DoubleString(argPlotAxis.GetProperty_YOffset()));
            FileUtils.WriteLine(argFile, "CellAxisScaleMode: " + ((int) argPlotAxis.GetProperty_ScaleMode()).ToString());
            FileUtils.WriteLine(argFile, "CellAxisLogScaleBase: " + argPlotAxis.GetProperty_LogScaleBase().ToString());
            int Count = argPlotAxis.GetProperty_WaveCount();
            for (int i = 0; i < Count; i++)
            {
                Save_WaveSetup(argFile, argPlotAxis.GetProperty_WaveInterface(i), true);
            }
        }
        
        /// <summary>
        /// Writes the plot's X-axis settings. Every key starts with CellXAxis, which keeps these
        /// lines apart from the Y-axis keys when ProcessPlotString passes lines to both parsers.
        /// </summary>
        private static void Save_XAxisSetup(System.IO.BinaryWriter argFile, SDFInterfaces.IXAxis argXAxis)
        {
            FileUtils.WriteLine(argFile, "CellXAxisDivisions: " + argXAxis.GetProperty_XDivisions().ToString());
            // The label is written before the auto-label flag. On load the label line sets the
            // flag by comparison with the chart's default label, and the later flag line settles
            // it.
            FileUtils.WriteLine(argFile, "CellXAxisLabel: " + argXAxis.GetProperty_XAxisLabel());
            FileUtils.WriteLine(argFile, "CellXAxisUnits: " + argXAxis.GetProperty_XUnits());
            FileUtils.WriteLine(argFile, "CellXAxisAutoMin: " + MiscUtils.BooleanString(argXAxis.GetProperty_AutoXMin()));
            FileUtils.WriteLine(argFile, "CellXAxisAutoMax: " + MiscUtils.BooleanString(argXAxis.GetProperty_AutoXMax()));
            FileUtils.WriteLine(argFile, "CellXAxisAutoDiv: " + MiscUtils.BooleanString(argXAxis.GetProperty_AutoXDiv()));
            // Key followed by a space, matching the colon-less key the reader tests.
            FileUtils.WriteLine(argFile, "CellXAxisAutoLabel " + MiscUtils.BooleanString(argXAxis.GetProperty_AutoXLabel()));
            FileUtils.WriteLine(argFile, "CellXAxisAutoUnits: " + MiscUtils.BooleanString(argXAxis.GetProperty_AutoXUnits()));
            FileUtils.WriteLine(argFile, "CellXAxisDivSize: " + MiscUtils.DoubleString(argXAxis.GetProperty_XDivSize()));
            FileUtils.WriteLine(argFile, "CellXAxisOffset: " + MiscUtils.DoubleString(argXAxis.GetProperty_XOffset()));
            FileUtils.WriteLine(argFile, "CellXAxisMin: " + MiscUtils.DoubleString(argXAxis.GetProperty_XMin()));
            FileUtils.WriteLine(argFile, "CellXAxisMax: " + MiscUtils.DoubleString(argXAxis.GetProperty_XMax()));
            FileUtils.WriteLine(argFile, "CellXAxisScaleMode: " + ((int) argXAxis.GetProperty_XScaleMode()).ToString());
            FileUtils.WriteLine(argFile, "CellXAxisLogScaleBase: " + argXAxis.GetProperty_LogScaleBase().ToString());
            FileUtils.WriteLine(argFile, "CellXAxisZoomOffset: " + MiscUtils.DoubleString(argXAxis.GetProperty_ZoomXOffset()));
            FileUtils.WriteLine(argFile, "CellXAxisZoomRange: " + MiscUtils.DoubleString(argXAxis.GetProperty_ZoomXRange()));
        }
        
        /// <summary>
        /// Writes one plot: its own options, each Y axis with its waves in axis order, the index of
        /// the selected axis, then the X axis. On load the selected-axis line restores the choice
        /// that the axis lines left on the last axis.
        /// </summary>
        private static void Save_PlotSetup(System.IO.BinaryWriter argFile, SDFInterfaces.IPlot argPlot)
        {
            FileUtils.WriteLine(argFile, "CellHeight: " + argPlot.GetProperty_CellularHeight().ToString());
            FileUtils.WriteLine(argFile, "CellIsScaled: " + MiscUtils.BooleanString(argPlot.GetProperty_ScaledForFullView()));
            FileUtils.WriteLine(argFile, "CellIsDigital: " + MiscUtils.BooleanString(argPlot.GetProperty_IsDigital()));
            FileUtils.WriteLine(argFile, "CellIsPartial: " + MiscUtils.BooleanString(argPlot.GetProperty_IsPartial()));
            // Key followed by a space, matching the colon-less key the reader tests.
            FileUtils.WriteLine(argFile, "CellTitle " + argPlot.GetProperty_Title());
            FileUtils.WriteLine(argFile, "CellXGrid: " + MiscUtils.BooleanString(argPlot.GetProperty_XGrid()));
            FileUtils.WriteLine(argFile, "CellYGrid: " + MiscUtils.BooleanString(argPlot.GetProperty_YGrid()));
            FileUtils.WriteLine(argFile, "CellMinorGrid: " + MiscUtils.BooleanString(argPlot.GetProperty_MinorGrid()));
            int gridStyle = argPlot.GetProperty_GridStyle();
            FileUtils.WriteLine(argFile, "CellGridStyle: " + gridStyle.ToString());
            int Count = argPlot.GetProperty_AxisCount();
            for (int i = 0; i < Count; i++)
            {
                Save_PlotAxisSetup(argFile, argPlot.GetProperty_AxisInterface(i));
            }
            // The index is the selected axis's position in the plot's axis list, which is also the
            // order the axes were written in.
            FileUtils.WriteLine(argFile, "CellSelectedAxis: " + argPlot.IndexOfAxis(argPlot.GetProperty_SelectedAxisInterface()).ToString());
            Save_XAxisSetup(argFile, argPlot.GetProperty_XAxis());
        }
        
        /// <summary>
        /// Writes a chart's identity and options. The X range block appears when the X axis has
        /// left its default state or when argAlwaysSaveXData is set. Otherwise a single
        /// ChartUseXDefaults TRUE line asks the reader to set the X range up again.
        /// </summary>
        private static void Save_ChartSetupHeader(System.IO.BinaryWriter argFile, SDFInterfaces.IChart argChart, bool argAlwaysSaveXData)
        {
            // The name written here comes from the chart options, and the reader looks the chart
            // up by this name.
            FileUtils.WriteLine(argFile, "Chart: " + argChart.GetProperty_ChartOptions().GetProperty_Name());
            FileUtils.WriteLine(argFile, "ChartId: " + argChart.GetProperty_UniqueId());
            SDFInterfaces.IDocumentOptions documentOptions = argChart.GetProperty_DocumentOptions();
            FileUtils.WriteLine(argFile, "ChartView: " + documentOptions.GetProperty_MaxPlotsVisible().ToString());
            FileUtils.WriteLine(argFile, "ChartTitle: " + argChart.GetProperty_Title());
            FileUtils.WriteLine(argFile, "ChartBackgroundColor: " + ((int) documentOptions.GetProperty_BackgroundColor()).ToString());
            FileUtils.WriteLine(argFile, "ChartForegroundColor: " + ((int) documentOptions.GetProperty_ForegroundColor()).ToString());
            FileUtils.WriteLine(argFile, "ChartGridColor: " + ((int) documentOptions.GetProperty_GridColor()).ToString());
            // The | operator evaluates both sides; either one being true writes the block.
            if (!argChart.GetProperty_IsXAxisInDefaultState() | argAlwaysSaveXData)
            {
                FileUtils.WriteLine(argFile, "ChartXDivisions: " + argChart.GetProperty_XDivisions().ToString());
                FileUtils.WriteLine(argFile, "ChartXOffset: " + MiscUtils.DoubleString(argChart.GetProperty_XOffset()));
                FileUtils.WriteLine(argFile, "ChartXDivSize: " + MiscUtils.DoubleString(argChart.GetProperty_XDivSize()));
                FileUtils.WriteLine(argFile, "ChartXMin: " + MiscUtils.DoubleString(argChart.GetProperty_XMin()));
                FileUtils.WriteLine(argFile, "ChartXMax: " + MiscUtils.DoubleString(argChart.GetProperty_XMax()));
                FileUtils.WriteLine(argFile, "ChartAutoXMin: " + MiscUtils.BooleanString(argChart.GetProperty_AutoXMin()));
                FileUtils.WriteLine(argFile, "ChartAutoXMax: " + MiscUtils.BooleanString(argChart.GetProperty_AutoXMax()));
                // Key followed by a space, matching the colon-less key the reader tests.
                FileUtils.WriteLine(argFile, "ChartAutoXDiv " + MiscUtils.BooleanString(argChart.GetProperty_AutoXDiv()));
                FileUtils.WriteLine(argFile, "ChartUseXDefaults: FALSE");
            }
            else
            {
                FileUtils.WriteLine(argFile, "ChartUseXDefaults: TRUE");
            }
            FileUtils.WriteLine(argFile, "ChartXDataType: " + ((int) argChart.GetProperty_XDataType()).ToString());
            FileUtils.WriteLine(argFile, "ChartPrimaryYDataType: " + ((int) argChart.GetProperty_PrimaryYDataType()).ToString());
            FileUtils.WriteLine(argFile, "ChartXScaleMode: " + ((int) argChart.GetProperty_XScaleMode()).ToString());
            FileUtils.WriteLine(argFile, "ChartXScaleLogBase: " + argChart.GetProperty_LogScaleBase().ToString());
            FileUtils.WriteLine(argFile, "ChartYScaleMode: " + ((int) argChart.GetProperty_YScaleMode()).ToString());
            FileUtils.WriteLine(argFile, "ChartBoldWaves: " + MiscUtils.BooleanString(documentOptions.GetProperty_BoldWaves()));
            FileUtils.WriteLine(argFile, "ChartHighlightSimilarWaves: " + MiscUtils.BooleanString(documentOptions.GetProperty_HighlightSimilarWaves()));
            FileUtils.WriteLine(argFile, "ChartShowDataPoints: " + MiscUtils.BooleanString(documentOptions.GetProperty_ShowDataPoints()));
            FileUtils.WriteLine(argFile, "ChartShowWaveSymbols: " + MiscUtils.BooleanString(documentOptions.GetProperty_ShowWaveSymbols()));
            FileUtils.WriteLine(argFile, "ChartShowChartTitle: " + MiscUtils.BooleanString(documentOptions.GetProperty_ShowChartTitle()));
            FileUtils.WriteLine(argFile, "ChartShowPlotTitle: " + MiscUtils.BooleanString(documentOptions.GetProperty_ShowPlotTitle()));
            FileUtils.WriteLine(argFile, "ChartShowAxisLabels: " + MiscUtils.BooleanString(documentOptions.GetProperty_ShowAxisLabels()));
            FileUtils.WriteLine(argFile, "ChartZoomPlotsSeparately: " + MiscUtils.BooleanString(documentOptions.GetProperty_ZoomPlotsSeparately()));
            FileUtils.WriteLine(argFile, "ChartFFTLength: " + documentOptions.GetProperty_FFTLength().ToString());
            FileUtils.WriteLine(argFile, "ChartDisplayMeasurements: " + MiscUtils.BooleanString(argChart.GetProperty_DisplayMeasurements()));
            FileUtils.WriteLine(argFile, "ChartCursorDisplay_AcRms: " + MiscUtils.BooleanString(argChart.GetProperty_AcRms()));
            FileUtils.WriteLine(argFile, "ChartCursorDisplay_Average: " + MiscUtils.BooleanString(argChart.GetProperty_Average()));
            FileUtils.WriteLine(argFile, "ChartCursorDisplay_BminusA: " + MiscUtils.BooleanString(argChart.GetProperty_BminusA()));
            FileUtils.WriteLine(argFile, "ChartCursorDisplay_Frequency: " + MiscUtils.BooleanString(argChart.GetProperty_Frequency()));
            FileUtils.WriteLine(argFile, "ChartCursorDisplay_Maximum: " + MiscUtils.BooleanString(argChart.GetProperty_Maximum()));
            FileUtils.WriteLine(argFile, "ChartCursorDisplay_Minimum: " + MiscUtils.BooleanString(argChart.GetProperty_Minimum()));
            FileUtils.WriteLine(argFile, "ChartCursorDisplay_RMS: " + MiscUtils.BooleanString(argChart.GetProperty_RMS()));
            FileUtils.WriteLine(argFile, "ChartCursorDisplay_XY: " + MiscUtils.BooleanString(argChart.GetProperty_XY()));
            FileUtils.WriteLine(argFile, "ChartFourier: " + MiscUtils.BooleanString(argChart.GetProperty_FourierFlag()));
            // Both the table flag and the chart type name are written. The reader applies
            // ChartTable first and ChartType after it, so the type name has the last word.
            FileUtils.WriteLine(argFile, "ChartTable: " + MiscUtils.BooleanString(argChart.GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_Table));
            FileUtils.WriteLine(argFile, "ChartType: " + Rt_SimView.Consts.cChartTypeStrings[argChart.GetProperty_ChartType()]);
            FileUtils.WriteLine(argFile, "ChartXUnitStr: " + argChart.GetProperty_XUnits());
            FileUtils.WriteLine(argFile, "ChartXLabel: " + argChart.GetProperty_XAxisLabel());
            FileUtils.WriteLine(argFile, "ChartRelatedChartId: " + argChart.GetProperty_RelatedChartId());
            FileUtils.WriteLine(argFile, "ChartDeltaItem: " + ((int) argChart.GetProperty_DeltaItem()).ToString());
            // NaN stands for no analysis temperature. The line is then left out, and the chart
            // keeps its own value on load.
            double analysisTemperature = argChart.GetAnalysisTemperature();
            if (!double.IsNaN(analysisTemperature))
            {
                FileUtils.WriteLine(argFile, "ChartAnalysisTemperature: " + MiscUtils.DoubleString(analysisTemperature));
            }
        }
        
        /// <summary>
        /// Writes settings that point at waves and plots by id or index: active wave, cursors A and
        /// B at indices 0 and 1, active plot and top plot. It comes after the plots and waves
        /// because on load these references are resolved against the objects the earlier lines
        /// built.
        /// </summary>
        private static void Save_ChartSetupTrailer(System.IO.BinaryWriter argFile, SDFInterfaces.IChart argChart)
        {
            if (argChart.GetProperty_ActiveWave() != null)
            {
                FileUtils.WriteLine(argFile, "ChartActiveWaveId: " + argChart.GetIdByWave(argChart.GetProperty_ActiveWave()).ToString());
            }
            SDFInterfaces.IMeasurementCursor cursorA = argChart.GetProperty_CursorInterface(0);
            FileUtils.WriteLine(argFile, "ChartCursorAXPos: " + cursorA.GetProperty_XPos().ToString());
            FileUtils.WriteLine(argFile, "ChartCursorAYPos: " + cursorA.GetProperty_YPos().ToString());
            FileUtils.WriteLine(argFile, "ChartCursorAXVal: " + MiscUtils.DoubleString(cursorA.GetProperty_XVal()));
            FileUtils.WriteLine(argFile, "ChartCursorAYVal: " + MiscUtils.DoubleString(cursorA.GetProperty_YVal()));
            // A cursor's wave id is written only while the cursor is attached to a wave; otherwise
            // the reader leaves the cursor's wave unchanged.
            if (cursorA.GetProperty_WaveInterface() != null)
            {
                FileUtils.WriteLine(argFile, "ChartCursorAWaveId: " + argChart.GetIdByWave(cursorA.GetProperty_WaveInterface()).ToString());
            }
            SDFInterfaces.IMeasurementCursor cursorB = argChart.GetProperty_CursorInterface(1);
            FileUtils.WriteLine(argFile, "ChartCursorBXPos: " + cursorB.GetProperty_XPos().ToString());
            FileUtils.WriteLine(argFile, "ChartCursorBYPos: " + cursorB.GetProperty_YPos().ToString());
            FileUtils.WriteLine(argFile, "ChartCursorBXVal: " + MiscUtils.DoubleString(cursorB.GetProperty_XVal()));
            FileUtils.WriteLine(argFile, "ChartCursorBYVal: " + MiscUtils.DoubleString(cursorB.GetProperty_YVal()));
            if (cursorB.GetProperty_WaveInterface() != null)
            {
                FileUtils.WriteLine(argFile, "ChartCursorBWaveId: " + argChart.GetIdByWave(cursorB.GetProperty_WaveInterface()).ToString());
            }
            FileUtils.WriteLine(argFile, "ChartActiveCellIndex: " + argChart.GetProperty_ActivePlotIndex().ToString());
            FileUtils.WriteLine(argFile, "ChartTopCellIndex: " + argChart.GetProperty_TopIndex().ToString());
        }
        
        /// <summary>
        /// Writes the header, body and trailer of one chart. Table charts list their waves
        /// directly, without Cell lines or colors. Other charts write a numbered Cell line before
        /// each plot.
        /// </summary>
        private static void Save_ChartSetup(System.IO.BinaryWriter argFile, SDFInterfaces.IChart argChart, bool argSDFFlag)
        {
            Save_ChartSetupHeader(argFile, argChart, argSDFFlag);
            if (argChart.GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_Table)
            {
                int Count = argChart.Table_WaveCount();
                for (int i = 0; i < Count; i++)
                {
                    SDFInterfaces.IPlottedWave wave = argChart.Table_WaveInterfaces(i);
                    Save_WaveSetup(argFile, wave, false);
                }
            }
            else
            {
                int PlotCount = argChart.GetProperty_PlotCount();
                for (int i = 0; i < PlotCount; i++)
                {
                    SDFInterfaces.IPlot plot = argChart.GetProperty_Plot(i);
                    // On load every Cell line appends a new plot; the number after the key is not
                    // read back.
                    FileUtils.WriteLine(argFile, "Cell: " + i.ToString());
                    Save_PlotSetup(argFile, plot);
                }
            }
            Save_ChartSetupTrailer(argFile, argChart);
        }

        /// <summary>
        /// Writes the setup block: the begin marker, every visible chart and then every hidden
        /// chart, the active chart's name if there is one, the filtered waves blend value, and the
        /// end marker.
        /// </summary>
        private static void Save_ChartCollectionSetup(System.IO.BinaryWriter argFile, SDFInterfaces.IChartCollection argChartCollection, bool argSDFFlag)
        {
            FileUtils.WriteLine(argFile, "#ChartSetupsBegin");
            int chartCount = argChartCollection.GetProperty_ChartCount();
            for (int i = 0; i < chartCount; i++)
            {
                SDFInterfaces.IChart chart = argChartCollection.GetProperty_Chart(i);
                Save_ChartSetup(argFile, chart, argSDFFlag);
            }
            int HiddenChartCount = argChartCollection.GetProperty_HiddenChartCount();
            for (int i = 0; i < HiddenChartCount; i++)
            {
                SDFInterfaces.IChart chart = argChartCollection.GetProperty_HiddenChart(i);
                Save_ChartSetup(argFile, chart, argSDFFlag);
            }
            SDFInterfaces.IChart ActiveChart = argChartCollection.GetProperty_ActiveChart();
            if (ActiveChart != null)
            {
                FileUtils.WriteLine(argFile, "ActiveChartName: " + ActiveChart.GetProperty_Name());
            }
            FileUtils.WriteLine(argFile, "FilteredWavesBlend: " + argChartCollection.GetProperty_FilteredWavesBlend().ToString());
            FileUtils.WriteLine(argFile, "#ChartSetupsEnd");
        }

        /// <summary>
        /// Applies one Y-axis line to the given axis. Keys are tested in turn and the first match
        /// sets a single property. A line matching no key changes nothing, which lets X-axis lines
        /// pass through here harmlessly.
        /// </summary>
        private static void ProcessPlotAxisString(string argString, SDFInterfaces.IPlotAxis argPlotAxis)
        {
            if (StringUtils.Pos("CellAxisLabel:", argString, 1) == 1)
            {
                argPlotAxis.SetProperty_AxisLabel(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellAxisUnits:", argString, 1) == 1)
            {
                argPlotAxis.SetProperty_Units(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellAxisAutoMin:", argString, 1) == 1)
            {
                argPlotAxis.SetProperty_AutoYMin(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellAxisAutoMax:", argString, 1) == 1)
            {
                argPlotAxis.SetProperty_AutoYMax(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellAxisAutoDiv:", argString, 1) == 1)
            {
                argPlotAxis.SetProperty_AutoYDiv(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellAxisAutoUnits:", argString, 1) == 1)
            {
                argPlotAxis.SetProperty_AutoUnits(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellAxisDivSize:", argString, 1) == 1)
            {
                argPlotAxis.SetProperty_YDivSize(MiscUtils.ExtractDoubleAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellAxisOffset:", argString, 1) == 1)
            {
                argPlotAxis.SetProperty_YOffset(MiscUtils.ExtractDoubleAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellAxisScaleMode:", argString, 1) == 1)
            {
                // The integer is narrowed to a byte before the enum cast, mirroring the writer's
                // int output.
                argPlotAxis.SetProperty_ScaleMode((BasicTypes.TScaleMode) ((byte) MiscUtils.ExtractIntegerAfterKey(argString)));
                return;
            }
            if (StringUtils.Pos("CellAxisLogScaleBase:", argString, 1) == 1)
            {
                argPlotAxis.SetProperty_LogScaleBase(MiscUtils.ExtractIntegerAfterKey(argString));
            }
        }
        
        /// <summary>
        /// Applies one X-axis line to the given X axis. Keys are tested in turn and the first match
        /// sets a single property. Lines matching none change nothing, so Y-axis and plot lines
        /// pass through harmlessly.
        /// </summary>
        private static void ProcessXAxisString(string argString, SDFInterfaces.IXAxis argXAxis)
        {
            if (StringUtils.Pos("CellXAxisDivisions:", argString, 1) == 1)
            {
                argXAxis.SetProperty_XDivisions(MiscUtils.ExtractIntegerAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisLabel:", argString, 1) == 1)
            {
                argXAxis.SetProperty_XAxisLabel(MiscUtils.ExtractStringAfterKey(argString));
                // A loaded label equal to the chart options' default X label turns auto-label on,
                // and any other label turns it off. The CellXAxisAutoLabel line written after it
                // can still override this.
                SDFInterfaces.IChartOptions options = argXAxis.GetProperty_ParentChartInterface().GetProperty_ChartOptions();
                bool isDefaultLabel = argXAxis.GetProperty_XAxisLabel() == options.GetProperty_XAxisLabel();
                argXAxis.SetProperty_AutoXLabel(isDefaultLabel);
                return;
            }
            if (StringUtils.Pos("CellXAxisUnits:", argString, 1) == 1)
            {
                argXAxis.SetProperty_XUnits(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisAutoMin:", argString, 1) == 1)
            {
                argXAxis.SetProperty_AutoXMin(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisAutoMax:", argString, 1) == 1)
            {
                argXAxis.SetProperty_AutoXMax(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisAutoDiv:", argString, 1) == 1)
            {
                argXAxis.SetProperty_AutoXDiv(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            // No colon, matching the written line. None of the keys tested before it begins with
            // this text, so the order of tests does not hide it.
            if (StringUtils.Pos("CellXAxisAutoLabel", argString, 1) == 1)
            {
                argXAxis.SetProperty_AutoXLabel(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisAutoUnits:", argString, 1) == 1)
            {
                argXAxis.SetProperty_AutoXUnits(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisDivSize:", argString, 1) == 1)
            {
                argXAxis.SetProperty_XDivSize(MiscUtils.ExtractDoubleAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisOffset:", argString, 1) == 1)
            {
                argXAxis.SetProperty_XOffset(MiscUtils.ExtractDoubleAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisMin:", argString, 1) == 1)
            {
                argXAxis.SetProperty_XMin(MiscUtils.ExtractDoubleAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisMax:", argString, 1) == 1)
            {
                argXAxis.SetProperty_XMax(MiscUtils.ExtractDoubleAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisScaleMode:", argString, 1) == 1)
            {
                argXAxis.SetProperty_XScaleMode((BasicTypes.TScaleMode) ((byte) MiscUtils.ExtractIntegerAfterKey(argString)));
                return;
            }
            if (StringUtils.Pos("CellXAxisLogScaleBase:", argString, 1) == 1)
            {
                argXAxis.SetProperty_LogScaleBase(MiscUtils.ExtractIntegerAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisZoomOffset:", argString, 1) == 1)
            {
                argXAxis.SetProperty_ZoomXOffset(MiscUtils.ExtractDoubleAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXAxisZoomRange:", argString, 1) == 1)
            {
                argXAxis.SetProperty_ZoomXRange(MiscUtils.ExtractDoubleAfterKey(argString));
            }
        }
        
        /// <summary>
        /// Applies one Cell line to the current chart, creating plots and axes as the lines
        /// require. argPlot and argNeedToAddAxis persist across calls from Load_ChartSetups. Table
        /// charts ignore all such lines.
        /// </summary>
        private static void ProcessPlotString(string argString, SDFInterfaces.IChartCollection argChartCollection, SDFInterfaces.IChart argChart, ref SDFInterfaces.IPlot argPlot, ref bool argNeedToAddAxis)
        {
            if (argChart.GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_Table)
            {
                return;
            }
            if (StringUtils.Pos("Cell:", argString, 1) == 1)
            {
                // Each Cell line appends a fresh plot sized to the view's plot width. The lines
                // that follow act on it until the next Cell line.
                argPlot = argChart.AppendNewPlot(null, argChartCollection.GetProperty_GraphicalView().GetPlotWidthInMils());
                // The new plot may already own an axis. If it does, the first divisions line
                // reuses that axis; if it has none, the first line creates one.
                argNeedToAddAxis = argPlot.GetProperty_AxisCount() == 0;
                return;
            }
            if (StringUtils.Pos("CellHeight:", argString, 1) == 1)
            {
                argPlot.SetProperty_CellularHeight(MiscUtils.ExtractIntegerAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellIsScaled:", argString, 1) == 1)
            {
                argPlot.SetProperty_ScaledForFullView(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellIsDigital:", argString, 1) == 1)
            {
                argPlot.SetProperty_IsDigital(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellIsPartial:", argString, 1) == 1)
            {
                argPlot.SetProperty_IsPartial(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellTitle", argString, 1) == 1)
            {
                argPlot.SetProperty_Title(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellXGrid:", argString, 1) == 1)
            {
                argPlot.SetProperty_XGrid(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellYGrid:", argString, 1) == 1)
            {
                argPlot.SetProperty_YGrid(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellMinorGrid:", argString, 1) == 1)
            {
                argPlot.SetProperty_MinorGrid(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellGridStyle:", argString, 1) == 1)
            {
                argPlot.SetProperty_GridStyle((ushort) MiscUtils.ExtractIntegerAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("CellAxisDivisions:", argString, 1) == 1)
            {
                // Example: a new plot with one default axis, and a file with two saved axes. The
                // first divisions line configures axis 0 and sets the flag, and the second creates
                // axis 1. Each divisions line selects the newest axis, so the axis lines after it
                // apply there.
                if (argNeedToAddAxis)
                {
                    argPlot.NewAxis();
                }
                argPlot.GetProperty_AxisInterface(argPlot.GetProperty_AxisCount() - 1).SetProperty_YDivisions(MiscUtils.ExtractIntegerAfterKey(argString));
                argPlot.SetProperty_SelectedAxisInterface(argPlot.GetProperty_AxisInterface(argPlot.GetProperty_AxisCount() - 1));
                argNeedToAddAxis = true;
                return;
            }
            if (StringUtils.Pos("CellSelectedAxis:", argString, 1) == 1)
            {
                int axisIndex = MiscUtils.ExtractIntegerAfterKey(argString);
                // An out-of-range index leaves the last axis selected.
                if ((axisIndex >= 0) && (axisIndex < argPlot.GetProperty_AxisCount()))
                {
                    argPlot.SetProperty_SelectedAxisInterface(argPlot.GetProperty_AxisInterface(axisIndex));
                }
                return;
            }
            // Any other Cell line goes to the selected Y axis, if there is one, and then to the X
            // axis; their key sets do not overlap.
            if (argPlot.GetProperty_SelectedAxisInterface() != null)
            {
                ProcessPlotAxisString(argString, argPlot.GetProperty_SelectedAxisInterface());
            }
            ProcessXAxisString(argString, argPlot.GetProperty_XAxis());
        }
        
        /// <summary>
        /// Applies one Chart line. Chart and ChartId lines choose the current chart through
        /// argChart. Every other line changes that chart, unless no chart is current, or a single
        /// chart is being restored and this is a different one.
        /// </summary>
        private static void ProcessChartString(string argString, SDFInterfaces.IChartCollection argChartCollection, ref SDFInterfaces.IChart argChart, SDFInterfaces.IChart argSingleChart)
        {
            // A stored color exactly equal to the given classic value is replaced by the current
            // default; any other stored color is kept as written.
            uint SmartConvertColor(uint argColor, uint argClassicColor, uint argNewColor)
            {
                if (argColor == argClassicColor)
                {
                    argColor = argNewColor;
                }
                return argColor;
            }
            if (StringUtils.Pos("Chart:", argString, 1) == 1)
            {
                string name = MiscUtils.ExtractStringAfterKey(argString);
                // The name lookup picks a chart first; the ChartId line that follows replaces it
                // with whatever the id lookup returns.
                argChart = argChartCollection.GetProperty_ChartByName(name);
                return;
            }
            if (StringUtils.Pos("ChartId:", argString, 1) == 1)
            {
                string id = MiscUtils.ExtractStringAfterKey(argString);
                argChart = argChartCollection.GetProperty_ChartById(id);
                return;
            }
            // From here on a line needs a current chart, and when restoring a single chart, that
            // chart must be the current one.
            if ((argChart == null) || ((argSingleChart != null) && (argChart != argSingleChart)))
            {
                return;
            }
            if (StringUtils.Pos("ChartView:", argString, 1) == 1)
            {
                argChart.SetProperty_VisiblePlots(MiscUtils.ExtractIntegerAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartTitle:", argString, 1) == 1)
            {
                argChart.SetProperty_Title(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartBackgroundColor:", argString, 1) == 1)
            {
                // Each of the three color lines passes its own classic value; a match is swapped
                // for the color manager's current default for that role.
                argChart.GetProperty_DocumentOptions().SetProperty_BackgroundColor(SmartConvertColor((uint) MiscUtils.ExtractIntegerAfterKey(argString), 0xe8ffff, BasicClasses.SimViewColorManager().DefaultBackground));
                return;
            }
            if (StringUtils.Pos("ChartForegroundColor:", argString, 1) == 1)
            {
                argChart.GetProperty_DocumentOptions().SetProperty_ForegroundColor(SmartConvertColor((uint) MiscUtils.ExtractIntegerAfterKey(argString), 0, BasicClasses.SimViewColorManager().DefaultForeground));
                return;
            }
            if (StringUtils.Pos("ChartGridColor:", argString, 1) == 1)
            {
                argChart.GetProperty_DocumentOptions().SetProperty_GridColor(SmartConvertColor((uint) MiscUtils.ExtractIntegerAfterKey(argString), 10066329, BasicClasses.SimViewColorManager().DefaultGrid));
                return;
            }
            if (StringUtils.Pos("ChartXDivisions:", argString, 1) == 1)
            {
                argChart.SetProperty_XDivisions(MiscUtils.ExtractIntegerAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartXOffset:", argString, 1) == 1)
            {
                argChart.SetProperty_XOffset(MiscUtils.ExtractDoubleAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartXDivSize:", argString, 1) == 1)
            {
                argChart.SetProperty_XDivSize(MiscUtils.ExtractDoubleAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartXMin:", argString, 1) == 1)
            {
                argChart.SetProperty_XMin(MiscUtils.ExtractDoubleAfterKey(argString));
                // A saved minimum also stops the chart from using its initial X range.
                argChart.SetProperty_UseInitialXMinMax(false);
                return;
            }
            if (StringUtils.Pos("ChartXMax:", argString, 1) == 1)
            {
                argChart.SetProperty_XMax(MiscUtils.ExtractDoubleAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartUseXDefaults:", argString, 1) == 1)
            {
                // TRUE is written when the X block was left out, and it asks the chart to set its
                // X range up again.
                argChart.SetProperty_InitializeXNeeded(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartAutoXMin:", argString, 1) == 1)
            {
                argChart.SetProperty_AutoXMin(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartAutoXMax:", argString, 1) == 1)
            {
                argChart.SetProperty_AutoXMax(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            // Tested without a colon, matching the writer's key followed by a space.
            if (StringUtils.Pos("ChartAutoXDiv", argString, 1) == 1)
            {
                argChart.SetProperty_AutoXDiv(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartXDataType:", argString, 1) == 1)
            {
                // Enum lines are read as integers and narrowed to a byte before the cast,
                // mirroring the writer's int output.
                argChart.SetProperty_XDataType((Rt_SimView.TDataType) ((byte) MiscUtils.ExtractIntegerAfterKey(argString)));
                return;
            }
            if (StringUtils.Pos("ChartPrimaryYDataType:", argString, 1) == 1)
            {
                argChart.SetProperty_PrimaryYDataType((Rt_SimView.TDataType) ((byte) MiscUtils.ExtractIntegerAfterKey(argString)));
                return;
            }
            if (StringUtils.Pos("ChartXScaleMode:", argString, 1) == 1)
            {
                argChart.SetProperty_XScaleMode((BasicTypes.TScaleMode) ((byte) MiscUtils.ExtractIntegerAfterKey(argString)));
                return;
            }
            if (StringUtils.Pos("ChartXScaleLogBase:", argString, 1) == 1)
            {
                argChart.SetProperty_LogScaleBase(MiscUtils.ExtractIntegerAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartYScaleMode:", argString, 1) == 1)
            {
                argChart.SetProperty_YScaleMode((BasicTypes.TScaleMode) ((byte) MiscUtils.ExtractIntegerAfterKey(argString)));
                return;
            }
            if (StringUtils.Pos("ChartBoldWaves:", argString, 1) == 1)
            {
                argChart.GetProperty_DocumentOptions().SetProperty_BoldWaves(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartHighlightSimilarWaves:", argString, 1) == 1)
            {
                argChart.GetProperty_DocumentOptions().SetProperty_HighlightSimilarWaves(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartShowDataPoints:", argString, 1) == 1)
            {
                argChart.GetProperty_DocumentOptions().SetProperty_ShowDataPoints(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartShowWaveSymbols:", argString, 1) == 1)
            {
                argChart.GetProperty_DocumentOptions().SetProperty_ShowWaveSymbols(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartShowChartTitle:", argString, 1) == 1)
            {
                argChart.GetProperty_DocumentOptions().SetProperty_ShowChartTitle(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartShowPlotTitle:", argString, 1) == 1)
            {
                argChart.GetProperty_DocumentOptions().SetProperty_ShowPlotTitle(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartShowAxisLabels:", argString, 1) == 1)
            {
                argChart.GetProperty_DocumentOptions().SetProperty_ShowAxisLabels(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartZoomPlotsSeparately:", argString, 1) == 1)
            {
                argChart.GetProperty_DocumentOptions().SetProperty_ZoomPlotsSeparately(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartFFTLength:", argString, 1) == 1)
            {
                argChart.GetProperty_DocumentOptions().SetProperty_FFTLength(MiscUtils.ExtractIntegerAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartDisplayMeasurements:", argString, 1) == 1)
            {
                argChart.SetProperty_DisplayMeasurements(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartCursorDisplay_AcRms:", argString, 1) == 1)
            {
                argChart.SetProperty_AcRms(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartCursorDisplay_Average:", argString, 1) == 1)
            {
                argChart.SetProperty_Average(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartCursorDisplay_BminusA:", argString, 1) == 1)
            {
                argChart.SetProperty_BminusA(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartCursorDisplay_Frequency:", argString, 1) == 1)
            {
                argChart.SetProperty_Frequency(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartCursorDisplay_Maximum:", argString, 1) == 1)
            {
                argChart.SetProperty_Maximum(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartCursorDisplay_Minimum:", argString, 1) == 1)
            {
                argChart.SetProperty_Minimum(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartCursorDisplay_RMS:", argString, 1) == 1)
            {
                argChart.SetProperty_RMS(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartCursorDisplay_XY:", argString, 1) == 1)
            {
                argChart.SetProperty_XY(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartTable:", argString, 1) == 1)
            {
                // A true table flag sets the table type and false sets XY scatter. The ChartType
                // line read afterwards can replace either.
                if (MiscUtils.ExtractBooleanAfterKey(argString))
                {
                    argChart.SetProperty_ChartType(Rt_SimView.TSimViewChartType.eSimViewChartType_Table);
                    return;
                }
                argChart.SetProperty_ChartType(Rt_SimView.TSimViewChartType.eSimViewChartType_XYscatter);
                return;
            }
            if (StringUtils.Pos("ChartType:", argString, 1) == 1)
            {
                // A type name missing from the table yields the enum's default value, as described
                // at StringToChartType.
                argChart.SetProperty_ChartType(StringToChartType(MiscUtils.ExtractStringAfterKey(argString)));
                return;
            }
            if (StringUtils.Pos("ChartFourier:", argString, 1) == 1)
            {
                argChart.SetProperty_FourierFlag(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartXUnitStr:", argString, 1) == 1)
            {
                argChart.SetProperty_XUnits(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartXLabel:", argString, 1) == 1)
            {
                argChart.SetProperty_XAxisLabel(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("ChartRelatedChartId:", argString, 1) == 1)
            {
                argChart.SetProperty_RelatedChartId(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            // Index-based lines need their targets already built. A negative wave id, or a plot
            // index outside the current plot count, is ignored.
            int index;
            if (StringUtils.Pos("ChartActiveWaveId:", argString, 1) == 1)
            {
                index = MiscUtils.ExtractIntegerAfterKey(argString);
                if (index >= 0)
                {
                    // Wave ids resolve through GetWaveById, the counterpart of the GetIdByWave
                    // calls that wrote them.
                    argChart.SetProperty_ActiveWave(argChart.GetWaveById(index));
                    return;
                }
            }
            else if (StringUtils.Pos("ChartActiveCellIndex:", argString, 1) == 1)
            {
                index = MiscUtils.ExtractIntegerAfterKey(argString);
                if ((index >= 0) && (index < argChart.GetProperty_PlotCount()))
                {
                    argChart.SetProperty_ActivePlot(argChart.GetProperty_Plot(index));
                    return;
                }
            }
            else if (StringUtils.Pos("ChartTopCellIndex:", argString, 1) == 1)
            {
                index = MiscUtils.ExtractIntegerAfterKey(argString);
                if ((index >= 0) && (index < argChart.GetProperty_PlotCount()))
                {
                    argChart.SetProperty_TopIndex(index);
                    return;
                }
            }
            else
            {
                // Cursor A lines address cursor index 0, the same cursor the trailer wrote as A.
                if (StringUtils.Pos("ChartCursorAXPos:", argString, 1) == 1)
                {
                    argChart.GetProperty_CursorInterface(0).SetProperty_XPos(MiscUtils.ExtractIntegerAfterKey(argString));
                    return;
                }
                if (StringUtils.Pos("ChartCursorAYPos:", argString, 1) == 1)
                {
                    argChart.GetProperty_CursorInterface(0).SetProperty_YPos(MiscUtils.ExtractIntegerAfterKey(argString));
                    return;
                }
                if (StringUtils.Pos("ChartCursorAXVal:", argString, 1) == 1)
                {
                    argChart.GetProperty_CursorInterface(0).SetProperty_XVal(MiscUtils.ExtractDoubleAfterKey(argString));
                    return;
                }
                if (StringUtils.Pos("ChartCursorAYVal:", argString, 1) == 1)
                {
                    argChart.GetProperty_CursorInterface(0).SetProperty_YVal(MiscUtils.ExtractDoubleAfterKey(argString));
                    return;
                }
                if (StringUtils.Pos("ChartCursorAWaveId:", argString, 1) == 1)
                {
                    index = MiscUtils.ExtractIntegerAfterKey(argString);
                    if (index >= 0)
                    {
                        argChart.GetProperty_CursorInterface(0).SetProperty_WaveInterface(argChart.GetWaveById(index));
                        return;
                    }
                }
                else
                {
                    // Cursor B lines address cursor index 1.
                    if (StringUtils.Pos("ChartCursorBXPos:", argString, 1) == 1)
                    {
                        argChart.GetProperty_CursorInterface(1).SetProperty_XPos(MiscUtils.ExtractIntegerAfterKey(argString));
                        return;
                    }
                    if (StringUtils.Pos("ChartCursorBYPos:", argString, 1) == 1)
                    {
                        argChart.GetProperty_CursorInterface(1).SetProperty_YPos(MiscUtils.ExtractIntegerAfterKey(argString));
                        return;
                    }
                    if (StringUtils.Pos("ChartCursorBXVal:", argString, 1) == 1)
                    {
                        argChart.GetProperty_CursorInterface(1).SetProperty_XVal(MiscUtils.ExtractDoubleAfterKey(argString));
                        return;
                    }
                    if (StringUtils.Pos("ChartCursorBYVal:", argString, 1) == 1)
                    {
                        argChart.GetProperty_CursorInterface(1).SetProperty_YVal(MiscUtils.ExtractDoubleAfterKey(argString));
                        return;
                    }
                    if (StringUtils.Pos("ChartCursorBWaveId:", argString, 1) == 1)
                    {
                        index = MiscUtils.ExtractIntegerAfterKey(argString);
                        if (index >= 0)
                        {
                            argChart.GetProperty_CursorInterface(1).SetProperty_WaveInterface(argChart.GetWaveById(index));
                            return;
                        }
                    }
                    else
                    {
                        if (StringUtils.Pos("ChartDeltaItem:", argString, 1) == 1)
                        {
                            // The integer is narrowed to a byte before the enum cast, mirroring
                            // the writer's int output.
                            argChart.SetProperty_DeltaItem((BasicTypes.TDeltaType) ((byte) MiscUtils.ExtractIntegerAfterKey(argString)));
                            return;
                        }
                        if (StringUtils.Pos("ChartAnalysisTemperature:", argString, 1) == 1)
                        {
                            argChart.SetAnalysisTemperature(MiscUtils.ExtractDoubleAfterKey(argString));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies one Wave line. Identity lines (Wave, WaveName, WaveForSensChart,
        /// WaveForSmokeChart) create or copy a wave, add it to the current plot or to the table,
        /// and make it current through argWave. Later lines change that wave or the plot's selected
        /// axis.
        /// </summary>
        private static void ProcessWaveString(string argString, SDFInterfaces.IChartCollection argChartCollection, SDFInterfaces.IChart argChart, SDFInterfaces.IPlot argPlot, ref SDFInterfaces.IPlottedWave argWave)
        {
            // A stored color that equals one of the first 15 classic signal colors, computed for
            // either of two background values, becomes the signal color of the same index for this
            // chart's background. Other colors are kept. The background line is read earlier in
            // the block, so the chart's current background is used.
            uint SmartConvertSignalColor(uint argColor)
            {
                uint backgroundColor = argChart.GetProperty_DocumentOptions().GetProperty_BackgroundColor();
                for (int i = 0; i<15; i++)
                {
                    if ((argColor == BasicClasses.SimViewColorManager().ClassicSignal(i, 0xffffff)) || (argColor == BasicClasses.SimViewColorManager().ClassicSignal(i, 0)))
                    {
                        return BasicClasses.SimViewColorManager().Signal(i, backgroundColor);
                    }
                }
                return argColor;
            }
            if (StringUtils.Pos("Wave:", argString, 1) == 1)
            {
                SDFInterfaces.ISourceWave sourceWave;
                if (argChart == null)
                {
                    argWave = null;
                    return;
                }
                // "Wave:" refers to a source wave loaded from the data sections. A copy is
                // plotted, so the source wave itself is left unchanged. If no wave has that name,
                // there is no current wave until the next wave line.
                sourceWave = argChart.GetProperty_SourceWaveByName(MiscUtils.ExtractStringAfterKey(argString));
                if (sourceWave == null)
                {
                    argWave = null;
                    return;
                }
                // The copy goes into the current plot for charts with plots, or into the table for
                // table charts. For a plot chart with no plot yet, the copy becomes current but is
                // not added anywhere.
                argWave = sourceWave.MakeCopy();
                if (argChart.GetProperty_ChartType() != Rt_SimView.TSimViewChartType.eSimViewChartType_Table)
                {
                    if (argPlot != null)
                    {
                        argChart.AddWaveToTargetPlot(argWave, argPlot, false, false);
                    }
                    return;
                }
                argChart.Table_AddWave(argWave);
                return;
            }
            if (StringUtils.Pos("WaveName:", argString, 1) == 1)
            {
                // Creates a new plotted wave with the chart's Y complexity. Its color is replaced
                // by a later WaveColor line if one follows.
                argWave = new TPlottedWave(argChart, MiscUtils.ExtractStringAfterKey(argString), "", "", uint.MaxValue, false, argChart.GetProperty_IsYComplex(), null);
                if (argChart.GetProperty_ChartType() != Rt_SimView.TSimViewChartType.eSimViewChartType_Table)
                {
                    if (argPlot != null)
                    {
                        argChart.AddWaveToTargetPlot(argWave, argPlot, false, false);                     
                    }
                }
                else
                {
                    argChart.Table_AddWave(argWave);
                }
            }
            else if (StringUtils.Pos("WaveForSensChart:", argString, 1) == 1)
            {
                // Sensitivity records are added to the current plot directly, whatever the chart
                // type.
                argWave = new TSensitivityRecord(argChart, MiscUtils.ExtractStringAfterKey(argString), "");
                argChart.AddWaveToTargetPlot(argWave, argPlot, false, false);
            }
            else if (StringUtils.Pos("WaveForSmokeChart:", argString, 1) == 1)
            {
                // Smoke records start with their component name; the parameter name arrives on a
                // later WaveSmokeParameterName line.
                argWave = new TSmokeRecord(argChart, MiscUtils.ExtractStringAfterKey(argString), "", "");
                argChart.AddWaveToTargetPlot(argWave, argPlot, false, false);
            }
            // Lines for a wave that could not be found or created are dropped until the next
            // identity line.
            if (argWave == null)
            {
                return;
            }
            // Y division and offset lines change the plot's selected axis rather than the wave;
            // the plain and Primary forms do the same.
            if (StringUtils.Pos("WaveYDivSize:", argString, 1) == 1)
            {
                if (argPlot != null)
                {
                    argPlot.GetProperty_SelectedAxisInterface().SetProperty_YDivSize(MiscUtils.ExtractDoubleAfterKey(argString));
                }
                return;
            }
            if (StringUtils.Pos("WaveYOffset:", argString, 1) == 1)
            {
                if (argPlot != null)
                {
                    argPlot.GetProperty_SelectedAxisInterface().SetProperty_YOffset(MiscUtils.ExtractDoubleAfterKey(argString));
                }
                return;
            }
            if (StringUtils.Pos("WavePrimaryYDivSize:", argString, 1) == 1)
            {
                if (argPlot != null)
                {
                    argPlot.GetProperty_SelectedAxisInterface().SetProperty_YDivSize(MiscUtils.ExtractDoubleAfterKey(argString));
                }
                return;
            }
            if (StringUtils.Pos("WavePrimaryYOffset:", argString, 1) == 1)
            {
                if (argPlot != null)
                {
                    argPlot.GetProperty_SelectedAxisInterface().SetProperty_YOffset(MiscUtils.ExtractDoubleAfterKey(argString));
                }
                return;
            }
            if (StringUtils.Pos("WaveEq:", argString, 1) == 1)
            {
                argWave.SetProperty_EquationString(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("WaveXEq:", argString, 1) == 1)
            {
                argWave.SetProperty_XEquationString(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("WaveColor:", argString, 1) == 1)
            {
                argWave.SetProperty_Color(SmartConvertSignalColor((uint) MiscUtils.ExtractIntegerAfterKey(argString)));
                return;
            }
            if (StringUtils.Pos("WaveYUnitStr:", argString, 1) == 1)
            {
                argWave.SetProperty_YUnits(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("WaveXUnitStr:", argString, 1) == 1)
            {
                argWave.SetProperty_XUnits(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("WaveHint:", argString, 1) == 1)
            {
                argWave.SetProperty_Hint(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("WaveSuffix:", argString, 1) == 1)
            {
                argWave.SetProperty_Suffix(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            // Only smoke records take a parameter name; for any other wave the cast yields null
            // and the line is ignored.
            if (StringUtils.Pos("WaveSmokeParameterName:", argString, 1) == 1)
            {
                (argWave as TSmokeRecord)?.SetParameterName(MiscUtils.ExtractStringAfterKey(argString));
            }
        }

        /// <summary>
        /// Builds measurements for the current wave. A name line starts a new measurement and
        /// attaches it, and type, enabled and parameter lines then change it. With no current wave
        /// the measurement is cleared, so its lines are dropped.
        /// </summary>
        private static void ProcessMeasurementString(string argString, SDFInterfaces.IPlottedWave argWave, ref TMeasurement argMeas)
        {
            if (StringUtils.Pos("MeasurementName:", argString, 1) == 1)
            {
                argMeas = null;
                if (argWave == null)
                {
                    return;
                }
                argMeas = new TMeasurement(0);
                argMeas.SetProperty_Name(MiscUtils.ExtractStringAfterKey(argString));
                argWave.AddMeasurement(argMeas);
            }
            if (argMeas == null)
            {
                return;
            }
            if (StringUtils.Pos("MeasurementType:", argString, 1) == 1)
            {
                argMeas.SetProperty_TypeName(MiscUtils.ExtractStringAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("MeasurementEnabled:", argString, 1) == 1)
            {
                argMeas.SetProperty_Enabled(MiscUtils.ExtractBooleanAfterKey(argString));
                return;
            }
            if (StringUtils.Pos("MeasurementParamValue:", argString, 1) == 1)
            {
                argMeas.AddParameter(MiscUtils.ExtractStringAfterKey(argString));
            }
        }
        
        /// <summary>
        /// Reads and discards lines up to and including the end marker, leaving the reader at the
        /// start of the data section.
        /// </summary>
        private static void Skip_ChartSetups(System.IO.BinaryReader argFile)
        {
            string line = string.Empty;
            do
            {
                SimView.FileUtils.ReadLine(argFile, out line);
                line = StringUtils.Trim(line);
            } while (StringUtils.Pos("#ChartSetupsEnd", line, 1) != 1);
        }
        
        /// <summary>
        /// Reads the setup block until the end marker and routes each line by its leading text. The
        /// current chart, plot, axis flag, wave and measurement live here and are passed by ref to
        /// the parsers, so each line acts on what the lines before it selected or created.
        /// </summary>
        private static void Load_ChartSetups(System.IO.BinaryReader argFile, SDFInterfaces.IChartCollection argChartCollection, SDFInterfaces.IChart argSingleChart)
        {
            SDFInterfaces.IPlottedWave wave = null;
            bool endReached = false;
            SDFInterfaces.IChart chart = null;
            SDFInterfaces.IPlot plot = null;
            TMeasurement measurement = null;
            bool needToAddAxis = false;
            while (!endReached)
            {
                string line;
                SimView.FileUtils.ReadLine(argFile, out line);
                line = StringUtils.Trim(line);
                // Chart lines are handled even while another chart is current, so a new Chart or
                // ChartId line can switch charts. ProcessChartString applies the single-chart
                // filter itself.
                if (StringUtils.Pos("Chart", line, 1) == 1)
                {
                    ProcessChartString(line, argChartCollection, ref chart, argSingleChart);
                }
                else if (StringUtils.Pos("#ChartSetupsEnd", line, 1) == 1)
                {
                    endReached = true;
                }
                else if (StringUtils.Pos("FilteredWavesBlend:", line, 1) == 1)
                {
                    argChartCollection.SetProperty_FilteredWavesBlend(MiscUtils.ExtractIntegerAfterKey(line));
                }
                else if (chart != null)
                {
                    // Plot, wave and measurement lines reach the parsers only for the current
                    // chart, and only when it is the chart being restored.
                    if ((argSingleChart == null) || (chart == argSingleChart))
                    {
                        if (StringUtils.Pos("Cell", line, 1) == 1)
                        {
                            ProcessPlotString(line, argChartCollection, chart, ref plot, ref needToAddAxis);
                        }
                        else if (StringUtils.Pos("Wave", line, 1) == 1)
                        {
                            ProcessWaveString(line, argChartCollection, chart, plot, ref wave);
                        }
                        else if (StringUtils.Pos("Measurement", line, 1) == 1)
                        {
                            ProcessMeasurementString(line, wave, ref measurement);
                        }
                        else if ((StringUtils.Pos("ActiveChartName:", line, 1) == 1) && (argSingleChart == null))
                        {
                            argChartCollection.SetProperty_ActiveChartIndex(argChartCollection.GetProperty_ChartIndexByName(MiscUtils.ExtractStringAfterKey(line)));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Sets the current thread culture's decimal separator. It builds a culture from the
        /// current culture's name, assigns it only when that culture's separator differs, and
        /// returns that separator. For example, under a culture using ',', passing "." installs a
        /// copy using '.' and returns ",".
        /// </summary>
        private static string SetDecimalSeparator(string separator)
        {
            System.Globalization.CultureInfo clonedCulture = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            System.Globalization.NumberFormatInfo numberFormat = clonedCulture.NumberFormat;
            string currentSeparator = numberFormat.NumberDecimalSeparator;
            if (separator != currentSeparator)
            {
                numberFormat.NumberDecimalSeparator = separator;
                System.Threading.Thread.CurrentThread.CurrentCulture = clonedCulture;
            }
            return currentSeparator;
        }
        
        /// <summary>
        /// Moves a finished temporary file onto its destination. Returns true when source and
        /// destination are the same name ignoring case, or when the move succeeds. Returns false,
        /// with the temporary file deleted, when another owner holds the destination or the copy or
        /// move throws.
        /// </summary>
        private static bool FileOwnershipMoveTempFile(string sourceFilename, string destFilename)
        {
            if (string.Equals(sourceFilename, destFilename, System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            string ownerByFilename;
            string ownerInfo;
            if (DXP.Utils.FileOwnershipIsOwnedByOther(destFilename, out ownerByFilename, out ownerInfo))
            {
                DXP.Utils.FileOwnershipWarnOwnedByOther(destFilename, ownerByFilename, ownerInfo, RT_ClientServerInterface.TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Dialog);
                if (System.IO.File.Exists(sourceFilename))
                {
                    System.IO.File.Delete(sourceFilename);
                }
                return false;
            }
            // A document open on the destination has its data file handle released for the move;
            // the finally block reacquires it whatever the outcome.
            RT_ClientServerInterface.IServerDocument serverDocument = DXP.GlobalVars.Client.GetDocumentByPath(destFilename);
            serverDocument?.ReleaseDataFileHandle();
            try
            {
                if (System.IO.File.Exists(sourceFilename))
                {
                    try
                    {
                        // If the move fails, the temporary file is removed and an existing
                        // destination is left in place.
                        if (System.IO.File.Exists(destFilename))
                        {
                            // An existing destination is overwritten by copying, then the
                            // temporary file is removed.
                            System.IO.File.Copy(sourceFilename, destFilename, true);
                            System.IO.File.Delete(sourceFilename);
                        }
                        else
                        {
                            System.IO.File.Move(sourceFilename, destFilename);
                        }
                    }
                    catch (System.Exception e)
                    {
                        Console.WriteLine(e);
                        System.IO.File.Delete(sourceFilename);
                        return false;
                    }
                }
                // A missing temporary file also counts as success; nothing is copied in that case.
                return true;
            }
            finally
            {
                serverDocument?.AcquireDataFileHandle();
            }
        }
        
        /// <summary>
        /// Formats with the current thread culture's number format, so the separator installed by
        /// SetDecimalSeparator decides how 2.5 is written.
        /// </summary>
        private static string DoubleToStr(double value)
        {
            System.Globalization.NumberFormatInfo numberFormat = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat;
            return value.ToString(numberFormat);
        }
        
        /// <summary>
        /// Reverse lookup in the chart type name table, ignoring case. A name with no match gives
        /// the default KeyValuePair, whose key is the enum's default value.
        /// </summary>
        private static Rt_SimView.TSimViewChartType StringToChartType(string str)
        {
            return Rt_SimView.Consts.cChartTypeStrings.FirstOrDefault(x => string.Equals(x.Value, str, StringComparison.OrdinalIgnoreCase)).Key;
        }

        /// <summary>
        /// Reverse lookup in the variable type name table, ignoring case; an unmatched name gives
        /// the enum's default value.
        /// </summary>
        private static BasicTypes.TVariableType StringToVariableType(string str)
        {
            return BasicTypes.Consts.cVariableTypeStrings.FirstOrDefault(x => string.Equals(x.Value, str, StringComparison.OrdinalIgnoreCase)).Key;
        }

        /// <summary>
        /// Returns the next tab-separated field of s. s is passed by ref so the helper can advance
        /// it, and repeated calls walk the fields from left to right.
        /// </summary>
        internal static string GetNextTabToken(ref string s) {
            DXP.TSysCharSet oSet = new DXP.TSysCharSet();
            oSet.Add('\t');
            return MiscUtils.GetNextTokenFromString(ref s, oSet);
        }
        
        /// <summary>
        /// These two delegates let the point readers and writers choose between the extended and
        /// the old value encodings without duplicating their loops.
        /// </summary>
        private delegate void ReadDataValueDelegate(System.IO.BinaryReader reader, out TDataValue dataValue);
        private delegate void WriteDataValueDelegate(System.IO.BinaryWriter writer, TDataValue dataValue);
    }
}
