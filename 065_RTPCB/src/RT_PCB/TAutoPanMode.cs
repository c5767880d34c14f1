/*
 * Defines a byte enum of seven auto-pan modes, numbered 0 to 6, with First and Last constants.
 */
namespace RT_PCB
{
    public enum TAutoPanMode : byte
    {
        /// <summary>
        /// eNoAutoPan is 0, so a default or zero-initialised field means no auto pan.
        /// </summary>
        eNoAutoPan = 0,
        eReCentre = 1,
        eFixedJump = 2,
        eShiftAccellerator = 3,
        eShiftDeccellerator = 4,
        eBallistic = 5,
        eAdaptive = 6
    }

    public static class TAutoPanModeConsts
    {
        public const TAutoPanMode First = TAutoPanMode.eNoAutoPan;
        public const TAutoPanMode Last = TAutoPanMode.eAdaptive;
    }
}
