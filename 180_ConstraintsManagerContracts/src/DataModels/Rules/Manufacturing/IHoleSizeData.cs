using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;

/// <summary>
/// A hole-size rule; MeasurementMethod tells whether the lengths or the percents apply.
/// </summary>
public interface IHoleSizeData : IRuleData
{
    LengthValue Minimum { get; }
    LengthValue Maximum { get; }
    RelativePercentValue MinimumPercents { get; }
    RelativePercentValue MaximumPercents { get; }
    HoleSizeMeasurementMethod MeasurementMethod { get; }
}
