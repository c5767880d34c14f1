/*
 * Byte enum of four dielectric kinds with values 0 to 3, where 0 is eNoDielectric; the consts
 * class gives First and Last for range checks.
 */
namespace Pcbtypes
{
    public enum TDielectricType : byte
    {
        eNoDielectric = 0,
        eCore = 1,
        ePrePreg = 2,
        eSurfaceMaterial = 3
    }

    public static class TDielectricTypeConsts
    {
        public const TDielectricType First = TDielectricType.eNoDielectric;
        public const TDielectricType Last = TDielectricType.eSurfaceMaterial;
    }
}
