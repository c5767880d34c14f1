/*
 * Byte enum of via choices 0 to 3; the zero default is eViaThruHole, while eViaNone is Last.
 */
namespace Pcbtypes
{
    public enum TRouteVia : byte
    {
        eViaThruHole = 0,
        eViaBlindBuriedPair = 1,
        eViaBlindBuriedAny = 2,
        eViaNone = 3
    }

    public static class TRouteViaConsts
    {
        public const TRouteVia First = TRouteVia.eViaThruHole;
        public const TRouteVia Last = TRouteVia.eViaNone;
    }
}
