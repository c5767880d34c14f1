using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Primitives;

/// <summary>
/// The trace geometry an impedance profile gives on one layer of a sub-stack, with its reference
/// layers.
/// </summary>
public class TraceImpedanceData : ITraceImpedanceData
{
    public Guid SubStackId { get; set; }
    public uint LayerId { get; set; }
    public string LayerName { get; set; }
    public uint RefTopLayerId { get; set; }
    public string RefTopLayerName { get; set; }
    public uint RefBottomLayerId { get; set; }
    public string RefBottomLayerName { get; set; }
    public bool IsEnabled { get; set; }
    public bool IsValid { get; set; }
    public LengthValue TraceWidth { get; set; }
    public LengthValue TraceMinWidth { get; set; }
    public LengthValue TraceMaxWidth { get; set; }
    public LengthValue TraceGap { get; set; }
    public LengthValue TraceMinGap { get; set; }
    public LengthValue TraceMaxGap { get; set; }
}
