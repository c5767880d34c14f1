/*
 * Two-member byte enum of plotter languages, 0 for HPGL and 1 for DMPL, bounded by First and Last.
 */
namespace Pcbtypes
{
    public enum TPlotterLanguage : byte
    {
        ePlotterLanguageHPGL = 0,
        ePlotterLanguageDMPL = 1
    }

    public static class TPlotterLanguageConsts
    {
        public const TPlotterLanguage First = TPlotterLanguage.ePlotterLanguageHPGL;
        public const TPlotterLanguage Last = TPlotterLanguage.ePlotterLanguageDMPL;
    }
}
