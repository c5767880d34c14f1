using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Mask;

/// <summary>
/// A paste-mask expansion rule; UsePercents tells whether the length or the percents apply.
/// </summary>
public class PasteMaskExpansionData : RuleData, IPasteMaskExpansionData
{
    public override RuleType RuleType => RuleType.PasteMaskExpansion;

    public LengthValue Expansion { get; set; }
    public RelativePercentValue Percents { get; set; }
    public bool UsePercents { get; set; }
    public bool UsePaste { get; set; }
    public bool UseTopPaste { get; set; }
    public bool UseBottomPaste { get; set; }
}
