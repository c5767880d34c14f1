/*
 * Three paint scale modes, byte values 0 to 2, with psmScreen first and psmPrint last.
 */
namespace rt_basic
{
    public enum TPaintScaleMode : byte
    {
        psmScreen,
        psmDefault,
        psmPrint,
    }
    public static class TPaintScaleModeConsts
    {
        public const TPaintScaleMode First = TPaintScaleMode.psmScreen;
        public const TPaintScaleMode Last = TPaintScaleMode.psmPrint;
    }
}
