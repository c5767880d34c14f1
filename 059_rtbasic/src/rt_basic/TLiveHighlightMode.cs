/*
 * Three highlight levels in rising order: None 0, Low 1, High 2. Comparing values orders them, and
 * First and Last bound the range.
 */
namespace rt_basic
{
    public enum TLiveHighlightMode : byte
    {
        eLiveHighlightMode_None,
        eLiveHighlightMode_Low,
        eLiveHighlightMode_High,
    }
    public static class TLiveHighlightModeConsts
    {
        public const TLiveHighlightMode First = TLiveHighlightMode.eLiveHighlightMode_None;
        public const TLiveHighlightMode Last = TLiveHighlightMode.eLiveHighlightMode_High;
    }
}
