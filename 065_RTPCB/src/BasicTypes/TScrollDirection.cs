/*
 * Eighteen scroll directions held in one byte and numbered 0 to 17 by position, from eChartLeft to
 * eVertPageDown. Only eChartLeft is fixed at 0, so reordering changes the numbers of later
 * members. First and Last must keep naming the two ends.
 */
namespace BasicTypes
{
    public enum TScrollDirection : byte
    {
        eChartLeft = 0,
        eChartRight,
        eCursorLeft,
        eCursorRight,
        eWaveUp,
        eWaveDown,
        eVertTop,
        eVertBottom,
        eHorzTop,
        eHorzBottom,
        eHorzLineUp,
        eHorzLineDown,
        eVertLineUp,
        eVertLineDown,
        eHorzPageUp,
        eHorzPageDown,
        eVertPageUp,
        eVertPageDown
    }
    
    public static class TScrollDirectionConsts
    {
        public const TScrollDirection First = TScrollDirection.eChartLeft;
        public const TScrollDirection Last = TScrollDirection.eVertPageDown;
    }
}
