namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// The rights a project share grants, as the vault's ACL rights (read 1, update 2, create 4,
    /// delete 8; none when unreadable): viewing is reading, editing reading and writing, full edit all four (15).
    /// </summary>
    public enum AccessRights
    {
        Read = 1,
        Write = 2,
        View = Read,
        Edit = Read | Write,
        FullEdit = 15,
        // The vault's ACL names of the same rights, and a right that could not be read.
        Update = Write,
        Create = 4,
        Delete = 8,
        Invalid = 0
    }
}
