using RT_ClientServerInterface;

namespace DXP
{
    /// <summary>
    /// Calls on a client API given as an argument, for callers that hold it as a parameter.
    /// </summary>
    public static class IClientAPI_InterfaceHelper
    {
        public static RT_LoggerInterfaces.ILogManager GetLogManager(IClientAPI_Interface clientAPI) => clientAPI.GetLogManager();

        public static RT_AnalyticsMonitorInterface.IAnalyticsMonitor GetAnalyticsMonitor(IClientAPI_Interface clientAPI) => clientAPI.GetAnalyticsMonitor();

        public static IUIDialogManager GetUIDialogManager(IClientAPI_Interface clientAPI) => clientAPI.GetUIDialogManager();
    }
}
