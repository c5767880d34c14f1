namespace Melnotro.SimData.DocumentViews.Model;

/// <summary>The six fixed measurements of the active wave.</summary>
public enum WaveMeasurementType
{
    RiseTime,
    FallTime,
    Min,
    Max,
    BaseLine,
    TopLine,
}

/// <summary>
/// One row of the waveform measurements: a measurement of the active wave (its type and name) with
/// its value and, for the extremes, the X where it is reached.
/// </summary>
public class WaveMeasurement : Measurement
{
    public WaveMeasurement(WaveMeasurementType type, string name) : base(name)
    {
        Type = type;
    }

    public WaveMeasurementType Type { get; }

    /// <summary>Blanks the value and X of the row (no active wave).</summary>
    public void ClearMeasurements()
    {
        Value = string.Empty;
        X = string.Empty;
    }
}
