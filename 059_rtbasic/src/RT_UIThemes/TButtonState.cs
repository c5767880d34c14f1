/*
 * Byte-sized button visual states from tbsNormal (0) to tbsDefaultHot (5), with First and Last
 * constants marking both ends of that range.
 */
namespace RT_UIThemes
{
    public enum TButtonState : byte
    {
        tbsNormal = 0,
        tbsHot = 1,
        tbsPressed = 2,
        tbsDisabled = 3,
        tbsDefault = 4,
        tbsDefaultHot = 5
    }
    public static class TButtonStateConsts
    {
        public const TButtonState First = TButtonState.tbsNormal;
        public const TButtonState Last = TButtonState.tbsDefaultHot;
    }
}
