using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Contracts.DataModels.ConstraintSets;

/// <summary>
/// Which constraint sets a board may use: a set taken from a board belongs to that board; a set
/// of no board (a library or template set) may be used by any.
/// </summary>
public static class ConstraintSetHelpers
{
    public static bool IsValidForBoard(this IConstraintSetData constraintSet, string boardId, IFeatureSupportInfoProvider featureSupportInfoProvider)
    {
        return constraintSet != null
               && (string.IsNullOrEmpty(constraintSet.OriginBoard) || string.Equals(constraintSet.OriginBoard, boardId, StringComparison.OrdinalIgnoreCase));
    }

    public static bool IsValidForBoard(this IConstraintSetData constraintSet, IBoardInformationRepository boardInformation, IFeatureSupportInfoProvider featureSupportInfoProvider)
    {
        return constraintSet.IsValidForBoard(boardInformation?.GetBoardId(), featureSupportInfoProvider);
    }
}
