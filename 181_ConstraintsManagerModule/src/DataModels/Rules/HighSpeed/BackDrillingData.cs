/*
 * Models a back-drilling rule: stub length, oversize, and plus and minus tolerances as length
 * values. It also has flags for the top and bottom layers, and its rule type is fixed as
 * BackDrilling.
 */
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.HighSpeed;

/// <summary>
/// A back-drilling rule.
/// </summary>
public class BackDrillingData : RuleData, IBackDrillingData
{
    public override RuleType RuleType => RuleType.BackDrilling;

    public LengthValue StubLength { get; set; }
    public LengthValue OverSize { get; set; }
    public LengthValue TolerancePlus { get; set; }
    public LengthValue ToleranceMinus { get; set; }
    public bool UseTopLayer { get; set; }
    public bool UseBottomLayer { get; set; }
}
