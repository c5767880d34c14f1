/*
 * Byte-sized daisy-chain styles numbered 0 to 2, with First and Last naming the lowest and highest
 * member for range loops or checks.
 */
namespace Pcbtypes
{
    public enum TDaisyChainStyle : byte
    {
        eDaisyChainLoad = 0,
        eDaisyChainTerminator = 1,
        eDaisyChainSource = 2
    }

    public static class TDaisyChainStyleConsts
    {
        public const TDaisyChainStyle First = TDaisyChainStyle.eDaisyChainLoad;
        public const TDaisyChainStyle Last = TDaisyChainStyle.eDaisyChainSource;
    }
}
