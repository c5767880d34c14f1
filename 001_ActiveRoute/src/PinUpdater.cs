/*
 * Enums naming pin swap actions and the three routing phases that RouteTracker times.
 */
using DXP;
using DXP.GUIManager;

namespace ActiveRoute;

internal enum PinSwapAction
{
    Add,
    Delete
}

internal enum RouteTimings
{
    Initialization,
    Routing,
    Finalization
}
