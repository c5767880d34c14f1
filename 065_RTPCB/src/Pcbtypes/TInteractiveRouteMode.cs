/*
 * Byte enum of three obstacle-handling modes for interactive routing, with values 0 to 2 and the
 * zero default eIgnoreObstacle.
 */
namespace Pcbtypes
{
    public enum TInteractiveRouteMode : byte
    {
        eIgnoreObstacle = 0,
        eAvoidObstacle = 1,
        ePushObstacle = 2
    }

    public static class TInteractiveRouteModeConsts
    {
        public const TInteractiveRouteMode First = TInteractiveRouteMode.eIgnoreObstacle;
        public const TInteractiveRouteMode Last = TInteractiveRouteMode.ePushObstacle;
    }
}
