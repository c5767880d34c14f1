namespace Melnotro.Sdk.DxpAppServer.Projects
{
    /// <summary>
    /// A project as the projects service returns it, with the GUID of the VCS repository it is
    /// stored in.
    /// </summary>
    public class Project
    {
        public string RepositoryGUID { get; set; }
    }
}
