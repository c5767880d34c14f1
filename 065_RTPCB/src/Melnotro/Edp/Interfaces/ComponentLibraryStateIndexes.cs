/*
 * Four int state indexes ordered from absent (0) to permanently present (3). As constants, they
 * are copied into calling code at compile time.
 */
namespace Melnotro.Edp.Interfaces
{
    public static class ComponentLibraryStateIndexes
    {
        public const int cStateIndexAbsent = 0;
        public const int cStateIndexPartlyPresent = 1;
        public const int cStateIndexPresent = 2;
        public const int cStateIndexPermanentlyPresent = 3;
    }
}
