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
    // The reader fills the three kinds' styles in place, so a rule starts with one of each.
    public IPolygonConnectStyleByTypeData THPad { get; set; } = new PolygonConnectStyleByTypeData { Type = PolygonConnectPrimitiveType.Pad };
    public IPolygonConnectStyleByTypeData SMDPad { get; set; } = new PolygonConnectStyleByTypeData { Type = PolygonConnectPrimitiveType.SMDPad };
    public IPolygonConnectStyleByTypeData Via { get; set; } = new PolygonConnectStyleByTypeData { Type = PolygonConnectPrimitiveType.Via };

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
