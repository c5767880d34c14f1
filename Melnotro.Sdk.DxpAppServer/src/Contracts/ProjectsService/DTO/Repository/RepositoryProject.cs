namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectsService.DTO.Repository
{
    /// <summary>
    /// A project as the projects service lists it.
    /// </summary>
    public class RepositoryProject
    {
        public string GUID { get; set; }

        public string NAME { get; set; }
    }
}
