/*
 * Seven key and mouse state members as ordinals 0 (ssShift) to 6 (ssDouble), not bit masks. First
 * and Last bound them.
 */
namespace rt_basic
{
    public enum TShiftStateEnum : byte
    {
        ssShift,
        ssAlt,
        ssCtrl,
        ssLeft,
        ssRight,
        ssMiddle,
        ssDouble,
    }
    public static class TShiftStateEnumConsts
    {
        public const TShiftStateEnum First = TShiftStateEnum.ssShift;
        public const TShiftStateEnum Last = TShiftStateEnum.ssDouble;
    }
}
