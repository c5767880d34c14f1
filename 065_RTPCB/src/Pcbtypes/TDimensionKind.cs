/*
 * Byte enum of dimension kinds with values 0 to 10 and no gaps, where 0 is eNoDimension.
 */
namespace Pcbtypes
{
    public enum TDimensionKind : byte
    {
        eNoDimension = 0,
        eLinearDimension = 1,
        eAngularDimension = 2,
        eRadialDimension = 3,
        eLeaderDimension = 4,
        eDatumDimension = 5,
        eBaselineDimension = 6,
        eCenterDimension = 7,
        eOriginalDimension = 8,
        eLinearDiameterDimension = 9,
        eRadialDiameterDimension = 10
    }

    public static class TDimensionKindConsts
    {
        /// <summary>
        /// First includes eNoDimension, so a loop from First to Last visits the none value as well
        /// as the ten other kinds.
        /// </summary>
        public const TDimensionKind First = TDimensionKind.eNoDimension;
        public const TDimensionKind Last = TDimensionKind.eRadialDiameterDimension;
    }
}
