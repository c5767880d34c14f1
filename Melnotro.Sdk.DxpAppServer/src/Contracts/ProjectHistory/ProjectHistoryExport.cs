using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO;

namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory
{
    /// <summary>The events of a project's history the service exports, oldest first.</summary>
    public class ProjectHistoryExport
    {
        public List<ProjectEvent> Events { get; set; }
    }
}
