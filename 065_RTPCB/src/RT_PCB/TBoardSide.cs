/*
 * Defines a two-value byte enum for the top and bottom board side, with range constants.
 */
namespace RT_PCB
{
    public enum TBoardSide : byte
    {
        eBoardSide_Top = 0,
        eBoardSide_Bottom = 1
    }

    public static class TBoardSideConsts
    {
        public const TBoardSide First = TBoardSide.eBoardSide_Top;
        public const TBoardSide Last = TBoardSide.eBoardSide_Bottom;
    }
}
