/*
 * Kinds of board validation messages.
 */
namespace Melnotro.Designer.Mechatronic.Contracts.Design.Board;

public enum MessageFormatingType
{
    /// <summary>
    /// Values are implicit and start at 0, so inserting or reordering members changes any stored
    /// numbers.
    /// </summary>
    CrossingSplitLinesWithBendingAreas,
    BendingIntersectSeveralRegions,
    CrossingBendingAreas,
    AreaDistanceValidity,
    AreaDistanceValidityForWarning,
    BendingLinesApproximation,
    AreaDistanceValidityForWarningRF2,
    // Another version's name that part 009 reads.
    Coordinates,
}
