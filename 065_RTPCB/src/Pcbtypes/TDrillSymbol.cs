/*
 * Byte enum of three drill symbol styles with values 0 to 2, bounded by First and Last.
 */
namespace Pcbtypes
{
    public enum TDrillSymbol : byte
    {
        eSymbols = 0,
        eNumbers = 1,
        eLetters = 2
    }

    public static class TDrillSymbolConsts
    {
        public const TDrillSymbol First = TDrillSymbol.eSymbols;
        public const TDrillSymbol Last = TDrillSymbol.eLetters;
    }
}
