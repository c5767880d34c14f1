namespace Melnotro.Sdk.DxpAppServer.Projects
{
    /// <summary>What a project's deletion takes with it: the project only, its folder's content too, or all its linked data.</summary>
    public enum ProjectDeleteMode
    {
        DeleteProject,
        DeleteProjectWithLinkedData,
        DeleteAll
    }
}
