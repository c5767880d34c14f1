/*
 * Defines three byte-sized placement outcomes, two abort kinds at 0 and 1 and success at 2, plus
 * inclusive bounds.
 */
namespace xPCBTypes;

/// <summary>
/// Because the abort value sits at 0, an unset TPlacementResult reads as
/// eSingleObjectPlacementProcessAborted, not success.
/// </summary>
public enum TPlacementResult : byte
{
    eSingleObjectPlacementProcessAborted = 0x0,
    eWholeObjectPlacementAborted = 0x1,
    eObjectPlacementSuccessfull = 0x2
}

public static class TPlacementResultConsts
{
    public const TPlacementResult First = TPlacementResult.eSingleObjectPlacementProcessAborted;
    public const TPlacementResult Last = TPlacementResult.eObjectPlacementSuccessfull;
}
