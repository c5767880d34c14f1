namespace Rt_EDMS
{
    /// <summary>
    /// Host enum TEDM_ACLUserScopeMode: whom an ACL entry's user scope names (amORG: an
    /// organization, by its GUID).
    /// </summary>
    public enum TEDM_ACLUserScopeMode
    {
        amORG
    }
}
