namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// How a workspace is connected.
    /// </summary>
    public enum WorkspaceConnectionType
    {
        Cloud,
        Afs,
        Custom
    }
}
