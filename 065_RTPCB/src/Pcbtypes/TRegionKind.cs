/*
 * Byte enum of four region kinds with values 0 to 3, where the zero default is copper and
 * eRegionKind_BoardCutout is Last.
 */
namespace Pcbtypes
{
    public enum TRegionKind : byte
    {
        eRegionKind_Copper = 0,
        eRegionKind_Cutout = 1,
        eRegionKind_NamedRegion = 2,
        eRegionKind_BoardCutout = 3
    }

    public static class TRegionKindConsts
    {
        public const TRegionKind First = TRegionKind.eRegionKind_Copper;
        public const TRegionKind Last = TRegionKind.eRegionKind_BoardCutout;
    }
}
