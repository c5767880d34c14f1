/*
 * Byte enum of units with values 0 to 6: linear units at 0 to 3, angular units at 4 and 5, and
 * eAutomaticUnit last at 6.
 */
namespace Pcbtypes
{
    public enum TDimensionUnit : byte
    {
        eMils = 0,
        eInches = 1,
        eMillimeters = 2,
        eCentimeters = 3,
        eDegrees = 4,
        eRadians = 5,
        eAutomaticUnit = 6
    }

    public static class TDimensionUnitConsts
    {
        public const TDimensionUnit First = TDimensionUnit.eMils;
        public const TDimensionUnit Last = TDimensionUnit.eAutomaticUnit;
    }
}
