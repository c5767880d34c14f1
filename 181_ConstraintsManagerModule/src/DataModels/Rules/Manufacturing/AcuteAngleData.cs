/*
 * Models an acute-angle rule: a minimum angle in degrees and a flag that limits the check to
 * tracks. The rule type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Manufacturing;

/// <summary>
/// An acute-angle rule.
/// </summary>
public class AcuteAngleData : RuleData, IAcuteAngleData
{
    public override RuleType RuleType => RuleType.AcuteAngle;

    public AngleDegreeValue MinimumAngle { get; set; }
    public bool CheckTracksOnly { get; set; }
}
