/*
 * Three byte-sized overlay scopes: both (0), top (1) and bottom (2). Both is the default value.
 */
namespace RT_PCB
{
    public enum TOverlayLayerScope : byte
    {
        olsBoth,
        olsTop,
        olsBottom
    }
    public static class TOverlayLayerScopeConsts
    {
        public const TOverlayLayerScope First = TOverlayLayerScope.olsBoth;
        public const TOverlayLayerScope Last = TOverlayLayerScope.olsBottom;
    }
}
