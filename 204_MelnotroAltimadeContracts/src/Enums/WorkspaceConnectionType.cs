namespace Melnotro.Altimade.Contracts.Enums
{
    /// <summary>
    /// How a workspace is reached; Cloud is zero and the default.
    /// </summary>
    public enum WorkspaceConnectionType
    {
        Cloud, Afs, Custom
    }
}
