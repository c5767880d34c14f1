using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SMT;

/// <summary>
/// The SMD-to-plane rule: the distance it allows.
/// </summary>
public class SMDToPlaneData : RuleData, ISMDToPlaneData
{
    public override RuleType RuleType => RuleType.SMDToPlane;

    public LengthValue Distance { get; set; }

}
