/*
 * Four via styles, 0 to 3. None is 3, not 0, so a zeroed value means through-hole.
 */
namespace RT_PCB
{
    public enum TRouteVia : byte
    {
        eViaThruHole,
        eViaBlindBuriedPair,
        eViaBlindBuriedAny,
        eViaNone,
    }

    public static class TRouteViaConsts
    {
        public const TRouteVia First = TRouteVia.eViaThruHole;
        public const TRouteVia Last = TRouteVia.eViaNone;
    }
}
