/*
 * Byte enum of eight reconnect methods with values 0 to 7 and no gaps, where the zero default is
 * eXBias and eManual is Last.
 */
namespace Pcbtypes
{
    public enum TNetReconnect : byte
    {
        eXBias = 0,
        eYBias = 1,
        eShortest = 2,
        eDaisyChain = 3,
        eMinDaisyChain = 4,
        eStartEndDaisy = 5,
        eStarburst = 6,
        eManual = 7
    }

    public static class TNetReconnectConsts
    {
        public const TNetReconnect First = TNetReconnect.eXBias;
        public const TNetReconnect Last = TNetReconnect.eManual;
    }
}
