namespace RT_MBA.Types;

/// <summary>
/// Unit of measure.
/// </summary>
public enum TMBAUnit : byte {
    /// <summary>
    /// Implicit values give eMetric zero and eImperial one.
    /// </summary>
    eMetric,
    eImperial
};

/// <summary>
/// Unit definition.
/// </summary>
public static class TMBAUnitConsts {
    public const TMBAUnit First = TMBAUnit.eMetric;
    public const TMBAUnit Last = TMBAUnit.eImperial;
};
