using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Plane;

/// <summary>
/// A power-plane connect style rule; in advanced mode pads and vias each have their own connection.
/// </summary>
public class PowerPlaneConnectStyleData : RuleData, IPowerPlaneConnectStyleData
{
    public override RuleType RuleType => RuleType.PowerPlaneConnectStyle;

    public bool Advanced { get; set; }
    public PlaneConnectStyle ConnectStyle { get; set; }
    public LengthValue AirGap { get; set; }
    public LengthValue Expansion { get; set; }
    public LengthValue ConductorWidth { get; set; }
    public ConductorsCountType ConductorsCount { get; set; }
    public IPowerPlaneConnectStyleByTypeData Pad { get; set; } =
        new PowerPlaneConnectStyleByTypeData { Type = PlaneConnectPrimitiveType.Pad };
    public IPowerPlaneConnectStyleByTypeData Via { get; set; } =
        new PowerPlaneConnectStyleByTypeData { Type = PlaneConnectPrimitiveType.Via };

    /// <summary>
    /// The per-kind styles of an advanced rule: pads, vias.
    /// </summary>
    public IEnumerable<PowerPlaneConnectStyleByTypeData> PlaneConnectTypes =>
        new[] { Pad, Via }.OfType<PowerPlaneConnectStyleByTypeData>();
}
