/*
 * Feeds a chart with a losses specification's boundaries: SetBoundaries splits them by
 * IsLowerBoundary into two line collections. Reset empties both collections and zeroes the
 * frequency range, which otherwise changes only through its setter.
 */
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.UI.ViewModels.Charting;

namespace SIAnalyzer.UI.ViewModels;

/// <summary>
/// The preview chart of a losses specification: its upper and lower boundaries as lines, over the
/// frequencies up to the specification's target.
/// </summary>
public class BoundaryChartViewModel : NotifyPropertyChangedBase
{
    private double maxFrequencyRange;

    public ObservableCollectionEx<ArgumentValuePoint[]> UpperBoundaries { get; } = new ObservableCollectionEx<ArgumentValuePoint[]>();

    public ObservableCollectionEx<ArgumentValuePoint[]> LowerBoundaries { get; } = new ObservableCollectionEx<ArgumentValuePoint[]>();

    public double MaxFrequencyRange
    {
        get => maxFrequencyRange;
        set => Set(ref maxFrequencyRange, value);
    }

    public void SetBoundaries(IEnumerable<LossesBoundary> boundaries)
    {
        // A null input is treated as empty, so both collections are cleared.
        var list = boundaries?.ToList() ?? new List<LossesBoundary>();
        UpperBoundaries.ReplaceAll(list.Where(b => !b.IsLowerBoundary).Select(ToPoints));
        LowerBoundaries.ReplaceAll(list.Where(b => b.IsLowerBoundary).Select(ToPoints));
    }

    public void Reset()
    {
        UpperBoundaries.Clear();
        LowerBoundaries.Clear();
        MaxFrequencyRange = 0;
    }

    /// <summary>
    /// Each boundary becomes a two-point segment from its start to its end frequency, e.g. 0 GHz at
    /// -1 and 10 GHz at -3 give (0, -1) and (10, -3).
    /// </summary>
    private static ArgumentValuePoint[] ToPoints(LossesBoundary boundary) => new[]
    {
        new ArgumentValuePoint { Argument = boundary.StartFrequencyGHz, Value = boundary.StartMagnitude },
        new ArgumentValuePoint { Argument = boundary.EndFrequencyGHz, Value = boundary.EndMagnitude }
    };
}
