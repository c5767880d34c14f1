/*
 * Five sort orders, 0 to 4. Sorting by name is 4 and is Last.
 */
namespace RT_PCB
{
    public enum TSortBy : byte
    {
        eSortByAXThenAY,
        eSortByAXThenDY,
        eSortByAYThenAX,
        eSortByDYThenAX,
        eSortByName,
    }

    public static class TSortByConsts
    {
        public const TSortBy First = TSortBy.eSortByAXThenAY;
        public const TSortBy Last = TSortBy.eSortByName;
    }
}
