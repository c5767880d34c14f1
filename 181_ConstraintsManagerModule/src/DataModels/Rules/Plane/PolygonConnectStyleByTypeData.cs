/*
 * Holds how one primitive kind connects to a polygon: style, air gap, conductor width and count,
 * rotation, and a minimum distance. Nothing here ties MinDistance to IsMinDistanceDefined, so the
 * two are set independently.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Plane;

/// <summary>
/// The polygon connection of one primitive kind.
/// </summary>
public class PolygonConnectStyleByTypeData : IPolygonConnectStyleByTypeData
{
    public PolygonConnectPrimitiveType Type { get; set; }
    public PlaneConnectStyle ConnectStyle { get; set; }
    public LengthValue AirGap { get; set; }
    public LengthValue ConductorWidth { get; set; }
    public ConductorsCountType ConductorsCount { get; set; }
    public PlaneRotation Rotation { get; set; }
    public bool IsMinDistanceDefined { get; set; }
    public LengthValue MinDistance { get; set; }
}
