using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Plane;

/// <summary>
/// A polygon connect style rule; in advanced mode through-hole pads, SMD pads and vias each have
/// their own connection.
/// </summary>
public class PolygonConnectStyleData : RuleData, IPolygonConnectStyleData
{
    public override RuleType RuleType => RuleType.PolygonConnectStyle;

    public bool Advanced { get; set; }
    public PlaneConnectStyle ConnectStyle { get; set; }
    public LengthValue AirGap { get; set; }
    public LengthValue ConductorWidth { get; set; }
    public ConductorsCountType ConductorsCount { get; set; }
    public PlaneRotation Rotation { get; set; }
    public IPolygonConnectStyleByTypeData THPad { get; set; }
    public IPolygonConnectStyleByTypeData SMDPad { get; set; }
    public IPolygonConnectStyleByTypeData Via { get; set; }

    /// <summary>
    /// The minimum distance of a simple rule (an advanced one keeps one per primitive kind).
    /// </summary>
    public bool IsMinDistanceDefined { get; set; }
    public LengthValue MinDistance { get; set; }

    /// <summary>
    /// The per-kind styles of an advanced rule: through-hole pads, SMD pads, vias.
    /// </summary>
    public IEnumerable<PolygonConnectStyleByTypeData> PolygonConnectStyles =>
        new[] { THPad, SMDPad, Via }.OfType<PolygonConnectStyleByTypeData>();
}
