using System.Windows.Media;
using Melnotro.Controls.Wpf;
using SIAnalyzer.UI.ViewModels.Charting;
using SIAnalyzer.UI.ViewModels.Selectable;

namespace SIAnalyzer.UI.ViewModels;

/// <summary>
/// Base of the report's charts (losses, TDR): the axes' labels and units, the series, the nets that
/// can be shown or hidden, two crosshairs (A and B) on a series, and each axis's range.
/// </summary>
public abstract class ChartViewModel : NotifyPropertyChangedBase
{
    protected ChartViewModel(string argumentAxisLabel, string argumentUnit, string valueAxisLabel, string valueUnit)
    {
        ArgumentAxisLabel = argumentAxisLabel;
        ArgumentUnit = argumentUnit;
        ValueAxisLabel = valueAxisLabel;
        ValueUnit = valueUnit;
        CrossA = new ChartCrossViewModel("A");
        CrossB = new ChartCrossViewModel("B");
        Crosses = new[] { CrossA, CrossB };
    }

    public string ArgumentAxisLabel { get; }

    public string ArgumentUnit { get; }

    public string ValueAxisLabel { get; }

    public string ValueUnit { get; }

    public ObservableCollectionEx<ArgumentValueSeriesBase> ChartSeriesCollection { get; } = new ObservableCollectionEx<ArgumentValueSeriesBase>();

    public ChartCrossViewModel CrossA { get; }

    public ChartCrossViewModel CrossB { get; }

    public IReadOnlyList<ChartCrossViewModel> Crosses { get; }

    public AxisRangeInfo RangeInfoAxisX { get; } = new AxisRangeInfo();

    public AxisRangeInfo RangeInfoAxisY { get; } = new AxisRangeInfo();

    /// <summary>
    /// The nets' items of the chart (not the entries that stand for several nets).
    /// </summary>
    public abstract IEnumerable<SelectableNetItemViewModel> EnumerateRegularItems();
}

/// <summary>
/// A crosshair of a chart: the series it sits on and its colour; it shows while that series does.
/// </summary>
public class ChartCrossViewModel : NotifyPropertyChangedBase
{
    private LineSeriesModel selectedSeries;
    private Brush color;

    public ChartCrossViewModel(string name)
    {
        Name = name;
    }

    public string Name { get; }

    public LineSeriesModel SelectedSeries
    {
        get => selectedSeries;
        set
        {
            if (Set(ref selectedSeries, value))
            {
                OnPropertyChanged(nameof(IsVisible));
            }
        }
    }

    public Brush Color
    {
        get => color;
        set => Set(ref color, value);
    }

    public bool IsVisible => SelectedSeries?.IsSelected == true;
}

/// <summary>
/// The range an axis shows: none set (the chart's own) until the chart is zoomed or the range fixed.
/// </summary>
public class AxisRangeInfo : NotifyPropertyChangedBase
{
    private double? minValue;
    private double? maxValue;

    public double? MinValue
    {
        get => minValue;
        set => Set(ref minValue, value);
    }

    public double? MaxValue
    {
        get => maxValue;
        set => Set(ref maxValue, value);
    }

    public double Min => MinValue ?? 0;

    public double Max => MaxValue ?? 0;

    public void SetRange(double min, double max)
    {
        MinValue = min;
        MaxValue = max;
        OnPropertyChanged(nameof(Min));
        OnPropertyChanged(nameof(Max));
    }
}
