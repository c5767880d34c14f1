/*
 * Read-only polygon connection settings for one PolygonConnectPrimitiveType: style, air gap,
 * conductor width, conductor count and rotation, and a MinDistance that comes with an
 * IsMinDistanceDefined flag.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Plane;

/// <summary>
/// The polygon connection of one primitive kind.
/// </summary>
public interface IPolygonConnectStyleByTypeData
{
    PolygonConnectPrimitiveType Type { get; }
    PlaneConnectStyle ConnectStyle { get; }
    LengthValue AirGap { get; }
    LengthValue ConductorWidth { get; }
    ConductorsCountType ConductorsCount { get; }
    PlaneRotation Rotation { get; }
    bool IsMinDistanceDefined { get; }
    LengthValue MinDistance { get; }
}
