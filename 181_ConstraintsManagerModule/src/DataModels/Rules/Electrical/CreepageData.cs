/*
 * Models a creepage rule: a distance as a length value, with flags for polygon pours and internal
 * layers. Its rule type is fixed as Creepage.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Electrical;

/// <summary>
/// A creepage-distance rule.
/// </summary>
public class CreepageData : RuleData, ICreepageData
{
    public override RuleType RuleType => RuleType.Creepage;

    public LengthValue Distance { get; set; }
    public bool ApplyToPolygonPour { get; set; }
    public bool IgnoreInternalLayers { get; set; }
}
