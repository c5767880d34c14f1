/*
 * Four obstacle behaviours for smart routing: ignore 0, avoid 1, walk around 2 and push 3.
 */
namespace RT_PCB
{
    public enum TSmartRouteMode : byte
    {
        eSRIgnoreObstacle,
        eSRAvoidObstacle,
        eSRWalkAroundObstacle,
        eSRPushObstacle,
    }

    public static class TSmartRouteModeConsts
    {
        public const TSmartRouteMode First = TSmartRouteMode.eSRIgnoreObstacle;
        public const TSmartRouteMode Last = TSmartRouteMode.eSRPushObstacle;
    }
}
