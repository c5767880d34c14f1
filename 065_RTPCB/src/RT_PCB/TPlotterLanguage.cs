/*
 * Two byte-sized plotter languages, HPGL (0) and DMPL (1). HPGL is the default value.
 */
namespace RT_PCB
{
    public enum TPlotterLanguage : byte
    {
        ePlotterLanguageHPGL,
        ePlotterLanguageDMPL
    }
    public static class TPlotterLanguageConsts
    {
        public const TPlotterLanguage First = TPlotterLanguage.ePlotterLanguageHPGL;
        public const TPlotterLanguage Last = TPlotterLanguage.ePlotterLanguageDMPL;
    }
}
