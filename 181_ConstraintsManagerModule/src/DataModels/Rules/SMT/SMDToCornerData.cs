/*
 * Holds an SMD-to-corner rule as a single length, Distance, with RuleType fixed to SMDToCorner.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SMT;

public class SMDToCornerData : RuleData, ISMDToCornerData
{
    public override RuleType RuleType => RuleType.SMDToCorner;

    public LengthValue Distance { get; set; }
}
