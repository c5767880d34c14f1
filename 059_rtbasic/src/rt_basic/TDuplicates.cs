/*
 * Three byte values for handling duplicates, 0 to 2, with First and Last bounding them.
 */
namespace rt_basic
{
    public enum TDuplicates : byte
    {
        dupIgnore,
        dupAccept,
        dupError,
    }
    public static class TDuplicatesConsts
    {
        public const TDuplicates First = TDuplicates.dupIgnore;
        public const TDuplicates Last = TDuplicates.dupError;
    }
}
