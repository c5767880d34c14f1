/*
 * Seven byte-sized layer stack table column kinds, from layer number (0) to substack (6). A column
 * added after eSubstack must also become Last, or loops from First to Last miss it.
 */
namespace RT_PCB
{
    public enum TLayerStackTableColumnType : byte
    {
        eLayerNumber,
        eLayerName,
        eLayerMaterial,
        eLayerThickness,
        eLayerConstant,
        eLayerGerber,
        eSubstack,
    }
    public static class TLayerStackTableColumnTypeConsts
    {
        public const TLayerStackTableColumnType First = TLayerStackTableColumnType.eLayerNumber;
        public const TLayerStackTableColumnType Last = TLayerStackTableColumnType.eSubstack;
    }
}
