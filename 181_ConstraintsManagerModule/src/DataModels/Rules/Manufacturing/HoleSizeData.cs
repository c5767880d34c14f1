using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Manufacturing;

/// <summary>
/// A hole-size rule; MeasurementMethod tells whether the lengths or the percents apply.
/// </summary>
public class HoleSizeData : RuleData, IHoleSizeData
{
    public override RuleType RuleType => RuleType.HoleSize;

    public LengthValue Minimum { get; set; }
    public LengthValue Maximum { get; set; }
    public RelativePercentValue MinimumPercents { get; set; }
    public RelativePercentValue MaximumPercents { get; set; }
    public HoleSizeMeasurementMethod MeasurementMethod { get; set; }
}
