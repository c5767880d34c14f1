using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Plane;

/// <summary>
/// A polygon connect style rule; in advanced mode through-hole pads, SMD pads and vias each have
/// their own connection.
/// </summary>
public interface IPolygonConnectStyleData : IRuleData
{
    bool Advanced { get; }
    PlaneConnectStyle ConnectStyle { get; }
    LengthValue AirGap { get; }
    LengthValue ConductorWidth { get; }
    ConductorsCountType ConductorsCount { get; }
    PlaneRotation Rotation { get; }
    IPolygonConnectStyleByTypeData THPad { get; }
    IPolygonConnectStyleByTypeData SMDPad { get; }
    IPolygonConnectStyleByTypeData Via { get; }
}
