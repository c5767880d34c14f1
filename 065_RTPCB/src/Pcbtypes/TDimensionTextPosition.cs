/*
 * Byte enum of ten dimension text placements with values 0 to 9 in order, bounded by First and
 * Last.
 */
namespace Pcbtypes
{
    public enum TDimensionTextPosition : byte
    {
        /// <summary>
        /// Value 0 is eTextAuto, so a zero-initialised field or default(TDimensionTextPosition)
        /// selects it.
        /// </summary>
        eTextAuto = 0,
        eTextCenter = 1,
        eTextTop = 2,
        eTextBottom = 3,
        eTextRight = 4,
        eTextLeft = 5,
        eTextInsideRight = 6,
        eTextInsideLeft = 7,
        eTextUniDirectional = 8,
        eTextManual = 9
    }

    public static class TDimensionTextPositionConsts
    {
        public const TDimensionTextPosition First = TDimensionTextPosition.eTextAuto;
        public const TDimensionTextPosition Last = TDimensionTextPosition.eTextManual;
    }
}
