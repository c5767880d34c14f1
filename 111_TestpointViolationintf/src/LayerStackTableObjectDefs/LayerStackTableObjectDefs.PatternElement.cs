/*
 * Declares the four pattern element values, stored as bytes, and constants that mark the first and
 * last values.
 */
namespace LayerStackTableObjectDefs
{
    public enum TPatternElementEnum : byte
    {
		eHorizontal,
		eVertical,
		eSlash,
		eBackSlash,
    }

    public static class TPatternElementEnumConsts
    {
        public const TPatternElementEnum First = TPatternElementEnum.eHorizontal;
        /// <summary>
        /// Range checks and loops bounded by First..Last miss any value added after eBackSlash
        /// unless Last is moved too.
        /// </summary>
        public const TPatternElementEnum Last = TPatternElementEnum.eBackSlash;
    }
}
