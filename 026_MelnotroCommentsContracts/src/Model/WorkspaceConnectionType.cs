namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// How a workspace is connected.
    /// </summary>
    public enum WorkspaceConnectionType
    {
        Cloud,
        Afs,
        Custom,
        // An on-premises server, signed in to by its vault; a connection to no workspace.
        OnPrem,
        NotConnected
    }
}
