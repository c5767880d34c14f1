/*
 * Models a physical clearance rule as a map from layer to clearance primitive, created with the
 * object. Its rule type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Electrical;

/// <summary>
/// A physical clearance rule: one clearance per layer.
/// </summary>
public class PhysicalClearanceData : RuleData, IPhysicalClearanceData
{
    public override RuleType RuleType => RuleType.PhysicalClearance;

    public Dictionary<ILayerData, IClearanceData> LayerToClearancePrimitivesMap { get; } = new();
    /// <summary>
    /// Exposes the same map read-only, so edits made through the class show here at once.
    /// </summary>
    IReadOnlyDictionary<ILayerData, IClearanceData> IPhysicalClearanceData.LayerToClearancePrimitivesMap => LayerToClearancePrimitivesMap;
}
