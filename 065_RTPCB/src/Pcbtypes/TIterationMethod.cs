/*
 * Byte enum of three iteration methods with values 0 to 2, where the zero default is eProcessAll.
 */
namespace Pcbtypes
{
    public enum TIterationMethod : byte
    {
        eProcessAll = 0,
        eProcessFree = 1,
        eProcessComponent = 2
    }

    public static class TIterationMethodConsts
    {
        public const TIterationMethod First = TIterationMethod.eProcessAll;
        public const TIterationMethod Last = TIterationMethod.eProcessComponent;
    }
}
