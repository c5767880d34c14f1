/*
 * Four font styles as byte ordinals 0 to 3, not bit masks, bounded by First and Last.
 */
namespace rt_basic
{
    public enum TFontStyle : byte
    {
        fsBold,
        fsItalic,
        fsUnderline,
        fsStrikeOut,
    }
    public static class TFontStyleConsts
    {
        public const TFontStyle First = TFontStyle.fsBold;
        public const TFontStyle Last = TFontStyle.fsStrikeOut;
    }
}
