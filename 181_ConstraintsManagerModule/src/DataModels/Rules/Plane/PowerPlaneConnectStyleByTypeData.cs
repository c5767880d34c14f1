using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Plane;

/// <summary>
/// The power-plane connection of pads or of vias.
/// </summary>
public class PowerPlaneConnectStyleByTypeData : IPowerPlaneConnectStyleByTypeData
{
    /// <summary>Whether this is the pads' or the vias' connection.</summary>
    public PlaneConnectPrimitiveType Type { get; set; }

    public PlaneConnectStyle ConnectStyle { get; set; }
    public LengthValue AirGap { get; set; }
    public LengthValue Expansion { get; set; }
    public LengthValue ConductorWidth { get; set; }
    public ConductorsCountType ConductorsCount { get; set; }
}
