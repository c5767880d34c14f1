namespace PolygonClipperTypes
{
    /// <summary>
    /// The clip operations, in the order of the host's GPC (RT_PolygonClipper.Tgpc_op): difference,
    /// intersection, exclusive or, union.
    /// </summary>
    public enum Tgpc_op : byte
    {
        gpc_diff,
        gpc_int,
        gpc_xor,
        gpc_union,
        Difference = gpc_diff,
        Intersection = gpc_int,
        Union = gpc_union,
        GPC_UNION = gpc_union,
    }
}
