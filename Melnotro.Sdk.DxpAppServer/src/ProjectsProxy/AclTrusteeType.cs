namespace Melnotro.Sdk.DxpAppServer.ProjectsProxy
{
    /// <summary>
    /// The kind of trustee of a project's default ACL entry (the security service's numbers).
    /// </summary>
    public enum AclTrusteeType
    {
        User = 0,
        Organization = 2,
        Vault = 3,
        Workspace = 5
    }
}
