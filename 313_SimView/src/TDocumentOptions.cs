/*
 * Holds the display options of one document: three colors, nine on/off flags, the visible plot
 * limit and the FFT length. The constructor takes the colors from the shared color manager and all
 * other values from the BasicClasses defaults. The first such color read makes the manager load
 * its theme colors. Each field has a GetProperty_/SetProperty_ pair for
 * SDFInterfaces.IDocumentOptions, and C# properties wrap those pairs. FFT length is exposed only
 * through its pair. Every value is stored as given, without checks.
 */
#nullable enable annotations

namespace SimView;

public class TDocumentOptions : TAbstractObjectWithRefCounting, SDFInterfaces.IDocumentOptions
{
    /// <summary>
    /// Copied once from the manager. Later changes to the manager do not update this object, and
    /// setting these fields does not change the manager.
    /// </summary>
    private uint gridColor;
    private uint backgroundColor;
    private uint foregroundColor;
    private bool boldWaves;
    private bool highlightSimilarWaves;
    private bool showDataPoints;
    private bool showWaveSymbols;
    private bool showChartTitle;
    private bool showPlotTitle;
    private bool showAxisLabels;
    private bool showSimDataPanel;
    private bool zoomPlotsSeparately;
    /// <summary>
    /// Starts at GvDefaultNumberCellsVis (-1). The setter accepts any int, so negative values are
    /// stored as they are.
    /// </summary>
    private int maxPlotsVisible;
    /// <summary>
    /// Starts at GvDefaultFFTLength (128). The setter stores any int, including values that are not
    /// powers of two.
    /// </summary>
    private int fftLength;

    public TDocumentOptions()
    {
        // Each call returns the same shared manager. The first of these reads triggers its
        // Initialize, so a new document starts with the theme colors when a theme exists, and with
        // the classic colors otherwise.
        gridColor = BasicClasses.SimViewColorManager().DefaultGrid;
        backgroundColor = BasicClasses.SimViewColorManager().DefaultBackground;
        foregroundColor = BasicClasses.SimViewColorManager().DefaultForeground;
        // Taken from BasicClasses constants, so a new instance always starts from these defaults
        // and never from another document's current settings.
        boldWaves = BasicClasses.GvDefaultBoldWaves;
        highlightSimilarWaves = BasicClasses.GvDefaultHilightSimilarWaves;
        showDataPoints = BasicClasses.GvDefaultShowDataPoints;
        showWaveSymbols = BasicClasses.GvDefaultShowWaveSymbols;
        showChartTitle = BasicClasses.GvDefaultShowChartTitle;
        showPlotTitle = BasicClasses.GvDefaultShowPlotTitle;
        showAxisLabels = BasicClasses.GvDefaultShowAxisLabels;
        showSimDataPanel = BasicClasses.GvDefaultShowSimDataPanel;
        zoomPlotsSeparately = BasicClasses.GvDefaultZoomPlotsSeparately;
        maxPlotsVisible = BasicClasses.GvDefaultNumberCellsVis;
        fftLength = BasicClasses.GvDefaultFFTLength;
    }

    public uint GetProperty_GridColor()
    {
        return gridColor;
    }

    public uint GetProperty_BackgroundColor()
    {
        return backgroundColor;
    }

    public uint GetProperty_ForegroundColor()
    {
        return foregroundColor;
    }

    public bool GetProperty_BoldWaves()
    {
        return boldWaves;
    }

    public bool GetProperty_HighlightSimilarWaves()
    {
        return highlightSimilarWaves;
    }

    public bool GetProperty_ShowDataPoints()
    {
        return showDataPoints;
    }

    public bool GetProperty_ShowWaveSymbols()
    {
        return showWaveSymbols;
    }

    public bool GetProperty_ShowChartTitle()
    {
        return showChartTitle;
    }

    public bool GetProperty_ShowPlotTitle()
    {
        return showPlotTitle;
    }

    public bool GetProperty_ShowAxisLabels()
    {
        return showAxisLabels;
    }

    public bool GetProperty_ShowSimDataPanel()
    {
        return showSimDataPanel;
    }

    public bool GetProperty_ZoomPlotsSeparately()
    {
        return zoomPlotsSeparately;
    }

    public int GetProperty_MaxPlotsVisible()
    {
        return maxPlotsVisible;
    }

    public int GetProperty_FFTLength()
    {
        return fftLength;
    }

    /// <summary>
    /// Setters only assign the field. They do not validate the value or notify anything.
    /// </summary>
    public void SetProperty_GridColor(uint value)
    {
        gridColor = value;
    }

    public void SetProperty_BackgroundColor(uint value)
    {
        backgroundColor = value;
    }


    public void SetProperty_ForegroundColor(uint value)
    {
        foregroundColor = value;
    }


    public void SetProperty_BoldWaves(bool value)
    {
        boldWaves = value;
    }


    public void SetProperty_HighlightSimilarWaves(bool value)
    {
        highlightSimilarWaves = value;
    }


    public void SetProperty_ShowDataPoints(bool value)
    {
        showDataPoints = value;
    }

    public void SetProperty_ShowWaveSymbols(bool value)
    {
        showWaveSymbols = value;
    }


    public void SetProperty_ShowChartTitle(bool value)
    {
        showChartTitle = value;
    }


    public void SetProperty_ShowPlotTitle(bool value)
    {
        showPlotTitle = value;
    }


    public void SetProperty_ShowAxisLabels(bool value)
    {
        showAxisLabels = value;
    }


    public void SetProperty_ShowSimDataPanel(bool value)
    {
        showSimDataPanel = value;
    }

    public void SetProperty_ZoomPlotsSeparately(bool value)
    {
        zoomPlotsSeparately = value;
    }


    /// <summary>
    /// No check against the number of plots is made here; the value is stored unchanged.
    /// </summary>
    public void SetProperty_MaxPlotsVisible(int value)
    {
        maxPlotsVisible = value;
    }

    public void SetProperty_FFTLength(int value)
    {
        fftLength = value;
    }

    /// <summary>
    /// Interface callers use the method pairs and C# code uses these properties, but both read and
    /// write the same fields.
    /// </summary>
    public uint GridColor { get => GetProperty_GridColor(); set => SetProperty_GridColor(value); }
    public uint BackgroundColor { get => GetProperty_BackgroundColor(); set => SetProperty_BackgroundColor(value); }
    public uint ForegroundColor { get => GetProperty_ForegroundColor(); set => SetProperty_ForegroundColor(value); }
    public bool BoldWaves { get => GetProperty_BoldWaves(); set => SetProperty_BoldWaves(value); }
    public bool HighlightSimilarWaves { get => GetProperty_HighlightSimilarWaves(); set => SetProperty_HighlightSimilarWaves(value); }
    public bool ShowDataPoints { get => GetProperty_ShowDataPoints(); set => SetProperty_ShowDataPoints(value); }
    public bool ShowWaveSymbols { get => GetProperty_ShowWaveSymbols(); set => SetProperty_ShowWaveSymbols(value); }
    public bool ShowChartTitle { get => GetProperty_ShowChartTitle(); set => SetProperty_ShowChartTitle(value); }
    public bool ShowPlotTitle { get => GetProperty_ShowPlotTitle(); set => SetProperty_ShowPlotTitle(value); }
    public bool ShowAxisLabels { get => GetProperty_ShowAxisLabels(); set => SetProperty_ShowAxisLabels(value); }
    public bool ShowSimDataPanel { get => GetProperty_ShowSimDataPanel(); set => SetProperty_ShowSimDataPanel(value); }
    public bool ZoomPlotsSeparately { get => GetProperty_ZoomPlotsSeparately(); set => SetProperty_ZoomPlotsSeparately(value); }
    public int MaxPlotsVisible { get => GetProperty_MaxPlotsVisible(); set => SetProperty_MaxPlotsVisible(value); }
}
