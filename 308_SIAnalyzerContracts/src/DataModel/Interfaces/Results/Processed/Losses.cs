using System.Collections.Generic;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.Contracts.DataModel.Interfaces.Results.Processed;

/// <summary>
/// A point of a losses curve: a frequency (Hz) and the magnitude there (dB).
/// </summary>
public readonly struct LossesResultPoint
{
    public LossesResultPoint(double frequencyHz, double magnitude)
    {
        FrequencyHz = frequencyHz;
        Magnitude = magnitude;
    }

    public double FrequencyHz { get; }

    public double FrequencyGHz => FrequencyHz / 1e9;

    public double Magnitude { get; }
}

/// <summary>
/// Where a losses curve crosses its limit: the frequency (Hz), the curve's magnitude and how far it
/// lies past the limit.
/// </summary>
public readonly struct LossesViolation
{
    public LossesViolation(double frequencyHz, double magnitudeOnChart, double deviation)
    {
        FrequencyHz = frequencyHz;
        MagnitudeOnChart = magnitudeOnChart;
        Deviation = deviation;
    }

    public double FrequencyHz { get; }

    public double MagnitudeOnChart { get; }

    public double Deviation { get; }
}

/// <summary>
/// A losses curve of a net (or pair) from the solver's S-parameters.
/// </summary>
public interface ILossesResult
{
    string NetId { get; }

    string DiffPairNetId { get; }

    string DisplayName { get; }

    IReadOnlyList<LossesResultPoint> ChartPoints { get; }

    /// <summary>True where the curve's worst value is its greatest (return losses).</summary>
    bool ShowMaxMagnitude { get; }
}

/// <summary>
/// A TDR curve of a net or pair: the reflected to incident voltage ratio over time (s).
/// </summary>
public interface ITdrData
{
    string NetId { get; }

    string DisplayName { get; }

    IReadOnlyList<(double reflectedToIncidentVoltageRatio, double timeSec)> Data { get; }
}
