/*
 * Four byte-sized plane kinds: XY (0), XZ (1), YZ (2) and UV (3).
 */
namespace RT_PCB
{
    public enum TPlaneKind : byte
    {
        eXY,
        eXZ,
        eYZ,
        eUV
    }
    public static class TPlaneKindConsts
    {
        public const TPlaneKind First = TPlaneKind.eXY;
        public const TPlaneKind Last = TPlaneKind.eUV;
    }
}
