/*
 * Four set operations, numbered difference 0, intersection 1, exclusive-or 2 and union 3.
 */
namespace RT_PCB
{
    public enum TSetOperation : byte
    {
        eSetOperation_Difference,
        eSetOperation_Intersection,
        eSetOperation_ExculsiveOr,
        eSetOperation_Union,
        /// <summary>
        /// Alias of 1, declared last so Last stays union at 3.
        /// </summary>
        eIntersection = eSetOperation_Intersection,
    }

    public static class TSetOperationConsts
    {
        public const TSetOperation First = TSetOperation.eSetOperation_Difference;
        public const TSetOperation Last = TSetOperation.eSetOperation_Union;
    }
}
