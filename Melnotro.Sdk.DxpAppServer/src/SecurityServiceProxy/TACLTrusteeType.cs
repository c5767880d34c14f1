namespace Melnotro.Sdk.DxpAppServer.SecurityServiceProxy
{
    /// <summary>
    /// The kind of trustee of an ACL entry, as the security service numbers them.
    /// </summary>
    public enum TACLTrusteeType
    {
        ttUser = 0,
        ttOrganization = 2,
        ttVault = 3,
        ttWorkspace = 5,
        ttOwner = 6,
        // Another version's names of the same kinds.
        User = ttUser,
        Organization = ttOrganization,
        Vault = ttVault,
        Workspace = ttWorkspace,
        Owner = ttOwner
    }
}
