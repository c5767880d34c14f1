namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>The kind of item a history event released.</summary>
    public enum ReleasedType
    {
        Release,
        Project,
        FabOutput,
        ProjectTag
    }
}
