/*
 * Two-member byte enum, 0 for top side and 1 for bottom side; these are plain values, so one value
 * names one side.
 */
namespace Pcbtypes
{
    public enum TTestpointAllowedSide : byte
    {
        eAllowTopSide = 0,
        eAllowBottomSide = 1
    }

    public static class TTestpointAllowedSideConsts
    {
        public const TTestpointAllowedSide First = TTestpointAllowedSide.eAllowTopSide;
        public const TTestpointAllowedSide Last = TTestpointAllowedSide.eAllowBottomSide;
    }
}
