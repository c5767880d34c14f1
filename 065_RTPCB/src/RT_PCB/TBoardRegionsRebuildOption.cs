/*
 * Defines a byte enum of four board region rebuild options, numbered 0 to 3, with range constants.
 */
namespace RT_PCB
{
    public enum TBoardRegionsRebuildOption : byte
    {
        brroLeaveSplitLinesUnchanged = 0,
        brroUpdateSplitLines = 1,
        brroRemoveAllSplitLines = 2,
        /// <summary>
        /// This member uses an eRebuild_ prefix, unlike the brro names before it, and holds the
        /// highest value.
        /// </summary>
        eRebuild_RestorePoints = 3
    }

    public static class TBoardRegionsRebuildOptionConsts
    {
        public const TBoardRegionsRebuildOption First = TBoardRegionsRebuildOption.brroLeaveSplitLinesUnchanged;
        public const TBoardRegionsRebuildOption Last = TBoardRegionsRebuildOption.eRebuild_RestorePoints;
    }
}
