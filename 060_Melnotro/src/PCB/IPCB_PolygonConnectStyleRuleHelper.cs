using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a polygon connect style rule given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_PolygonConnectStyleRuleHelper
    {
        public static void SetState_ConnectStyle(IPCB_PolygonConnectStyleRule rule, TPlaneConnectStyle argValue) => rule.SetState_ConnectStyle(argValue);
    }
}
