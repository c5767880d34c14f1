namespace RT_MBA.Types;

/// <summary>
/// System of measurement.
/// </summary>
public enum TMBAMeasurementSystem : byte {
    /// <summary>
    /// Zero is metric, so default-initialised values mean metric.
    /// </summary>
    msMetric = 0, // < Metric (SI)
    msImperial = 1 // < Imperial (US)
};

/// <summary>
/// Measurement system definition.
/// </summary>
public static class TMBAMeasurementSystemConsts {
    /// <summary>
    /// Range covers both systems, zero to one.
    /// </summary>
    public const TMBAMeasurementSystem First = TMBAMeasurementSystem.msMetric;
    public const TMBAMeasurementSystem Last = TMBAMeasurementSystem.msImperial;
};
