namespace Melnotro.Sdk.DxpAppServer.ProjectsProxy
{
    /// <summary>
    /// An entry of the ACL the projects service gives new projects: the trustee and its rights.
    /// </summary>
    public class DefaultAcl
    {
        public AccessRights AccessRights { get; set; }

        public string TrusteeGuid { get; set; }

        public AclTrusteeType TrusteeType { get; set; }
    }
}
