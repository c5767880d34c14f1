using ConstraintsManager.Contracts.DataModels.Rules.Mask;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Mask;

/// <summary>
/// A solder-mask expansion rule.
/// </summary>
public class SolderMaskExpansionData : RuleData, ISolderMaskExpansionData
{
    public override RuleType RuleType => RuleType.SolderMaskExpansion;

    public LengthValue Expansion { get; set; }
    public LengthValue Top { get; set; }
    public LengthValue Bottom { get; set; }
    public bool TopAndBottomLinked { get; set; }
    public bool TentingTop { get; set; }
    public bool TentingBottom { get; set; }
    public bool FromHoleEdge { get; set; }
}
