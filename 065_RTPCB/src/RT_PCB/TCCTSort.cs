/*
 * Defines a byte enum of four sort kinds, numbered 0 to 3, with range constants.
 */
namespace RT_PCB
{
    public enum TCCTSort : byte
    {
        eSmart = 0,
        eRandom = 1,
        eLength = 2,
        eArea = 3
    }

    public static class TCCTSortConsts
    {
        public const TCCTSort First = TCCTSort.eSmart;
        public const TCCTSort Last = TCCTSort.eArea;
    }
}
