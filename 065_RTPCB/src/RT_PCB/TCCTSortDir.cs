/*
 * Defines a two-value byte enum for sort direction, with range constants.
 */
namespace RT_PCB
{
    public enum TCCTSortDir : byte
    {
        eUp = 0,
        eDown = 1
    }

    public static class TCCTSortDirConsts
    {
        public const TCCTSortDir First = TCCTSortDir.eUp;
        public const TCCTSortDir Last = TCCTSortDir.eDown;
    }
}
