using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Plane;

/// <summary>
/// A power-plane connect style rule; in advanced mode pads and vias each have their own connection.
/// </summary>
public interface IPowerPlaneConnectStyleData : IRuleData
{
    bool Advanced { get; }
    PlaneConnectStyle ConnectStyle { get; }
    LengthValue AirGap { get; }
    LengthValue Expansion { get; }
    LengthValue ConductorWidth { get; }
    ConductorsCountType ConductorsCount { get; }
    IPowerPlaneConnectStyleByTypeData Pad { get; }
    IPowerPlaneConnectStyleByTypeData Via { get; }
}
