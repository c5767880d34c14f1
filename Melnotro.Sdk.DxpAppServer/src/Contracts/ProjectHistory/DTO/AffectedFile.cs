namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>A file a commit changed: its path in the project and how it changed.</summary>
    public class AffectedFile
    {
        public string Path { get; set; }

        public VcsFileStatus Status { get; set; }
    }
}
