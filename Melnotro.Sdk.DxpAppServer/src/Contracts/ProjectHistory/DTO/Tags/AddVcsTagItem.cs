namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Tags
{
    /// <summary>
    /// A tag to put on a version of a project's history: the version-control revision and the
    /// tag's name.
    /// </summary>
    public class AddVcsTagItem
    {
        public string VcsVersion { get; set; }

        public string Name { get; set; }
    }
}
