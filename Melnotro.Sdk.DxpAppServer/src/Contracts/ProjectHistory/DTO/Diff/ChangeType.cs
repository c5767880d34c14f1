namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff
{
    /// <summary>How a design object changed between two versions.</summary>
    public enum ChangeType
    {
        Added,
        Modified,
        Deleted
    }
}
