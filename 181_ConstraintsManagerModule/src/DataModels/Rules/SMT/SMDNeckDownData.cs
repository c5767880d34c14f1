/*
 * Holds an SMD neck-down rule as a single relative percent value, with RuleType fixed to
 * SMDNeckDown.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SMT;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SMT;

public class SMDNeckDownData : RuleData, ISMDNeckDownData
{
    public override RuleType RuleType => RuleType.SMDNeckDown;

    public RelativePercentValue NeckDown { get; set; }
}
