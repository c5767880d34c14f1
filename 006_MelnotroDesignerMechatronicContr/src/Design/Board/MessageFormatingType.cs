namespace Melnotro.Designer.Mechatronic.Contracts.Design.Board;

public enum MessageFormatingType
{
    CrossingSplitLinesWithBendingAreas,
    BendingIntersectSeveralRegions,
    CrossingBendingAreas,
    AreaDistanceValidity,
    AreaDistanceValidityForWarning,
    BendingLinesApproximation,
    AreaDistanceValidityForWarningRF2
}
