/*
 * Lists three RT_PCB union type ids as indexed unions in one static readonly array.
 */
namespace UnionPCBPanelUtils
{
public class Consts
{
    public static readonly RT_PCB.TUnionTypeID[] cIndexedUnions = new RT_PCB.TUnionTypeID[]
    {
        RT_PCB.TUnionTypeID.eUnionTypeID_SimpleUnion,
        RT_PCB.TUnionTypeID.eUnionTypeID_ViaStitching,
        RT_PCB.TUnionTypeID.eUnionTypeID_ViaShielding
    };
}
}
