/*
 * Per-layer width entry for a rule, giving layer identity and stack data, minimum, preferred and
 * maximum widths, an invalid flag for each value plus an overall one, and a way to apply defaults.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Routing;

public interface IWidthByLayerData
{
    IRuleData Rule { get; }
    int Order { get; }

    uint LayerId { get; }
    string LayerName { get; }
    uint LayerColor { get; }
    LayerType LayerType { get; }
    ILayerStackData LayerStackData { get; }

    LengthValue Minimum { get; }

    LengthValue Preferred { get; }

    LengthValue Maximum { get; }

    bool IsMinValueInvalid { get; }
    bool IsPrefValueInvalid { get; }
    bool IsMaxValueInvalid { get; }
    bool HasInvalidData { get; }

    bool HasDefaultValues { get; }

    /// <summary>
    /// The only member here that changes state; all others are get-only.
    /// </summary>
    void SetDefaultValues();
}
