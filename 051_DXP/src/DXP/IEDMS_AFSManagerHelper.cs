using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on a cloud file service manager given as an argument.
    /// </summary>
    public static class IEDMS_AFSManagerHelper
    {
        public static rt_basic.IInterfaceList GetWorkspaces(IEDMS_AFSManager manager) => manager.GetWorkspaces();

        public static rt_basic.IInterfaceList GetOnPremServers(IEDMS_AFSManager manager) => manager.GetOnPremServers();
    }
}
