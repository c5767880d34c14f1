using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Mask;

/// <summary>
/// A paste-mask expansion rule; UsePercents tells whether the length or the percents apply.
/// </summary>
public interface IPasteMaskExpansionData : IRuleData
{
    LengthValue Expansion { get; }
    RelativePercentValue Percents { get; }
    bool UsePercents { get; }
    bool UsePaste { get; }
    bool UseTopPaste { get; }
    bool UseBottomPaste { get; }
}
