/*
 * Byte enum of serial handshaking modes 0 to 2, where the zero default is eHandshakingNone; it
 * types TSerialParameters.HandShaking.
 */
namespace Pcbtypes
{
    public enum THandshaking : byte
    {
        eHandshakingNone = 0,
        eHandshakingXonXOff = 1,
        eHandshakingHardwire = 2
    }

    public static class THandshakingConsts
    {
        public const THandshaking First = THandshaking.eHandshakingNone;
        public const THandshaking Last = THandshaking.eHandshakingHardwire;
    }
}
