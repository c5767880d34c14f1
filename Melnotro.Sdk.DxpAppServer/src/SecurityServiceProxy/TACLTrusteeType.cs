namespace Melnotro.Sdk.DxpAppServer.SecurityServiceProxy
{
    /// <summary>
    /// The kind of trustee of an ACL entry, as the security service numbers them.
    /// </summary>
    public enum TACLTrusteeType
    {
        ttUser = 0,
        ttOrganization = 2
    }
}
