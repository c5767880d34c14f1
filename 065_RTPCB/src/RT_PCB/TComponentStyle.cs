/*
 * Defines a byte enum of eleven component styles, numbered 0 to 10, with First and Last constants.
 */
namespace RT_PCB
{
    public enum TComponentStyle : byte
    {
        /// <summary>
        /// Unknown is 0, so a zeroed field holds it.
        /// </summary>
        eComponentStyle_Unknown = 0,
        eComponentStyle_Small = 1,
        eComponentStyle_SmallSMT = 2,
        eComponentStyle_Edge = 3,
        eComponentStyle_DIP = 4,
        eComponentStyle_SIP = 5,
        eComponentStyle_SMSIP = 6,
        eComponentStyle_SMDIP = 7,
        eComponentStyle_LCC = 8,
        eComponentStyle_BGA = 9,
        eComponentStyle_PGA = 10
    }

    public static class TComponentStyleConsts
    {
        public const TComponentStyle First = TComponentStyle.eComponentStyle_Unknown;
        /// <summary>
        /// Last is 10, eComponentStyle_PGA, and the values have no gaps.
        /// </summary>
        public const TComponentStyle Last = TComponentStyle.eComponentStyle_PGA;
    }
}
