using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;

namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

/// <summary>
/// The widths and gaps of a differential-pairs routing rule on one layer.
/// </summary>
public interface IDiffPairsRoutingByLayerData
{
    IRuleData Rule { get; }
    int Order { get; }
    uint LayerId { get; }
    string LayerName { get; }
    uint LayerColor { get; }
    LengthValue MinimumWidth { get; }
    LengthValue PreferredWidth { get; }
    LengthValue MaximumWidth { get; }
    LengthValue MinimumGap { get; }
    LengthValue PreferredGap { get; }
    LengthValue MaximumGap { get; }
    bool IsMinValueInvalid { get; }
    bool IsPrefValueInvalid { get; }
    bool IsMaxValueInvalid { get; }
    bool IsMinGapValueInvalid { get; }
    bool IsPrefGapValueInvalid { get; }
    bool IsMaxGapValueInvalid { get; }

    /// <summary>
    /// Any of the widths or gaps is out of order with the others of its kind.
    /// </summary>
    bool HasInvalidData { get; }

    /// <summary>
    /// The widths are still those a new layer entry starts with.
    /// </summary>
    bool HasDefaultWidthValues { get; }

    /// <summary>
    /// The gaps are still those a new layer entry starts with.
    /// </summary>
    bool HasDefaultGapValues { get; }
}
