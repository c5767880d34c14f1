namespace SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

/// <summary>
/// One straight piece of a losses limit: from a start to an end frequency (GHz) the limit goes from a
/// start to an end magnitude (dB); a lower boundary is one the curve must stay above.
/// </summary>
public readonly struct LossesBoundary
{
    public LossesBoundary(double startFrequencyGHz, double endFrequencyGHz, double startMagnitude, double endMagnitude, bool isLowerBoundary)
    {
        StartFrequencyGHz = startFrequencyGHz;
        EndFrequencyGHz = endFrequencyGHz;
        StartMagnitude = startMagnitude;
        EndMagnitude = endMagnitude;
        IsLowerBoundary = isLowerBoundary;
    }

    public double StartFrequencyGHz { get; }

    public double EndFrequencyGHz { get; }

    public double StartFrequencyHz => StartFrequencyGHz * 1e9;

    public double EndFrequencyHz => EndFrequencyGHz * 1e9;

    public double StartMagnitude { get; }

    public double EndMagnitude { get; }

    public bool IsLowerBoundary { get; }
}
