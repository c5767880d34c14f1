namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// The delay (s) of a net's item: from the start of the net to the item's start and end, and the
/// item's own.
/// </summary>
public readonly struct NetItemDelayResult
{
    public NetItemDelayResult(double startDelay, double endDelay)
    {
        StartDelay = startDelay;
        EndDelay = endDelay;
    }

    public double StartDelay { get; }

    public double EndDelay { get; }

    public double OwnDelay => EndDelay - StartDelay;
}
