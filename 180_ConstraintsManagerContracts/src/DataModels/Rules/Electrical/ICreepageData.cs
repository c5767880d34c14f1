/*
 * Read-only creepage rule values: a distance and two flags limiting where it applies.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Electrical;

/// <summary>
/// A creepage-distance rule.
/// </summary>
public interface ICreepageData : IRuleData
{
    LengthValue Distance { get; }
    bool ApplyToPolygonPour { get; }
    bool IgnoreInternalLayers { get; }
}
