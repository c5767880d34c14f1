using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on the server's managed projects service given as an argument.
    /// </summary>
    public static class IEDMS_ManagedProjectsServiceHelper
    {
        public static IEDMS_ManagedProject GetProjectByGUID(IEDMS_ManagedProjectsService service, string projectGuid, out string errorMessage) =>
            service.GetProjectByGUID(projectGuid, out errorMessage);
    }
}
