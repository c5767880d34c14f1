/*
 * Byte enum of three testpoint validity settings 0 to 2, with the zero default eRequire.
 */
namespace Pcbtypes
{
    public enum TTestpointValid : byte
    {
        eRequire = 0,
        eInvalid = 1,
        eIgnore = 2
    }

    public static class TTestpointValidConsts
    {
        public const TTestpointValid First = TTestpointValid.eRequire;
        public const TTestpointValid Last = TTestpointValid.eIgnore;
    }
}
