namespace Rt_EDMS
{
    /// <summary>
    /// The access rights a projects service is asked about (IEDMS_ManagedProjectsService.
    /// HasPermissionOnProject takes them as a plain int; the workspace manager asks for write
    /// access). The value is this session's: no part held the host's number.
    /// </summary>
    public static class TEDMSPermission
    {
        public const int eEDMDefine_PROJ_WRITE = 2;
    }
}
