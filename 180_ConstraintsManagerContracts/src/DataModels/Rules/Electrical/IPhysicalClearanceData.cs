using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Contracts.DataModels.Rules.Electrical;

/// <summary>
/// A physical clearance rule: one clearance per layer.
/// </summary>
public interface IPhysicalClearanceData : IRuleData
{
    IReadOnlyDictionary<ILayerData, IClearanceData> LayerToClearancePrimitivesMap { get; }
}
