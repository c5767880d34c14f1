namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>A project an event names (the source or the clone of a project).</summary>
    public class ProjectInfo
    {
        public string Guid { get; set; }

        public string Hrid { get; set; }

        public string Name { get; set; }
    }
}
