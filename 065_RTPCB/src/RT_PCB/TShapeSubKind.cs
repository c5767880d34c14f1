/*
 * Nine shape subkinds, 0 to 8. No kind is 0, unknown is 7, and eShape at 8 is Last.
 */
namespace RT_PCB
{
    public enum TShapeSubKind : byte
    {
        eNoKind,
        eOctagonalFinger,
        eRoundedFinger,
        eRoundedRectangle,
        eChamferedRectangle,
        eDonut,
        eRectangle,
        eShapeSubKind_Unknown,
        eShape,
    }

    public static class TShapeSubKindConsts
    {
        public const TShapeSubKind First = TShapeSubKind.eNoKind;
        public const TShapeSubKind Last = TShapeSubKind.eShape;
    }
}
