using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// Calls on a power plane connect style rule given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IPCB_PowerPlaneConnectStyleRuleHelper
    {
        public static void SetState_PlaneConnectStyle(IPCB_PowerPlaneConnectStyleRule rule, TPlaneConnectStyle argValue) => rule.SetState_PlaneConnectStyle(argValue);
    }
}
