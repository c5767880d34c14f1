using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Plane;

/// <summary>
/// The power-plane connection of pads or of vias.
/// </summary>
public interface IPowerPlaneConnectStyleByTypeData
{
    PlaneConnectStyle ConnectStyle { get; }
    LengthValue AirGap { get; }
    LengthValue Expansion { get; }
    LengthValue ConductorWidth { get; }
    ConductorsCountType ConductorsCount { get; }
}
