/*
 * Four byte-sized layer stack styles, 0 to 3 in declaration order, bounded by First (pairs) and
 * Last (custom) for loops and range checks.
 */
namespace RT_PCB
{
    public enum TLayerStackStyle : byte
    {
        eLayerStack_Pairs,
        eLayerStacks_InsidePairs,
        eLayerStackBuildup,   
        eLayerStackCustom
    }
    public static class TLayerStackStyleConsts
    {
        public const TLayerStackStyle First = TLayerStackStyle.eLayerStack_Pairs;
        public const TLayerStackStyle Last = TLayerStackStyle.eLayerStackCustom;
    }
}
