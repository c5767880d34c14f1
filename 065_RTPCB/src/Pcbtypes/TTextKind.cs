/*
 * Byte enum of three text kinds 0 to 2, with stroke font as the zero default.
 */
namespace Pcbtypes
{
    public enum TTextKind : byte
    {
        eText_StrokeFont = 0,
        eText_TrueTypeFont = 1,
        eText_BarCode = 2
    }

    public static class TTextKindConsts
    {
        public const TTextKind First = TTextKind.eText_StrokeFont;
        public const TTextKind Last = TTextKind.eText_BarCode;
    }
}
