/*
 * Read-only view of one layer's neck-down entry in a rule, giving layer identity, display details,
 * order and an optional length.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

public interface IRoutingNeckDownByLayerData
{
    IRuleData Rule { get; }
    int Order { get; }
    uint LayerId { get; }
    string LayerName { get; }
    uint LayerColor { get; }
    LayerType LayerType { get; }
    /// <summary>
    /// Nullable, so an entry may hold no length.
    /// </summary>
    LengthValue? Length { get; }
}
