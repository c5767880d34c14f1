using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;

/// <summary>
/// The impedance of a section of a net's result.
/// </summary>
public interface IImpedanceResult
{
    double Impedance { get; }
}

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

/// <summary>
/// An impedance outside the specification's boundaries: above the upper (or below the lower).
/// </summary>
public readonly struct ImpedanceViolation
{
    public ImpedanceViolation(bool isAboveUpperBoundary)
    {
        IsAboveUpperBoundary = isAboveUpperBoundary;
    }

    public bool IsAboveUpperBoundary { get; }
}

/// <summary>
/// A net's (or pair's) simulation result as the analyzer reads it: impedance, delay, crosstalk and
/// losses, outdated once the board changed after the analysis.
/// </summary>
public interface IProcessedResult
{
    bool IsOutdated { get; }

    IReadOnlyList<INetItemDataModel> NetItemsTransmissionLineWithCalculatedResult { get; }

    IImpedanceResult ImpedanceOfLongestSection { get; }

    double MaxDelaySec { get; }

    double MaxCrosstalk { get; }

    ILossesResult InsertionLossesResult { get; }

    ILossesResult ReturnLossesResult { get; }

    IEnumerable<ILossesResult> InsertionLossesResults { get; }

    IEnumerable<ILossesResult> ReturnLossesResults { get; }

    (double minImpedance, double maxImpedance)? GetImpedanceForNetItem(INetItemDataModel netItem);

    (double minImpedance, double maxImpedance)? GetImpedanceForTransmissionLineElement(ITransmissionLineElement lineItem);

    NetItemDelayResult? GetDelayForNetItem(INetItemDataModel netItem);
}

/// <summary>
/// A differential pair's result: each of its two nets' impedance and delay.
/// </summary>
public interface IDiffPairProcessedResult : IProcessedResult
{
    IImpedanceResult ImpedanceOfLongestSectionPositive { get; }

    IImpedanceResult ImpedanceOfLongestSectionNegative { get; }

    double MaxDelaySecPositive { get; }

    double MaxDelaySecNegative { get; }
}
