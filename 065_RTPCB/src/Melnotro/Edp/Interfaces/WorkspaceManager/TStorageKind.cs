namespace Melnotro.Edp.Interfaces.WorkspaceManager
{
    /// <summary>
    /// Byte-sized storage kind; Simple is zero and is the default.
    /// </summary>
    public enum TStorageKind : byte
    { // Directory, shared between projects, multiple designers, no VCS
        Simple=0 ,
        StandaloneVCS , // A single user with Git repository in Directory
        Managed,
        // Another version's name of the server's (managed) storage.
        ServerStorage = Managed
    } ;
}
