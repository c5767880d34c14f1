/*
 * Holds one simulation chart: its streamed source waves, its plots of plotted waves, a wave list
 * that table charts use instead of plots, two measurement cursors, and view and print settings. X
 * settings live on plot 0's X axis when plots exist and in the chart options otherwise, and the
 * setters spread them to every plot. Waves are built from expressions parsed against a sorted
 * variable list of source waves. During a run, streamed points go to a cached set of running waves
 * until OnDataComplete ends the run. Changes are reported to a loaded callback in profile plot
 * numbers.
 */
using BasicTypes;
using DXP;
using rt_basic;
using Rt_SimView;
using TScaleMode = BasicTypes.TScaleMode;
using TDeltaType = BasicTypes.TDeltaType;
using TSimViewChartType = Rt_SimView.TSimViewChartType;
using SDFInterfaces;
using SimView.WaveBuilders;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace SimView;

/// <summary>
/// Nearly every public property forwards to a GetProperty_/SetProperty_ pair. A setting's storage
/// and side effects therefore live in that pair, and the property only mirrors it.
/// </summary>
public class TWaveChart :  TPrimitive, IChart, ISimViewChart
{
    // Slots of the host's chart interface no one uses.
    public void DoNotUse_GetProperty_CursorData_133() { }
    public void DoNotUse_DeleteSourceWaves_197() { }

    /// <summary>
    /// Set once in the constructor and never replaced. The painter, the view manager, the
    /// active-chart checks and the unique-id search all reach the rest of the document through it.
    /// </summary>
    private IChartCollection parentChartCollection;

    /// <summary>
    /// Source waves in the order they were added. Their positions are the source numbers that
    /// plotted waves record as dependencies, that the run window counts in, and that dataPoint
    /// slots follow. Deleting a source wave therefore shifts every later number.
    /// </summary>
    private TSourceWaveList sourceData;

    /// <summary>
    /// Holds the waves of a Table chart, which keeps no waves on plots. SetState_Defaults replaces
    /// it with an empty list.
    /// </summary>
    private TPlottedWaveList tableWaveList;

    /// <summary>
    /// Once Table_KeepWaves sets this, AddEquationWave refuses a table wave whose name is already
    /// listed. Nothing in this class sets it back.
    /// </summary>
    private bool tableKeepWaves;

    /// <summary>
    /// List order is display order. It is also the base of the profile plot numbering, in which a
    /// digital and analog partial pair counts as one plot.
    /// </summary>
    private TPlotList plots;

    /// <summary>
    /// Index of the first visible plot. RemoveEmptyPlot sets -1 when no plot remains, and TopPlot
    /// returns null for any index out of range.
    /// </summary>
    private int topIndex;

    private IPlottedWave activeWave;

    private TSimViewChartType chartType;

    /// <summary>
    /// Dirty flag for UpdateFilteredStatusOfWaves. Selection and active-wave changes set it. That
    /// method does nothing while the flag is clear, and clears it after it runs.
    /// </summary>
    private bool updateFilteredStatus;

    /// <summary>
    /// Both option objects are created in the constructor. The public getters read them back
    /// through Utils.Supports.
    /// </summary>
    private IDocumentOptions documentOptions;

    private IChartOptions chartOptions;

    /// <summary>
    /// Kept only on the chart. Unlike the X limits, it is not stored on the plot axes.
    /// </summary>
    private TDataType xDataType;

    /// <summary>
    /// The chart-wide Y scale mode used for label precision. Both the YScaleMode property setter
    /// and SetProperty_YScaleMode write this field directly.
    /// </summary>
    private TScaleMode yScaleMode;

    private bool displayMeasurements;

    private TDeltaType deltaItem;

    private TDataType primaryYDataType;

    private IChartTitle chartTitle;

    private bool autoMargins;

    private int leftMargin;

    private int rightMargin;

    private int gridLeft;

    private int gridRight;

    private int gridDivWidth;

    private bool isPrinting;

    private bool isMetafile;

    private int activeCursorIndex;

    /// <summary>
    /// Like xOffset below, this is used only while the chart has no plots. Once plots exist, each
    /// plot's X axis holds the value and these fields are no longer read.
    /// </summary>
    private int xDivisions;

    private double xOffset;

    private bool fourierFlag;

    /// <summary>
    /// While this is true, the Y unit and Y scale field widths are measured from fixed sample
    /// strings instead of from the plots.
    /// </summary>
    private bool simRunning;

    /// <summary>
    /// When set, SizeAllPlots leaves every plot's size unchanged.
    /// </summary>
    private bool restoredFlag;

    /// <summary>
    /// Makes DetermineDefaultXValues use InitialXMin and InitialXMax instead of scanning the waves.
    /// InitializeXAxis sets it and OnDataComplete clears it.
    /// </summary>
    private bool useInitialXMinMax;

    private bool initializeXNeeded;

    /// <summary>
    /// The X value stored with each streamed point by UpdateAllPlots(int). Outside a run it holds
    /// -1E+20.
    /// </summary>
    private double currentXVal;

    private IPlot activePlot;

    private int plotsPerPrintedPage;

    /// <summary>
    /// When assigned, this differs from the uniqueId of every other chart in the parent. It is the
    /// key under which every change is reported to the wave-change callback.
    /// </summary>
    private string uniqueId;

    private bool keepXYScale;

    private string relatedChartId = string.Empty;

    /// <summary>
    /// Stays null when loading in the constructor fails, so every report site checks it before use.
    /// </summary>
    private IWaveChangesCallback waveChangesCallback;

    /// <summary>
    /// One slot per source wave, or two (real and imaginary) when Y is complex. It is resized
    /// whenever a source wave is added or deleted.
    /// </summary>
    private double[] dataPoint;

    /// <summary>
    /// The number of source waves with complex Y. It is raised and lowered as waves are added,
    /// deleted or change type, and IsYComplex reads it.
    /// </summary>
    private int complexSourcesCount;

    /// <summary>
    /// Cursor readout switches. GetProperty_CursorData and GetCellularTopMargin check all eight,
    /// and after SetState_Defaults only xy is on.
    /// </summary>
    private bool acRms;

    private bool average;

    private bool bMinusA;

    private bool frequency;

    private bool maximum;

    private bool minimum;

    private bool rms;

    private bool xy;

    /// <summary>
    /// A single list reused by every GetProperty_CursorData call.
    /// </summary>
    private List<string> cursorData;

    /// <summary>
    /// Filled by AddPostprocessorCommand, run once at the end of a completed run, then cleared.
    /// </summary>
    private List<IPostprocessorCommand> postprocessorCommands;

    /// <summary>
    /// Loaded on first use by GetEditExpressionCallback and kept from then on.
    /// </summary>
    private IEditExpressionCallback gEditExpressionCallback;

    /// <summary>
    /// Waves picked for multi-selection. They affect dimming only while Shift is held.
    /// </summary>
    private TPlottedWaveList selectedWaves;

    /// <summary>
    /// Counts SV_UpdateChart calls. Setup restore and first layout happen only while it is 0.
    /// </summary>
    public int SimulationPass;

    /// <summary>
    /// The initial X range from InitializeXAxis, always stored with min not above max. It is read
    /// only while UseInitialXMinMax is set.
    /// </summary>
    public double InitialXMin;

    public double InitialXMax;

    /// <summary>
    /// Printer page size and offset in device dots. While IsPrinting is set, GetClipRect uses them
    /// to map canvas mils to the printer.
    /// </summary>
    private int printWidthInDots;

    private int printHeightInDots;

    private int printXOffsetInDots;

    private int printYOffsetInDots;

    /// <summary>
    /// The variable list that WaveMathFunctions.CreateSortedList builds and that is handed to the
    /// parser. CreateSortedVarList rebuilds it only when its length or suffix no longer matches.
    /// </summary>
    private string[] ansiVarNames;

    private string[] ansiVarPtrs;

    private int[] sortedVarIndicies;

    private int[] variableTypes;

    /// <summary>
    /// The suffix the variable list was last built for. A call with a different suffix forces a
    /// rebuild.
    /// </summary>
    private string varListSuffix;

    /// <summary>
    /// Position of the independent variable in the sorted list, or -1 after clearing.
    /// </summary>
    private int independentVarIndex;

    /// <summary>
    /// Start and width of the run window, meaning the source numbers the current run feeds.
    /// AddSourceWave widens the window by one and ResetRunningSourceWaves restarts it.
    /// </summary>
    private int firstRunnedSourceWave;

    private int runnedSourceWavesNum;

    /// <summary>
    /// Time of the last throttled screen update, in the seconds returned by Utils.GetTotalSeconds.
    /// </summary>
    private double lastUpdateTime;

    /// <summary>
    /// Cache of the waves that receive streamed points. A null value means it is rebuilt on next
    /// use.
    /// </summary>
    private TPlottedWaveList runningPlotWaves;

    /// <summary>
    /// Index 0 is cursor a and index 1 is cursor b. SetState_Defaults replaces both with new cursor
    /// objects.
    /// </summary>
    public IMeasurementCursor[] Cursors = new IMeasurementCursor[2];

    /// <summary>
    /// The chart owns no painter. This returns the painter of the parent's graphical view, or null
    /// if either the parent or the view is missing.
    /// </summary>
    public IPainter Painter => GetProperty_Painter();

    public IDocumentOptions DocumentOptions => GetProperty_DocumentOptions();

    public IChartOptions ChartOptions => GetProperty_ChartOptions();

    public string Name
    {
        get
        {
            return GetProperty_Name();
        }
        set
        {
            SetProperty_Name(value);
        }
    }

    public string Title
    {
        get
        {
            return GetProperty_Title();
        }
        set
        {
            SetProperty_Title(value);
        }
    }

    public bool ComplexY
    {
        get
        {
            return GetProperty_ComplexY();
        }
        set
        {
            SetProperty_ComplexY(value);
        }
    }

    public string XAxisLabel
    {
        get
        {
            return GetProperty_XAxisLabel();
        }
        set
        {
            SetProperty_XAxisLabel(value);
        }
    }

    public string XUnits
    {
        get
        {
            return GetProperty_XUnits();
        }
        set
        {
            SetProperty_XUnits(value);
        }
    }

    public double XMin
    {
        get
        {
            return GetProperty_XMin();
        }
        set
        {
            SetProperty_XMin(value);
        }
    }

    public double XMax
    {
        get
        {
            return GetProperty_XMax();
        }
        set
        {
            SetProperty_XMax(value);
        }
    }

    public double XDivSize
    {
        get
        {
            return GetProperty_XDivSize();
        }
        set
        {
            SetProperty_XDivSize(value);
        }
    }

    public bool AutoXMin
    {
        get
        {
            return GetProperty_AutoXMin();
        }
        set
        {
            SetProperty_AutoXMin(value);
        }
    }

    public bool AutoXMax
    {
        get
        {
            return GetProperty_AutoXMax();
        }
        set
        {
            SetProperty_AutoXMax(value);
        }
    }

    public bool AutoXDiv
    {
        get
        {
            return GetProperty_AutoXDiv();
        }
        set
        {
            SetProperty_AutoXDiv(value);
        }
    }

    public TScaleMode XScaleMode
    {
        get
        {
            return GetProperty_XScaleMode();
        }
        set
        {
            SetProperty_XScaleMode(value);
        }
    }

    public int LogScaleBase
    {
        get
        {
            return GetProperty_LogScaleBase();
        }
        set
        {
            SetProperty_LogScaleBase(value);
        }
    }

    public IChartTitle ChartTitle => GetProperty_ChartTitle();

    public bool AutoMargins
    {
        get
        {
            return GetProperty_AutoMargins();
        }
        set
        {
            SetProperty_AutoMargins(value);
        }
    }

    public int LeftMargin
    {
        get
        {
            return GetProperty_LeftMargin();
        }
        set
        {
            SetProperty_LeftMargin(value);
        }
    }

    public int RightMargin { get => GetProperty_RightMargin();  set => SetProperty_RightMargin(value); }
    public int GridLeft 
    {  
        get => GetProperty_GridLeft(); 
        set => SetProperty_GridLeft(value); 
    }

    public int GridRight 
    {
        get => GetProperty_GridRight(); 
        set => SetProperty_GridRight(value);
    }

    /// <summary>
    /// Derived from the stored grid edges, so it has no setter.
    /// </summary>
    public int GridWidth => GetProperty_GridWidth();

    public int GridDivWidth { get => GetProperty_GridDivWidth(); set => SetProperty_GridDivWidth(value); }

    public bool IsPrinting { get => GetProperty_IsPrinting(); set => SetProperty_IsPrinting(value);}
    public bool IsMetafile { get => GetProperty_IsMetafile(); set => SetProperty_IsMetafile(value); }
    public int ActiveCursorIndex { get => GetProperty_ActiveCursorIndex(); set => SetProperty_ActiveCursorIndex(value); }
    public int XDivisions { get => GetProperty_XDivisions(); set => SetProperty_XDivisions(value); }
    public double XOffset { get => GetProperty_XOffset(); set => SetProperty_XOffset(value); }
    public bool FourierFlag { get => GetProperty_FourierFlag(); set => SetProperty_FourierFlag(value); }
    public bool SimRunning { get => GetProperty_SimRunning(); set => SetProperty_SimRunning(value); }

    public IChartCollection Parent => GetProperty_Parent();

    public TChartView View  => GetProperty_View();

    public TSimViewChartType ChartType { get=>GetProperty_ChartType();  set=>SetProperty_ChartType(value); }

    public TDataType XDataType
    {
        get => GetProperty_XDataType();
        set
        {
            SetProperty_XDataType(value);
        }
    }

    /// <summary>
    /// The setter writes the field directly, which has the same effect as SetProperty_YScaleMode.
    /// </summary>
    public TScaleMode YScaleMode
    {
        get
        {
            return GetProperty_YScaleMode();
        }
        set
        {
            yScaleMode = value;
        }
    }

    public bool DisplayMeasurements
    {
        get
        {
            return GetProperty_DisplayMeasurements();
        }
        set
        {
            SetProperty_DisplayMeasurements(value);
        }
    }

    public TDeltaType DeltaItem
    {
        get
        {
            return GetProperty_DeltaItem();
        }
        set
        {
            SetProperty_DeltaItem(value);
        }
    }

    public TDataType PrimaryYDataType
    {
        get
        {
            return GetProperty_PrimaryYDataType();
        }
        set
        {
            SetProperty_PrimaryYDataType(value);
        }
    }

    /// <summary>
    /// Reads and writes go through the view-switching logic of SetProperty_VisiblePlots, not
    /// through a plain field.
    /// </summary>
    public int VisiblePlots
    {
        get
        {
            return GetProperty_VisiblePlots();
        }
        set
        {
            SetProperty_VisiblePlots(value);
        }
    }

    public int SourceWaveCount => GetProperty_SourceWaveCount();

    public ISourceWave SourceWaves(int index)
    {
        return GetProperty_SourceWave(index);
    }

    public int SourceWaveIndexByName(string name)
    {
        return GetProperty_SourceWaveIndexByName(name);
    }

    public ISourceWave SourceWaveByName(string name)
    {
        return GetProperty_SourceWaveByName(name);
    }

    public int PlotCount => GetProperty_PlotCount();

    public IPlot Plots(int index)
    {
        return GetProperty_Plot(index);
    }

    public int PlotIndexByPlot(IPlot plot)
    {
        return GetProperty_PlotIndexByPlot(plot);
    }

    public IPlot ActivePlot { get => GetProperty_ActivePlot(); set => SetProperty_ActivePlot(value); }
    public int ActivePlotIndex => GetProperty_ActivePlotIndex();
    public int TopIndex { get => GetProperty_TopIndex(); set => SetProperty_TopIndex(value); }
    public IPlot TopPlot => GetProperty_TopPlot();
    public IPlottedWave ActiveWave { get => GetProperty_ActiveWave(); set => SetProperty_ActiveWave(value); }
    public int PlottedWaveCount => GetProperty_PlottedWaveCount();
    public bool IsYComplex => GetProperty_IsYComplex();
    public bool RestoredFlag { get => GetProperty_RestoredFlag(); set => SetProperty_RestoredFlag(value); }
    public bool UseInitialXMinMax { get => GetProperty_UseInitialXMinMax(); set => SetProperty_UseInitialXMinMax(value); }
    public bool InitializeXNeeded { get => GetProperty_InitializeXNeeded(); set => SetProperty_InitializeXNeeded(value); }
    public double CurrentXVal { get => GetProperty_CurrentXVal(); set => SetProperty_CurrentXVal(value); }
    /// <summary>
    /// The public name for the updateFilteredStatus flag.
    /// </summary>
    public bool WaveFilteredStatusUpdateRequired { get => GetProperty_UpdateFilteredStatus(); set => SetProperty_UpdateFilteredStatus(value); }
    public int PlotsPerPrintedPage { get => GetProperty_PlotsPerPrintedPage(); set => SetProperty_PlotsPerPrintedPage(value); }
    public string UniqueId { get => GetProperty_UniqueId(); set => SetProperty_UniqueId(value); }
    public bool KeepXYScale { get => GetProperty_KeepXYScale(); set => SetProperty_KeepXYScale(value); }
    public string RelatedChartId { get => GetProperty_RelatedChartId(); set => SetProperty_RelatedChartId(value); }
    public bool IsMeasurementHistogramChart => GetProperty_IsMeasurementHistogramChart();
    public bool IsMeasurementPlotChart => GetProperty_IsMeasurementPlotChart();
    public bool IsMeasurementTableChart => GetProperty_IsMeasurementTableChart();
    public bool IsSensitivityChart => GetProperty_IsSensitivityChart();
    public bool IsSmokeChart => GetProperty_IsSmokeChart();
    /// <summary>
    /// A plain auto-property. The constructor starts it at NaN and Replicate copies it.
    /// </summary>
    public double Temperature { get; set; }
    public bool CursorDisplay_AcRms { get => GetProperty_AcRms(); set => SetProperty_AcRms(value); }
    public bool CursorDisplay_Average { get => GetProperty_Average(); set => SetProperty_Average(value); }
    public bool CursorDisplay_BminusA { get => GetProperty_BminusA(); set => SetProperty_BminusA(value); }
    public bool CursorDisplay_Frequency { get => GetProperty_Frequency(); set => SetProperty_Frequency(value); }
    public bool CursorDisplay_Maximum { get => GetProperty_Maximum(); set => SetProperty_Maximum(value); }
    public bool CursorDisplay_Minimum { get => GetProperty_Minimum(); set => SetProperty_Minimum(value); }
    public bool CursorDisplay_RMS { get => GetProperty_RMS(); set => SetProperty_RMS(value); }
    public bool CursorDisplay_XY { get => GetProperty_XY(); set => SetProperty_XY(value); }

    public List<string> CursorDisplay_CursorData(IPlot plot)
    {
        return GetProperty_CursorData(plot);
    }

    public bool CursorDisplay_CursorAWaveOnPlot(IPlot plot)
    {
        return GetProperty_CursorAWaveOnPlot(plot);
    }

    public bool CursorDisplay_CursorBWaveOnPlot(IPlot plot)
    {
        return GetProperty_CursorBWaveOnPlot(plot);
    }

    /// <summary>
    /// Plain fields; SetPrintValues sets all four at once.
    /// </summary>
    public int PrintWidthInDots { get => printWidthInDots; set => printWidthInDots = value; }
    public int PrintHeightInDots { get => printHeightInDots; set => printHeightInDots = value; }
    public int PrintXOffsetInDots { get => printXOffsetInDots; set => printXOffsetInDots = value; }
    public int PrintYOffsetInDots { get => printYOffsetInDots; set => printYOffsetInDots = value; }

    /// <summary>
    /// Name and Title go directly to the chartOptions field, while the other chart options go
    /// through the ChartOptions property.
    /// </summary>
    public string GetProperty_Name()
    {
        return chartOptions.GetProperty_Name();
    }

    public void SetProperty_Name(string value)
    {
        chartOptions.SetProperty_Name(value);
    }

    public string GetProperty_Title()
    {
        return chartOptions.GetProperty_Title();
    }

    public void SetProperty_Title(string value)
    {
        chartOptions.SetProperty_Title(value);
    }

    public bool GetProperty_ComplexY()
    {
        return ChartOptions.GetProperty_ComplexY();
    }

    public void SetProperty_ComplexY(bool value)
    {
        ChartOptions.SetProperty_ComplexY(value);
    }

    public string GetProperty_XAxisLabel()
    {
        // With no plots the chart options hold the X settings. Otherwise plot 0's X axis is taken
        // as representative of all plots.
        if (plots.Count == 0)
        {
            return ChartOptions.GetProperty_XAxisLabel();
        }
        return plots[0].GetProperty_XAxis().GetProperty_XAxisLabel();
    }

    public void SetProperty_XAxisLabel(string value)
    {
        if (plots.Count == 0)
        {
            ChartOptions.SetProperty_XAxisLabel(value);
        }
        // The label is written only to plots whose X label is automatic, so a label the user set
        // by hand is kept.
        for (int i = 0; i < plots.Count; i++)
        {
            if (plots[i].GetProperty_XAxis().GetProperty_AutoXLabel())
            {
                plots[i].GetProperty_XAxis().SetProperty_XAxisLabel(value);
            }
        }
    }

    /// <summary>
    /// Units are written to every plot's X axis, including axes whose label was set by hand, unlike
    /// the label setter above.
    /// </summary>
    public string GetProperty_XUnits()
    {
        if (plots.Count == 0)
        {
            return ChartOptions.GetProperty_XUnits();
        }
        return plots[0].GetProperty_XAxis().GetProperty_XUnits();
    }

    public void SetProperty_XUnits(string value)
    {
        if (plots.Count == 0)
        {
            ChartOptions.SetProperty_XUnits(value);
        }
        for (int i = 0; i < plots.Count; i++)
        {
            plots[i].GetProperty_XAxis().SetProperty_XUnits(value);
        }
    }

    public double GetProperty_XMin()
    {
        if (plots.Count == 0)
        {
            return ChartOptions.GetProperty_XMin();
        }
        return plots[0].GetProperty_XAxis().GetProperty_XMin();
    }

    public void SetProperty_XMin(double value)
    {
        // X min and max are always written to the chart options as well, unlike most other X
        // settings, which only fall back there when there are no plots.
        ChartOptions.SetProperty_XMin(value);
        for (int i = 0; i < plots.Count; i++)
        {
            plots[i].GetProperty_XAxis().SetProperty_XMin(value);
        }
    }

    public double GetProperty_XMax()
    {
        if (plots.Count == 0)
        {
            return ChartOptions.GetProperty_XMax();
        }
        return plots[0].GetProperty_XAxis().GetProperty_XMax();
    }

    public void SetProperty_XMax(double value)
    {
        ChartOptions.SetProperty_XMax(value);
        for (int i = 0; i < plots.Count; i++)
        {
            plots[i].GetProperty_XAxis().SetProperty_XMax(value);
        }
    }

    /// <summary>
    /// The chart options call this value XDiv. When plots exist, the plot X axes' division size is
    /// used instead.
    /// </summary>
    public double GetProperty_XDivSize()
    {
        if (plots.Count == 0)
        {
            return ChartOptions.GetProperty_XDiv();
        }
        return plots[0].GetProperty_XAxis().GetProperty_XDivSize();
    }

    public void SetProperty_XDivSize(double value)
    {
        if (plots.Count == 0)
        {
            ChartOptions.SetProperty_XDiv(value);
        }
        for (int i = 0; i < plots.Count; i++)
        {
            plots[i].GetProperty_XAxis().SetProperty_XDivSize(value);
        }
    }

    public bool GetProperty_AutoXMin()
    {
        if (plots.Count == 0)
        {
            return ChartOptions.GetProperty_AutoXMin();
        }
        return plots[0].GetProperty_XAxis().GetProperty_AutoXMin();
    }

    public void SetProperty_AutoXMin(bool value)
    {
        if (plots.Count == 0)
        {
            ChartOptions.SetProperty_AutoXMin(value);
        }
        for (int i = 0; i < plots.Count; i++)
        {
            plots[i].GetProperty_XAxis().SetProperty_AutoXMin(value);
        }
    }

    public bool GetProperty_AutoXMax()
    {
        if (plots.Count == 0)
        {
            return ChartOptions.GetProperty_AutoXMax();
        }
        return plots[0].GetProperty_XAxis().GetProperty_AutoXMax();
    }

    public void SetProperty_AutoXMax(bool value)
    {
        if (plots.Count == 0)
        {
            ChartOptions.SetProperty_AutoXMax(value);
        }
        for (int i = 0; i < plots.Count; i++)
        {
            plots[i].GetProperty_XAxis().SetProperty_AutoXMax(value);
        }
    }

    public bool GetProperty_AutoXDiv()
    {
        if (plots.Count == 0)
        {
            return ChartOptions.GetProperty_AutoXDiv();
        }
        return plots[0].GetProperty_XAxis().GetProperty_AutoXDiv();
    }

    public void SetProperty_AutoXDiv(bool value)
    {
        if (plots.Count == 0)
        {
            ChartOptions.SetProperty_AutoXDiv(value);
        }
        for (int i = 0; i < plots.Count; i++)
        {
            plots[i].GetProperty_XAxis().SetProperty_AutoXDiv(value);
        }
    }

    public TScaleMode GetProperty_XScaleMode()
    {
        if (plots.Count == 0)
        {
            return ChartOptions.GetProperty_XScaleMode();
        }
        return plots[0].GetProperty_XAxis().GetProperty_XScaleMode();
    }

    public void SetProperty_XScaleMode(TScaleMode value)
    {
        if (plots.Count == 0)
        {
            ChartOptions.SetProperty_XScaleMode(value);
        }
        for (int i = 0; i < plots.Count; i++)
        {
            plots[i].GetProperty_XAxis().SetProperty_XScaleMode(value);
        }
    }

    public int GetProperty_LogScaleBase()
    {
        if (plots.Count == 0)
        {
            return ChartOptions.GetProperty_LogScaleBase();
        }
        return plots[0].GetProperty_XAxis().GetProperty_LogScaleBase();
    }

    public void SetProperty_LogScaleBase(int value)
    {
        if (plots.Count == 0)
        {
            ChartOptions.SetProperty_LogScaleBase(value);
        }
        for (int i = 0; i < plots.Count; i++)
        {
            plots[i].GetProperty_XAxis().SetProperty_LogScaleBase(value);
        }
    }

    public TDataType GetProperty_XDataType()
    {
        return xDataType;
    }

    public void SetProperty_XDataType(TDataType value)
    {
        xDataType = value;
    }

    public TScaleMode GetProperty_YScaleMode()
    {
        return yScaleMode;
    }

    public void SetProperty_YScaleMode(TScaleMode value)
    {
        yScaleMode = value;
    }

    public bool GetProperty_DisplayMeasurements()
    {
        return displayMeasurements;
    }

    public void SetProperty_DisplayMeasurements(bool value)
    {
        displayMeasurements = value;
    }

    public TDeltaType GetProperty_DeltaItem()
    {
        return deltaItem;
    }

    public void SetProperty_DeltaItem(TDeltaType value)
    {
        deltaItem = value;
    }

    public TDataType GetProperty_PrimaryYDataType()
    {
        return primaryYDataType;
    }

    public void SetProperty_PrimaryYDataType(TDataType value)
    {
        primaryYDataType = value;
    }

    public IChartCollection GetProperty_Parent()
    {
        return parentChartCollection;
    }

    public IPainter GetProperty_Painter()
    {
        return Parent?.GetProperty_GraphicalView()?.GetProperty_Painter();
    }

    public IDocumentOptions GetProperty_DocumentOptions()
    {
        IDocumentOptions result;
        Utils.Supports(documentOptions, out result);
        return result;
    }

    public IChartOptions GetProperty_ChartOptions()
    {
        IChartOptions result;
        Utils.Supports(chartOptions, out result);
        return result;
    }

    public IChartTitle GetProperty_ChartTitle()
    {
        return chartTitle;
    }

    public TSimViewChartType GetProperty_ChartType()
    {
        return chartType;
    }

    public void SetProperty_ChartType(TSimViewChartType value)
    {
        chartType = value;
    }

    public int GetProperty_SourceWaveCount()
    {
        return sourceData.Count;
    }

    /// <summary>
    /// An out-of-range index gives null instead of throwing. The wave passes through Utils.Supports
    /// before it is returned.
    /// </summary>
    public ISourceWave GetProperty_SourceWave(int index)
    {
        if (index < 0 || index >= sourceData.Count)
        {
            return null;
        }
        ISourceWave result;
        Utils.Supports(sourceData[index], out result);
        return result;
    }

    public ISimViewSourceWave GetProperty_SourceWaveIntf(int index)
    {
        if (index < 0 || index >= sourceData.Count)
        {
            return null;
        }
        // A wave that does not implement ISimViewSourceWave gives null.
        return (object)SourceWaves(index) as ISimViewSourceWave;
    }

    /// <summary>
    /// A linear search that returns the first match. An empty or null name gives -1 without
    /// searching.
    /// </summary>
    public int GetProperty_SourceWaveIndexByName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return -1;
        }
        for (int i = 0; i < sourceData.Count; i++)
        {
            if (StringUtils.StringsEqual(sourceData[i].GetProperty_Name(), name))
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Unlike SourceWaves(index), this returns the list entry as it is, without Utils.Supports.
    /// </summary>
    public ISourceWave GetProperty_SourceWaveByName(string name)
    {
        int index = SourceWaveIndexByName(name);
        if (index >= 0)
        {
            return sourceData[index];
        }
        return null;
    }

    public ISimViewSourceWave GetProperty_SourceWaveIntfByName(string name)
    {
        int index = SourceWaveIndexByName(name);
        if (index >= 0)
        {
            ISimViewSourceWave result;
            Utils.Supports(SourceWaves(index), out result);
            return result;
        }
        return null;
    }

    public int GetProperty_PlotCount()
    {
        return plots.Count;
    }

    /// <summary>
    /// Bounds checked, so -1 or PlotCount gives null.
    /// </summary>
    public IPlot GetProperty_Plot(int index)
    {
        if (index < 0 || index > plots.Count - 1)
        {
            return null;
        }
        return (IPlot)(object)plots[index];
    }

    public ISimViewPlot GetProperty_PlotIntf(int index)
    {
        if (index < 0 || index > plots.Count - 1)
        {
            return null;
        }
        return (object)Plots(index) as ISimViewPlot;
    }

    /// <summary>
    /// Callers treat a negative result as not found.
    /// </summary>
    public int GetProperty_PlotIndexByPlot(IPlot plot)
    {
        return plots.IndexOf((object)plot);
    }

    /// <summary>
    /// The chart always has exactly two cursors, matching the Cursors array.
    /// </summary>
    public int GetProperty_CursorCount()
    {
        return 2;
    }

    public IMeasurementCursor GetProperty_CursorInterface(int index)
    {
        if (index < 0 || index >= 2)
        {
            return null;
        }
        return Cursors[index];
    }

    /// <summary>
    /// Indices other than 0 and 1 are ignored.
    /// </summary>
    public void SetProperty_CursorInterface(int index, IMeasurementCursor argCursor)
    {
        if (index < 0 || index >= 2)
        {
            return;
        }
        Cursors[index] = argCursor;
    }

    public IPlot GetProperty_ActivePlot()
    {
        return activePlot;
    }

    public void SetProperty_ActivePlot(IPlot value)
    {
        activePlot = value;
    }

    /// <summary>
    /// Gives -1 whenever the top index points at no plot, even if an active plot is set. Otherwise
    /// it returns the active plot's position in the list, which is also -1 when no plot is active.
    /// </summary>
    public int GetProperty_ActivePlotIndex()
    {
        if (TopPlot == null)
        {
            return -1;
        }
        return plots.IndexOf((object)ActivePlot);
    }

    public int GetProperty_TopIndex()
    {
        return topIndex;
    }

    public void SetProperty_TopIndex(int value)
    {
        topIndex = value;
    }

    public IPlot GetProperty_TopPlot()
    {
        if (topIndex < 0 || topIndex > PlotCount - 1)
        {
            return null;
        }
        return Plots(topIndex);
    }

    public IPlottedWave GetProperty_ActiveWave()
    {
        return activeWave;
    }

    public void SetProperty_ActiveWave(IPlottedWave value)
    {
        activeWave = value;
        updateFilteredStatus = true;
    }

    /// <summary>
    /// The total over all plots. It serves as the palette index for the next new wave's colour, so
    /// a new colour follows how many waves are already shown.
    /// </summary>
    public int GetProperty_PlottedWaveCount()
    {
        int waveCount = 0;
        for (int i = 0; i < PlotCount; i++)
        {
            waveCount += Plots(i).GetProperty_WaveCount();
        }
        return waveCount;
    }

    /// <summary>
    /// A chart counts as complex when the option is set or any source wave has complex Y.
    /// </summary>
    public bool GetProperty_IsYComplex()
    {
        return ComplexY || complexSourcesCount > 0;
    }

    /// <summary>
    /// TPainter picks a primitive's draw routine by this id. Table, measurement table, sensitivity
    /// and stress charts have their own ids. Every other chart type is drawn as cellular or
    /// standard, depending on the view.
    /// </summary>
    public override TViewablePrimitiveId GetProperty_ViewablePrimitiveId() {
        return ChartType switch
        {
            TSimViewChartType.eSimViewChartType_Table => TViewablePrimitiveId.eViewablePrimitive_TableChart, 
            TSimViewChartType.eSimViewChartType_MeasTable => TViewablePrimitiveId.eViewablePrimitive_MeasTableChart, 
            TSimViewChartType.eSimViewChartType_Sensitivity => TViewablePrimitiveId.eViewablePrimitive_SensTableChart, 
            TSimViewChartType.eSimViewChartType_Stress => TViewablePrimitiveId.eViewablePrimitive_StressChart, 
            _ => (View == TChartView.ePlot) ? TViewablePrimitiveId.eViewablePrimitive_CellularChart : TViewablePrimitiveId.eViewablePrimitive_StandardChart, 
        };
    }

    /// <summary>
    /// Never more than the plot count. In the one-plot view MaxPlotsVisible is below 1, so the
    /// result is that value (for example -1) and not a plot count.
    /// </summary>
    public int GetProperty_VisiblePlots()
    {
        return Math.Min(DocumentOptions.GetProperty_MaxPlotsVisible(), PlotCount);
    }

    /// <summary>
    /// A positive value switches to the multi-plot view, which shows that many plots. The top index
    /// is placed so the active plot stays in view and the window does not run past the end. The
    /// value -1 switches back to one plot and copies plot 0's X interval to all plots.
    /// </summary>
    public void SetProperty_VisiblePlots(int value)
    {
        if (value > 0)
        {
            // Coming from the one-plot view, an active plot is chosen first: none when there are
            // no plots, plot 0 when nothing is active, and otherwise the plot holding the active
            // wave. An active plot with no active wave is kept as it is.
            if (DocumentOptions.GetProperty_MaxPlotsVisible() < 1)
            {
                if (PlotCount == 0)
                {
                    ActivePlot = null;
                }
                else if (ActiveWave == null && ActivePlot == null)
                {
                    ActivePlot = Plots(0);
                }
                else if (ActiveWave != null)
                {
                    ActivePlot = GetPlotByWave(ActiveWave);
                }
            }
            int index = ActivePlotIndex;
            if (index >= 0)
            {
                // Moves the top index back until the window fits. With 5 plots, active index 4 and
                // 3 visible, the top index becomes 2.
                while (index + Math.Min(value, PlotCount) > PlotCount)
                {
                    index--;
                }
                TopIndex = index;
            }
        }
        else if (DocumentOptions.GetProperty_MaxPlotsVisible() > 0 && value == -1)
        {
            if (ActiveWave != null)
            {
                ActivePlot = null;
            }
            if (PlotCount > 0)
            {
                TopIndex = 0;
                MiscUtils.ApplyXAxisIntervalToAllPlots(Plots(0), this);
            }
        }
        // Stored last, so View still reports the old mode while the body above runs.
        DocumentOptions.SetProperty_MaxPlotsVisible(value);
    }

    /// <summary>
    /// A MaxPlotsVisible value below 1 means the one-plot view. The viewable id below maps that
    /// view to the multi-plot chart id, and the other view to the one-plot chart id.
    /// </summary>
    public TChartView GetProperty_View()
    {
        if (DocumentOptions.GetProperty_MaxPlotsVisible() < 1)
        {
            return TChartView.ePlot;
        }
        return TChartView.eAllPlots;
    }

    public bool GetProperty_AutoMargins()
    {
        return autoMargins;
    }

    public void SetProperty_AutoMargins(bool value)
    {
        autoMargins = value;
    }

    public int GetProperty_LeftMargin()
    {
        return leftMargin;
    }

    public void SetProperty_LeftMargin(int value)
    {
        leftMargin = value;
    }

    public int GetProperty_RightMargin()
    {
        return rightMargin;
    }

    public void SetProperty_RightMargin(int value)
    {
        rightMargin = value;
    }

    public int GetProperty_GridWidth()
    {
        return GridRight - GridLeft;
    }

    public int GetProperty_GridDivWidth()
    {
        return gridDivWidth;
    }

    public void SetProperty_GridDivWidth(int value)
    {
        gridDivWidth = value;
    }

    public int GetProperty_GridLeft()
    {
        return gridLeft;
    }

    public void SetProperty_GridLeft(int value)
    {
        gridLeft = value;
    }

    public int GetProperty_GridRight()
    {
        return gridRight;
    }

    public void SetProperty_GridRight(int value)
    {
        gridRight = value;
    }

    public bool GetProperty_IsPrinting()
    {
        return isPrinting;
    }

    public void SetProperty_IsPrinting(bool value)
    {
        isPrinting = value;
    }

    public bool GetProperty_IsMetafile()
    {
        return isMetafile;
    }

    public void SetProperty_IsMetafile(bool value)
    {
        isMetafile = value;
    }

    public int GetProperty_ActiveCursorIndex()
    {
        return activeCursorIndex;
    }

    public void SetProperty_ActiveCursorIndex(int value)
    {
        activeCursorIndex = value;
    }

    public int GetProperty_XDivisions()
    {
        if (plots.Count == 0)
        {
            return xDivisions;
        }
        return plots[0].GetProperty_XAxis().GetProperty_XDivisions();
    }

    public void SetProperty_XDivisions(int value)
    {
        if (plots.Count == 0)
        {
            xDivisions = value;
        }
        for (int i = 0; i < plots.Count; i++)
        {
            plots[i].GetProperty_XAxis().SetProperty_XDivisions(value);
        }
    }

    public double GetProperty_XOffset()
    {
        if (plots.Count == 0)
        {
            return xOffset;
        }
        return plots[0].GetProperty_XAxis().GetProperty_XOffset();
    }

    public void SetProperty_XOffset(double value)
    {
        if (plots.Count == 0)
        {
            xOffset = value;
        }
        for (int i = 0; i < plots.Count; i++)
        {
            plots[i].GetProperty_XAxis().SetProperty_XOffset(value);
        }
    }

    public bool GetProperty_FourierFlag()
    {
        return fourierFlag;
    }

    public void SetProperty_FourierFlag(bool value)
    {
        fourierFlag = value;
    }

    public bool GetProperty_SimRunning()
    {
        return simRunning;
    }

    public void SetProperty_SimRunning(bool value)
    {
        simRunning = value;
    }

    public bool GetProperty_RestoredFlag()
    {
        return restoredFlag;
    }

    public void SetProperty_RestoredFlag(bool value)
    {
        restoredFlag = value;
    }

    public bool GetProperty_UseInitialXMinMax()
    {
        return useInitialXMinMax;
    }

    public void SetProperty_UseInitialXMinMax(bool value)
    {
        useInitialXMinMax = value;
    }

    public bool GetProperty_InitializeXNeeded()
    {
        return initializeXNeeded;
    }

    public void SetProperty_InitializeXNeeded(bool value)
    {
        initializeXNeeded = value;
    }

    public double GetProperty_CurrentXVal()
    {
        return currentXVal;
    }

    public void SetProperty_CurrentXVal(double value)
    {
        currentXVal = value;
    }

    public bool GetProperty_UpdateFilteredStatus()
    {
        return updateFilteredStatus;
    }

    public void SetProperty_UpdateFilteredStatus(bool value)
    {
        updateFilteredStatus = value;
    }

    /// <summary>
    /// True when the current X settings match the computed defaults exactly: min, max, offset,
    /// division size and division count.
    /// </summary>
    public bool GetProperty_IsXAxisInDefaultState()
    {
        double xMin = 0.0;
        double xMax = 0.0;
        double xOffset = 0.0;
        double xDivSize = 0.0;
        int xDivisionCount = 0;
        // The defaults are computed for the current scale mode and base and compared with
        // MiscUtils.FloatsEqual. The division count must match exactly.
        DetermineDefaultXValues(ref xMin, ref xMax, ref xOffset, ref xDivSize, ref xDivisionCount, XScaleMode, LogScaleBase);
        return MiscUtils.FloatsEqual(xMin, XMin) && MiscUtils.FloatsEqual(xMax, XMax) && MiscUtils.FloatsEqual(xOffset, XOffset) && MiscUtils.FloatsEqual(xDivSize, XDivSize) && xDivisionCount == XDivisions;
    }

    public int GetProperty_PlotsPerPrintedPage()
    {
        return plotsPerPrintedPage;
    }

    public void SetProperty_PlotsPerPrintedPage(int value)
    {
        plotsPerPrintedPage = value;
    }

    public string GetProperty_UniqueId()
    {
        // A null id reads as an empty string, so callers never receive null.
        return uniqueId ?? string.Empty;
    }

    public void SetProperty_UniqueId(string value)
    {
        uniqueId = value;
    }

    public bool GetProperty_KeepXYScale()
    {
        return keepXYScale;
    }

    public void SetProperty_KeepXYScale(bool value)
    {
        keepXYScale = value;
    }

    public string GetProperty_RelatedChartId()
    {
        return relatedChartId ?? string.Empty;
    }

    public void SetProperty_RelatedChartId(string value)
    {
        relatedChartId = value;
    }

    public bool GetProperty_IsMeasurementHistogramChart()
    {
        // These checks need both the chart type and the exact built-in chart name.
        return ChartType == TSimViewChartType.eSimViewChartType_Histogram && Name == "Measurement Histogram";
    }
    public bool GetProperty_IsMeasurementPlotChart()
    {
        return ChartType == TSimViewChartType.eSimViewChartType_MeasurementPlot && Name == "Measurement Plot";
    }

    public bool GetProperty_IsMeasurementTableChart()
    {
        return ChartType == TSimViewChartType.eSimViewChartType_MeasTable && Name == "Measurement Table";
    }

    public bool GetProperty_IsSensitivityChart()
    {
        return ChartType == TSimViewChartType.eSimViewChartType_Sensitivity && Name == "Sensitivity";
    }

    public bool GetProperty_IsSmokeChart()
    {
        return ChartType == TSimViewChartType.eSimViewChartType_Stress && Name == "Stress";
    }

    public bool GetProperty_AcRms()
    {
        return acRms;
    }

    public void SetProperty_AcRms(bool value)
    {
        acRms = value;
    }

    public bool GetProperty_Average()
    {
        return average;
    }

    public void SetProperty_Average(bool value)
    {
        average = value;
    }

    public bool GetProperty_BminusA()
    {
        return bMinusA;
    }

    public void SetProperty_BminusA(bool value)
    {
        bMinusA = value;
    }

    public bool GetProperty_Frequency()
    {
        return frequency;
    }

    public void SetProperty_Frequency(bool value)
    {
        frequency = value;
    }

    public bool GetProperty_Maximum()
    {
        return maximum;
    }

    public void SetProperty_Maximum(bool value)
    {
        maximum = value;
    }

    public bool GetProperty_Minimum()
    {
        return minimum;
    }

    public void SetProperty_Minimum(bool value)
    {
        minimum = value;
    }

    public bool GetProperty_RMS()
    {
        return rms;
    }

    public void SetProperty_RMS(bool value)
    {
        rms = value;
    }

    public bool GetProperty_XY()
    {
        return xy;
    }

    public void SetProperty_XY(bool value)
    {
        xy = value;
    }

    protected List<string> GetProperty_CursorData(IPlot plot)
    {
        // Digital waves show their value through GetDigitalYText. Other waves show four
        // significant digits in engineering form, followed by the wave's unit for its data type.
        string GetYText(IMeasurementCursor argCursor)
        {
            double yVal = argCursor.GetProperty_YVal();
            IPlottedWave waveInterface = argCursor.GetProperty_WaveInterface();
            if (waveInterface.IsDigital())
            {
                return MiscUtils.GetDigitalYText(yVal);
            }
            return MiscUtils.ValToEngPrec(yVal, 4) + MiscUtils.GetUnitStr(waveInterface.GetProperty_YUnits(), waveInterface.GetProperty_DataType());
        }

        // Returns null when no cursor readout is enabled, and callers take null to mean that no
        // cursor text line is drawn.
        if (!CursorDisplay_AcRms && !CursorDisplay_Average && !CursorDisplay_BminusA && !CursorDisplay_Frequency && !CursorDisplay_Maximum && !CursorDisplay_Minimum && !CursorDisplay_RMS && !CursorDisplay_XY)
        {
            return null;
        }
        IMeasurementCursor cursorA = Cursors[0];
        IMeasurementCursor cursorB = Cursors[1];
        bool cursorAShown = CursorDisplay_CursorAWaveOnPlot(plot);
        bool cursorBShown = CursorDisplay_CursorBWaveOnPlot(plot);
        // The placement flags depend on the chart kind. A one-plot chart needs the cursor's wave
        // on the given plot, and a multi-plot chart only needs the cursor to be attached to some
        // wave.
        if (ViewablePrimitiveId == TViewablePrimitiveId.eViewablePrimitive_StandardChart)
        {
            cursorAShown = CursorDisplay_CursorAWaveOnPlot(plot);
            cursorBShown = CursorDisplay_CursorBWaveOnPlot(plot);
        }
        else if (ViewablePrimitiveId == TViewablePrimitiveId.eViewablePrimitive_CellularChart)
        {
            cursorAShown = cursorA.GetProperty_WaveInterface() != null;
            cursorBShown = cursorB.GetProperty_WaveInterface() != null;
        }
        if (!cursorAShown && !cursorBShown)
        {
            return null;
        }
        // The same list instance is cleared and refilled on each call, so a caller must copy the
        // result if it keeps it across calls.
        cursorData.Clear();
        if (cursorAShown || cursorBShown)
        {
            // X values, units and log scaling come from the given plot's X axis, so each plot's
            // readout uses its own axis settings.
            IXAxis iXAxis = plot.GetProperty_XAxis();
            TScaleMode xScaleMode = iXAxis.GetProperty_XScaleMode();
            int logScaleBase = iXAxis.GetProperty_LogScaleBase();
            string unitsString = iXAxis.GetUnitsString();
            string readoutText;
            string yText;
            if (CursorDisplay_XY)
            {
                if (cursorAShown)
                {
                    readoutText = MiscUtils.ValToEngPrec(MiscUtils.GetAxisValue(cursorA.GetProperty_XVal(), xScaleMode, logScaleBase), 4) + unitsString;
                    yText = GetYText(cursorA);
                    cursorData.Add("Cursor " + char.ToUpper(cursorA.GetProperty_Label()) + " = (" + readoutText + ", " + yText + ")");
                }
                if (cursorBShown)
                {
                    readoutText = MiscUtils.ValToEngPrec(MiscUtils.GetAxisValue(cursorB.GetProperty_XVal(), xScaleMode, logScaleBase), 4) + unitsString;
                    yText = GetYText(cursorB);
                    cursorData.Add("Cursor " + char.ToUpper(cursorB.GetProperty_Label()) + " = (" + readoutText + ", " + yText + ")");
                }
            }

            // The delta lines need both cursors attached to a wave, whether or not those waves are
            // on this plot.
            if ((object)cursorA.GetProperty_WaveInterface() != null && (object)cursorB.GetProperty_WaveInterface() != null)
            {
                string deltaXUnits = iXAxis.GetUnitsString();
                string deltaYUnits = MiscUtils.GetUnitStr(cursorA.GetProperty_WaveInterface().GetProperty_YUnits(), cursorA.GetProperty_WaveInterface().GetProperty_DataType());
                string cursorBYUnits = MiscUtils.GetUnitStr(cursorB.GetProperty_WaveInterface().GetProperty_YUnits(), cursorB.GetProperty_WaveInterface().GetProperty_DataType());
                // If the two cursor waves have different units, the Y delta is shown without a
                // unit.
                if (!StringUtils.StringsEqual(deltaYUnits, cursorBYUnits))
                {
                    deltaYUnits = "";
                }
                // Both X values are converted to axis values first, so in log mode deltaX is a
                // difference in real X units, B minus A.
                double deltaX = MiscUtils.GetAxisValue(cursorB.GetProperty_XVal(), xScaleMode, logScaleBase) - MiscUtils.GetAxisValue(cursorA.GetProperty_XVal(), xScaleMode, logScaleBase);
                // The Y delta is B minus A as read from the cursors, with no conversion.
                double deltaY = cursorB.GetProperty_YVal() - cursorA.GetProperty_YVal();
                if (CursorDisplay_BminusA)
                {
                    readoutText = "(" + MiscUtils.ValToEngPrec(deltaX, 4) + deltaXUnits + ", " + MiscUtils.ValToEngPrec(deltaY, 4) + deltaYUnits + ")";
                    cursorData.Add(BasicTypes.Consts.cDeltaTypeStrings[TDeltaType.eBminusA] + " = " + readoutText);
                }
                // Minimum, maximum and average between the cursors are computed only when both
                // cursors sit on the same wave.
                if ((object)cursorA.GetProperty_WaveInterface() == cursorB.GetProperty_WaveInterface())
                {
                    if (CursorDisplay_Minimum)
                    {
                        double betweenCursorsValue = SimViewCalculations.ProcessValuesBetweenCursors(this, TDeltaType.eMinBtoA);
                        cursorData.Add(BasicTypes.Consts.cDeltaTypeStrings[TDeltaType.eMinBtoA] + " = " + MiscUtils.ValToEngPrec(betweenCursorsValue, 4) + deltaYUnits);
                    }
                    if (CursorDisplay_Maximum)
                    {
                        double betweenCursorsValue = SimViewCalculations.ProcessValuesBetweenCursors(this, TDeltaType.eMaxBtoA);
                        cursorData.Add(BasicTypes.Consts.cDeltaTypeStrings[TDeltaType.eMaxBtoA] + " = " + MiscUtils.ValToEngPrec(betweenCursorsValue, 4) + deltaYUnits);
                    }
                    if (CursorDisplay_Average)
                    {
                        double betweenCursorsValue = SimViewCalculations.ProcessValuesBetweenCursors(this, TDeltaType.eAverageBtoA);
                        cursorData.Add(BasicTypes.Consts.cDeltaTypeStrings[TDeltaType.eAverageBtoA] + " = " + MiscUtils.ValToEngPrec(betweenCursorsValue, 4) + deltaYUnits);
                    }
                    // Only a time axis in seconds gets AC RMS, RMS and frequency readouts.
                    if (StringUtils.StringsEqual(iXAxis.GetUnitsString(), "s"))
                    {
                        if (CursorDisplay_AcRms)
                        {
                            double betweenCursorsValue = SimViewCalculations.ProcessValuesBetweenCursors(this, TDeltaType.eAcRmsBtoA);
                            cursorData.Add(BasicTypes.Consts.cDeltaTypeStrings[TDeltaType.eAcRmsBtoA] + " = " + MiscUtils.ValToEngPrec(betweenCursorsValue, 4) + deltaYUnits);
                        }
                        if (CursorDisplay_RMS)
                        {
                            double betweenCursorsValue = SimViewCalculations.ProcessValuesBetweenCursors(this, TDeltaType.eRmsBtoA);
                            cursorData.Add(BasicTypes.Consts.cDeltaTypeStrings[TDeltaType.eRmsBtoA] + " = " + MiscUtils.ValToEngPrec(betweenCursorsValue, 4) + deltaYUnits);
                        }
                        if (CursorDisplay_Frequency)
                        {
                            // With a zero X distance between the cursors, the reciprocal would be
                            // infinite, so a tiny finite value is shown in its place.
                            double betweenCursorsValue;
                            if (deltaX != 0.0)
                            {
                                betweenCursorsValue = Math.Abs(1.0 / deltaX);
                            }
                            else
                            {
                                betweenCursorsValue = 1.5E-45;
                            }
                            // The frequency is the reciprocal of the cursor spacing. B 2 ms after
                            // A, or 2 ms before it, gives 500 Hz.
                            cursorData.Add(BasicTypes.Consts.cDeltaTypeStrings[TDeltaType.eFrequency] + " = " + MiscUtils.ValToEngPrec(betweenCursorsValue, 4) + "Hz");
                        }
                    }
                }
            }
        }
        // Holds only the lines whose switches are on and whose conditions held, in a fixed order:
        // X-Y, B-A, minimum, maximum, average, AC RMS, RMS, frequency.
        return cursorData;
    }

    /// <summary>
    /// True only when cursor A is attached, a plot is given, and the cursor's wave appears in that
    /// plot's full wave list.
    /// </summary>
    public bool GetProperty_CursorAWaveOnPlot(IPlot plot)
    {
        IMeasurementCursor measurementCursor = Cursors[0];
        if ((object)measurementCursor.GetProperty_WaveInterface() != null && (object)plot != null && plot.GetFullWaveList().IndexOf(measurementCursor.GetProperty_WaveInterface()) >= 0)
        {
            return true;
        }
        return false;
    }

    public bool GetProperty_CursorBWaveOnPlot(IPlot plot)
    {
        IMeasurementCursor measurementCursor = Cursors[1];
        if ((object)measurementCursor.GetProperty_WaveInterface() != null && (object)plot != null && plot.GetFullWaveList().IndexOf(measurementCursor.GetProperty_WaveInterface()) >= 0)
        {
            return true;
        }
        return false;
    }

    public void SetWaveFilteredStatusUpdateRequired()
    {
        updateFilteredStatus = true;
    }

    /// <summary>
    /// The unique id check reads the parent's charts, so the parent has to be assigned before
    /// AssignUniqueId runs.
    /// </summary>
    public TWaveChart(string argName, IChartCollection argChartCollection)
    {
        // The kind tag used by the TPrimitive base.
        primitiveId = TPrimitiveId.ePrimitive_Chart;
        parentChartCollection = argChartCollection;
        // Both option objects must exist before SetState_Defaults runs, because it writes
        // ShowAxisLabels through DocumentOptions.
        documentOptions = new TDocumentOptions();
        chartOptions = new TChartOptions(argName);
        // NaN until a caller sets a temperature.
        Temperature = double.NaN;
        sourceData = new TSourceWaveList();
        // The plot list must exist before SetState_Defaults runs, because the XDivisions and
        // XOffset setters it calls read the plot count. With no plots yet, their values go into
        // the chart's own fields.
        plots = new TPlotList();
        activeWave = null;
        // A new chart starts as an XY scatter chart, with nothing active and the filtered status
        // marked for an update.
        chartType = TSimViewChartType.eSimViewChartType_XYscatter;
        xDataType = TDataType.eNone;
        yScaleMode = TScaleMode.eLinear;
        updateFilteredStatus = true;
        chartTitle = new TChartTitle(this);
        autoMargins = true;
        plotsPerPrintedPage = 1;
        independentVarIndex = -1;
        complexSourcesCount = 0;
        runningPlotWaves = null;
        AssignUniqueId();
        cursorData = new List<string>();
        postprocessorCommands = new List<IPostprocessorCommand>();
        selectedWaves = new TPlottedWaveList();
        // This also creates the two cursors, the table wave list and the empty variable list.
        SetState_Defaults();
        // The wave-change callback is loaded from an external assembly. If loading fails, it stays
        // null, and every report is skipped.
        Utils.GetInterfaceFromAssembly<IWaveChangesCallback>("DocumentViews\\Melnotro.Simulation.Common.DocumentViews.dll", "Melnotro.Simulation.Common.DocumentViews.Callback", out waveChangesCallback);
    }

    /// <summary>
    /// Copies the chart together with its source waves, table waves and plots. The active wave and
    /// the cursor waves are remapped through their running id, which is their position across all
    /// plots, so they point to the copies.
    /// </summary>
    public IChart Replicate()
    {
		// The copy is created with this chart's title as its name argument, and CopyPropertiesTo
		// then sets its real name and title. The copy draws its own unique id against the same
		// parent.
		TWaveChart wc = new TWaveChart(Title, Parent);
        wc.PrintWidthInDots = PrintWidthInDots;
        wc.PrintHeightInDots = PrintHeightInDots;
        wc.Temperature = Temperature;
        // Copies properties while the new chart has no plots yet, so X settings go into its chart
        // options. CopyPropertiesTo also passes this chart's ActivePlot and ActiveWave, and both
        // are replaced below with the copies.
        CopyPropertiesTo(wc);
        for (int i = 0; i < sourceData.Count; i++)
        {
            // Source waves are copied in the same order, so the source numbers that copied waves
            // depend on stay valid.
            wc.AddSourceWave(sourceData[i].Replicate());
        }
        if (tableWaveList != null)
        {
            for (int j = 0; j < tableWaveList.Count; j++)
            {
                wc.Table_AddWave(tableWaveList[j].Replicate());
            }
        }
        for (int k = 0; k < plots.Count; k++)
        {
            IPlot plot = plots[k].Replicate();
            wc.AddPlot(plot);
        }
        // The active plot is mapped by position. Without a valid top plot, ActivePlotIndex is -1
        // and the copy gets no active plot.
        wc.SetProperty_ActivePlot(wc.GetProperty_Plot(ActivePlotIndex));
        // With no active wave, GetIdByWave returns the total wave count, and GetWaveById maps that
        // to null.
        wc.SetProperty_ActiveWave(wc.GetWaveById(GetIdByWave(ActiveWave)));
        for (int l = 0; l < 2; l++)
        {
            // An unattached cursor is not copied, so the copy keeps the fresh cursor made by its
            // own SetState_Defaults.
            if ((object)Cursors[l].GetProperty_WaveInterface() != null)
            {
                wc.SetProperty_CursorInterface(l, Cursors[l].Replicate(wc.GetWaveById(GetIdByWave(Cursors[l].GetProperty_WaveInterface()))));
            }
        }
        return wc;
    }

    /// <summary>
    /// Writes through the destination's setters, so each value takes the destination's own side
    /// effects. X settings land on the destination's plots when it has any, and VisiblePlots runs
    /// its view switching against those plots.
    /// </summary>
    public void CopyPropertiesTo(IChart argDest)
    {
        argDest.SetProperty_Name(Name);
        argDest.SetProperty_Title(Title);
        argDest.SetProperty_ComplexY(ComplexY);
        argDest.SetProperty_ActivePlot(ActivePlot);
        argDest.SetProperty_ChartType(ChartType);
        argDest.SetProperty_XDataType(XDataType);
        argDest.SetProperty_YScaleMode(YScaleMode);
        argDest.SetProperty_DisplayMeasurements(DisplayMeasurements);
        argDest.SetProperty_DeltaItem(DeltaItem);
        // Runs the destination's view switching. MaxPlotsVisible is copied raw again further down,
        // so the stored value ends up equal to this chart's.
        argDest.SetProperty_VisiblePlots(VisiblePlots);
        argDest.SetProperty_TopIndex(TopIndex);
        // Passes this chart's own active wave object. Replicate replaces it afterwards with the
        // copy found through the running id.
        argDest.SetProperty_ActiveWave(ActiveWave);
        argDest.SetProperty_XAxisLabel(XAxisLabel);
        argDest.SetProperty_XUnits(XUnits);
        argDest.SetProperty_XMin(XMin);
        argDest.SetProperty_XMax(XMax);
        argDest.SetProperty_XDivSize(XDivSize);
        argDest.SetProperty_AutoXMin(AutoXMin);
        argDest.SetProperty_AutoXMax(AutoXMax);
        argDest.SetProperty_AutoXDiv(AutoXDiv);
        argDest.SetProperty_XScaleMode(XScaleMode);
        argDest.SetProperty_LogScaleBase(LogScaleBase);
        argDest.SetProperty_XDivisions(XDivisions);
        argDest.SetProperty_XOffset(XOffset);
        argDest.SetProperty_FourierFlag(FourierFlag);
        argDest.SetProperty_SimRunning(SimRunning);
        argDest.SetProperty_RestoredFlag(RestoredFlag);
        argDest.SetProperty_KeepXYScale(KeepXYScale);
        argDest.SetProperty_RelatedChartId(RelatedChartId);
        argDest.SetProperty_UseInitialXMinMax(UseInitialXMinMax);
        argDest.SetProperty_InitializeXNeeded(InitializeXNeeded);
        argDest.SetProperty_CurrentXVal(CurrentXVal);
        argDest.SetProperty_UpdateFilteredStatus(WaveFilteredStatusUpdateRequired);
        argDest.SetProperty_IsPrinting(IsPrinting);
        argDest.SetProperty_IsMetafile(IsMetafile);
        argDest.SetProperty_ActiveCursorIndex(ActiveCursorIndex);
        argDest.SetProperty_AutoMargins(AutoMargins);
        argDest.SetProperty_LeftMargin(LeftMargin);
        argDest.SetProperty_RightMargin(RightMargin);
        argDest.SetProperty_GridDivWidth(GridDivWidth);
        argDest.SetProperty_GridLeft(GridLeft);
        argDest.SetProperty_GridRight(GridRight);
        argDest.SetProperty_PrimaryYDataType(PrimaryYDataType);
        argDest.SetProperty_AcRms(CursorDisplay_AcRms);
        argDest.SetProperty_Average(CursorDisplay_Average);
        argDest.SetProperty_BminusA(CursorDisplay_BminusA);
        argDest.SetProperty_Frequency(CursorDisplay_Frequency);
        argDest.SetProperty_Maximum(CursorDisplay_Maximum);
        argDest.SetProperty_Minimum(CursorDisplay_Minimum);
        argDest.SetProperty_RMS(CursorDisplay_RMS);
        argDest.SetProperty_XY(CursorDisplay_XY);
        argDest.SetProperty_BoundingRect(BoundingRect);
        argDest.GetProperty_DocumentOptions().SetProperty_GridColor(DocumentOptions.GetProperty_GridColor());
        argDest.GetProperty_DocumentOptions().SetProperty_BackgroundColor(DocumentOptions.GetProperty_BackgroundColor());
        argDest.GetProperty_DocumentOptions().SetProperty_ForegroundColor(DocumentOptions.GetProperty_ForegroundColor());
        argDest.GetProperty_DocumentOptions().SetProperty_BoldWaves(DocumentOptions.GetProperty_BoldWaves());
        argDest.GetProperty_DocumentOptions().SetProperty_HighlightSimilarWaves(DocumentOptions.GetProperty_HighlightSimilarWaves());
        argDest.GetProperty_DocumentOptions().SetProperty_ShowDataPoints(DocumentOptions.GetProperty_ShowDataPoints());
        argDest.GetProperty_DocumentOptions().SetProperty_ShowWaveSymbols(DocumentOptions.GetProperty_ShowWaveSymbols());
        argDest.GetProperty_DocumentOptions().SetProperty_ShowChartTitle(DocumentOptions.GetProperty_ShowChartTitle());
        argDest.GetProperty_DocumentOptions().SetProperty_ShowPlotTitle(DocumentOptions.GetProperty_ShowPlotTitle());
        argDest.GetProperty_DocumentOptions().SetProperty_ShowAxisLabels(DocumentOptions.GetProperty_ShowAxisLabels());
        argDest.GetProperty_DocumentOptions().SetProperty_MaxPlotsVisible(DocumentOptions.GetProperty_MaxPlotsVisible());
        argDest.GetProperty_DocumentOptions().SetProperty_ShowSimDataPanel(DocumentOptions.GetProperty_ShowSimDataPanel());
        argDest.GetProperty_DocumentOptions().SetProperty_ZoomPlotsSeparately(DocumentOptions.GetProperty_ZoomPlotsSeparately());
        argDest.GetProperty_DocumentOptions().SetProperty_FFTLength(DocumentOptions.GetProperty_FFTLength());
        // Chart options are copied field by field at the end, so the destination's options match
        // this chart's even when the X setters above wrote to its plots instead.
        argDest.GetProperty_ChartOptions().SetProperty_Name(ChartOptions.GetProperty_Name());
        argDest.GetProperty_ChartOptions().SetProperty_Title(ChartOptions.GetProperty_Title());
        argDest.GetProperty_ChartOptions().SetProperty_ComplexY(ChartOptions.GetProperty_ComplexY());
        argDest.GetProperty_ChartOptions().SetProperty_XAxisLabel(ChartOptions.GetProperty_XAxisLabel());
        argDest.GetProperty_ChartOptions().SetProperty_XUnits(ChartOptions.GetProperty_XUnits());
        argDest.GetProperty_ChartOptions().SetProperty_XMin(ChartOptions.GetProperty_XMin());
        argDest.GetProperty_ChartOptions().SetProperty_XMax(ChartOptions.GetProperty_XMax());
        argDest.GetProperty_ChartOptions().SetProperty_XDiv(ChartOptions.GetProperty_XDiv());
        argDest.GetProperty_ChartOptions().SetProperty_AutoXMin(ChartOptions.GetProperty_AutoXMin());
        argDest.GetProperty_ChartOptions().SetProperty_AutoXMax(ChartOptions.GetProperty_AutoXMax());
        argDest.GetProperty_ChartOptions().SetProperty_AutoXDiv(ChartOptions.GetProperty_AutoXDiv());
        argDest.GetProperty_ChartOptions().SetProperty_XScaleMode(ChartOptions.GetProperty_XScaleMode());
        argDest.GetProperty_ChartOptions().SetProperty_LogScaleBase(ChartOptions.GetProperty_LogScaleBase());
    }

    /// <summary>
    /// Finishes a run. It forces the final repaint, refreshes tables and clears the running state,
    /// then rescales Y unless the scale is kept. The one-plot view always rescales.
    /// </summary>
    public void OnDataComplete(bool argRescale)
    {
        // Forced, so the last points are drawn regardless of the 0.1 s throttle.
        ExportUpdatedPlotsToScreen(true);
        UpdateAllTables();
        // -1E+20 is the same marker value that SetState_Defaults gives to currentXVal.
        CurrentXVal = -1E+20;
        // Starts the next run window after the existing source waves with zero width, so only
        // waves added later count as running.
        ResetRunningSourceWaves(SourceWaveCount);
        // The cache is dropped, and the next streamed point rebuilds it for the new window.
        ClearRunningPlotWaves();
        UseInitialXMinMax = false;
        SimRunning = false;
        // && binds tighter than ||, so this condition reads as (argRescale and not KeepXYScale) or
        // one-plot view.
        if (argRescale && !KeepXYScale || View == TChartView.ePlot)
        {
            for (int i = 0; i < PlotCount; i++)
            {
                Plots(i).SetState_InitialGridY();
            }
        }
        // SizeAllPlots itself skips sizing when the setup was restored.
        SizeAllPlots();
        FinishAllMeasurements();
        // Post-processing runs after the plots are sized and the measurements finished, so the
        // commands see final values.
        RunPostprocessorCommands();
    }

    public void ResetRunningSourceWaves(int argFirstWave)
    {
        firstRunnedSourceWave = argFirstWave;
        runnedSourceWavesNum = 0;
    }

    public int GetIndependentSourceWaveIndex()
    {
        return independentVarIndex;
    }

    /// <summary>
    /// Parses an expression against the source waves of one suffix. It returns IntPtr.Zero on
    /// failure and sets argErrorMessage.
    /// </summary>
    public IntPtr ParseExpression(string argEquation, string argSuffix, ref TDataType argDataType, ref string argErrorMessage)
    {
        // The expression may carry the suffix. It is removed first so the parser sees the bare
        // names that the variable list holds for that suffix.
        string eq = WaveFunctions.UndecorateWaveExpression(argEquation, argSuffix);
        if (IsYComplex)
        {
            // May rewrite the expression and change argDataType before parsing.
            WaveMathFunctions.PreComplexParse(ref eq, ref argDataType);
        }
        CreateSortedVarList(argSuffix);
        // A non-zero result is an engine handle that the caller owns. It must be handed to a wave
        // or destroyed.
        return WaveMathFunctions.ParseWithEngine(eq, ansiVarPtrs, sortedVarIndicies, independentVarIndex, variableTypes, IsYComplex, ref argErrorMessage);
    }

    /// <summary>
    /// The edit is reported as a change from the old state to the new state. The "current" editor
    /// holds the measurement with its enabled flag reversed, and the "new" editor holds the wave as
    /// it is now.
    /// </summary>
    public void ReportMeasurementEnabled(IPlottedWave argWave, int argMeasIndex)
    {
        if (waveChangesCallback != null)
        {
            IMeasurement measurement = argWave.GetProperty_Measurement(argMeasIndex);
            IPlot plotByWave = GetPlotByWave(argWave);
            IPlotAxis iPlotAxis = plotByWave?.GetAxisForWave(argWave);
            // A wave on no plot is reported as plot 0, axis 0.
            int plotIndex = 0;
            if (plotByWave != null)
            {
                plotIndex = GetPlotIndexByWave(argWave);
            }
            int axisIndex = 0;
            if (iPlotAxis != null)
            {
                axisIndex = plotByWave.IndexOfAxis(iPlotAxis);
            }
            TExpressionData exprData = default(TExpressionData);
            exprData.Name = WaveFunctions.UndecorateWaveName(argWave.GetProperty_Name(), argWave.GetProperty_Suffix());
            exprData.ExpressionX = WaveFunctions.UndecorateWaveExpression(argWave.GetProperty_XEquationString(), argWave.GetProperty_Suffix());
            exprData.ExpressionY = WaveFunctions.UndecorateWaveExpression(argWave.GetProperty_EquationString(), argWave.GetProperty_Suffix());
            // A name equal to the expression is sent as empty, so the analysis setup does not
            // store a redundant name.
            if (StringUtils.StringsEqual(exprData.Name, exprData.ExpressionY))
            {
                exprData.Name = "";
            }
            exprData.Units = argWave.GetProperty_YUnits();
            exprData.Color = argWave.GetProperty_Color();
            exprData.PlotIndex = PlotNumberToProfilePlotNumber(plotIndex);
            exprData.AxisIndex = axisIndex;
            exprData.MeasNum = argWave.GetProperty_TotalMeasurements();
            TMeasurementEditor currentMeasurements = new TMeasurementEditor(argWave);
            currentMeasurements.SetMeasurementEnabled(argMeasIndex, !measurement.GetProperty_Enabled());
            TMeasurementEditor newMeasurements = new TMeasurementEditor(argWave);
            // The same expression data is sent as both old and new, because only the measurement
            // list changed.
            waveChangesCallback.SetExpression(UniqueId, exprData, exprData, currentMeasurements, newMeasurements);
        }
        // The document is marked modified even when there is no callback.
        Parent.SetProperty_Modified(argValue: true);
    }

    /// <summary>
    /// False for histogram and measurement plot charts. DoNewWaveMathDialog turns a false result
    /// into dialog flag 2.
    /// </summary>
    public bool IsApproximationEnabled()
    {
        if (ChartType != TSimViewChartType.eSimViewChartType_Histogram)
        {
            return ChartType != TSimViewChartType.eSimViewChartType_MeasurementPlot;
        }
        return false;
    }

    /// <summary>
    /// True when any source wave's suffix starts with _s. A null suffix is skipped.
    /// </summary>
    public bool IsMeasSensitivityAvailable()
    {
        for (int i = 0, z = sourceData.Count; i < z; i++)
        {
            var suffix = sourceData[i].GetProperty_Suffix();
            if (suffix != null && suffix.StartsWith("_s"))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Keeps complexSourcesCount in step when a source wave changes type. IsYComplex reads this
    /// count.
    /// </summary>
    public void WaveDataTypeUpdated(ISourceWave argWave, bool argXWasComplex, bool argYWasComplex)
    {
        // A wave that was complex and is now real lowers the count by one. A wave that stays
        // complex lowers and then raises it, leaving it unchanged.
        if (argYWasComplex)
        {
            complexSourcesCount--;
        }
        if (argWave.GetProperty_YComplex())
        {
            complexSourcesCount++;
        }
    }

    /// <summary>
    /// Converts a chart plot index into the plot number used by the analysis profile. A partial
    /// digital and analog pair counts as one profile plot, because the number grows only after the
    /// last plot of each set. Plots [digital-partial, analog-partial, normal] map to 0, 0, 1.
    /// </summary>
    public int PlotNumberToProfilePlotNumber(int argPlotNumber)
    {
        int result = 0;
        for (int i = 0, count = plots.Count; i < count; i++)
        {
            if (i == argPlotNumber)
            {
                return result;
            }
            if (PlotIsLastInSet(i))
            {
                result++;
            }
        }
        // Reached when the index lies past the list. The result is then the number of completed
        // sets, so for [digital-partial, analog-partial, normal] any index past the end gives 2.
        return result;
    }

    /// <summary>
    /// Inverse of the mapping above. A profile number beyond the existing sets maps past the end of
    /// the list, and callers such as GetOrCreatePlot append plots up to that index.
    /// </summary>
    public int ProfilePlotNumberToPlotNumber(int argProfilePlotNumber)
    {
        int count = plots.Count;
        for (int i = 0; i < count; i++)
        {
            if (argProfilePlotNumber == 0)
            {
                return i;
            }
            if (PlotIsLastInSet(i))
            {
                argProfilePlotNumber--;
            }
        }
        // With [digital-partial, analog-partial, normal], profile 1 maps to index 2, profile 2 to
        // index 3 and profile 3 to index 4. Each profile number beyond the existing sets lands one
        // position further past the end.
        return count + argProfilePlotNumber;
    }

    public bool PlotsAreInSameSet(int argPlotNumber1, int argPlotNumber2)
    {
        if (argPlotNumber1 < 0 || argPlotNumber1 >= plots.Count || argPlotNumber2 < 0 || argPlotNumber2 >= plots.Count)
        {
            return false;
        }
        if (argPlotNumber1 == argPlotNumber2)
        {
            return true;
        }
        // Plots more than one position apart can never share a set, since a set has at most two
        // plots.
        if (Math.Abs(argPlotNumber1 - argPlotNumber2) != 1)
        {
            return false;
        }
        if (argPlotNumber1 > argPlotNumber2)
        {
            int swap = argPlotNumber1;
            argPlotNumber1 = argPlotNumber2;
            argPlotNumber2 = swap;
        }
        // Two plots are in the same set only when they are adjacent, with the first plot opening
        // the set and the second one closing it.
        return PlotIsFirstInSet(argPlotNumber1) && PlotIsLastInSet(argPlotNumber2);
    }

    public bool PlotIsFirstInSet(int argPlotNumber)
    {
        if (argPlotNumber < 0 || argPlotNumber >= plots.Count)
        {
            return false;
        }
        IPlot iPlot = plots[argPlotNumber];
        // Within a partial pair, the digital plot comes first and the analog plot comes second.
        if (iPlot.GetProperty_IsPartial())
        {
            return iPlot.GetProperty_IsDigital();
        }
        // A plot that is not partial is a set by itself, so it is both first and last.
        return true;
    }

    public bool PlotIsLastInSet(int argPlotNumber)
    {
        if (argPlotNumber < 0 || argPlotNumber >= plots.Count)
        {
            return false;
        }
        IPlot iPlot = plots[argPlotNumber];
        if (iPlot.GetProperty_IsPartial())
        {
            return !iPlot.GetProperty_IsDigital();
        }
        return true;
    }

    /// <summary>
    /// Scans every plot's full wave list. Table waves are not checked.
    /// </summary>
    private bool IsColorUsed(uint argColor)
    {
        for (int i = 0; i < PlotCount; i++)
        {
            IPlottedWaveList fullWaveList = Plots(i).GetFullWaveList();
            for (int j = 0; j < fullWaveList.GetCount(); j++)
            {
                if (fullWaveList.GetProperty_PlottedWave(j).GetProperty_Color() == argColor)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public int GetMaxXAxisPrecision()
    {
        int maxPrecision = 0;
        for (int i = 0; i < PlotCount; i++)
        {
            maxPrecision = Math.Max(maxPrecision, Plots(i).GetMaxXAxisPrecision());
        }
        return maxPrecision;
    }

    /// <summary>
    /// Resets view and run state to defaults. Cursor a is index 0 and cursor b is index 1, with
    /// only the X-Y readout enabled. Nothing here touches the lists of source waves or plots.
    /// </summary>
    private void SetState_Defaults()
    {
        simRunning = false;
        RestoredFlag = false;
        // Going through the property also marks the filtered status for an update.
        ActiveWave = null;
        topIndex = 0;
        ActivePlot = null;
        IsPrinting = false;
        IsMetafile = false;
        // A new empty table list replaces the old one, so any previous table waves are dropped
        // from the chart.
        tableWaveList = new TPlottedWaveList();
        tableKeepWaves = false;
        FourierFlag = false;
        ActiveCursorIndex = 0;
        firstRunnedSourceWave = 0;
        runnedSourceWavesNum = 0;
        KeepXYScale = false;
        lastUpdateTime = 0.0;
        // The variable list is emptied so that the next CreateSortedVarList rebuilds it.
        ClearSortedVarList();
        for (int i = 0; i < Cursors.Length; i++)
        {
            Cursors[i] = new TMeasurementCursor();
            if (i == 0)
            {
                Cursors[i].SetProperty_Label('a');
            }
            else
            {
                Cursors[i].SetProperty_Label('b');
            }
        }
        primaryYDataType = TDataType.eNone;
        DocumentOptions.SetProperty_ShowAxisLabels(true);
        DisplayMeasurements = false;
        // When plots exist, these setters write 8 divisions and offset 0 to every plot's X axis.
        // With no plots they fill the chart's own fields.
        XDivisions = 8;
        XOffset = 0.0;
        InitializeXNeeded = false;
        SimulationPass = 0;
        UseInitialXMinMax = false;
        // The field is set directly to the same value OnDataComplete uses outside a run.
        currentXVal = -1E+20;
        DeltaItem = TDeltaType.eBminusA;
        acRms = false;
        average = false;
        bMinusA = false;
        frequency = false;
        maximum = false;
        minimum = false;
        rms = false;
        xy = true;
    }

    private void RemoveWaveFromOwnerPlot(IPlottedWave argWave, bool removePlotIfEmpty)
    {
        IPlot plot = GetPlotByWave(argWave);
        // A wave that sits on no plot is left alone.
        if (plot == null)
        {
            return;
        }
        // RemoveWave's false result is what triggers removing the plot. This code relies on false
        // meaning that the plot is now empty.
        if (!plot.RemoveWave(argWave) && removePlotIfEmpty)
        {
            RemoveEmptyPlot(ref plot);
        }
    }

    /// <summary>
    /// Returns the first plot whose full wave list holds a wave of that name, or -1 when none does.
    /// </summary>
    private int GetPlotIndexByWaveName(string argWaveName)
    {
        for (int i = 0; i < PlotCount; i++)
        {
            IPlottedWaveList fullWaveList = Plots(i).GetFullWaveList();
            for (int j = 0; j < fullWaveList.GetCount(); j++)
            {
                if (StringUtils.StringsEqual(fullWaveList.GetProperty_PlottedWave(j).GetProperty_Name(), argWaveName))
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Draws new ids until none of the parent's charts already uses the same one.
    /// </summary>
    private void AssignUniqueId()
    {
        bool IsUniqueId(string id)
        {
            for (int i = 0; i < Parent.GetProperty_ChartCount(); i++)
            {
                if (StringUtils.StringsEqual(id, Parent.GetProperty_Chart(i).GetProperty_UniqueId()))
                {
                    return false;
                }
            }
            return true;
        }

        // If no chart in the parent uses the first id, that id is kept as drawn.
        uniqueId = Utils.GenerateNewUniqueId();
        while (!IsUniqueId(uniqueId))
        {
            uniqueId = Utils.GenerateNewUniqueId();
        }
    }

    /// <summary>
    /// Runs the wave-math dialog until both expressions parse or the user cancels, then builds one
    /// wave, or one wave per sweep step when the source waves carry a suffix. Returns false on
    /// cancel or when there is no active plot.
    /// </summary>
    private bool AddWavesArray(ref bool argNewAxisFlag, ref IPlottedWave[] argNewWaves)
    {
        // These locals are captured by CreateWave below and read when it runs. The sweep loop
        // therefore sets suffix, hint and the engine handles before each call.
        string suffix = string.Empty;
        string hint = string.Empty;
        TDataType dataType = TDataType.eNone;
        TDataType waveXDataType = TDataType.eNone;
        string newWaveName = "";
        string newEquation = "";
        string newXEquation = "";
        // A table chart always works on plot 0, which is created when the chart has no plots yet.
        if (chartType == TSimViewChartType.eSimViewChartType_Table && ActivePlot == null)
        {
            if (PlotCount == 0)
            {
                AddPlot(new TPlot(this, argCreateInitialAxisFlag: true));
            }
            ActivePlot = Plots(0);
        }
        IPlot oldPlot = ActivePlot;
        if (oldPlot == null)
        {
            return false;
        }
        IPlotAxis oldAxis = ActivePlot.GetProperty_SelectedAxisInterface();
        int plotIndex = PlotIndexByPlot(oldPlot);
        int axisIndex = oldPlot.IndexOfAxis(oldAxis);
        List<ISourceWave> waveRange = null;
        IntPtr expression = IntPtr.Zero;
        IntPtr xExpression = IntPtr.Zero;
        // The dialog and the first wave start from the first source wave's suffix and hint. In a
        // sweep, the other steps are handled after the dialog closes.
        if (SourceWaveCount > 0)
        {
            suffix = SourceWaves(0).GetProperty_Suffix();
            hint = SourceWaves(0).GetProperty_Hint();
        }
        CreateSortedVarList(suffix);
        TExpressionData exprData = default(TExpressionData);
        // The dialog opens on the active plot and its selected axis, expressed in profile numbers.
        exprData.PlotIndex = PlotNumberToProfilePlotNumber(plotIndex);
        exprData.AxisIndex = axisIndex;
        // The suggested colour is the palette entry for the current number of plotted waves.
        exprData.Color = MiscUtils.GetColor(PlottedWaveCount, DocumentOptions.GetProperty_BackgroundColor());
        exprData.MeasNum = 0;
        // An editor with no wave starts with an empty measurement list, which the dialog fills.
        TMeasurementEditor measurements = new TMeasurementEditor(null);

        IPlottedWave CreateWave()
        {
            // The wave name and expressions are decorated with the current suffix, so every sweep
            // step gets its own distinct name.
            TPlottedWave wave = new TPlottedWave(this, WaveFunctions.DecorateWaveName(newWaveName, suffix), WaveFunctions.DecorateWaveExpression(newEquation, suffix), WaveFunctions.DecorateWaveExpression(newXEquation, suffix), uint.MaxValue, false, IsYComplex, null);
            wave.DataType = dataType;
            wave.XDataType = waveXDataType;
            wave.Suffix = suffix;
            wave.Hint = hint;
            // The wave takes over the engine expressions here, so the loop below can overwrite the
            // handle variables for the next step.
            CreateEquationWave(expression, xExpression, wave);
            // Units from the dialog replace the units CreateEquationWave derived. Empty dialog
            // units keep the derived ones.
            if (!string.IsNullOrEmpty(exprData.Units))
            {
                wave.YUnits = exprData.Units;
            }
            // Table waves keep the colour the wave was created with.
            if (chartType != TSimViewChartType.eSimViewChartType_Table)
            {
                wave.Color = exprData.Color;
            }
            measurements.UpdateWaveMeasurements(wave, false);
            return wave;
        }

        string errorMessage = string.Empty;
        // Loops on parse errors so the user can correct the expression. An X expression that fails
        // to parse also frees the already parsed Y expression, so no engine handle leaks into the
        // retry.
        do
        {
            if (!DoNewWaveMathDialog(this, suffix, ref exprData, measurements, false))
            {
                return false;
            }
            newEquation = exprData.ExpressionY;
            if (IsYComplex)
            {
                WaveMathFunctions.PreComplexParse(ref newEquation, ref dataType);
            }
            expression = WaveMathFunctions.ParseWithEngine(newEquation, ansiVarPtrs, sortedVarIndicies, independentVarIndex, variableTypes, IsYComplex, ref errorMessage);
            if (expression == IntPtr.Zero)
            {
                DXP.Utils.ShowError(errorMessage, "");
            }
            else if (!string.IsNullOrEmpty(exprData.ExpressionX))
            {
                newXEquation = exprData.ExpressionX;
                if (IsYComplex)
                {
                    WaveMathFunctions.PreComplexParse(ref newXEquation, ref waveXDataType);
                }
                if (string.IsNullOrEmpty(hint))
                {
                    // The X expression is recorded at the front of the hint. An X expression t*2
                    // with the hint run 1 gives x: t*2, run 1.
                    hint = "x: " + newXEquation;
                }
                else
                {
                    hint = "x: " + newXEquation + ", " + hint;
                }
                xExpression = WaveMathFunctions.ParseWithEngine(newXEquation, ansiVarPtrs, sortedVarIndicies, independentVarIndex, variableTypes, IsYComplex, ref errorMessage);
                if (xExpression == IntPtr.Zero)
                {
                    WaveMathFunctions.DestroyEngineExpression(expression);
                    DXP.Utils.ShowError(errorMessage, "");
                }
            }
        }
        while (expression == IntPtr.Zero || (!string.IsNullOrEmpty(exprData.ExpressionX) && xExpression == IntPtr.Zero));
        // The target plot comes from the dialog's profile number and from whether the parsed Y is
        // digital. This call may create plots or split one into a pair.
        ActivePlot = GetOrCreatePlot(exprData.PlotIndex, WaveMathFunctions.CheckIfEngineExpressionIsDigital(expression));
        if (ActivePlot != oldPlot || exprData.AxisIndex != axisIndex)
        {
            // Missing axes are added up to the chosen index. A plot with 1 axis and a chosen index
            // of 2 gets two new axes.
            for (int i = ActivePlot.GetProperty_AxisCount(); i <= exprData.AxisIndex; i++)
            {
                ActivePlot.NewAxis();
            }
            ActivePlot.SetProperty_SelectedAxisInterface(ActivePlot.GetProperty_AxisInterface(exprData.AxisIndex));
        }
        if (!string.IsNullOrEmpty(suffix))
        {
            waveRange = new List<ISourceWave>();
            GetWaveRange(SourceWaves(0), waveRange);
            // Room for the first wave plus one per other sweep step. The array is trimmed later to
            // the steps that parsed.
            Utils.SetLength(ref argNewWaves, 1 + waveRange.Count);
        }
        else
        {
            Utils.SetLength(ref argNewWaves, 1);
        }
        if (!string.IsNullOrEmpty(exprData.Name))
        {
            newWaveName = exprData.Name;
        }
        else
        {
            // Without a name, the Y expression serves as the wave name.
            newWaveName = exprData.ExpressionY;
        }
        argNewWaves[0] = CreateWave();
        // Each other sweep step is parsed again against its own variable list. Steps whose
        // expressions fail to parse are skipped, and the array is trimmed to the waves that were
        // actually built.
        if (waveRange != null)
        {
            // Slot 0 already holds the first wave.
            int count = 1;
            foreach (ISourceWave sourceWave in waveRange)
            {
                suffix = sourceWave.GetProperty_Suffix();
                hint = sourceWave.GetProperty_Hint();
                // Each step's variables are listed for its own suffix before its expressions are
                // parsed, so names resolve to that step's source waves.
                CreateSortedVarList(suffix);
                expression = WaveMathFunctions.ParseWithEngine(newEquation, ansiVarPtrs, sortedVarIndicies, independentVarIndex, variableTypes, IsYComplex, ref errorMessage);
                if (expression == IntPtr.Zero)
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(newXEquation))
                {
                    if (string.IsNullOrEmpty(hint))
                    {
                        hint = "x: " + newXEquation;
                    }
                    else
                    {
                        hint = "x: " + newXEquation + ", " + hint;
                    }
                    xExpression = WaveMathFunctions.ParseWithEngine(newXEquation, ansiVarPtrs, sortedVarIndicies, independentVarIndex, variableTypes, IsYComplex, ref errorMessage);
                    if (xExpression == IntPtr.Zero)
                    {
                        WaveMathFunctions.DestroyEngineExpression(expression);
                        continue;
                    }
                }
                else
                {
                    // Cleared so that a handle already given to the previous step's wave is not
                    // reused.
                    xExpression = IntPtr.Zero;
                }
                argNewWaves[count] = CreateWave();
                count++;
            }
            Utils.SetLength(ref argNewWaves, count);
        }
        return true;
    }

    /// <summary>
    /// Collects the source waves of the other sweep steps: those whose undecorated name matches
    /// this wave's name under a different suffix.
    /// </summary>
    private void GetWaveRange(ISourceWave argWave, List<ISourceWave> argWaveList)
    {
        string suffix = argWave.GetProperty_Suffix();
        string name = argWave.GetProperty_Name();
        for (int i = 0; i < SourceWaveCount; i++)
        {
            ISourceWave sourceWave = SourceWaves(i);
            // The suffix test uses ordinal !=. A wave with the same suffix as argWave, including
            // argWave itself, is never collected.
            if (sourceWave.GetProperty_Suffix() != suffix && WaveFunctions.SameDecoratedExpression(sourceWave.GetProperty_Name(), sourceWave.GetProperty_Suffix(), name, suffix))
            {
                argWaveList.Add(sourceWave);
            }
        }
    }

    /// <summary>
    /// Collects the plotted waves of the other sweep steps that match this wave. Their equation, X
    /// equation, name and full measurement list (type, name and parameter values) must all be
    /// equal, with only the suffix different.
    /// </summary>
    private void GetWaveRange(IPlottedWave argWave, IPlot argPlot, List<IPlottedWave> argWaveList)
    {
        IPlottedWaveList waveList;
        if (chartType == TSimViewChartType.eSimViewChartType_Table)
        {
            // For a table, the table list is searched and argPlot is ignored.
            waveList = tableWaveList;
        }
        else
        {
            if (argPlot == null || argPlot.GetProperty_WaveCount() == 0)
            {
                return;
            }
            waveList = argPlot.GetFullWaveList();
        }
        IPlottedWave otherWave = null;
        string suffix = argWave.GetProperty_Suffix();
        string name = argWave.GetProperty_Name();
        string equation = argWave.GetProperty_EquationString();
        string xEquation = argWave.GetProperty_XEquationString();
        int totalMeas = argWave.GetProperty_TotalMeasurements();

        // Assumes both waves have totalMeas measurements. The caller checks that the totals are
        // equal before calling this.
        bool SameMeasurementLists()
        {
            for (int i = 0; i < totalMeas; i++)
            {
                IMeasurement measurement = argWave.GetProperty_Measurement(i);
                IMeasurement otherMeasurement = otherWave.GetProperty_Measurement(i);
                if (measurement.GetProperty_TypeId() != otherMeasurement.GetProperty_TypeId() || measurement.GetProperty_Name() != otherMeasurement.GetProperty_Name() || measurement.GetProperty_TotalParams() != otherMeasurement.GetProperty_TotalParams())
                {
                    return false;
                }
                for (int j = 0; j < measurement.GetProperty_TotalParams(); j++)
                {
                    if (measurement.GetProperty_ParamValue(j) != otherMeasurement.GetProperty_ParamValue(j))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        // otherWave is shared with SameMeasurementLists, so it is assigned here before that check
        // runs inside the condition below.
        for (int k = 0; k < waveList.GetCount(); k++)
        {
            otherWave = waveList.GetProperty_PlottedWave(k);
            if (otherWave.GetProperty_Suffix() != suffix && otherWave.GetProperty_TotalMeasurements() == totalMeas && WaveFunctions.SameDecoratedExpression(otherWave.GetProperty_EquationString(), otherWave.GetProperty_Suffix(), equation, suffix))
            {
                // Two empty X expressions count as equal. Otherwise the X expressions must match
                // after each wave's own suffix is removed.
                if ((string.IsNullOrEmpty(xEquation) && string.IsNullOrEmpty(otherWave.GetProperty_XEquationString())) || WaveFunctions.SameDecoratedExpression(otherWave.GetProperty_XEquationString(), otherWave.GetProperty_Suffix(), xEquation, suffix))
                {
                    if (WaveFunctions.SameDecoratedName(otherWave.GetProperty_Name(), otherWave.GetProperty_Suffix(), name, suffix) && SameMeasurementLists())
                    {
                        argWaveList.Add(otherWave);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The public form, which copies the matches into an IPlottedWaveList.
    /// </summary>
    public void GetWaveRange(IPlottedWave argWave, IPlot argPlot, IPlottedWaveList argWaveList)
    {
        List<IPlottedWave> rangeWaves = new List<IPlottedWave>();
        GetWaveRange(argWave, argPlot, rangeWaves);
        for (int i = 0; i < rangeWaves.Count; i++)
        {
            IPrimitiveListExtensions.Add(argWaveList, rangeWaves[i]);
        }
    }

    /// <summary>
    /// A chart counts as a possible sweep when its first source wave carries a suffix.
    /// </summary>
    private bool MightBeSweep()
    {
        return SourceWaveCount != 0 && !string.IsNullOrEmpty(SourceWaves(0).GetProperty_Suffix());
    }

    /// <summary>
    /// A wave counts as first in its range when its suffix equals the first source wave's suffix.
    /// It always counts as first when there are no source waves.
    /// </summary>
    private bool IsFirstWaveInRange(IPlottedWave argWave)
    {
        return SourceWaveCount == 0 || SourceWaves(0).GetProperty_Suffix() == argWave.GetProperty_Suffix();
    }

    /// <summary>
    /// A wave without a suffix in a chart whose source waves carry one.
    /// </summary>
    private bool MightBeSingleWaveInSweep(IPlottedWave argWave)
    {
        return MightBeSweep() && string.IsNullOrEmpty(argWave.GetProperty_Suffix());
    }

    /// <summary>
    /// Walks the axes rather than the full wave lists, and finishes every measurement of every wave
    /// found on them.
    /// </summary>
    private void FinishAllMeasurements()
    {
        for (int i = 0; i < PlotCount; i++)
        {
            IPlot plot = Plots(i);
            for (int j = 0; j < plot.GetProperty_AxisCount(); j++)
            {
                IPlotAxis axis = plot.GetProperty_AxisInterface(j);
                for (int k = 0; k < axis.GetProperty_WaveCount(); k++)
                {
                    axis.GetProperty_WaveInterface(k).FinishAllMeasurements();
                }
            }
        }
    }

    /// <summary>
    /// Edits a wave through the dialog and applies the same change to its other sweep steps. It
    /// reparses only the expressions that changed, reports the edit to the analysis setup, and
    /// moves the wave when its plot or axis changed.
    /// </summary>
    private bool EditWaveInternal(ref bool argNewAxisFlag, IPlottedWave argWave, bool argActivateMeasurementsTab)
    {
        TExpressionData exprData;
        string hint;
        IPlotAxis waveAxis = null;
        IntPtr expression = IntPtr.Zero;
        IntPtr xExpression = IntPtr.Zero;
        string newEquation;
        string newXEquation;
        List<IPlottedWave> waveRange = null;
        bool xChanged = false;
        bool yChanged = false;
        // The variable list is built for the wave's own suffix before the dialog opens, because
        // the Y and X parses inside the loop use it.
        CreateSortedVarList(argWave.GetProperty_Suffix());
        // The old expressions are kept without the suffix, so they can be compared directly with
        // the undecorated text the dialog returns.
        string oldEquation = WaveFunctions.UndecorateWaveExpression(argWave.GetProperty_EquationString(), argWave.GetProperty_Suffix());
        string oldXEquation = WaveFunctions.UndecorateWaveExpression(argWave.GetProperty_XEquationString(), argWave.GetProperty_Suffix());
        TDataType waveDataType = argWave.GetProperty_DataType();
        TDataType waveXDataType = argWave.GetProperty_XDataType();
        IPlot wavePlot = GetPlotByWave(argWave);
        if (wavePlot != null)
        {
            waveAxis = wavePlot.GetAxisForWave(argWave);
        }
        // A wave on no plot is treated as plot 0, axis 0.
        int plotIndex = 0;
        if (wavePlot != null)
        {
            plotIndex = GetPlotIndexByWave(argWave);
        }
        int axisIndex = 0;
        if (waveAxis != null)
        {
            axisIndex = wavePlot.IndexOfAxis(waveAxis);
        }
        exprData = default(TExpressionData);
        exprData.Name = WaveFunctions.UndecorateWaveName(argWave.GetProperty_Name(), argWave.GetProperty_Suffix());
        exprData.ExpressionX = oldXEquation;
        exprData.ExpressionY = oldEquation;
        if (StringUtils.StringsEqual(exprData.Name, exprData.ExpressionY))
        {
            exprData.Name = "";
        }
        exprData.Units = argWave.GetProperty_YUnits();
        exprData.Color = argWave.GetProperty_Color();
        exprData.PlotIndex = PlotNumberToProfilePlotNumber(plotIndex);
        exprData.AxisIndex = axisIndex;
        exprData.MeasNum = argWave.GetProperty_TotalMeasurements();
        // TExpressionData is a value type, so this copy keeps the state from before the dialog for
        // the change report.
        TExpressionData oldExprData = exprData;
        TMeasurementEditor measurements = new TMeasurementEditor(argWave);

        // Applies the dialog result to one wave. It reads expression, xExpression, hint and the
        // changed flags from the enclosing method, so the sweep loop sets them before each call.
        void EditSingleWave(IPlottedWave argWaveToEdit)
        {
            // Each wave's expressions and name are decorated with that wave's own suffix, so sweep
            // steps keep distinct names.
            argWaveToEdit.SetProperty_EquationString(WaveFunctions.DecorateWaveExpression(exprData.ExpressionY, argWaveToEdit.GetProperty_Suffix()));
            argWaveToEdit.SetProperty_XEquationString(WaveFunctions.DecorateWaveExpression(exprData.ExpressionX, argWaveToEdit.GetProperty_Suffix()));
            argWaveToEdit.SetProperty_Color(exprData.Color);
            argWaveToEdit.SetProperty_DataType(waveDataType);
            argWaveToEdit.SetProperty_XDataType(waveXDataType);
            if (!string.IsNullOrEmpty(exprData.Name))
            {
                argWaveToEdit.SetProperty_Name(exprData.Name);
            }
            else
            {
                argWaveToEdit.SetProperty_Name(exprData.ExpressionY);
            }
            argWaveToEdit.SetProperty_Name(WaveFunctions.DecorateWaveName(argWaveToEdit.GetProperty_Name(), argWaveToEdit.GetProperty_Suffix()));
            // The hint may start with "x: <old X expr>, ". When X changes, that prefix is removed
            // using the old expression's length plus the 3 separator characters, and the new
            // prefix is added. For old X "t", the hint "x: t, foo" becomes ", foo" and then "x: u,
            // foo".
            if (!xChanged)
            {
                hint = argWaveToEdit.GetProperty_Hint();
            }
            else
            {
                hint = argWaveToEdit.GetProperty_Hint();
                if (!string.IsNullOrEmpty(hint))
                {
                    if (!string.IsNullOrEmpty(oldXEquation))
                    {
                        int start = oldXEquation.Length + 3;
                        hint = hint.Substring(start);
                    }
                    else
                    {
                        hint = ", " + hint;
                    }
                }
                if (!string.IsNullOrEmpty(exprData.ExpressionX))
                {
                    hint = "x: " + exprData.ExpressionX + hint;
                }
                else if (!string.IsNullOrEmpty(hint))
                {
                    // With no new X expression, the leading ", " left by stripping is dropped.
                    hint = hint.Substring(2);
                }
            }
            if (xChanged || yChanged)
            {
                // An unchanged side keeps its existing engine expression, which is taken back from
                // the wave so the wave can be rebuilt from both sides.
                if (!xChanged)
                {
                    xExpression = argWaveToEdit.ExtractXExpression();
                }
                if (!yChanged)
                {
                    expression = argWaveToEdit.ExtractYExpression();
                }
                // The wave takes over both handles here.
                CreateEquationWave(expression, xExpression, argWaveToEdit);
            }
            argWaveToEdit.SetProperty_YUnits(exprData.Units);
            argWaveToEdit.SetProperty_Hint(hint);
            // A wave that had an axis moves to ActivePlot's selected axis when the plot or axis
            // changed. ActivePlot is chosen before the first call.
            if (waveAxis != null)
            {
                if (ActivePlot != wavePlot || exprData.AxisIndex != axisIndex)
                {
                    waveAxis.RemoveWaveIfOwned(argWaveToEdit);
                    ActivePlot.GetProperty_SelectedAxisInterface().AddWave(argWaveToEdit, true);
                }
            }
            // Measurements are recalculated only when the X or Y data changed.
            measurements.UpdateWaveMeasurements(argWaveToEdit, xChanged || yChanged);
        }

        // A snapshot of the measurements before the dialog edits them, kept for the change report.
        TMeasurementEditor oldMeasurements = new TMeasurementEditor(argWave);
        string errorMessage = string.Empty;
        // Expressions left over from an earlier dialog pass are destroyed before reparsing, so a
        // retry does not leak them.
        while (true)
        {
            if (DoNewWaveMathDialog(this, argWave.GetProperty_Suffix(), ref exprData, measurements, argActivateMeasurementsTab))
            {
                // Each pass starts from zero handles, so a retry after a failed parse owns nothing
                // from the previous pass.
                WaveMathFunctions.DestroyEngineExpression(expression);
                expression = IntPtr.Zero;
                WaveMathFunctions.DestroyEngineExpression(xExpression);
                xExpression = IntPtr.Zero;
                newEquation = exprData.ExpressionY;
                yChanged = !StringUtils.StringsEqual(newEquation, oldEquation);
                if (yChanged)
                {
                    if (IsYComplex)
                    {
                        WaveMathFunctions.PreComplexParse(ref newEquation, ref waveDataType);
                    }
                    expression = WaveMathFunctions.ParseWithEngine(newEquation, ansiVarPtrs, sortedVarIndicies, independentVarIndex, variableTypes, IsYComplex, ref errorMessage);
                    if (expression == IntPtr.Zero)
                    {
                        DXP.Utils.ShowError(errorMessage, "");
                    }
                }
                newXEquation = exprData.ExpressionX;
                xChanged = !StringUtils.StringsEqual(newXEquation, oldXEquation);
                if (xChanged)
                {
                    if (IsYComplex)
                    {
                        WaveMathFunctions.PreComplexParse(ref newXEquation, ref waveXDataType);
                    }
                    if (!string.IsNullOrEmpty(newXEquation))
                    {
                        xExpression = WaveMathFunctions.ParseWithEngine(newXEquation, ansiVarPtrs, sortedVarIndicies, independentVarIndex, variableTypes, IsYComplex, ref errorMessage);
                        if (xExpression == IntPtr.Zero)
                        {
                            DXP.Utils.ShowError(errorMessage, "");
                        }
                    }
                    else
                    {
                        // An X expression cleared in the dialog also resets the X data type.
                        exprData.ExpressionX = "";
                        waveXDataType = TDataType.eNone;
                    }
                }
            }
            else
            {
                return false;
            }
            if (expression == IntPtr.Zero && yChanged)
            {
                continue;
            }
            // Accepts once the X side is parsed, unchanged, or cleared. A failed Y parse is
            // retried by the check just above.
            if (xExpression != IntPtr.Zero || !xChanged || string.IsNullOrEmpty(newXEquation))
            {
                break;
            }
        }
        // A wave without a suffix inside a sweep chart is not reported, because the analysis setup
        // tracks sweep waves by their undecorated form.
        if (waveChangesCallback != null && !MightBeSingleWaveInSweep(argWave))
        {
            // The name is blanked again here, because the dialog may return the expression itself
            // as the name.
            if (StringUtils.StringsEqual(exprData.Name, exprData.ExpressionY))
            {
                exprData.Name = "";
            }
            waveChangesCallback.SetExpression(UniqueId, oldExprData, exprData, oldMeasurements, measurements);
        }
        // Only waves with a suffix have other sweep steps to update.
        if (!string.IsNullOrEmpty(argWave.GetProperty_Suffix()))
        {
            waveRange = new List<IPlottedWave>();
            GetWaveRange(argWave, wavePlot, waveRange);
        }
        // With a new Y handle, the digital check uses that handle. With an unchanged Y, the wave's
        // current kind decides the plot.
        if (expression != IntPtr.Zero)
        {
            ActivePlot = GetOrCreatePlot(exprData.PlotIndex, WaveMathFunctions.CheckIfEngineExpressionIsDigital(expression));
        }
        else
        {
            ActivePlot = GetOrCreatePlot(exprData.PlotIndex, argWave.IsDigital());
        }
        if (ActivePlot != wavePlot || exprData.AxisIndex != axisIndex)
        {
            for (int i = ActivePlot.GetProperty_AxisCount(); i <= exprData.AxisIndex; i++)
            {
                ActivePlot.NewAxis();
            }
            ActivePlot.SetProperty_SelectedAxisInterface(ActivePlot.GetProperty_AxisInterface(exprData.AxisIndex));
        }
        // The edited wave is handled first. The sweep steps follow, with handles parsed against
        // their own variable lists.
        EditSingleWave(argWave);
        if (waveRange != null)
        {
            foreach (IPlottedWave rangeWave in waveRange)
            {
                // Handles already given to the previous wave are not reused. An unchanged side
                // stays zero, so EditSingleWave takes it back from that step's own wave.
                expression = IntPtr.Zero;
                xExpression = IntPtr.Zero;
                if (yChanged)
                {
                    CreateSortedVarList(rangeWave.GetProperty_Suffix());
                    expression = WaveMathFunctions.ParseWithEngine(newEquation, ansiVarPtrs, sortedVarIndicies, independentVarIndex, variableTypes, IsYComplex, ref errorMessage);
                }
                if (xChanged && !string.IsNullOrEmpty(newXEquation))
                {
                    if (!yChanged)
                    {
                        CreateSortedVarList(rangeWave.GetProperty_Suffix());
                    }
                    xExpression = WaveMathFunctions.ParseWithEngine(newXEquation, ansiVarPtrs, sortedVarIndicies, independentVarIndex, variableTypes, IsYComplex, ref errorMessage);
                }
                EditSingleWave(rangeWave);
            }
        }
        // A partial plot left empty by the move is removed so that the digital and analog pair is
        // dissolved.
        if (wavePlot != null && wavePlot.GetProperty_IsPartial() && wavePlot.GetProperty_FirstWave() == null)
        {
            RemoveEmptyPlot(ref wavePlot);
        }
        // Refreshes the measurement list in every view after the edit.
        Parent.GetProperty_ViewManager().UpdateMeasurementsList();
        return true;
    }

    /// <summary>
    /// Stored as IPostprocessorCommand. RunPostprocessorCommands runs the list in the order the
    /// commands were added.
    /// </summary>
    public void AddPostprocessorCommand(object argCommand)
    {
        postprocessorCommands.Add(argCommand as IPostprocessorCommand);
    }

    /// <summary>
    /// Commands run once. The list is cleared after they run, so each command needs to be added
    /// again for the next completed run.
    /// </summary>
    public void RunPostprocessorCommands()
    {
        for (int i = 0; i < postprocessorCommands.Count; i++)
        {
            postprocessorCommands[i].Run();
        }
        postprocessorCommands.Clear();
    }

    /// <summary>
    /// Returns the other half of a partial pair: the plot after a digital partial plot, or the plot
    /// before an analog partial plot. Returns -1 when there is none.
    /// </summary>
    private int GetLinkedPlotIndex(int argPlotIndex)
    {
        if (plots[argPlotIndex].GetProperty_IsPartial())
        {
            if (plots[argPlotIndex].GetProperty_IsDigital())
            {
                // A digital half at the end of the list, or an analog half at the start, has no
                // partner and gives -1.
                if (argPlotIndex < plots.Count - 1)
                {
                    return argPlotIndex + 1;
                }
            }
            else if (argPlotIndex > 0)
            {
                return argPlotIndex - 1;
            }
        }
        return -1;
    }

    /// <summary>
    /// The sorted variable list is rebuilt only when the source wave count or the suffix changes.
    /// It is cleared whenever a source wave is added or deleted, so that its length check forces a
    /// rebuild.
    /// </summary>
    private void CreateSortedVarList(string argSuffix)
    {
        // Adding a source wave empties the arrays. Their length of 0 then no longer equals, for
        // example, 3 source waves, so the next call rebuilds.
        if (ansiVarPtrs.Length != SourceWaveCount || argSuffix != varListSuffix)
        {
            varListSuffix = argSuffix;
            WaveMathFunctions.CreateSortedList(this, varListSuffix, ref ansiVarNames, ref ansiVarPtrs, ref sortedVarIndicies, ref independentVarIndex, ref variableTypes);
        }
    }

    /// <summary>
    /// Empties every array of the variable list and marks the independent variable as absent.
    /// </summary>
    private void ClearSortedVarList()
    {
        Utils.SetLength(ref ansiVarNames, 0);
        Utils.SetLength(ref ansiVarPtrs, 0);
        Utils.SetLength(ref sortedVarIndicies, 0);
        Utils.SetLength(ref variableTypes, 0);
        independentVarIndex = -1;
    }

    /// <summary>
    /// Screen updates are throttled to one every 0.1 s unless forced, and only the active chart is
    /// painted.
    /// </summary>
    private void ExportUpdatedPlotsToScreen(bool argForceUpdate = false)
    {
        if (argForceUpdate || Utils.GetTotalSeconds() - lastUpdateTime > 0.1)
        {
            if ((object)this == Parent.GetProperty_ActiveChart())
            {
                // Passes 1.0 for a forced update and 0.0 for a throttled one.
                double progress = argForceUpdate ? 1.0 : 0.0;
                Painter?.Export_ToScreen_Update(this, progress);
                // The time is recorded only after painting, so a chart that is not active retries
                // on every call.
                lastUpdateTime = Utils.GetTotalSeconds();
            }
        }
    }

    /// <summary>
    /// The active wave is deleted if there is one. Otherwise the active plot is emptied of its
    /// waves but kept in the chart.
    /// </summary>
    public void ClearActivePrimitive()
    {
        if ((object)ActiveWave != null)
        {
            DeleteActiveWave();
        }
        else if ((object)ActivePlot != null)
        {
            IPlot plot = ActivePlot;
            ActivePlot = null;
            ClearPlot(ref plot, false);
        }
    }

    /// <summary>
    /// Like ClearActivePrimitive, except that an active plot is removed as well.
    /// </summary>
    public void DeleteActivePrimitive()
    {
        if ((object)ActiveWave != null)
        {
            DeleteActiveWave();
        }
        else if ((object)ActivePlot != null)
        {
            DeleteActivePlot();
        }
    }

    public void DeleteActiveWave()
    {
        if ((object)ActiveWave != null)
        {
            IPlottedWave activeWave = ActiveWave;
            // ActiveWave is cleared before deletion, so nothing points at the wave while it is
            // being removed.
            ActiveWave = null;
            IPlot plotByWave = GetPlotByWave(activeWave);
            // Removals are reported only outside sweep charts.
            if (!MightBeSweep() && waveChangesCallback != null)
            {
                IPlotAxis plotAxis = plotByWave?.GetAxisForWave(activeWave);
                int plotIndex = 0;
                if (plotByWave != null)
                {
                    plotIndex = GetPlotIndexByWave(activeWave);
                }
                int axisIndex = 0;
                if (plotAxis != null)
                {
                    axisIndex = plotByWave.IndexOfAxis(plotAxis);
                }
                TExpressionData exprData = default;
                exprData.ExpressionY = activeWave.GetProperty_EquationString();
                exprData.ExpressionX = activeWave.GetProperty_XEquationString();
                exprData.Units = activeWave.GetProperty_YUnits();
                exprData.Color = activeWave.GetProperty_Color();
                exprData.PlotIndex = PlotNumberToProfilePlotNumber(plotIndex);
                exprData.AxisIndex = axisIndex;
                // The name is sent only when it differs from the equation.
                if (!StringUtils.StringsEqual(activeWave.GetProperty_Name(), activeWave.GetProperty_EquationString()))
                {
                    exprData.Name = activeWave.GetProperty_Name();
                }
                exprData.MeasNum = activeWave.GetProperty_TotalMeasurements();
                TMeasurementEditor currentMeasurements = new TMeasurementEditor(activeWave);
                waveChangesCallback.RemoveExpression(UniqueId, exprData, currentMeasurements);
            }
            DeleteWave(ref activeWave);
            // A partial plot left empty is removed, so the pair dissolves.
            if (plotByWave != null && plotByWave.GetProperty_IsPartial() && (object)plotByWave.GetProperty_FirstWave() == null)
            {
                RemoveEmptyPlot(ref plotByWave);
            }
            Parent.GetProperty_ViewManager().UpdateMeasurementsList();
            Parent.GetProperty_ViewManager().UpdatePanelControls();
            Parent.GetProperty_ViewManager().InvalidateWindows();
        }
    }

    public void DeleteActivePlot()
    {
        if ((object)ActivePlot != null)
        {
            // ActivePlot is cleared first, and ClearPlot then removes the plot together with its
            // waves.
            IPlot plot = ActivePlot;
            ActivePlot = null;
            ClearPlot(ref plot, removePlot: true);
        }
    }

    /// <summary>
    /// Each added source wave widens the current run window by one. ResetRunningSourceWaves sets
    /// the window to start after the existing waves.
    /// </summary>
    public int AddSourceWave(ISourceWave argWave)
    {
        argWave.SetProperty_ParentChart(this);
        int result = sourceData.Add(argWave);
        runnedSourceWavesNum++;
        if (argWave.GetProperty_YComplex())
        {
            complexSourcesCount++;
        }
        // The variable list is emptied so its length no longer matches, and the next parse
        // rebuilds it.
        ClearSortedVarList();
        // dataPoint is resized for complex data at two slots per wave. For 3 complex sources it
        // has 6 slots.
        Utils.SetLength(ref dataPoint, IsYComplex ? (sourceData.Count * 2) : sourceData.Count);
        return result;
    }

    /// <summary>
    /// The complex source count has to be lowered before the wave is deleted, while its Y type can
    /// still be read.
    /// </summary>
    public void DeleteSourceWave(int index)
    {
        // index must be a valid position in sourceData; it is not checked here.
        if (sourceData[index].GetProperty_YComplex())
        {
            complexSourcesCount--;
        }
        sourceData.Delete(index);
        ClearSortedVarList();
        Utils.SetLength(ref dataPoint, IsYComplex ? (sourceData.Count * 2) : sourceData.Count);
    }

    public void DeleteSourceWave(ISourceWave argWave)
    {
        int waveIndex = sourceData.IndexOf((object)argWave);
        if (waveIndex >= 0)
        {
            DeleteSourceWave(waveIndex);
            // Dependent waves are handled with the index the source wave had before it was
            // deleted.
            RemoveDependentWaves(waveIndex);
        }
    }

    public ISourceWave AddNewSourceWave(string argWaveName, bool argXComplexFlag, bool argYComplexFlag, string argYUnitStr)
    {
        return AddNewSourceWave(argWaveName, argXComplexFlag, argYComplexFlag, argYUnitStr, "");
    }

    public ISourceWave AddNewSourceWave(string argWaveName, bool argXComplexFlag, bool argYComplexFlag, string argYUnitStr, string argSuffix)
    {
        TSourceWave tSourceWave = new TSourceWave(this, argWaveName, argXComplexFlag, argYComplexFlag);
        tSourceWave.YUnits = argYUnitStr;
        tSourceWave.Suffix = argSuffix;
        AddSourceWave(tSourceWave);
        return tSourceWave;
    }

    /// <summary>
    /// Turns a tokenised expression into instructions: a source wave name, a function or a number.
    /// Errors are collected, with the first 10 listed and "..." for the rest, and the method
    /// returns null if any error occurred.
    /// </summary>
    public TInstructionList GetInstructionList(List<string> argStrInstrList, TSourceWaveList argWaveList, bool argShowErrorFlag = true)
    {
        if (argStrInstrList == null)
        {
            return null;
        }
        string errorString = "";
        int errorCount = 0;
        // With 12 errors, the message lists the first 10 (each ending in a carriage return)
        // followed by a single "...". The count keeps rising past 10, so errorCount stays exact.
        void AppendError(string str)
        {
            if (errorCount == 10)
            {
                errorString += "...";
            }
            else if (errorCount < 10)
            {
                errorString = errorString + str + "\r";
            }
            errorCount++;
        }
        TInstructionList instList = new TInstructionList();
        for (int i = 0; i < argStrInstrList.Count; i++)
        {
            TInstruction ins = new TInstruction();
            // The instruction joins the list before it is checked. The whole list is still
            // discarded if any error occurs.
            instList.Add(ins);
            string applicant = argStrInstrList[i];
            // Source wave names are tried before function names, so a wave named like a function
            // is read as the wave.
            ISourceWave sourceWaveByName = SourceWaveByName(applicant);
            if (sourceWaveByName != null)
            {
                ins.Address = sourceWaveByName;
                ins.InsType = TInstructionType.eWave;
                // Each referenced source wave enters argWaveList once, however often the
                // expression uses it.
                if (argWaveList.IndexOf((object)sourceWaveByName) == -1)
                {
                    argWaveList.Add(sourceWaveByName);
                }
            }
            else
            {
                TInstructionType instTypeOut = TInstructionType.eWave;
                Delegate functionPointer = ins.GetFunctionPointer(applicant, ref instTypeOut);
                if (functionPointer != null)
                {
                    // Integration, derivative, RMS, average and the general unary and binary
                    // functions are rejected when Y is complex.
                    if (IsYComplex && (instTypeOut == TInstructionType.eBinaryFunction || instTypeOut == TInstructionType.eUnaryFunction || instTypeOut == TInstructionType.eIntegrationFunction || instTypeOut == TInstructionType.eDerivativeFunction || instTypeOut == TInstructionType.eRmsFunction || instTypeOut == TInstructionType.eAverageFunction))
                    {
                        AppendError(applicant.ToUpper() + " : illegal function for complex data.");
                        continue;
                    }

                    ins.Address = functionPointer;
                    ins.InsType = instTypeOut;
                }
                else if (!ins.ParseNumberString(applicant))
                {
                    // A token that is neither a wave nor a function and does not parse as a number
                    // is an error.
                    AppendError(applicant + " : unknown function or waveform.");
                }
            }
        }
        if (errorCount > 0)
        {
            if (argShowErrorFlag)
            {
                DXP.Utils.ShowError(errorString, "");
            }
            return null;
        }
        return instList;
    }

    /// <summary>
    /// Resamples the given waves onto one merged X grid, so that point i of every result wave has
    /// the same X. The merge reads each wave's X values in order, so they are expected to rise.
    /// </summary>
    public ISourceWaveList GetCompatibleWavesList(IWaveList argWaveList)
    {
        IWaveList waveList = argWaveList;
        if (waveList == null)
        {
            return null;
        }
        // The result waves are new TSourceWave objects of this chart, but they are not added to
        // sourceData.
        TSourceWaveList tSourceWaveList = new TSourceWaveList();
        // indexList holds each wave's next unread point, and mergedXValues holds the grid being
        // built.
        List<int> indexList = new List<int>();
        List<double> mergedXValues = new List<double>();
        for (int i = 0; i < waveList.GetCount(); i++)
        {
            indexList.Add(0);
        }

        int GetIndex(int argWaveIndex)
        {
            return indexList[argWaveIndex];
        }

        void IncrementIndex(int argWaveIndex)
        {
            indexList[argWaveIndex] = GetIndex(argWaveIndex) + 1;
        }

        double GetX(int argWaveIndex, int argPointIndex)
        {
            IWave wave = waveList.GetProperty_Wave(argWaveIndex);
            if (argPointIndex < wave.GetProperty_PointCount())
            {
                return (double)IWaveExtensions.XReal(wave, argPointIndex);
            }
            // Past the last point, 1E+20 stands in for X so an exhausted wave never wins the
            // minimum search.
            return 1E+20;
        }

        double GetRealY(int argWaveIndex, int argPointIndex)
        {
            IWave wave = waveList.GetProperty_Wave(argWaveIndex);
            if (argPointIndex < wave.GetProperty_PointCount())
            {
                return (double)IWaveExtensions.YReal(wave, argPointIndex);
            }
            return 1E+20;
        }

        double GetImagY(int argWaveIndex, int argPointIndex)
        {
            IWave wave = waveList.GetProperty_Wave(argWaveIndex);
            if (argPointIndex < wave.GetProperty_PointCount())
            {
                return (double)IWaveExtensions.YImag(wave, argPointIndex);
            }
            return 1E+20;
        }

        double GetMinXValue()
        {
            double minX = GetX(0, GetIndex(0));
            for (int i = 1; i < waveList.GetCount(); i++)
            {
                double x = GetX(i, GetIndex(i));
                if (x < minX)
                {
                    minX = x;
                }
            }
            for (int i = 0; i < waveList.GetCount(); i++)
            {
                double x = GetX(i, GetIndex(i));
                // Every wave sitting on the minimum X advances, so shared X values produce one
                // grid entry. Two NaN values count as equal here, so NaN X points also advance.
                if (x == minX || (double.IsNaN(x) && double.IsNaN(minX)))
                {
                    IncrementIndex(i);
                }
            }
            return minX;
        }

        void InterpolateY(int argWaveIndex, int argPointIndex, double argXValue, out double rY, out double iY)
        {
            double x;
            double x2;
            double y;
            double y2;
            double y3;
            double y4;
            // At point index 0 there is no left neighbour, so the first segment is extended
            // backwards. For X=5 with points (10,1) and (20,3), the result is 1 + 0.2*(5-10) = 0.
            if (argPointIndex == 0)
            {
                x = GetX(argWaveIndex, argPointIndex);
                x2 = GetX(argWaveIndex, argPointIndex + 1);
                y = GetRealY(argWaveIndex, argPointIndex);
                y2 = GetRealY(argWaveIndex, argPointIndex + 1);
                y3 = GetImagY(argWaveIndex, argPointIndex);
                y4 = GetImagY(argWaveIndex, argPointIndex + 1);
            }
            else
            {
                x = GetX(argWaveIndex, argPointIndex - 1);
                x2 = GetX(argWaveIndex, argPointIndex);
                y = GetRealY(argWaveIndex, argPointIndex - 1);
                y2 = GetRealY(argWaveIndex, argPointIndex);
                y3 = GetImagY(argWaveIndex, argPointIndex - 1);
                y4 = GetImagY(argWaveIndex, argPointIndex);
            }
            // When both bracketing X values are equal, the slope would divide by zero, so the left
            // sample is used unchanged.
            if (x2 == x)
            {
                rY = y;
                iY = y3;
            }
            else
            {
                double slope = (y2 - y) / (x2 - x);
                rY = y + slope * (argXValue - x);
                slope = (y4 - y3) / (x2 - x);
                iY = y3 + slope * (argXValue - x);
            }
        }

        bool IsDone()
        {
            for (int i = 0; i < waveList.GetCount(); i++)
            {
                IWave iWave = waveList.GetProperty_Wave(i);
                if (indexList[i] < iWave.GetProperty_PointCount())
                {
                    return false;
                }
            }
            return true;
        }

        // Builds the merged X grid: each pass takes the smallest pending X over all waves and
        // advances every wave whose next X equals it. Input X {0,2} and {0,1,2} gives the merged
        // grid {0,1,2}, and a shared 0 is emitted once.
        while (!IsDone())
        {
            double minXValue = GetMinXValue();
            mergedXValues.Add(minXValue);
        }
        for (int k = 0; k < waveList.GetCount(); k++)
        {
            IWave inputWave = waveList.GetProperty_Wave(k);
            // Each result wave keeps the name, complex flags, data types, units and suffix of its
            // input wave.
            TSourceWave tSourceWave = new TSourceWave(this, inputWave.GetProperty_Name(), inputWave.GetProperty_XComplex(), inputWave.GetProperty_YComplex());
            tSourceWave.DataType = inputWave.GetProperty_DataType();
            tSourceWave.XDataType = inputWave.GetProperty_XDataType();
            tSourceWave.YUnits = inputWave.GetProperty_YUnits();
            tSourceWave.Suffix = inputWave.GetProperty_Suffix();
            tSourceWaveList.Add(tSourceWave);
            int pointIndex = 0;
            for (int l = 0; l < mergedXValues.Count; l++)
            {
                double rY = 0.0;
                double iY = 0.0;
                double gridX = mergedXValues[l];
                // Points that fall on the merged grid are copied as they are, and only gaps are
                // interpolated. The per-wave cursor advances only on an exact match.
                if (gridX == GetX(k, pointIndex))
                {
                    rY = GetRealY(k, pointIndex);
                    iY = GetImagY(k, pointIndex);
                    pointIndex++;
                }
                else
                {
                    InterpolateY(k, pointIndex, gridX, out rY, out iY);
                }
                tSourceWave.AddPoint(gridX, 0.0, rY, iY);
            }
        }
        // An empty input list never enters the merge loop, since IsDone is true at once, and gives
        // an empty result.
        return tSourceWaveList;
    }

    public int Table_WaveCount()
    {
        return tableWaveList.Count;
    }

    public IPlottedWave Table_Waves(int index)
    {
        if (index < 0 || index >= tableWaveList.Count)
        {
            return null;
        }
        return tableWaveList[index];
    }

    public IPlottedWave Table_WaveInterfaces(int index)
    {
        return Table_Waves(index);
    }

    /// <summary>
    /// Sets the wave's parent chart before listing it.
    /// </summary>
    public void Table_AddWave(IPlottedWave argWave)
    {
        argWave.SetProperty_ParentChart(this);
        tableWaveList.Add(argWave);
    }

    public void Table_RemoveWave(int index)
    {
        // The view manager is told about the wave and its label before the row is deleted. An
        // out-of-range index does nothing.
        if (index >= 0 && index < tableWaveList.Count)
        {
            Parent.GetProperty_ViewManager().DestroyingPrimitive(tableWaveList[index]);
            Parent.GetProperty_ViewManager().DestroyingPrimitive(tableWaveList[index].GetProperty_WaveLabel());
            tableWaveList.Delete(index);
        }
    }

    public bool Table_MoveWave(int argFromIndex, int argToIndex)
    {
        if (argFromIndex == argToIndex)
        {
            return false;
        }
        if (argFromIndex < 0 || argFromIndex >= Table_WaveCount())
        {
            return false;
        }
        if (argToIndex < 0 || argToIndex > Table_WaveCount())
        {
            return false;
        }
        IPlottedWave iPlottedWave = Table_Waves(argFromIndex);
        Table_RemoveWave(argFromIndex);
        // argToIndex may equal the count, to move a row to the end. With three rows, moving row 0
        // to 3 removes it, lowers the target to 2 and inserts it last.
        if (argToIndex > argFromIndex)
        {
            argToIndex--;
        }
        tableWaveList.Insert(argToIndex, iPlottedWave);
        return true;
    }

    public int Table_IndexOfWave(IPlottedWave argWave)
    {
        return tableWaveList.IndexOf((object)argWave);
    }

    public void Table_ClearWaves()
    {
        tableWaveList.Clear();
    }

    public void Table_KeepWaves()
    {
        tableKeepWaves = true;
    }

    /// <summary>
    /// Appends through InsertPlot, so the plot gets this chart as parent and becomes active if it
    /// is the first plot.
    /// </summary>
    public int AddPlot(IPlot argPlot)
    {
        int newPlotIndex = plots.Count;
        InsertPlot(plots.Count, argPlot);
        return newPlotIndex;
    }

    public void InsertPlot(int argPlotIndex, IPlot argPlot)
    {
        plots.Insert(argPlotIndex, (object)argPlot);
        argPlot.SetProperty_ParentChart(this);
        if (plots.Count == 1)
        {
            ActivePlot = argPlot;
        }
    }

    /// <summary>
    /// With [P0, D1, A2, P3], where D1 and A2 are a partial pair, moving 1 to 4 gives [P0, P3, D1,
    /// A2]. The callback receives this as a move from profile plot 1 to profile plot 2.
    /// </summary>
    public bool MovePlot(int argFromIndex, int argToIndex)
    {
        if (argFromIndex == argToIndex)
        {
            return false;
        }
        if (argFromIndex < 0 || argFromIndex >= PlotCount)
        {
            return false;
        }
        if (argToIndex < 0 || argToIndex > PlotCount)
        {
            return false;
        }
        // The profile number is taken before any removal, so the callback receives the position
        // the plot had before the move.
        int fromPlot = PlotNumberToProfilePlotNumber(argFromIndex);
        IPlot linkedPlot = null;
        IPlot movedPlot = Plots(argFromIndex);
        // A plot that belongs to a partial pair moves together with its partner, and the partner
        // keeps its place before or after the plot.
        int linkedPlotIndex = GetLinkedPlotIndex(argFromIndex);
        plots.Delete(argFromIndex);
        // Removing the source plot first shifts later indices down by one, so the target index is
        // corrected.
        if (argToIndex > argFromIndex)
        {
            argToIndex--;
        }
        if (linkedPlotIndex != -1)
        {
            // The partner index is corrected for the removal of the moved plot, and the target
            // index is then corrected for the removal of the partner.
            if (linkedPlotIndex > argFromIndex)
            {
                linkedPlotIndex--;
            }
            linkedPlot = plots[linkedPlotIndex];
            plots.Delete(linkedPlotIndex);
            if (argToIndex > linkedPlotIndex)
            {
                argToIndex--;
            }
        }
        plots.Insert(argToIndex, (object)movedPlot);
        if (linkedPlotIndex != -1)
        {
            // A partner that sat before the moved plot is inserted at the same target index, which
            // pushes the moved plot behind it. Otherwise the partner goes right after the moved
            // plot.
            if (linkedPlotIndex < argFromIndex)
            {
                plots.Insert(argToIndex, (object)linkedPlot);
            }
            else
            {
                plots.Insert(argToIndex + 1, (object)linkedPlot);
            }
        }
        // The moved plot becomes active, whatever was active before.
        ActivePlot = movedPlot;
        int profilePlotNumber = PlotNumberToProfilePlotNumber(argToIndex);
        waveChangesCallback?.MovePlot(UniqueId, fromPlot, profilePlotNumber);
        return true;
    }

    /// <summary>
    /// Empties the plot list only. There is no callback, no wave removal and no repair of the top
    /// index or active plot.
    /// </summary>
    public void ClearPlots()
    {
        plots.Clear();
    }

    /// <summary>
    /// Removes every wave of the plot, and also the plot itself when removePlot is set.
    /// </summary>
    public void ClearPlot(ref IPlot argPlot, bool removePlot)
    {
        RemovePlotInternal(ref argPlot, removePlot, argRemoveWaves: true);
    }

    /// <summary>
    /// New plots are 520 units high and are stacked below the last plot, with the first starting at
    /// 365.
    /// </summary>
    public IPlot AppendNewPlot(IPlottedWave argWave, int argPlotWidth)
    {
        TPlot tPlot = new TPlot(this, argCreateInitialAxisFlag: true);
        tPlot.CellularHeight = 520;
        int gridTop;
        if (PlotCount == 0)
        {
            gridTop = 365;
        }
        else
        {
            IPlot iPlot = Plots(PlotCount - 1);
            // The next plot starts where the last one's cellular height ends. A first plot at 365
            // with height 520 puts the second at 885.
            gridTop = iPlot.GetProperty_BoundingRect().Top + iPlot.GetProperty_CellularHeight();
        }
        // The plot spans the painter's full canvas width, so a painter must be available.
        tPlot.BoundingRect = TRectHelper.Create(0, gridTop, Painter.GetProperty_CanvasWidth_Mils(), gridTop + 520);
        tPlot.GridTop = gridTop;
        tPlot.GridBottom = gridTop + 520;
        if (argWave != null)
        {
            tPlot.GetProperty_AxisInterface(0).AddWave(argWave, argRescaleFlag: true);
        }
        // Added to the list directly. Unlike InsertPlot, this does not make the first plot active.
        plots.Add(tPlot);
        if (PlotCount == 1)
        {
            TopIndex = 0;
        }
        return tPlot;
    }

    public IPlot InsertNewPlot(IPlot argReferencePlot)
    {
        // No bounding rectangle or grid is set here, unlike in AppendNewPlot.
        TPlot tPlot = new TPlot(this, argCreateInitialAxisFlag: true);
        tPlot.CellularHeight = 520;
        if (argReferencePlot == null)
        {
            plots.Add(tPlot);
            if (PlotCount == 1)
            {
                TopIndex = 0;
            }
        }
        else
        {
            int index = plots.IndexOf((object)argReferencePlot);
            // The new plot takes the reference plot's position and pushes it one place down.
            plots.Insert(index, (object)tPlot);
        }
        return tPlot;
    }

    /// <summary>
    /// Returns the plot for a profile plot number and creates plots as needed. A digital wave on an
    /// occupied analog plot splits that plot into a digital and analog pair, and an analog wave on
    /// a non-partial digital plot adds an analog partner after it.
    /// </summary>
    public IPlot GetOrCreatePlot(int argProfilePlotNumber, bool argIsDigital)
    {
        int plotIndex = ProfilePlotNumberToPlotNumber(argProfilePlotNumber);
        // Appends empty plots until the requested index exists.
        for (int i = PlotCount; i <= plotIndex; i++)
        {
            AppendNewPlot(null, 0);
        }
        IPlot iPlot = plots[plotIndex];
        if (argIsDigital)
        {
            // An analog plot is split only when it is in use, meaning it holds a wave or has more
            // than one axis. An empty single-axis analog plot takes the digital wave as it is.
            if (!iPlot.GetProperty_IsDigital() && ((object)iPlot.GetProperty_FirstWave() != null || iPlot.GetProperty_AxisCount() != 1))
            {
                // The new plot is inserted in front, so index plotIndex now holds the new digital half
                // and the old plot moves one place down. Both halves are marked partial.
                InsertNewPlot(iPlot);
                iPlot.SetProperty_IsPartial(true);
                iPlot = plots[plotIndex];
                iPlot.SetProperty_IsPartial(true);
            }
        }
        else if (iPlot.GetProperty_IsDigital())
        {
            if (!iPlot.GetProperty_IsPartial())
            {
                // The analog partner goes right after the digital plot: appended when the digital
                // plot is last, otherwise inserted before the next plot.
                if (PlotCount == plotIndex + 1)
                {
                    AppendNewPlot(null, 0);
                }
                else
                {
                    InsertNewPlot(plots[plotIndex + 1]);
                }
                iPlot.SetProperty_IsPartial(true);
                plots[plotIndex + 1].SetProperty_IsPartial(true);
            }
            // Analog waves always go to the plot after the digital half.
            return plots[plotIndex + 1];
        }
        // A digital wave on a digital plot, or an analog wave on an analog plot, uses the plot
        // that was found.
        return iPlot;
    }

    /// <summary>
    /// A linear search over every plot's full wave list; -1 when no plot holds the wave.
    /// </summary>
    public int GetPlotIndexByWave(IPlottedWave argWave)
    {
        for (int i = 0; i < PlotCount; i++)
        {
            if (Plots(i).GetFullWaveList().IndexOf(argWave) > -1)
            {
                return i;
            }
        }
        return -1;
    }

    public int GetPlotIndexByAxis(IPlotAxis argAxis)
    {
        for (int i = 0; i < PlotCount; i++)
        {
            if (Plots(i).IndexOfAxis(argAxis) > -1)
            {
                return i;
            }
        }
        return -1;
    }

    public IPlot GetPlotByAxis(IPlotAxis argAxis)
    {
        int plotIndexByAxis = GetPlotIndexByAxis(argAxis);
        if (plotIndexByAxis > -1)
        {
            return Plots(plotIndexByAxis);
        }
        return null;
    }

    public IPlot GetPlotByWave(IPlottedWave argWave)
    {
        int plotIndexByWave = GetPlotIndexByWave(argWave);
        if (plotIndexByWave > -1)
        {
            return Plots(plotIndexByWave);
        }
        return null;
    }

    public IPlot GetPlotByWaveName(string waveName)
    {
        int plotIndexByWaveName = GetPlotIndexByWaveName(waveName);
        if (plotIndexByWaveName >= 0)
        {
            return Plots(plotIndexByWaveName);
        }
        return null;
    }

    /// <summary>
    /// Removes the plot but not its waves. RemovePlotInternal still reports the waves when the plot
    /// is partial.
    /// </summary>
    public void RemovePlot(IPlot argPlot)
    {
        RemovePlotInternal(ref argPlot, argRemovePlot: true, argRemoveWaves: false);
    }

    /// <summary>
    /// Removes a plot and repairs the top index and the active plot. Emptying one half of a partial
    /// pair only turns the partner back into a normal plot, and the analysis setup is told nothing
    /// because the profile plot number still exists.
    /// </summary>
    public void RemoveEmptyPlot(ref IPlot argPlot)
    {
        // Top and active indices are captured before removal, because the removal shifts every
        // later index.
        int topIndex = TopIndex;
        int activeIndex = ActivePlotIndex;
        int plotIndex = plots.IndexOf((object)argPlot);
        // Removing one half of a pair turns the partner back into a normal plot, and the removed
        // plot is marked normal as well.
        if (argPlot.GetProperty_IsPartial())
        {
            int linkedPlotIndex = GetLinkedPlotIndex(plotIndex);
            if (linkedPlotIndex != -1)
            {
                plots[linkedPlotIndex].SetProperty_IsPartial(false);
            }
            argPlot.SetProperty_IsPartial(false);
        }
        else
        {
            // Reported before the list changes, so the profile number is the plot's current one.
            waveChangesCallback?.RemovePlot(UniqueId, PlotNumberToProfilePlotNumber(plotIndex));
        }
        plots.Remove((object)argPlot);
        // In the one-plot view, the top and active indices keep their positions, clamped to the
        // new end. With 3 plots and plot 2 active, removing plot 2 makes plot 1 active.
        if (View == TChartView.ePlot)
        {
            if ((object)TopPlot == (object)argPlot)
            {
                topIndex = Math.Min(topIndex, PlotCount - 1);
                if (topIndex >= 0)
                {
                    TopIndex = topIndex;
                }
                else
                {
                    TopIndex = -1;
                }
            }
            if ((object)ActivePlot == (object)argPlot)
            {
                activeIndex = Math.Min(activeIndex, PlotCount - 1);
                if (activeIndex >= 0)
                {
                    ActivePlot = Plots(activeIndex);
                }
                else
                {
                    ActivePlot = null;
                }
            }
        }
        else if (PlotCount == 0)
        {
            TopIndex = -1;
            ActivePlot = null;
        }
        else
        {
            topIndex = Math.Min(topIndex, PlotCount - 1);
            // In the all-plots view, the plot at the old top index (clamped) becomes active before
            // the window is pulled back.
            ActivePlot = Plots(topIndex);
            activeIndex = 0;
            // Moves the top index back until the visible window is filled again. With 5 plots,
            // topIndex=4 and 3 visible, activeIndex becomes 2 and the top index becomes 2.
            while (PlotCount - topIndex < VisiblePlots - activeIndex)
            {
                activeIndex++;
            }
            TopIndex = topIndex - activeIndex;
        }
        // The caller's reference is cleared.
        argPlot = null;
    }

    public void UpdateAllTables()
    {
        if (chartType == TSimViewChartType.eSimViewChartType_Table)
        {
            TDataType dataType = TDataType.eNone;
            string errorMessage = string.Empty;
            // Runs backwards, because a wave that fails to parse is deleted from the list inside
            // the loop.
            for (int waveIndex = tableWaveList.Count - 1; waveIndex >= 0; waveIndex--)
            {
                IPlottedWave iPlottedWave = tableWaveList[waveIndex];
                // Each table wave is parsed against its own suffix and rebuilt from scratch.
                IntPtr intPtr = ParseExpression(iPlottedWave.GetProperty_EquationString(), iPlottedWave.GetProperty_Suffix(), ref dataType, ref errorMessage);
                if (intPtr != IntPtr.Zero)
                {
                    iPlottedWave.SetProperty_DataType(dataType);
                    CreateEquationWave(intPtr, IntPtr.Zero, iPlottedWave);
                    continue;
                }
                // A wave that no longer parses is reported as a warning in the messages panel and
                // removed from the table.
                GlobalVars.DXPWorkSpace.DM_MessagesManager().AddMessage3("[Warning]", "Wave \"" + iPlottedWave.GetProperty_Name() + "\": " + errorMessage, "SimView", "", "", "", Images.Consts.cImageIndexMarker_Error, false);
                DeleteWave(ref iPlottedWave);
            }
            Painter?.Export_ToScreen_Paint(this);
        }
    }

    public void UpdateAllPlots()
    {
        // With no source data there is nothing to rebuild.
        if (SourceWaveCount <= 0)
        {
            return;
        }
        UpdateAllTables();
        foreach (object plot in plots)
        {
            IPlot iPlot = (IPlot)plot;
            for (int i = 0, count = iPlot.GetProperty_AxisCount(); i < count; i++)
            {
                IPlotAxis iPlotAxis = iPlot.GetProperty_AxisInterface(i);
                for (int j = 0, count2 = iPlotAxis.GetProperty_WaveCount(); j < count2; j++)
                {
                    IPlottedWave iPlottedWave = iPlotAxis.GetProperty_WaveInterface(j);
                    string errorMessage;
                    // The factory builds the wave again from its current expressions. When it
                    // returns no builder, the wave keeps its points, but its measurements are
                    // still recalculated below.
                    IPlottedWaveBuilder iPlottedWaveBuilder = PlottedWaveBuilderFactory.Create(iPlottedWave, this, out errorMessage);
                    iPlottedWaveBuilder?.UpdateWaveDataPoints();
                    if (iPlottedWaveBuilder != null)
                    {
                        // The handles go back to the wave after the rebuild.
                        iPlottedWaveBuilder.MoveEngineExpressionsToWave();
                    }
                    for (int k = 0, count3 = iPlottedWave.GetProperty_TotalMeasurements(); k < count3; k++)
                    {
                        IMeasurement iMeasurement = iPlottedWave.GetProperty_Measurement(k);
                        // Only enabled measurements are reparsed and recalculated.
                        if (iMeasurement.GetProperty_Enabled())
                        {
                            iMeasurement.Parse();
                            iPlottedWave.CalcMeasurementForWave(iMeasurement, 0);
                        }
                    }
                }
            }
        }
        // Throttled, so frequent calls do not repaint every time.
        ExportUpdatedPlotsToScreen();
    }

    /// <summary>
    /// Adds one streamed point to every running wave. dataPoint holds one slot per source wave, or
    /// two slots (real, imag) per source wave when Y is complex.
    /// </summary>
    public void UpdateAllPlots(int argPointIndex)
    {
        // Negative point indices are ignored.
        if (argPointIndex < 0)
        {
            return;
        }
        if (IsYComplex)
        {
            for (int i = 0; i < SourceWaveCount; i++)
            {
                // A source with fewer points than argPointIndex keeps its previous slot values.
                // For example, source 1's real part is slot 2 and its imaginary part is slot 3.
                if (argPointIndex < SourceWaves(i).GetProperty_PointCount())
                {
                    dataPoint[i * 2] = (double)IWaveExtensions.YReal(SourceWaves(i), argPointIndex);
                    dataPoint[i * 2 + 1] = (double)IWaveExtensions.YImag(SourceWaves(i), argPointIndex);
                }
            }
            TPlottedWaveList runningPlotWaves = GetRunningPlotWaves();
            int waveCount = runningPlotWaves.Count;
            for (int j = 0; j < waveCount; j++)
            {
                // Every running wave receives the same X, currentXVal, together with the full slot
                // array.
                runningPlotWaves[j].AddDataPointComplex(currentXVal, dataPoint);
            }
        }
        else
        {
            // In the real-valued case only the source waves of the current run are refreshed, and
            // the other slots keep their previous values.
            for (int k = firstRunnedSourceWave; k < firstRunnedSourceWave + runnedSourceWavesNum; k++)
            {
                if (argPointIndex < SourceWaves(k).GetProperty_PointCount())
                {
                    dataPoint[k] = (double)IWaveExtensions.YReal(SourceWaves(k), argPointIndex);
                }
            }
            TPlottedWaveList runningPlotWaves = GetRunningPlotWaves();
            int waveCount = runningPlotWaves.Count;
            for (int l = 0; l < waveCount; l++)
            {
                runningPlotWaves[l].AddDataPointDouble(currentXVal, dataPoint);
            }
        }
        ExportUpdatedPlotsToScreen();
    }

    public void SizeAllPlots()
    {
        if (!RestoredFlag)
        {
            for (int i = 0; i < PlotCount; i++)
            {
                Plots(i).SizePlot();
            }
        }
    }

    /// <summary>
    /// Row 1 with top index 3 is plot 4. Rows past the end give null through the bounds check in
    /// Plots.
    /// </summary>
    public IPlot GetPlotForSelection(int argSelection)
    {
        return Plots(argSelection + TopIndex);
    }

    /// <summary>
    /// Converts a plot index into its row in the visible window, with -1 for plots above the top.
    /// </summary>
    public int GetSelectionByPlotIndex(int argIndex)
    {
        return Math.Max(-1, argIndex - TopIndex);
    }

    public void RemovePlotInternal(ref IPlot argPlot, bool argRemovePlot, bool argRemoveWaves)
    {
        if (argPlot == null)
        {
            return;
        }
        // ActivePlot is cleared only when the plot itself is removed. A plot that is only cleared
        // stays active.
        if ((object)argPlot == ActivePlot && argRemovePlot)
        {
            ActivePlot = null;
        }
        if ((object)argPlot.GetFirstWave() != null)
        {
            // The profile number is taken before any wave, or the plot itself, leaves the list.
            int plotIndex = plots.IndexOf((object)argPlot);
            TExpressionData exprData = default(TExpressionData);
            exprData.PlotIndex = PlotNumberToProfilePlotNumber(plotIndex);
            // The counts are read once before the loops, so each loop runs once per original wave
            // even as DeleteWave shrinks the axis.
            int axisCount = argPlot.GetProperty_AxisCount();
            for (int i = 0; i < axisCount; i++)
            {
                IPlotAxis iPlotAxis = argPlot.GetProperty_AxisInterface(i);
                exprData.AxisIndex = i;
                int waveCount = iPlotAxis.GetProperty_WaveCount();
                for (int j = 0; j < waveCount; j++)
                {
                    // Index 0 when waves are deleted, because DeleteWave removes the wave from this
                    // axis and the next wave moves into slot 0. Without wave removal, index j is
                    // used so that each wave is reported once.
                    IPlottedWave plottedWave = iPlotAxis.GetProperty_WaveInterface(argRemoveWaves ? 0 : j);
                    // When a whole non-partial plot is removed, its waves are not reported one by
                    // one. RemoveEmptyPlot reports the plot removal itself.
                    if (waveChangesCallback != null && (argPlot.GetProperty_IsPartial() || !argRemovePlot))
                    {
                        string suffix = plottedWave.GetProperty_Suffix();
                        exprData.Name = WaveFunctions.UndecorateWaveName(plottedWave.GetProperty_Name(), suffix);
                        exprData.ExpressionY = WaveFunctions.UndecorateWaveExpression(plottedWave.GetProperty_EquationString(), suffix);
                        exprData.ExpressionX = WaveFunctions.UndecorateWaveExpression(plottedWave.GetProperty_XEquationString(), suffix);
                        exprData.Units = plottedWave.GetProperty_YUnits();
                        exprData.Color = plottedWave.GetProperty_Color();
                        if (StringUtils.StringsEqual(exprData.Name, exprData.ExpressionY))
                        {
                            exprData.Name = "";
                        }
                        exprData.MeasNum = plottedWave.GetProperty_TotalMeasurements();
                        TMeasurementEditor currentMeasurements = new TMeasurementEditor(plottedWave);
                        waveChangesCallback.RemoveExpression(UniqueId, exprData, currentMeasurements);
                    }
                    if (argRemoveWaves)
                    {
                        DeleteWave(ref plottedWave);
                    }
                }
            }
        }
        if (argRemovePlot)
        {
            RemoveEmptyPlot(ref argPlot);
        }
        // In the one-plot view a plot that was only cleared is repainted by itself. Any other case
        // repaints all windows.
        if (argRemovePlot || View != TChartView.ePlot)
        {
            Parent.GetProperty_ViewManager().InvalidateWindows();
        }
        else
        {
            Parent.GetProperty_ViewManager().Export_ToScreen_Paint(argPlot);
        }
        Parent.SetProperty_Modified(argValue: true);
        Parent.GetProperty_ViewManager().UpdateMeasurementsList();
    }

    /// <summary>
    /// A wave whose digital or analog kind differs from the active plot is sent to the matching
    /// half of a partial pair.
    /// </summary>
    public IPlot ShowWave(IPlottedWave argWave, bool argForceNewPlotFlag = false, bool argNewAxisFlag = false, bool argKeepColorFlag = false)
    {
        // A forced new plot skips the redirection, since the wave gets a plot of its own.
        if (!argForceNewPlotFlag && (object)ActivePlot != null && ActivePlot.GetProperty_IsDigital() != argWave.IsDigital())
        {
            ActivePlot = GetOrCreatePlot(PlotNumberToProfilePlotNumber(PlotIndexByPlot(ActivePlot)), argWave.IsDigital());
        }
        return ShowWaveEx(argWave, argReportAddWave: true, argForceNewPlotFlag, argNewAxisFlag, argKeepColorFlag);
    }

    public IPlot ShowWaveEx(IPlottedWave argWave, bool argReportAddWave, bool argForceNewPlotFlag = false, bool argNewAxisFlag = false, bool argKeepColorFlag = false)
    {
        // Running waves are registered before the table check, so streamed points also reach table
        // waves.
        AddRunningPlotWave(argWave);
        if (chartType == TSimViewChartType.eSimViewChartType_Table)
        {
            Table_AddWave(argWave);
            return null;
        }
        // A colour that is unset (uint.MaxValue) or already in use is replaced, trying up to 10
        // further palette entries. argKeepColorFlag keeps the wave's own colour.
        if (IsColorUsed(argWave.GetProperty_Color()) || argWave.GetProperty_Color() == uint.MaxValue)
        {
            if (!argKeepColorFlag)
            {
                argWave.SetProperty_Color(MiscUtils.GetColor(PlottedWaveCount, DocumentOptions.GetProperty_BackgroundColor()));
                for (int i = 0; i < 10; i++)
                {
                    if (IsColorUsed(argWave.GetProperty_Color()))
                    {
                        argWave.SetProperty_Color(MiscUtils.GetColor(PlottedWaveCount + i, DocumentOptions.GetProperty_BackgroundColor()));
                    }
                }
            }
        }
        IPlot iPlot;
        // The wave goes to the active plot, otherwise to the plot of the active wave, otherwise to
        // a new plot. argForceNewPlotFlag always picks the new plot.
        if ((object)ActivePlot != null && !argForceNewPlotFlag)
        {
            iPlot = ActivePlot;
            IPlotAxis plotAxis = iPlot.GetProperty_SelectedAxisInterface();
            // Only the first wave of a sweep range is reported, so the analysis setup receives one
            // expression per range.
            if (argReportAddWave && IsFirstWaveInRange(argWave) && waveChangesCallback != null)
            {
                // The addition is reported only when the wave joins the active plot.
                TExpressionData exprData = default(TExpressionData);
                exprData.Name = WaveFunctions.UndecorateWaveName(argWave.GetProperty_Name(), argWave.GetProperty_Suffix());
                exprData.ExpressionY = WaveFunctions.UndecorateWaveExpression(argWave.GetProperty_EquationString(), argWave.GetProperty_Suffix());
                if (!string.IsNullOrEmpty(argWave.GetProperty_XEquationString()))
                {
                    exprData.ExpressionX = WaveFunctions.UndecorateWaveExpression(argWave.GetProperty_XEquationString(), argWave.GetProperty_Suffix());
                }
                if (StringUtils.StringsEqual(exprData.Name, exprData.ExpressionY))
                {
                    exprData.Name = "";
                }
                exprData.Units = argWave.GetProperty_YUnits();
                exprData.PlotIndex = PlotNumberToProfilePlotNumber(PlotIndexByPlot(iPlot));
                exprData.AxisIndex = iPlot.IndexOfAxis(plotAxis);
                exprData.Color = argWave.GetProperty_Color();
                exprData.MeasNum = argWave.GetProperty_TotalMeasurements();
                TMeasurementEditor currentMeasurements = new TMeasurementEditor(argWave);
                waveChangesCallback.AddExpression(UniqueId, exprData, currentMeasurements);
            }
        }
        else if ((object)ActiveWave != null && !argForceNewPlotFlag)
        {
            iPlot = GetPlotByWave(ActiveWave);
        }
        else
        {
            iPlot = AppendNewPlot(null, 0);
            if (View == TChartView.eAllPlots && (object)ActivePlot == null)
            {
                ActivePlot = iPlot;
            }
        }
        AddWaveToTargetPlot(argWave, iPlot, argNewAxisFlag);
        // When no valid top plot exists, the window starts at the plot that received the wave.
        if ((object)TopPlot == null)
        {
            TopIndex = PlotIndexByPlot(iPlot);
        }
        if (View == TChartView.eAllPlots)
        {
            ActivePlot = iPlot;
            // The view scrolls down until the plot that received the wave is within the visible
            // window.
            while (TopIndex + VisiblePlots - 1 < ActivePlotIndex)
            {
                TopIndex++;
            }
        }
        // ActiveWave is moved to the new wave only if some wave was already active.
        if ((object)ActiveWave != null)
        {
            ActiveWave = argWave;
        }
        // Only the legend of the receiving plot is repainted here, through the painter, which must
        // exist.
        Painter.Export_ToScreen_Paint(iPlot.GetProperty_WaveLegend());
        updateFilteredStatus = true;
        return iPlot;
    }

    public void DeleteWave(ref IPlottedWave argWave)
    {
        // Hides the wave and clears the caller's reference. A null reference does nothing.
        if (argWave != null)
        {
            HideWave(argWave);
            argWave = null;
        }
    }

    public void HideWave(IPlottedWave argWave)
    {
        if (argWave == null)
        {
            return;
        }
        if ((object)argWave == ActiveWave)
        {
            ActiveWave = null;
        }
        if (chartType == TSimViewChartType.eSimViewChartType_Table)
        {
            // For a table, the wave's row is removed. A wave not in the table gives index -1,
            // which Table_RemoveWave ignores.
            Table_RemoveWave(Table_IndexOfWave(argWave));
            return;
        }
        for (int i = 0; i < 2; i++)
        {
            if ((object)Cursors[i].GetProperty_WaveInterface() == argWave)
            {
                Cursors[i].SetProperty_WaveInterface(null);
            }
        }
        // The plot is kept even if it is now empty.
        RemoveWaveFromOwnerPlot(argWave, false);
        updateFilteredStatus = true;
        Parent.SetProperty_Modified(argValue: true);
    }

    public bool EditWave(ref bool argNewAxisFlag, IPlottedWave argWave)
    {
        return EditWaveInternal(ref argNewAxisFlag, argWave, argActivateMeasurementsTab: false);
    }

    /// <summary>
    /// Opens the dialog on its measurements tab, and repaints all windows only when the edit was
    /// accepted.
    /// </summary>
    public bool EditWaveMeasurements(IPlottedWave argWave)
    {
        bool newAxisFlag = false;
        bool edited = EditWaveInternal(ref newAxisFlag, argWave, argActivateMeasurementsTab: true);
        if (edited)
        {
            Parent.GetProperty_ViewManager().InvalidateWindows();
        }
        return edited;
    }

    /// <summary>
    /// Moves a wave to another plot, axis and position. A digital or analog mismatch with the
    /// target redirects the wave to the matching partial plot and places it at the end of that
    /// plot's selected axis.
    /// </summary>
    public bool MoveWave(IPlottedWave argWave, IPlot argToPlot, IPlotAxis argToAxis, int argToIndex)
    {
        IChart iChart;
        if (argWave != null)
        {
            // New plots are created through the wave's parent chart.
            iChart = argWave.GetProperty_ParentChart();
        }
        else
        {
            return false;
        }
        // A missing target plot is created only in the cellular view. In any other view the move
        // fails.
        if (argToPlot == null)
        {
            if (iChart.GetProperty_ViewablePrimitiveId() == TViewablePrimitiveId.eViewablePrimitive_CellularChart)
            {
                argToPlot = new TPlot(iChart, argCreateInitialAxisFlag: true);
                iChart.AddPlot(argToPlot);
            }
            else
            {
                return false;
            }
        }
        int targetPlotIndex = PlotIndexByPlot(argToPlot);
        if (argToPlot.GetProperty_IsDigital() != argWave.IsDigital())
        {
            argToPlot = iChart.GetOrCreatePlot(PlotNumberToProfilePlotNumber(targetPlotIndex), argWave.IsDigital());
            argToAxis = argToPlot.GetProperty_SelectedAxisInterface();
            // A redirected wave goes to the end of the selected axis of the matching half.
            argToIndex = argToAxis.GetProperty_WaveCount();
        }
        if (argToAxis == null)
        {
            argToAxis = argToPlot.GetProperty_SelectedAxisInterface();
        }
        IPlot plotByWave = GetPlotByWave(argWave);
        if (plotByWave == null)
        {
            return false;
        }
        int plotIndexByWave = GetPlotIndexByWave(argWave);
        IPlotAxis axisForWave = plotByWave.GetAxisForWave(argWave);
        int waveIndex = axisForWave.IndexOfWave(argWave);
        // Moving a wave onto its own position changes nothing and gives false.
        if ((object)plotByWave == argToPlot && (object)axisForWave == argToAxis && waveIndex == argToIndex)
        {
            return false;
        }
        axisForWave.RemoveWave(waveIndex);
        // Removing the wave from the same axis shifts the target position down by one.
        if ((object)axisForWave == argToAxis && argToIndex > waveIndex)
        {
            argToIndex--;
        }
        // Inside the list, AddWave is used, so the requested position is not kept. The ends go
        // through InsertWave.
        if (argToIndex > 0 && argToIndex < argToAxis.GetProperty_WaveCount())
        {
            argToAxis.AddWave(argWave, true);
        }
        else
        {
            argToAxis.InsertWave(argToIndex, argWave, true);
        }
        if (!MightBeSweep() && waveChangesCallback != null)
        {
            // Reported only outside sweep charts, as a change from the old position to the new one
            // with the measurement list unchanged.
            TExpressionData exprData = default(TExpressionData);
            exprData.ExpressionY = argWave.GetProperty_EquationString();
            exprData.ExpressionX = argWave.GetProperty_XEquationString();
            exprData.Units = argWave.GetProperty_YUnits();
            exprData.PlotIndex = PlotNumberToProfilePlotNumber(plotIndexByWave);
            exprData.AxisIndex = plotByWave.IndexOfAxis(axisForWave);
            exprData.Color = argWave.GetProperty_Color();
            if (!StringUtils.StringsEqual(argWave.GetProperty_Name(), argWave.GetProperty_EquationString()))
            {
                exprData.Name = argWave.GetProperty_Name();
            }
            exprData.MeasNum = argWave.GetProperty_TotalMeasurements();
            TMeasurementEditor currentMeasurements = new TMeasurementEditor(argWave);
            TExpressionData newExprData = exprData;
            newExprData.PlotIndex = PlotNumberToProfilePlotNumber(targetPlotIndex);
            newExprData.AxisIndex = argToPlot.IndexOfAxis(argToAxis);
            waveChangesCallback.SetExpression(UniqueId, exprData, newExprData, currentMeasurements, currentMeasurements);
        }
        // A partial plot left empty by the move is removed, so the pair dissolves.
        if (plotByWave.GetProperty_IsPartial() && (object)plotByWave.GetProperty_FirstWave() == null)
        {
            RemoveEmptyPlot(ref plotByWave);
        }
        return true;
    }

    public void MoveWaveToNewPlot(IPlottedWave argMovedWave, IPlot argTargetPlot)
    {
        // The old plot is kept even if it becomes empty.
        RemoveWaveFromOwnerPlot(argMovedWave, false);
        AddWaveToTargetPlot(argMovedWave, argTargetPlot, argNewAxisFlag: false);
    }

    public void AddWaveToTargetPlot(IPlottedWave argMovedWave, IPlot argTargetPlot, bool argNewAxisFlag, bool argRescaleFlag = true)
    {
        // A null target appends a new plot that holds the wave.
        if (argTargetPlot == null)
        {
            AppendNewPlot(argMovedWave, 0);
        }
        else if (argNewAxisFlag)
        {
            argTargetPlot.AddWaveToNewAxis(argMovedWave);
        }
        else
        {
            argTargetPlot.GetProperty_SelectedAxisInterface().AddWave(argMovedWave, argRescaleFlag);
        }
    }

    public IPlottedWave AddAWave(ref bool argNewAxisFlag)
    {
        IPlottedWave[] newWaves = new IPlottedWave[0];
        // The waves are built but not placed on any plot here, and only the first one is returned.
        if (AddWavesArray(ref argNewAxisFlag, ref newWaves))
        {
            if (newWaves.Length != 0)
            {
                return newWaves[0];
            }
            return null;
        }
        return null;
    }

    public IPlottedWave AddEquationWave(string equation, string waveName, TDataType dataType, bool argForceNewPlotFlag, bool argNewAxisFlag)
    {
        // A colour of uint.MaxValue means no colour was given, so ShowWaveEx picks one from the
        // palette.
        return AddEquationWave(equation, waveName, dataType, argForceNewPlotFlag, argNewAxisFlag, uint.MaxValue, null);
    }

    public IPlottedWave AddEquationWave(string equation, string waveName, TDataType dataType, bool argForceNewPlotFlag, bool argNewAxisFlag, uint argColor)
    {
        return AddEquationWave(equation, waveName, dataType, argForceNewPlotFlag, argNewAxisFlag, argColor, null);
    }

    public IPlottedWave AddEquationWave(string equation, string waveName, TDataType dataType, bool argForceNewPlotFlag, bool argNewAxisFlag, uint argColor, StringBuilder argYUnitStr)
    {
        return AddEquationWave(equation, waveName, dataType, argForceNewPlotFlag, argNewAxisFlag, argColor, argYUnitStr, "", "");
    }

    public IPlottedWave AddEquationWave(string equation, string waveName, TDataType dataType, bool argForceNewPlotFlag, bool argNewAxisFlag, uint argColor, StringBuilder argYUnitStr, string argSuffix, string argHint)
    {
        // The sweep suffix and hint are passed through, and the X expression is empty.
        return AddEquationWave(equation, "", waveName, dataType, argForceNewPlotFlag, argNewAxisFlag, argColor, argYUnitStr, null, argSuffix, argHint);
    }

    public IPlottedWave AddEquationWave(string equation, string xEquation, string waveName, TDataType dataType, bool argForceNewPlotFlag, bool argNewAxisFlag, uint argColor, StringBuilder argYUnitStr, StringBuilder argXUnitStr, string argSuffix, string argHint)
    {
        string errorMessage = string.Empty;
        // The Y expression is parsed first. A failure is logged as a warning and gives null.
        IntPtr intPtr = ParseExpression(equation, argSuffix, ref dataType, ref errorMessage);
        if (intPtr == IntPtr.Zero)
        {
            GlobalVars.DXPWorkSpace.DM_MessagesManager().AddMessage3("[Warning]", "Wave \"" + waveName + "\": " + errorMessage, "SimView", "", "", "", Images.Consts.cImageIndexMarker_Error, false);
            return null;
        }
        // The Y handle passes to the overload below, which owns it from here on.
        return AddEquationWave(equation, intPtr, xEquation, waveName, dataType, argForceNewPlotFlag, argNewAxisFlag, argColor, argYUnitStr, argXUnitStr, argSuffix, argHint);
    }

    /// <summary>
    /// A table that keeps its waves ignores a second wave with the same name and returns null.
    /// </summary>
    public IPlottedWave AddEquationWave(string equation, IntPtr argEngineExpression, string xEquation, string waveName, TDataType dataType, bool argForceNewPlotFlag, bool argNewAxisFlag, uint argColor, StringBuilder argYUnitStr, StringBuilder argXUnitStr, string argSuffix, string argHint)
    {
        if (chartType == TSimViewChartType.eSimViewChartType_Table && tableKeepWaves)
        {
            for (int i = 0; i < tableWaveList.Count; i++)
            {
                // Names are compared here with ordinal ==.
                if (tableWaveList[i].GetProperty_Name() == waveName)
                {
                    return null;
                }
            }
        }
        IntPtr xExpr = IntPtr.Zero;
        TDataType argDataType = TDataType.eNone;
        if (!string.IsNullOrEmpty(xEquation))
        {
            string errorMessage = string.Empty;
            // The X data type comes from the X parse. Without an X expression it stays eNone.
            xExpr = ParseExpression(xEquation, argSuffix, ref argDataType, ref errorMessage);
            if (xExpr == IntPtr.Zero)
            {
                // The Y engine expression passed in belongs to this method, and it is destroyed
                // when the X expression fails.
                WaveMathFunctions.DestroyEngineExpression(argEngineExpression);
                GlobalVars.DXPWorkSpace.DM_MessagesManager().AddMessage3("[Warning]", "Wave \"" + waveName + "\": X Expression \"" + WaveFunctions.UndecorateWaveExpression(xEquation, argSuffix) + "\": " + errorMessage, "SimView", "", "", "", Images.Consts.cImageIndexMarker_Error, false);
                return null;
            }
        }
        TPlottedWave tPlottedWave = new TPlottedWave(this, waveName, equation, xEquation, argColor, false, IsYComplex, null)
        {
            DataType = dataType
        };
        tPlottedWave.XDataType = argDataType;
        tPlottedWave.Suffix = argSuffix;
        tPlottedWave.Hint = argHint;
        // The wave takes both handles, so this method no longer owns them.
        tPlottedWave.SetEngineExpression(argEngineExpression, xExpr);
        if (argYUnitStr != null)
        {
            tPlottedWave.YUnits = argYUnitStr.ToString();
        }
        if (argXUnitStr != null)
        {
            tPlottedWave.XUnits = argXUnitStr.ToString();
        }
        // A colour given by the caller, anything other than uint.MaxValue, is kept and not
        // replaced from the palette.
        ShowWave(tPlottedWave, argForceNewPlotFlag, argNewAxisFlag, tPlottedWave.GetProperty_Color() != uint.MaxValue);
        return tPlottedWave;
    }

    public void UpdateEquationWave(IPlottedWave equationWave, string newEquation, string newWaveName, TDataType newDataType)
    {
        if (equationWave == null)
        {
            return;
        }
        // The source wave names are passed to the parser after sorting with MiscUtils.LengthSort.
        List<string> sourceWaveNames = new List<string>();
        List<string> parsedInstructions = new List<string>();
        for (int i = 0; i < GetProperty_SourceWaveCount(); i++)
        {
            sourceWaveNames.Add(GetProperty_SourceWave(i).GetProperty_Name());
        }
        sourceWaveNames.Sort(MiscUtils.LengthSort);
        string parsedEquation = newEquation;
        if (IsYComplex)
        {
            WaveMathFunctions.PreComplexParse(ref parsedEquation, ref newDataType);
        }
        // A successful parse with more than 1000 tokens is refused.
        TMathParseStatus tMathParseStatus = WaveMathFunctions.Parse(parsedEquation, parsedInstructions, sourceWaveNames);
        switch (tMathParseStatus)
        {
            // Any other parse status leaves the wave unchanged and shows no message.
            default:
                return;
            case TMathParseStatus.eMismatchedParentheses:
                DXP.Utils.ShowError("Mismatched parentheses in expression.", "");
                return;
            case TMathParseStatus.eEmptyString:
                DXP.Utils.ShowError("Expression is empty.", "");
                return;
            case TMathParseStatus.eSuccess:
                if (parsedInstructions.Count > 1000)
                {
                    DXP.Utils.ShowError("Maximum allowed operation count was exceeded. Unable to process expression.", "");
                    return;
                }
                TSourceWaveList waveList = new TSourceWaveList();
                TInstructionList instructionList = GetInstructionList(parsedInstructions, waveList);
                // A null list means GetInstructionList has already shown its errors, and the wave
                // stays as it was.
                if (instructionList != null)
                {
                    // Name, equation and type change only once the instructions have resolved. The
                    // wave must be a TPlottedWave for the reference-wave reset that follows.
                    equationWave.SetProperty_Name(newWaveName);
                    equationWave.SetProperty_EquationString(newEquation);
                    equationWave.SetProperty_DataType(newDataType);
                    ((TPlottedWave)equationWave).ClearReferenceWave();
                    CreateEquationWave(instructionList, waveList, equationWave);
                }
                break;
        }
    }

    public bool DefineNewWaveform(bool argNewPlotFlag = false)
    {
        // Table charts always ask for a new axis.
        bool newAxisFlag = argNewPlotFlag || ChartType == TSimViewChartType.eSimViewChartType_Table;
        IPlottedWave[] newWaves = new IPlottedWave[0];
        if (!AddWavesArray(ref newAxisFlag, ref newWaves))
        {
            return false;
        }
        // Checked before the waves are added, so the first waves of an empty chart trigger a fit
        // to the data.
        bool wasEmpty = PlottedWaveCount == 0;
        for (int i = 0; i < newWaves.Length; i++)
        {
            ShowWave(newWaves[i], argNewPlotFlag, newAxisFlag, newWaves[i].GetProperty_Color() != uint.MaxValue);
            // Only the first wave may open a new axis. The other sweep steps join that axis.
            newAxisFlag = false;
        }
        if (wasEmpty)
        {
            Parent.GetProperty_Commands().FitWaveforms(new StringBuilder(""));
        }
        Parent.SetProperty_Modified(argValue: true);
        Parent.GetProperty_ViewManager().UpdateMeasurementsList();
        // Repaint scope: everything for the one-plot view, for tables or for a new plot. Otherwise
        // everything when the label field no longer fits the right margin or a new axis widens the
        // axis area. Otherwise only the active plot.
        if ((View == TChartView.ePlot || ChartType == TSimViewChartType.eSimViewChartType_Table) || argNewPlotFlag)
        {
            Parent.GetProperty_ViewManager().InvalidateWindows();
        }
        else if (GetState_WaveLabelFieldWidth() + 310 != RightMargin)
        {
            // The right margin is expected to be the wave label field width plus 310. A different
            // value means the layout changed, so every window is repainted.
            Parent.GetProperty_ViewManager().InvalidateWindows();
        }
        else if (newAxisFlag && NeedAxisRedraw(argIncreasingFlag: true))
        {
            Parent.GetProperty_ViewManager().InvalidateWindows();
        }
        else
        {
            Parent.GetProperty_ViewManager().Export_ToScreen_Paint(ActivePlot);
        }
        return true;
    }

    public void CreateEquationWave(TInstructionList argInstructionList, TSourceWaveList argWaveList, IPlottedWave argWave)
    {
        int index = 0;
        // Points are cleared even when the list is null, which leaves an empty wave.
        argWave.ClearPoints();
        if (argInstructionList == null)
        {
            return;
        }
        if (argWaveList.GetCount() == 0 && SourceWaveCount > 0)
        {
            // An expression that names no wave still takes its X points from source 0 when one
            // exists.
            argWaveList.Add(SourceWaves(0));
        }
        TSourceWaveList tSourceWaveList;
        // Complex sources are used as they are. Real sources are first resampled onto one shared X
        // grid so that every instruction can be evaluated at the same index.
        if (IsYComplex)
        {
            tSourceWaveList = argWaveList;
        }
        else
        {
            ISourceWaveList compatibleWavesList = GetCompatibleWavesList(argWaveList);
            tSourceWaveList = (TSourceWaveList)(object)compatibleWavesList;
        }
        for (int i = 0; i < tSourceWaveList.GetCount(); i++)
        {
            ISourceWave iSourceWave = tSourceWaveList[i];
            // Instructions that name a wave are pointed at the resampled copy of that wave, so
            // evaluation reads aligned data and not the original arrays.
            for (int j = 0; j < argInstructionList.Count; j++)
            {
                TInstruction tInstruction = argInstructionList[j];
                if (tInstruction.InsType == TInstructionType.eWave && (tInstruction.Address as ISourceWave).GetProperty_Name() == iSourceWave.GetProperty_Name())
                {
                    tInstruction.Address = iSourceWave;
                }
            }
        }
        TMathStack tMathStack = new TMathStack();
        if (tSourceWaveList.GetCount() > 0)
        {
            ISourceWave iSourceWave = tSourceWaveList[0];
            index = 0;
            while (index < iSourceWave.GetProperty_PointCount())
            {
                // Each point is evaluated by running every instruction on the stack, and topIndex
                // ends on the result.
                int topIndex = -1;
                for (int k = 0; k < argInstructionList.Count; k++)
                {
                    argInstructionList[k].Process(index, tMathStack, ref topIndex, (double)IWaveExtensions.XReal(iSourceWave, index), false);
                }
                // X comes from the first resampled wave, so the result has that wave's point
                // count.
                argWave.AddPoint((double)IWaveExtensions.XReal(iSourceWave, index), 0.0, tMathStack[topIndex].Real, tMathStack[topIndex].Imag);
                index++;
            }
        }
        else
        {
            // With no source wave, for example a constant expression, the result is sampled only
            // at X=0 and X=1, which gives a two-point line.
            for (int l = 0; l <= 1; l++)
            {
                int topIndex = -1;
                for (int m = 0; m < argInstructionList.Count; m++)
                {
                    argInstructionList[m].Process(index, tMathStack, ref topIndex, l, false);
                }
                argWave.AddPoint(l, 0.0, tMathStack[topIndex].Real, tMathStack[topIndex].Imag);
            }
        }
        string outUStrOut = "";
        string outHintOut = "";
        for (int n = 0; n < argInstructionList.Count; n++)
        {
            // The units and hint are built by running each instruction's unit rule in order.
            argInstructionList[n].ProcessYUnit(ref outUStrOut, ref outHintOut);
        }
        // The unit and hint processing mark a failure with the "$&ERROR&$" string, and that marker
        // is replaced by an empty string before it reaches the wave.
        if (StringUtils.StringsEqual(outHintOut, "$&ERROR&$"))
        {
            outHintOut = "";
        }
        if (StringUtils.StringsEqual(outUStrOut, "$&ERROR&$"))
        {
            outUStrOut = "";
        }
        argWave.SetProperty_YUnits(outUStrOut);
        argWave.SetProperty_Hint(outHintOut);
        // The instruction list is consumed here, so a caller cannot pass the same list to this
        // method twice.
        argInstructionList.Clear();
    }

    public void CreateEquationWave(IntPtr argExpression, IntPtr argXExpression, IPlottedWave argWave)
    {
        argWave.ClearPoints();
        // The builder takes the handles from the caller. After MoveEngineExpressionsToWave, the
        // wave owns them.
        IPlottedWaveBuilder iPlottedWaveBuilder = PlottedWaveBuilderFactory.Create(argWave, this, argExpression, argXExpression);
        iPlottedWaveBuilder.UpdateWaveDataPoints();
        iPlottedWaveBuilder.MoveEngineExpressionsToWave();
    }

    /// <summary>
    /// Waves that depend on the deleted source are removed, and their cursor and active-wave
    /// references are cleared. Waves that depend on a later source have their engine expressions
    /// destroyed, because the source indices they hold are now shifted.
    /// </summary>
    private void RemoveDependentWaves(int argSourceWaveIndex)
    {
		// Plots are walked from the end, because removing a wave can remove its plot.
		for (int plotIndex = PlotCount - 1; plotIndex >= 0; plotIndex--)
        {
            IPlottedWaveList fullWaveList = Plots(plotIndex).GetFullWaveList();
            for (int i = 0; i < fullWaveList.GetCount(); i++)
            {
                IPlottedWave plottedWave = fullWaveList.GetProperty_PlottedWave(i);
                int dependentOnSourceWavesTotal = plottedWave.GetDependentOnSourceWavesTotal();
                bool dependsOnLaterSource = false;
                for (int j = 0; j < dependentOnSourceWavesTotal; j++)
                {
                    int dependentOnSouceWaveNum = plottedWave.GetDependentOnSouceWaveNum(j);
                    if (dependentOnSouceWaveNum == argSourceWaveIndex)
                    {
                        RemoveWaveFromOwnerPlot(plottedWave, true);
                        if ((object)plottedWave == ActiveWave)
                        {
                            ActiveWave = null;
                        }
                        for (int k = 0; k < 2; k++)
                        {
                            if ((object)Cursors[k].GetProperty_WaveInterface() == plottedWave)
                            {
                                Cursors[k].SetProperty_WaveInterface(null);
                            }
                        }
                        // One matching dependency is enough, so the remaining dependencies are not
                        // checked.
                        break;
                    }
                    // A dependency on a later source only marks the wave, and the check continues
                    // through its remaining dependencies.
                    if (dependentOnSouceWaveNum > argSourceWaveIndex)
                    {
                        dependsOnLaterSource = true;
                    }
                }
                if (dependsOnLaterSource)
                {
                    // Both handles are taken out of the wave and destroyed.
                    IntPtr expression = plottedWave.ExtractYExpression();
                    IntPtr xExpression = plottedWave.ExtractXExpression();
                    WaveMathFunctions.DestroyEngineExpression(expression);
                    WaveMathFunctions.DestroyEngineExpression(xExpression);
                    plottedWave.AddDataPointDouble(0.0, null);
                }
            }
        }
    }

    public void ChangeColors()
    {
        for (int i = 0; i < PlotCount; i++)
        {
            // Every plot backs up its colours before the dialog opens.
            Plots(i).BackupColors();
        }
        ImportFunctions.ShowModifyWaveColorsDialog(this);
    }

    /// <summary>
    /// Decides which waves are drawn dimmed. With Shift held, every wave that is not selected is
    /// dimmed. Otherwise the active wave stays normal, and the others are dimmed either when they
    /// are not in the same sweep step (highlight-similar mode) or when they are on the active
    /// wave's plot. Nothing is dimmed when printing or exporting to a metafile.
    /// </summary>
    public void UpdateFilteredStatusOfWaves()
    {
        if (!updateFilteredStatus)
        {
            return;
        }
        bool multiSelection = IsInMultiWaveSelectionMode();
        bool highlightSimilar = DocumentOptions.GetProperty_HighlightSimilarWaves();
        // Nothing is dimmed without an active wave, even in multi-selection mode.
        bool activeFiltered = !IsPrinting && !IsMetafile && ActiveWave != null;
        for (int i = 0; i < PlotCount; i++)
        {
            IPlot plot = Plots(i);
            for (int j = 0; j < plot.GetProperty_AxisCount(); j++)
            {
                IPlotAxis axis = plot.GetProperty_AxisInterface(j);
                for (int k = 0; k < axis.GetProperty_WaveCount(); k++)
                {
                    IPlottedWave iPlottedWave = axis.GetProperty_WaveInterface(k);
                    if (multiSelection)
                    {
                        iPlottedWave.SetProperty_Filtered(activeFiltered && !IsWaveSelected(iPlottedWave));
                    }
                    else
                    {
                        iPlottedWave.SetProperty_Filtered(activeFiltered && (object)ActiveWave != iPlottedWave && ((highlightSimilar && !WaveFunctions.GuessWaveInSameSweepStep(ActiveWave, iPlottedWave)) || (!highlightSimilar && (object)plot.GetAxisForWave(ActiveWave) != null)));
                    }
                }
            }
        }
        // The flag is cleared, so the next call does nothing until a change sets it again.
        updateFilteredStatus = false;
    }

    /// <summary>
    /// The id is the running position over all plots, or the table index for table charts. An
    /// unknown wave gets the total wave count, which GetWaveById maps to null.
    /// </summary>
    public int GetIdByWave(IPlottedWave argWave)
    {
        if (chartType == TSimViewChartType.eSimViewChartType_Table)
        {
            return Table_IndexOfWave(argWave);
        }
        // With plots of 2 and 3 waves, the second plot's first wave has id 2, and a wave on no
        // plot gets 5.
        int waveId = 0;
        for (int i = 0; i < PlotCount; i++)
        {
            IPlottedWaveList fullWaveList = Plots(i).GetFullWaveList();
            for (int j = 0; j < fullWaveList.GetCount(); j++)
            {
                if ((object)argWave == fullWaveList.GetProperty_PlottedWave(j))
                {
                    return waveId;
                }
                waveId++;
            }
        }
        return waveId;
    }

    public IPlottedWave GetWaveById(int argId)
    {
        int waveId = 0;
        if (chartType == TSimViewChartType.eSimViewChartType_Table)
        {
            // For tables, the id is the table index, and an out-of-range id gives null.
            return Table_Waves(argId);
        }
        for (int i = 0; i < PlotCount; i++)
        {
            IPlottedWaveList fullWaveList = Plots(i).GetFullWaveList();
            for (int j = 0; j < fullWaveList.GetCount(); j++)
            {
                if (waveId == argId)
                {
                    return fullWaveList.GetProperty_PlottedWave(j);
                }
                waveId++;
            }
        }
        // An id at or beyond the total wave count gives null.
        return null;
    }

    /// <summary>
    /// Caches the plotted waves whose source dependencies all lie inside the current run window
    /// [firstRunnedSourceWave, firstRunnedSourceWave + runnedSourceWavesNum). Clearing the cache
    /// forces a rebuild on the next point.
    /// </summary>
    private TPlottedWaveList GetRunningPlotWaves()
    {
        if (runningPlotWaves == null)
        {
            runningPlotWaves = new TPlottedWaveList();
            for (int i = 0, count1 = PlotCount; i < count1; i++)
            {
                IPlot plot = plots[i];
                for (int j = 0, count2 = plot.GetProperty_AxisCount(); j < count2; j++)
                {
                    IPlotAxis axis = plot.GetProperty_AxisInterface(j);
                    for (int k = 0, count3 = axis.GetProperty_WaveCount(); k < count3; k++)
                    {
                        IPlottedWave plottedWave = axis.GetProperty_WaveInterface(k);
                        bool allSourcesInRun = true;
                        for (int l = 0, w = plottedWave.GetDependentOnSourceWavesTotal(); l < w; l++)
                        {
                            var sourceWaveNum = plottedWave.GetDependentOnSouceWaveNum(l);
                            // With the window starting at 2 and holding 3 sources, a wave
                            // depending on sources 2 and 4 is running and one depending on source
                            // 1 is not. A wave with no dependencies always counts as running.
                            if (sourceWaveNum < firstRunnedSourceWave || sourceWaveNum >= firstRunnedSourceWave + runnedSourceWavesNum)
                            {
                                allSourcesInRun = false;
                                break;
                            }
                        }
                        if (allSourcesInRun)
                        {
                            runningPlotWaves.Add(plottedWave);
                        }
                    }
                }
            }
        }
        return runningPlotWaves;
    }

    private void ClearRunningPlotWaves()
    {
        runningPlotWaves = null;
    }

    /// <summary>
    /// Adds to the cache only when it already exists. Otherwise the wave is picked up when the
    /// cache is rebuilt.
    /// </summary>
    public void AddRunningPlotWave(IPlottedWave argWave)
    {
        runningPlotWaves?.Add(argWave);
    }

    public void DrawCursors()
    {
        for (int i = 0; i < 2; i++)
        {
            // Only attached cursors are painted.
            if ((object)Cursors[i].GetProperty_WaveInterface() != null)
            {
                Parent.GetProperty_ViewManager().Export_ToScreen_Paint(Cursors[i]);
            }
        }
    }

    public int IndexOfCursor(IMeasurementCursor argCursor)
    {
        for (int i = 0; i < 2; i++)
        {
            if ((object)argCursor == Cursors[i])
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// True when the wave of either attached cursor is in the plot's full wave list.
    /// </summary>
    public bool PlotHasCursor(IPlot argPlot)
    {
        for (int i = 0; i < 2; i++)
        {
            IPlottedWave iPlottedWave = Cursors[i].GetProperty_WaveInterface();
            if (iPlottedWave != null)
            {
                IPlottedWaveList fullWaveList = argPlot.GetFullWaveList();
                for (int j = 0; j < fullWaveList.GetCount(); j++)
                {
                    if ((object)fullWaveList.GetProperty_Wave(j) == iPlottedWave)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Scans the real X of every point of every source wave and stops at the first negative value.
    /// </summary>
    public bool HasNegativeXValues()
    {
        for (int i = 0; i < SourceWaveCount; i++)
        {
            ISourceWave iSourceWave = SourceWaves(i);
            for (int j = 0; j < iSourceWave.GetProperty_PointCount(); j++)
            {
                if ((double)IWaveExtensions.XReal(iSourceWave, j) < 0.0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Computes the default X grid from the initial X limits or from all plotted waves. With no
    /// data at all, it falls back to the range 1 to 2.
    /// </summary>
    public void DetermineDefaultXValues(ref double argXMin, ref double argXMax, ref double argXOffset, ref double argXDivSize, ref int argXDivisionCount, TScaleMode argXScaleMode, int argLogScaleBase)
    {
        const double maxDouble = 1E+20;
        const double minDouble = -1E+20;
        // The min starts at 1E+20 and the max at -1E+20, so any wave's range replaces them. A min
        // still at 1E+20 afterwards means no wave reported a range.
        double minX = maxDouble;
        double maxX = minDouble;
        double minPlotX = maxDouble;
        double maxPlotX = minDouble;
        double xDivSize = 0.0;
        if (UseInitialXMinMax)
        {
            // The initial limits are converted into the given scale's axis units, as the wave
            // ranges below are.
            minX = (double)MiscUtils.ConvertNumber(InitialXMin, 0.0, XDataType, argXScaleMode, argLogScaleBase);
            maxX = (double)MiscUtils.ConvertNumber(InitialXMax, 0.0, XDataType, argXScaleMode, argLogScaleBase);
        }
        else
        {
            for (int i = 0; i < PlotCount; i++)
            {
                IPlottedWaveList fullWaveList = Plots(i).GetFullWaveList();
                for (int j = 0; j < fullWaveList.GetCount(); j++)
                {
                    IPlottedWave iPlottedWave = fullWaveList.GetProperty_PlottedWave(j);
                    double minY = 0.0;
                    double maxY = 0.0;
                    // Each wave reports its X range already converted to the given scale and base.
                    iPlottedWave.GetState_MinMax(ref minPlotX, ref maxPlotX, ref minY, ref maxY, argXScaleMode, argLogScaleBase);
                    minX = Math.Min(minX, minPlotX);
                    maxX = Math.Max(maxX, maxPlotX);
                }
            }
        }
        double gridXMin = 0.0;
        double gridXMax = 0.0;
        int divisionCount = 0;
        if (minX == 1E+20)
        {
            minX = 1.0;
            maxX = 2.0;
        }
        // In decades mode, one division spans one power of the base. When both limits round to the
        // same value, the range is widened by one decade on each side.
        if (argXScaleMode == TScaleMode.eLog)
        {
            // When min is above max in decades mode, the second X point of the first source wave
            // is used as the minimum. The first point is skipped, probably because it is X=0,
            // which has no logarithm.
            if (minX > maxX)
            {
                if (SourceWaveCount == 0)
                {
                    return;
                }
                ISourceWave iSourceWave = SourceWaves(0);
                if (iSourceWave.GetProperty_PointCount() > 2)
                {
                    minX = (double)IWaveExtensions.XReal(iSourceWave, 1);
                    minX = (double)MiscUtils.ConvertNumber(minX, 0.0, XDataType, argXScaleMode, argLogScaleBase);
                }
            }
            gridXMin = MiscUtils.RoundDown(minX);
            gridXMax = MiscUtils.RoundUp(maxX);
            if (gridXMin == gridXMax)
            {
                gridXMin -= 1.0;
                gridXMax += 1.0;
            }
            // For grid limits 0 and 3, this gives 3 divisions of size 1.
            divisionCount = (int)Math.Round(gridXMax - gridXMin);
            xDivSize = 1.0;
        }
        else
        {
            MiscUtils.GetGridParameters(minX, maxX, 10, ref gridXMin, ref xDivSize, ref divisionCount, false);
            // The maximum is derived from the grid, not taken from the data. A grid start of 0
            // with 8 divisions of 0.5 ends at 4.
            gridXMax = gridXMin + xDivSize * (double)divisionCount;
        }
        // The offset is always reset to 0.
        argXOffset = 0.0;
        argXMin = gridXMin;
        argXMax = gridXMax;
        argXDivisionCount = divisionCount;
        argXDivSize = xDivSize;
    }

    public void RescaleToXLimits()
    {
        double argMaxX, argMinX;
        if (XScaleMode == TScaleMode.eLog)
        {
            // Log limits are stored as exponents and raised back here. Base 10 with limits 1 and 3
            // gives 10 and 1000.
            argMinX = Math.Pow(LogScaleBase, XMin);
            argMaxX = Math.Pow(LogScaleBase, XMax);
        }
        else
        {
            argMinX = XMin;
            argMaxX = XMax;
        }
        for (int i = 0; i < PlotCount; i++)
        {
            Plots(i).RescaleToXLimits(argMinX, argMaxX);
        }
    }

    /// <summary>
    /// Stores the initial X range, with min and max swapped if reversed. For a linear axis it also
    /// derives a division size and count, and it resets each plot's zoom to the full span.
    /// </summary>
    public void InitializeXAxis(double argMinX, double argMaxX, bool argLogFlag)
    {
        InitialXMin = Math.Min(argMinX, argMaxX);
        InitialXMax = Math.Max(argMinX, argMaxX);
        UseInitialXMinMax = true;
        // For log grids only the limits are stored. SV_FormatXAxis then calls SetLogScale, which
        // converts them.
        if (argLogFlag)
        {
            XMin = InitialXMin;
            XMax = InitialXMax;
            return;
        }
        double xMin = (double)MiscUtils.ConvertNumber(InitialXMin, 0.0, XDataType, TScaleMode.eLinear, LogScaleBase);
        double xMax = (double)MiscUtils.ConvertNumber(InitialXMax, 0.0, XDataType, TScaleMode.eLinear, LogScaleBase);
        // The current grid values seed GetGridParameters, which replaces them.
        double xOffset = XMin;
        double xDivSize = XDivSize;
        int xDivisionCount = XDivisions;
        MiscUtils.GetGridParameters(xMin, xMax, 10, ref xOffset, ref xDivSize, ref xDivisionCount, false);
        XDivSize = xDivSize;
        XDivisions = xDivisionCount;
        XMin = InitialXMin;
        XMax = InitialXMax;
        // The zoom range is the linear span of the initial limits.
        double xRange = InitialXMax - InitialXMin;
        for (int i = 0; i < plots.Count; i++)
        {
            IXAxis iXAxis = plots[i].GetProperty_XAxis();
            iXAxis.ResetZoom();
            iXAxis.SetProperty_ZoomXRange(xRange);
        }
    }

    public void InitializeWaveColors()
    {
        int colorIndex = 0;
        for (int i = 0; i < PlotCount; i++)
        {
            IPlottedWaveList fullWaveList = Plots(i).GetFullWaveList();
            for (int j = 0; j < fullWaveList.GetCount(); j++)
            {
                // Colours follow a running index over all plots, so the third wave overall gets
                // palette entry 2.
                fullWaveList.GetProperty_PlottedWave(j).SetProperty_Color(MiscUtils.GetColor(colorIndex, DocumentOptions.GetProperty_BackgroundColor()));
                colorIndex++;
            }
        }
    }

    /// <summary>
    /// Tells whether the active plot's axis count now decides the widest axis area. When
    /// increasing, it must exceed every other plot. When decreasing, it must equal the largest of
    /// the others.
    /// </summary>
    public bool NeedAxisRedraw(bool argIncreasingFlag)
    {
        if (PlotCount == 0)
        {
            return true;
        }
        // ActivePlot must be set whenever plots exist.
        int x = ActivePlot.GetProperty_AxisCount();
        int maxOtherAxisCount = 0;
        for (int i = 0; i < PlotCount; i++)
        {
            if ((object)Plots(i) != ActivePlot)
            {
                maxOtherAxisCount = Math.Max(maxOtherAxisCount, Plots(i).GetProperty_AxisCount());
            }
        }
        if (argIncreasingFlag)
        {
            // An active plot with 3 axes while every other plot has at most 2 gives true when
            // increasing.
            return x > maxOtherAxisCount;
        }
        return x == maxOtherAxisCount;
    }

    public int GetXPosition(double xPlot, int width, double xRange)
    {
        // With XMin 0, offset 0, range 10 and width 1000, an xPlot of 2.5 maps to 250.
        return MiscUtils.TruncateDouble((xPlot - XOffset - XMin) / xRange * (double)width);
    }

    /// <summary>
    /// The lowest grid value of the wave's axis, with the grid centred on the offset. For 8
    /// divisions of size 1 and offset 0, it returns -4, and the maximum is 4.
    /// </summary>
    public double GetMinGridYValue(IPlottedWave argWave, IPlot argPlot = null)
    {
        IPlot iPlot;
        if (argPlot == null)
        {
            iPlot = ActivePlot;
        }
        else
        {
            iPlot = argPlot;
        }
        IPlotAxis iPlotAxis = iPlot.GetAxisForWave(argWave);
        if (iPlotAxis == null)
        {
            iPlotAxis = iPlot.GetProperty_SelectedAxisInterface();
        }
        // Math.Round rounds halves to even. With 5 divisions of size 1 and offset 0, the half is 2
        // and the minimum is -3, which makes the maximum 2.
        int halfDivisions = (int)Math.Round((double)iPlotAxis.GetProperty_YDivisions() / 2.0);
        return iPlotAxis.GetProperty_YDivSize() * (double)(halfDivisions - iPlotAxis.GetProperty_YDivisions()) - iPlotAxis.GetProperty_YOffset();
    }

    public double GetMaxGridYValue(IPlottedWave argWave, IPlot argPlot = null)
    {
        IPlot iPlot;
        if (argPlot == null)
        {
            iPlot = ActivePlot;
        }
        else
        {
            iPlot = argPlot;
        }
        IPlotAxis iPlotAxis = iPlot.GetAxisForWave(argWave);
        if (iPlotAxis == null)
        {
            iPlotAxis = iPlot.GetProperty_SelectedAxisInterface();
        }
        // The maximum is the minimum plus the full grid height, which is the division count times
        // the division size.
        double minGridYValue = GetMinGridYValue(argWave, iPlot);
        return minGridYValue + (double)iPlotAxis.GetProperty_YDivSize() * (double)iPlotAxis.GetProperty_YDivisions();
    }

    public int GetState_MaxYUnitStrWidth()
    {
        if (simRunning)
        {
            // During a run, a fixed two-letter sample is measured instead of scanning the plots.
            return Painter.GetTextWidth("MV");
        }
        int maxWidth = 0;
        for (int i = 0; i < PlotCount; i++)
        {
            maxWidth = Math.Max(maxWidth, Plots(i).GetState_MaxYUnitStrWidth());
        }
        return maxWidth;
    }

    public int GetState_XScaleFieldWidth()
    {
        // The width of a worst-case label: sign and leading digit, one digit per unit of
        // precision, a two-digit exponent and the X units.
        return Painter.GetTextWidth("-0.") + GetMaxXAxisPrecision() * Painter.GetTextWidth("0") + Painter.GetTextWidth("e-25") + Painter.GetTextWidth(XUnits);
    }

    public int GetState_YScaleFieldWidth()
    {
        int width = 0;
        // Without a painter the width is 0.
        if (Painter == null)
        {
            return width;
        }
        if (simRunning && View == TChartView.ePlot)
        {
            // During a run in the one-plot view, a fixed sample label is measured.
            return Painter.GetTextWidth("-0.00000mV");
        }
        // Otherwise four digits after the point, a two-digit exponent and the widest Y unit.
        width = Painter.GetTextWidth("-0.") + 4 * Painter.GetTextWidth("0");
        return width + Painter.GetTextWidth("e-25") + GetState_MaxYUnitStrWidth();
    }

    public int GetState_WaveLabelFieldWidth()
    {
        int argFirstPlot, argLastPlot;
        if (View == TChartView.eAllPlots)
        {
            argFirstPlot = TopIndex;
            // In the all-plots view only the visible window counts. The one-plot view measures
            // every plot.
            argLastPlot = Math.Min(TopIndex + VisiblePlots, PlotCount) - 1;
        }
        else
        {
            argFirstPlot = 0;
            argLastPlot = PlotCount - 1;
        }
        int maxWidth = 0;
        for (int i = argFirstPlot; i <= argLastPlot; i++)
        {
            IPlot iPlot = Plots(i);
            maxWidth = Math.Max(maxWidth, iPlot.GetState_WaveLabelFieldWidth());
        }
        // The label field is capped at 1250 units.
        return Math.Min(maxWidth, 1250);
    }

    public int GetMaxYAxisPrecision(IPlot argPlot)
    {
        int maxPrecision;
        if (View == TChartView.ePlot)
        {
            // One-plot view: the precision is at least 3 and comes from every plot's cellular Y
            // limits. This branch returns before the cap of 4 below.
            maxPrecision = 3;
            for (int i = 0; i < PlotCount; i++)
            {
                IPlot iPlot = Plots(i);
                iPlot.GetState_YMinMax();
                maxPrecision = Math.Max(maxPrecision, MiscUtils.GetPrecision(iPlot.GetProperty_CellularYMin(), iPlot.GetProperty_CellularYMin(), iPlot.GetProperty_CellularYMax(), YScaleMode, LogScaleBase));
                maxPrecision = Math.Max(maxPrecision, MiscUtils.GetPrecision(iPlot.GetProperty_CellularYMax(), iPlot.GetProperty_CellularYMin(), iPlot.GetProperty_CellularYMax(), YScaleMode, LogScaleBase));
            }
            return maxPrecision;
        }
        if (argPlot == null)
        {
            // With no plot given in the all-plots view, the base precision of 3 is returned.
            return 3;
        }
        maxPrecision = 3;
        for (int j = 0; j < argPlot.GetProperty_AxisCount(); j++)
        {
            IPlotAxis iPlotAxis = argPlot.GetProperty_AxisInterface(j);
            for (int k = 0; k < iPlotAxis.GetProperty_WaveCount(); k++)
            {
                IPlottedWave wave = iPlotAxis.GetProperty_WaveInterface(k);
                double minGridYValue = GetMinGridYValue(wave, argPlot);
                double maxGridYValue = GetMaxGridYValue(wave, argPlot);
                // Every gridline value of every wave's axis is checked from the top down.
                for (int l = 0; l <= iPlotAxis.GetProperty_YDivisions(); l++)
                {
                    maxPrecision = Math.Max(maxPrecision, MiscUtils.GetPrecision(maxGridYValue - (double)l * iPlotAxis.GetProperty_YDivSize(), minGridYValue, maxGridYValue, YScaleMode, LogScaleBase));
                }
            }
        }
        // The Y label precision is capped at 4 digits.
        maxPrecision = Math.Min(4, maxPrecision);
        return maxPrecision;
    }

    /// <summary>
    /// Only the limits change. Offset, division size and division count keep their values.
    /// </summary>
    public void SetState_XMinMax()
    {
        double xOffset = 0.0;
        double xDivSize = 0.0;
        int xDivisionCount = 0;
        double xMin = 0.0;
        double xMax = 0.0;
        DetermineDefaultXValues(ref xMin, ref xMax, ref xOffset, ref xDivSize, ref xDivisionCount, XScaleMode, LogScaleBase);
        XMin = xMin;
        XMax = xMax;
    }

    /// <summary>
    /// Applies the full default grid: limits, offset, division size and division count.
    /// </summary>
    public void SetState_InitialGridX()
    {
        double xMin = 0.0;
        double xMax = 0.0;
        double xOffset = 0.0;
        double xDivSize = 0.0;
        int xDivisionCount = 0;
        DetermineDefaultXValues(ref xMin, ref xMax, ref xOffset, ref xDivSize, ref xDivisionCount, XScaleMode, LogScaleBase);
        XMin = xMin;
        XMax = xMax;
        XOffset = xOffset;
        XDivSize = xDivSize;
        XDivisions = xDivisionCount;
    }

    public void SetState_InitialGridY()
    {
        for (int i = 0; i < PlotCount; i++)
        {
            Plots(i).SetState_InitialGridY();
        }
    }

    /// <summary>
    /// Converts the current X limits into log units. When the minimum is not usable, it takes the
    /// second point of a source wave, and as a last resort it uses a fixed 0 to 1 range with one
    /// division.
    /// </summary>
    public void SetLogScale(int argBase = -1)
    {
        if (argBase > 0)
        {
            // Only a positive base replaces the current one, so the default of -1 keeps it.
            LogScaleBase = argBase;
        }
        // The current limits are converted into log units of the base.
        XMin = (double)MiscUtils.ConvertNumber(XMin, 0.0, XDataType, XScaleMode, LogScaleBase);
        XMax = (double)MiscUtils.ConvertNumber(XMax, 0.0, XDataType, XScaleMode, LogScaleBase);
        if (XMin > XMax)
        {
            if (SourceWaveCount == 0)
            {
                return;
            }
            for (int i = 0; i < SourceWaveCount; i++)
            {
                ISourceWave iSourceWave = SourceWaves(i);
                // Each source with more than two points offers its second X as a new minimum. The
                // search stops at the first one that brings the minimum to or below the maximum.
                if (iSourceWave.GetProperty_PointCount() > 2)
                {
                    XMin = (double)IWaveExtensions.XReal(iSourceWave, 1);
                    XMin = (double)MiscUtils.ConvertNumber(XMin, 0.0, XDataType, XScaleMode, LogScaleBase);
                }
                if (XMin <= XMax)
                {
                    break;
                }
            }
        }
        if (XMin > XMax)
        {
            XMin = 0.0;
            XMax = 1.0;
            XDivisions = 1;
            XDivSize = 1.0;
            // Every plot's zoom is reset for the fallback range.
            for (int j = 0; j < plots.Count; j++)
            {
                plots[j].GetProperty_XAxis().ResetZoom();
            }
            return;
        }
        double xRange = XMax - XMin;
        for (int k = 0; k < plots.Count; k++)
        {
            IXAxis iXAxis = plots[k].GetProperty_XAxis();
            iXAxis.ResetZoom();
            iXAxis.SetProperty_ZoomXRange(xRange);
        }
        // Equal limits are widened by one unit on each side, which gives two divisions.
        if (XMax == XMin)
        {
            double widenedLimit = XMin - 1.0;
            XMin = widenedLimit;
            widenedLimit = XMax + 1.0;
            XMax = widenedLimit;
        }
        // One division per decade, with the span rounded up. Log units 0 to 3.2 give 4 divisions.
        XDivisions = MiscUtils.RoundUp(XMax - XMin);
        XDivSize = 1.0;
    }

    /// <summary>
    /// Cursor X positions are stored in axis units, so they are converted when the scale mode or
    /// log base changes. An old log value is raised back to linear, then taken as a log in the new
    /// base.
    /// </summary>
    public void SetXScale(double argXMin, double argXMax, int argXDivisions, TScaleMode argXScaleMode, int argLogBase)
    {
        XMin = argXMin;
        XMax = argXMax;
        XDivisions = argXDivisions;
        XOffset = 0.0;
        // The division size is the span divided by the validated count, so 0 to 10 with 5
        // divisions gives 2.
        XDivSize = (XMax - XMin) / (double)MiscUtils.GetValidDivisions(XDivisions);
        if (XScaleMode != argXScaleMode || (argXScaleMode == TScaleMode.eLog && argLogBase != LogScaleBase))
        {
            for (int i = 0; i < 2; i++)
            {
                if ((object)Cursors[i].GetProperty_WaveInterface() != null)
                {
                    double value;
                    if (XScaleMode != TScaleMode.eLinear)
                    {
                        // For example, a cursor at 2 in base 10 becomes 100 in linear units, then
                        // about 6.64 in base 2.
                        value = Math.Pow(LogScaleBase, Cursors[i].GetProperty_XVal());
                    }
                    else
                    {
                        value = Cursors[i].GetProperty_XVal();
                    }
                    if (argXScaleMode == TScaleMode.eLog)
                    {
                        value = MiscUtils.LoggN(value, argLogBase);
                    }
                    Cursors[i].SetProperty_XVal(value);
                }
            }
        }
        // The mode is stored only after the cursors are converted, because the conversion reads
        // the old mode and base.
        XScaleMode = argXScaleMode;
        if (argXScaleMode == TScaleMode.eLog)
        {
            // SetLogScale uses XMin and XMax from above, so the limits have to be set first.
            SetLogScale(argLogBase);
        }
    }

    /// <summary>
    /// Height comes before width in the argument list.
    /// </summary>
    public void SetPrintValues(int argHeight, int argWidth, int argXOffset, int argYOffset)
    {
        printWidthInDots = argWidth;
        printHeightInDots = argHeight;
        printXOffsetInDots = argXOffset;
        printYOffsetInDots = argYOffset;
    }

    public int GetStandardTopMargin()
    {
        // With a shown title, the margin is the title height plus 160 units; otherwise it is 0.
        if (DocumentOptions.GetProperty_ShowChartTitle() && !string.IsNullOrEmpty(Title))
        {
            return 100 + Painter.GetTextHeight(Title) + 60;
        }
        return 0;
    }

    public int GetCellularTopMargin()
    {
        int topMargin;
        if (DocumentOptions.GetProperty_ShowChartTitle() && !string.IsNullOrEmpty(Title))
        {
            topMargin = 365 + Painter.GetTextHeight(Title) + 60;
        }
        else
        {
            topMargin = 365;
        }
        if (GetProperty_CursorCount() > 0 && (CursorDisplay_AcRms || CursorDisplay_Average || CursorDisplay_BminusA || CursorDisplay_Frequency || CursorDisplay_Maximum || CursorDisplay_Minimum || CursorDisplay_RMS || CursorDisplay_XY))
        {
            // The readout lines come from cursor A's plot when A is attached, otherwise from B's.
            // GetProperty_CursorData may also return null.
            List<string> readoutLines = ((Cursors[0].GetProperty_WaveInterface() == null) ? ((Cursors[1].GetProperty_WaveInterface() == null) ? null : CursorDisplay_CursorData(GetPlotByWave(Cursors[1].GetProperty_WaveInterface()))) : CursorDisplay_CursorData(GetPlotByWave(Cursors[0].GetProperty_WaveInterface())));
            if (readoutLines != null && readoutLines.Count > 0)
            {
                // Readouts are laid out three per row. Seven lines take three rows of text height.
                int readoutHeight = (int)Math.Ceiling(readoutLines.Count / 3.0) * Painter.GetTextHeight(readoutLines[0]);
                return topMargin + readoutHeight + 150;
            }
        }
        return topMargin;
    }

    public int GetTableTopMargin()
    {
        // A base margin of 105, plus the title height and 60 when a title is shown.
        if (DocumentOptions.GetProperty_ShowChartTitle() && !string.IsNullOrEmpty(Title))
        {
            return 105 + Painter.GetTextHeight(Title) + 60;
        }
        return 105;
    }

    public int GetMaxAxisCount()
    {
        int topIndex = TopIndex;
        int maxAxisCount = 0;
        // Only the visible window of plots counts.
        for (int i = topIndex; i < Math.Min(topIndex + VisiblePlots, PlotCount); i++)
        {
            maxAxisCount = Math.Max(maxAxisCount, Plots(i).GetProperty_AxisCount());
        }
        return maxAxisCount;
    }

    /// <summary>
    /// Maps canvas coordinates to device pixels. When printing it scales canvas mils to the printer
    /// dots and adds the print offset, and Math.Max guards against a zero canvas size.
    /// </summary>
    public TRect GetClipRect(int argLeft, int argTop, int argRight, int argBottom, IPainter argPainter)
    {
        double xScale, yScale;
        int xOffset, yOffset;
        if (IsPrinting)
        {
            // Printer dots per canvas mil: 4800 dots across a 10000 mil canvas give 0.48, and the
            // print offset is then added.
            xScale = (double)PrintWidthInDots / (double)Math.Max(1, argPainter.GetProperty_CanvasWidth_Mils());
            yScale = (double)PrintHeightInDots / (double)Math.Max(1, argPainter.GetProperty_CanvasHeight_Mils());
            xOffset = PrintXOffsetInDots;
            yOffset = PrintYOffsetInDots;
        }
        else
        {
            xScale = argPainter.GetProperty_XScaleFactor();
            yScale = argPainter.GetProperty_YScaleFactor();
            xOffset = 0;
            yOffset = 0;
        }
        return new TRect
        {
            Left = xOffset + (int)Math.Round((double)argLeft * xScale),
            Top = yOffset + (int)Math.Round((double)argTop * yScale),
            Right = xOffset + (int)Math.Round((double)argRight * xScale),
            Bottom = yOffset + (int)Math.Round((double)argBottom * yScale)
        };
    }

    public void FitWaveForms()
    {
        // Same as FitWaveforms.
        FitWaveforms();
    }

    public void FitWaveforms()
    {
        // A chart without plots is left unchanged.
        if (PlotCount != 0)
        {
            SetState_InitialGridX();
            Parent.GetProperty_ViewManager().XDivisionChange();
            // Y grids are reset only in the all-plots view.
            if (View == TChartView.eAllPlots)
            {
                for (int i = 0; i < PlotCount; i++)
                {
                    Plots(i).SetState_InitialGridY();
                }
            }
            Parent.GetProperty_ViewManager().InvalidateWindows();
            Parent.SetProperty_Modified(argValue: true);
            Parent.GetProperty_ServerWindow().OnChangeZoomPanResize();
        }
    }

    /// <summary>
    /// Setup restore and first-time layout run only on the first simulation pass.
    /// </summary>
    public void SV_UpdateChart()
    {
        if (SimulationPass == 0)
        {
            if (Parent.GetProperty_RestoreSetup())
            {
                // The setup file written for the document takes priority over the document file
                // itself.
                string fileName = (Parent.GetProperty_SetupFileWritten() ? Parent.GetProperty_SetupFileName() : Parent.GetProperty_FileName());
                FileIOFunctions.Load_ChartSetupsFromFile(fileName, Parent, this);
                // A needed X initialisation takes precedence over the initial limits.
                if (InitializeXNeeded)
                {
                    SetState_InitialGridX();
                }
                else if (UseInitialXMinMax)
                {
                    SetState_XMinMax();
                }
                if ((object)this == Parent.GetProperty_ActiveChart())
                {
                    Parent.GetProperty_ViewManager().XDivisionChange();
                }
            }
            if ((object)this == Parent.GetProperty_ActiveChart())
            {
                Parent.GetProperty_ViewManager().InvalidateWindows();
            }
            // Runs on the first pass whether or not a setup was restored.
            Parent.GetProperty_GraphicalView().UpdateEnvironment();
        }
        // Counted on every call, so later passes skip the block above.
        SimulationPass++;
    }

    /// <summary>
    /// When KeepXYScale is set, only the label and units change and the user's scale is kept.
    /// </summary>
    public void SV_FormatXAxis(string argXLabel, string argXUnitString, TSimViewGridType argGridType, double argMinX, double argMaxX)
    {
        XUnits = argXUnitString;
        XAxisLabel = argXLabel;
        if (!KeepXYScale)
        {
            // Any grid type other than linear is initialised as logarithmic.
            InitializeXAxis(argMinX, argMaxX, argGridType != TSimViewGridType.eSimViewGridType_Linear);
            switch (argGridType)
            {
                case TSimViewGridType.eSimViewGridType_Linear:
                    XScaleMode = TScaleMode.eLinear;
                    break;
                case TSimViewGridType.eSimViewGridType_Logarithmic:
                    XScaleMode = TScaleMode.eLog;
                    SetLogScale(10);
                    break;
                default:
                    XScaleMode = TScaleMode.eLog;
                    // Grid types other than linear and logarithmic get base 2.
                    SetLogScale(2);
                    break;
            }
        }
    }

    public void SV_FormatYAxis(string argFindPlotWaveName, string argYLabel)
    {
        // The label goes to the selected axis of the plot holding the named wave. If no such plot
        // exists, nothing happens.
        IPlot plotByWaveName = GetPlotByWaveName(argFindPlotWaveName);
        if ((object)plotByWaveName?.GetProperty_SelectedAxisInterface() != null)
        {
            plotByWaveName.GetProperty_SelectedAxisInterface().SetProperty_AxisLabel(argYLabel);
        }
    }

    public int SV_NewWaveform(string argWaveName, string argFindPlotWaveName, bool argHiddenFlag, bool argXComplexFlag, bool argYComplexFlag, string argYUnitStr)
    {
        // Defaults: not independent, no suffix and variable type 0.
        return SV_NewWaveform(argWaveName, argFindPlotWaveName, argHiddenFlag, argIndependentFlag: false, argXComplexFlag, argYComplexFlag, argYUnitStr, "");
    }

    public int SV_NewWaveform(string argWaveName, string argFindPlotWaveName, bool argHiddenFlag, bool argIndependentFlag, bool argXComplexFlag, bool argYComplexFlag, string argYUnitStr, string argSuffix)
    {
        return SV_NewWaveform(argWaveName, argFindPlotWaveName, argHiddenFlag, argIndependentFlag, argXComplexFlag, argYComplexFlag, argYUnitStr, argSuffix, 0);
    }

    /// <summary>
    /// Adds a source wave and, unless it is hidden, a plotted copy of it. A table moves an existing
    /// row with the same name to the end instead of adding a duplicate. Returns the source index,
    /// or -1 for an empty name.
    /// </summary>
    public int SV_NewWaveform(string argWaveName, string argFindPlotWaveName, bool argHiddenFlag, bool argIndependentFlag, bool argXComplexFlag, bool argYComplexFlag, string argYUnitStr, string argSuffix, int argVariableType)
    {
        if (string.IsNullOrEmpty(argWaveName))
        {
            return -1;
        }
        ISourceWave iSourceWave = new TSourceWave(this, argWaveName, argXComplexFlag, argYComplexFlag);
        // The first source wave fixes the primary Y type as complex when its Y is complex.
        if (SourceWaveCount == 0 && argYComplexFlag)
        {
            PrimaryYDataType = TDataType.eComplex;
        }
        iSourceWave.SetProperty_YUnits(argYUnitStr);
        iSourceWave.SetProperty_Suffix(argSuffix);
        iSourceWave.SetProperty_Independent(argIndependentFlag);
        // The variable type is narrowed to a byte before it becomes TVariableType.
        iSourceWave.SetProperty_VariableType((TVariableType)(byte)argVariableType);
        int sourceWaveIndex = AddSourceWave(iSourceWave);
        if (argHiddenFlag)
        {
            return sourceWaveIndex;
        }
        // The visible plot count is captured so that a change can trigger a full repaint at the
        // end.
        int visiblePlots = VisiblePlots;
        // The plotted wave is a copy of the source wave, and it joins the running cache if the
        // cache exists.
        IPlottedWave iPlottedWave = iSourceWave.MakeCopy();
        AddRunningPlotWave(iPlottedWave);
        iPlottedWave.SetProperty_Color(MiscUtils.GetColor(PlottedWaveCount, DocumentOptions.GetProperty_BackgroundColor()));
        if (ChartType == TSimViewChartType.eSimViewChartType_Table)
        {
            int index = 0;
            bool found = false;
            for (index = 0; index < tableWaveList.Count; index++)
            {
                if (iPlottedWave.GetProperty_Name() == tableWaveList[index].GetProperty_Name())
                {
                    found = true;
                    break;
                }
            }
            if (found)
            {
                // An existing row with the same name is moved to the end, and the new copy is not
                // added.
                Table_MoveWave(index, tableWaveList.Count);
            }
            else
            {
                Table_AddWave(iPlottedWave);
            }
            return sourceWaveIndex;
        }
        else if (string.IsNullOrEmpty(argFindPlotWaveName) || StringUtils.StringsEqual(argFindPlotWaveName, iPlottedWave.GetProperty_Name()))
        {
            // No plot name, or the wave's own name, puts the wave on a new plot.
            AppendNewPlot(iPlottedWave, Parent.GetProperty_GraphicalView().GetPlotWidthInMils());
        }
        else
        {
            IPlot plotByWaveName = GetPlotByWaveName(argFindPlotWaveName);
            if (plotByWaveName == null)
            {
                AppendNewPlot(iPlottedWave, Parent.GetProperty_GraphicalView().GetPlotWidthInMils());
            }
            else
            {
                // Added without rescaling the target plot.
                AddWaveToTargetPlot(iPlottedWave, plotByWaveName, argNewAxisFlag: false, argRescaleFlag: false);
            }
        }
        if (visiblePlots != VisiblePlots && (object)this == Parent.GetProperty_ActiveChart())
        {
            Parent.GetProperty_ViewManager().InvalidateWindows();
        }
        Parent.SetProperty_Modified(argValue: true);
        return sourceWaveIndex;
    }

    public int SV_AddEquationWave(string argEquation, string argWaveName, string argFindPlotWaveName, TDataType argDataType, bool argNewAxis)
    {
        int visiblePlots = VisiblePlots;
        bool forceNewPlotFlag = true;
        IPlot iPlot = ActivePlot;
        // A new plot is forced unless the chart is not a table and the plot named through another
        // existing wave is found.
        if (ChartType != TSimViewChartType.eSimViewChartType_Table && !string.IsNullOrEmpty(argFindPlotWaveName) && !StringUtils.StringsEqual(argFindPlotWaveName, argEquation))
        {
            IPlot plotByWaveName = GetPlotByWaveName(argFindPlotWaveName);
            if (plotByWaveName != null)
            {
                ActivePlot = plotByWaveName;
                forceNewPlotFlag = false;
            }
        }
        AddEquationWave(argEquation, argWaveName, argDataType, forceNewPlotFlag, argNewAxis);
        // The caller's active plot is restored after a target plot was borrowed for the insert.
        if ((object)ActivePlot != iPlot)
        {
            ActivePlot = iPlot;
        }
        if (visiblePlots != VisiblePlots && (object)this == Parent.GetProperty_ActiveChart())
        {
            Parent.GetProperty_ViewManager().InvalidateWindows();
        }
        Parent.SetProperty_Modified(argValue: true);
        // Always returns 0.
        return 0;
    }

    public int SV_NewPoleZeroRoot(string argWaveName, string argFindPlotName, double argReal, double argImag, TSimViewPZType argPZType, string argUnitStr)
    {
        if (chartType != TSimViewChartType.eSimViewChartType_PoleZero)
        {
            return -1;
        }
        // Each root becomes its own complex source wave, with one point at X 0 whose Y is the
        // root.
        int waveIndex = SV_NewWaveform(argWaveName, argFindPlotName, argHiddenFlag: false, argXComplexFlag: false, argYComplexFlag: true, argUnitStr);
        SV_NewDataPoint(waveIndex, 0.0, 0.0, argReal, argImag);
        return waveIndex;
    }

    public void SV_NewDataPoint(int argWaveIndex, double argRealX, double argImagX, double argRealY, double argImagY)
    {
        // An out-of-range wave index is ignored. Otherwise the parent adds the point.
        if (argWaveIndex <= SourceWaveCount - 1 && argWaveIndex >= 0)
        {
            Parent.AddDataPointToChart(this, SourceWaves(argWaveIndex), argRealX, argImagX, argRealY, argImagY);
            Parent.SetProperty_Modified(argValue: true);
        }
    }

    public ISimViewPlot SV_GetPlotByWaveName(string argWaveName)
    {
        ISimViewPlot result;
        Utils.Supports(GetPlotByWaveName(argWaveName), out result);
        return result;
    }

    public int SV_ShowWaveOnPlot(string argWaveName, int argPlotIndex)
    {
        int result = -1;
        if (ChartType == TSimViewChartType.eSimViewChartType_Table)
        {
            return result;
        }
        ISourceWave iSourceWave = SourceWaveByName(argWaveName);
        if (iSourceWave == null)
        {
            return result;
        }
        IPlottedWave iPlottedWave = iSourceWave.MakeCopy();
        iPlottedWave.SetProperty_Color(MiscUtils.GetColor(PlottedWaveCount, DocumentOptions.GetProperty_BackgroundColor()));
        // A valid plot index receives the wave without rescaling. Any other index appends a new
        // plot.
        if (argPlotIndex >= 0 && argPlotIndex < PlotCount)
        {
            AddWaveToTargetPlot(iPlottedWave, Plots(argPlotIndex), argNewAxisFlag: false, argRescaleFlag: false);
            result = argPlotIndex;
        }
        else
        {
            AppendNewPlot(iPlottedWave, Parent.GetProperty_GraphicalView().GetPlotWidthInMils());
            result = PlotCount - 1;
            if ((object)this == Parent.GetProperty_ActiveChart())
            {
                Parent.GetProperty_ViewManager().InvalidateWindows();
            }
        }
        Parent.SetProperty_Modified(argValue: true);
        // Returns the plot index used, or -1 for tables and unknown names.
        return result;
    }

    public void SV_SetFourierFlag(bool argFourierFlag)
    {
        // Writes the field directly, with the same effect as SetProperty_FourierFlag.
        fourierFlag = argFourierFlag;
    }

    private IEditExpressionCallback GetEditExpressionCallback()
    {
        // Retried on every call for as long as loading keeps failing.
        if (gEditExpressionCallback == null)
        {
            Utils.GetInterfaceFromAssembly<IEditExpressionCallback>("DocumentViews\\Melnotro.Simulation.Common.DocumentViews.dll", "Melnotro.Simulation.Common.DocumentViews.Callback", out gEditExpressionCallback);
        }
        return gEditExpressionCallback;
    }

    /// <summary>
    /// Fills the dialog with source wave names and variable types. For a sweep, only the waves of
    /// this suffix are passed, with the suffix removed. The flags are bit 1 for a table, bit 2 when
    /// approximation is off, and bit 4 to open the measurements tab.
    /// </summary>
    private bool DoNewWaveMathDialog(IChart argChart, string argSuffix, ref TExpressionData argExprData, TMeasurementEditor argMeasurements, bool argActivateMeasurementsTab)
    {
        if (argChart == null)
        {
            return false;
        }
        string cWTitle;
        bool isTable = argChart.GetProperty_ChartType() == TSimViewChartType.eSimViewChartType_Table;
        // A non-empty Y expression means an existing wave is being edited. A suffix makes the
        // title plural.
        if (!string.IsNullOrEmpty(argExprData.ExpressionY))
        {
            cWTitle = (string.IsNullOrEmpty(argSuffix) ? "Edit Waveform" : "Edit Waveforms");
        }
        else if (!isTable)
        {
            cWTitle = (string.IsNullOrEmpty(argSuffix) ? "Add Wave To Plot" : "Add Waves To Plot");
        }
        else
        {
            cWTitle = (string.IsNullOrEmpty(argSuffix) ? "Add Wave To Table" : "Add Waves To Table");
        }
        int totalSourceWaves = argChart.GetProperty_SourceWaveCount();
        string[] Wavenames = new string[0];
        int[] Vartypes = new int[0];
        // The arrays are sized for all sources. In a sweep only the first SourceWaveCount entries
        // are filled, and that count is passed to the dialog.
        Utils.SetLength(ref Wavenames, totalSourceWaves);
        Utils.SetLength(ref Vartypes, totalSourceWaves);
        // This local shadows the SourceWaveCount property inside this method.
        int SourceWaveCount;
        if (string.IsNullOrEmpty(argSuffix))
        {
            SourceWaveCount = totalSourceWaves;
            for (int i = 0; i < totalSourceWaves; i++)
            {
                ISourceWave iSourceWave = argChart.GetProperty_SourceWave(i);
                Wavenames[i] = iSourceWave.GetProperty_Name();
                Vartypes[i] = (int)iSourceWave.GetProperty_VariableType();
            }
        }
        else
        {
            SourceWaveCount = 0;
            for (int j = 0; j < totalSourceWaves; j++)
            {
                ISourceWave sourceWave = argChart.GetProperty_SourceWave(j);
                if (sourceWave.GetProperty_Suffix() == argSuffix)
                {
                    Wavenames[SourceWaveCount] = WaveFunctions.UndecorateWaveExpression(sourceWave.GetProperty_Name(), argSuffix);
                    Vartypes[SourceWaveCount] = (int)sourceWave.GetProperty_VariableType();
                    SourceWaveCount++;
                }
            }
        }
        // The dialog offers the next free profile plot number as its new-plot choice.
        int outPlotIndex = argChart.PlotNumberToProfilePlotNumber(argChart.GetProperty_PlotCount() - 1) + 1;
        int maxAxisCount = argChart.GetMaxAxisCount();
        // The complex flag comes from the first source wave only.
        bool outComplex = totalSourceWaves > 0 && argChart.GetProperty_SourceWave(0).GetProperty_YComplex();
        int dialogFlags = 0;
        if (isTable)
        {
            dialogFlags |= 1;
        }
        if (!argChart.IsApproximationEnabled())
        {
            dialogFlags |= 2;
        }
        // For a table edit that opens on the measurements tab, the flags are 1 | 4 = 5.
        if (argActivateMeasurementsTab)
        {
            dialogFlags |= 4;
        }
        // The helpers pin the arrays for the native call and release them when the using blocks
        // end.
        using (ArrayAllocHelper wavenamesHelper = new ArrayAllocHelper(Wavenames))
        {
            using (ArrayAllocHelper vartypesHelper = new ArrayAllocHelper(Vartypes))
            {
                // The dialog writes its result into argExprData and the measurement editor. Its
                // return value says whether the dialog was accepted.
                return GetEditExpressionCallback().ShowEditExpressionWindow(ref argExprData, (IMeasurementInfo)argMeasurements, argMeasurements, (IntPtr)wavenamesHelper, (IntPtr)vartypesHelper, SourceWaveCount, outComplex, outPlotIndex, maxAxisCount, cWTitle, dialogFlags);
            }
        }
    }

    public void SelectWave(IPlottedWave argWave)
    {
        // Null and already selected waves are ignored.
        if (argWave != null && !IsWaveSelected(argWave))
        {
            selectedWaves.Add(argWave);
            updateFilteredStatus = true;
        }
    }

    public void UnselectWave(IPlottedWave argWave)
    {
        // The flag is set even when the wave was not selected.
        selectedWaves.Remove(argWave);
        updateFilteredStatus = true;
    }

    public void ClearSelectedWaveList()
    {
        selectedWaves.Clear();
        updateFilteredStatus = true;
    }

    public IPlottedWaveList GetSelectedWaveList()
    {
        return selectedWaves;
    }

    public IPlottedWave GetFirstSelectedWave()
    {
        // First() on an empty selection is not guarded here.
        return selectedWaves.First() as IPlottedWave;
    }

    public bool IsWaveSelected(IPlottedWave argWave)
    {
        return selectedWaves.Contains(argWave);
    }

    public bool IsInMultiWaveSelectionMode()
    {
        // Multi-selection mode depends only on the Shift key being held, and has no stored state.
        return (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
    }

}
