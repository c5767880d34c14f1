namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// Whether hole sizes are given as lengths or as percents of the pad.
/// </summary>
public enum HoleSizeMeasurementMethod
{
    Absolute,
    Percent,
    Relative
}
