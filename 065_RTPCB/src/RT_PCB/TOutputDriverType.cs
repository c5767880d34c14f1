/*
 * Six byte-sized output driver kinds: unknown (0) first, then the Cylelor Gerber and plot drivers
 * (1 to 3), then the standard drivers (4 and 5).
 */
namespace RT_PCB
{
    public enum TOutputDriverType : byte
    {
        eUnknownDriver,
        eCylelorGerber,
        eCylelorPlot_Composite,
        eCylelorPlot_Final,
        eStandardDriver_Composite,
        eStandardDriver_Final
    }
    public static class TOutputDriverTypeConsts
    {
        public const TOutputDriverType First = TOutputDriverType.eUnknownDriver;
        public const TOutputDriverType Last = TOutputDriverType.eStandardDriver_Final;
    }
}
