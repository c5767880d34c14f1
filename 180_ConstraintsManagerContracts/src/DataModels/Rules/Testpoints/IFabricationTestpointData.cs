/*
 * Fabrication testpoint rule values, member for member the same as the assembly testpoint data:
 * minimum, maximum and preferred size and hole, optional grid origin, size and tolerance, side and
 * under-component flags, and clearances to other testpoints, component bodies, the board edge, and
 * pad and via holes.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Testpoints;

public interface IFabricationTestpointData : IRuleData
{
    LengthValue MinSize { get; }
    LengthValue MinHole { get; }
    LengthValue MaxSize { get; }
    LengthValue MaxHole { get; }
    LengthValue PreferredSize { get; }
    LengthValue PreferredHole { get; }
    bool UseGrid { get; }
    LengthValue GridOriginX { get; }
    LengthValue GridOriginY { get; }
    LengthValue GridSize { get; }
    LengthValue GridTolerance { get; }
    bool UnderComponent { get; }
    bool UseTopSide { get; }
    bool UseBottomSide { get; }
    LengthValue MinInterSpacing { get; }
    LengthValue ComponentBodyClearance { get; }
    LengthValue BoardEdgeClearance { get; }
    LengthValue DistanceToPadHole { get; }
    LengthValue DistanceToViaHole { get; }
}
