namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>How a commit changed a file of the project.</summary>
    public enum VcsFileStatus
    {
        Added,
        Modified,
        Deleted
    }
}
