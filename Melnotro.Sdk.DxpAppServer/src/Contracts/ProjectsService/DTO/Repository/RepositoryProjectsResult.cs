namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectsService.DTO.Repository
{
    /// <summary>
    /// One page of the projects a repository holds, and how many there are in all.
    /// </summary>
    public class RepositoryProjectsResult
    {
        public RepositoryProject[] Projects { get; set; } = new RepositoryProject[0];

        public int TotalCount { get; set; }
    }
}
