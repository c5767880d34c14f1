using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Primitives;

/// <summary>
/// The trace geometry an impedance profile gives on one layer of a sub-stack, with its reference
/// layers.
/// </summary>
public interface ITraceImpedanceData
{
    Guid SubStackId { get; }
    uint LayerId { get; }
    string LayerName { get; }
    uint RefTopLayerId { get; }
    string RefTopLayerName { get; }
    uint RefBottomLayerId { get; }
    string RefBottomLayerName { get; }
    bool IsEnabled { get; }
    bool IsValid { get; }
    LengthValue TraceWidth { get; }
    LengthValue TraceMinWidth { get; }
    LengthValue TraceMaxWidth { get; }
    LengthValue TraceGap { get; }
    LengthValue TraceMinGap { get; }
    LengthValue TraceMaxGap { get; }
}
