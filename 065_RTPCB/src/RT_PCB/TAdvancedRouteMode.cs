/*
 * Defines a byte enum of seven routing modes, numbered 0 to 6, with First and Last constants.
 */
namespace RT_PCB
{
    public enum TAdvancedRouteMode : byte
    {
        eARIgnoreObstacle = 0,
        eARWalkAroundObstacle = 1,
        eARPushObstacle = 2,
        eARHugAndPushObstacle = 3,
        eARStopAtFirstObstacle = 4,
        /// <summary>
        /// The auto-route modes take the last two values, 5 and 6, after the five obstacle-handling
        /// modes.
        /// </summary>
        eARAutoRouteCurrentLayer = 5,
        eARAutoRouteMultiLayer = 6
    }

    public static class TAdvancedRouteModeConsts
    {
        public const TAdvancedRouteMode First = TAdvancedRouteMode.eARIgnoreObstacle;
        public const TAdvancedRouteMode Last = TAdvancedRouteMode.eARAutoRouteMultiLayer;
    }
}
