using System.Windows.Media;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.UI.ViewModels.Charting;

/// <summary>
/// A net's curve on a chart: its name, colour and the net it belongs to.
/// </summary>
public class LineSeriesModel : ArgumentValueSeriesBase
{
    public LineSeriesModel(ChartViewModel parent, Brush seriesBrush, INetCommonDataModel model, string name, IEnumerable<ArgumentValuePoint> dataSeries)
        : base(parent, dataSeries)
    {
        SeriesBrush = seriesBrush;
        Model = model;
        Name = name;
    }

    public Brush SeriesBrush { get; }

    public INetCommonDataModel Model { get; }

    public string Name { get; }
}

/// <summary>
/// The area under a lower limit of a losses chart, drawn up from the chart's bottom: its points are
/// the limit's heights above the bottom.
/// </summary>
public class LowerBoundAreaSeriesModel : BoundSeriesModel
{
    private readonly ArgumentValuePoint[] boundary;

    public LowerBoundAreaSeriesModel(LossesChartViewModel parent, LineSeriesModel owner, IEnumerable<ArgumentValuePoint> dataSeries) : base(parent, owner, dataSeries)
    {
        boundary = DataSeries;
    }

    /// <summary>
    /// Takes the depth of the chart's bottom below zero (e.g. 30 for a bottom at -30 dB): a limit at
    /// -10 dB becomes an area 20 high.
    /// </summary>
    public void InvertData(double chartInvertLowerBoundary)
    {
        DataSeries = boundary.Select(p => new ArgumentValuePoint { Argument = p.Argument, Value = p.Value + chartInvertLowerBoundary }).ToArray();
    }
}
