/*
 * Two-member byte enum that tells copper layers (0) from dielectrics (1), bounded by First and
 * Last.
 */
namespace Pcbtypes
{
    public enum TLayerObjectKind : byte
    {
        eCopperLayer = 0,
        eDielectric = 1
    }

    public static class TLayerObjectKindConsts
    {
        public const TLayerObjectKind First = TLayerObjectKind.eCopperLayer;
        public const TLayerObjectKind Last = TLayerObjectKind.eDielectric;
    }
}
