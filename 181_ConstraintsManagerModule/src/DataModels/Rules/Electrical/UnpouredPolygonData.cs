/*
 * Models an unpoured-polygon rule with two flags, one for shelved polygons and one for modified
 * ones. The rule type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Electrical;

/// <summary>
/// An unpoured-polygon rule.
/// </summary>
public class UnpouredPolygonData : RuleData, IUnpouredPolygonData
{
    public override RuleType RuleType => RuleType.UnpouredPolygon;

    public bool AllowShelved { get; set; }
    public bool AllowModified { get; set; }
}
