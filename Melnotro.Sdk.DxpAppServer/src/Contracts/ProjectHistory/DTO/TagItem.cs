namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>A tag on a version of the project.</summary>
    public class TagItem
    {
        public string Name { get; set; }
    }
}
