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

    IReadOnlyList<ITransmissionLineElement> TransmissionLineWithCalculatedResult { get; }

    IImpedanceResult ImpedanceOfLongestSection { get; }

    double MaxDelaySec { get; }

    double MaxCrosstalk { get; }

    IEnumerable<ILossesResult> InsertionLossesResults { get; }

    IEnumerable<ILossesResult> ReturnLossesResults { get; }

    (double Min, double Max)? GetImpedanceForNetItem(INetItemDataModel netItem);

    (double Min, double Max)? GetImpedanceForTransmissionLineElement(ITransmissionLineElement lineItem);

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
