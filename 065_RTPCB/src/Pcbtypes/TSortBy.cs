/*
 * Byte enum of five sort orders with values 0 to 4: four sort by coordinate pairs, and eSortByName
 * is last at 4.
 */
namespace Pcbtypes
{
    public enum TSortBy : byte
    {
        eSortByAXThenAY = 0,
        eSortByAXThenDY = 1,
        eSortByAYThenAX = 2,
        eSortByDYThenAX = 3,
        eSortByName = 4
    }

    public static class TSortByConsts
    {
        public const TSortBy First = TSortBy.eSortByAXThenAY;
        public const TSortBy Last = TSortBy.eSortByName;
    }
}
