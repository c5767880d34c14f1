/*
 * Assembly testpoint rule values, all read-only: minimum, maximum and preferred pad size and hole,
 * optional grid placement with origin, size and tolerance, flags for the top and bottom side and
 * for placing under components, and clearances to other testpoints, component bodies, the board
 * edge, and pad and via holes.
 */
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Contracts.DataModels.Rules.Testpoints;

public interface IAssemblyTestpointData : IRuleData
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
