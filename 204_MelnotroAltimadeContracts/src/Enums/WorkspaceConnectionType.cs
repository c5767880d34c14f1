namespace Melnotro.Altimade.Contracts.Enums
{
    /// <summary>
    /// How a workspace is reached; Cloud is zero and the default. Altimade: an on-premises
    /// server signed in to by its vault; Legacy: a connection none of the available workspaces
    /// names, signed in to through the sign-in UI.
    /// </summary>
    public enum WorkspaceConnectionType
    {
        Cloud, Afs, Custom, Altimade, Legacy
    }
}
