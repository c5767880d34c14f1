using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>The events of a project's history the service exports, oldest first.</summary>
    public class ProjectHistoryExport
    {
        public List<ProjectEvent> Events { get; set; }
    }
}
