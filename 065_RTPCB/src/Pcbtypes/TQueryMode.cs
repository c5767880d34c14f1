/*
 * Byte enum of three query modes 0 to 2, where the zero default is eSetState.
 */
namespace Pcbtypes
{
    public enum TQueryMode : byte
    {
        eSetState = 0,
        eGetState = 1,
        eApplyState = 2
    }

    public static class TQueryModeConsts
    {
        public const TQueryMode First = TQueryMode.eSetState;
        public const TQueryMode Last = TQueryMode.eApplyState;
    }
}
