/*
 * Byte-sized clip operations numbered 0 to 3, with readable aliases for difference, intersection
 * and union.
 */
namespace RT_PolygonClipper
{
    public enum Tgpc_op : byte
    {
        GPC_DIFF,
        GPC_INT,
        GPC_XOR,
        GPC_UNION,
        /// <summary>
        /// These aliases share the values above, so ToString on such a value may print either name.
        /// </summary>
        Difference = GPC_DIFF,
        Intersection = GPC_INT,
        Union = GPC_UNION,
    }

    public static class Tgpc_opConsts
    {
        public const Tgpc_op First = Tgpc_op.GPC_DIFF;
        public const Tgpc_op Last = Tgpc_op.GPC_UNION;
    }
}
