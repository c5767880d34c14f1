using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>A project's history as the project history service answers it: its events.</summary>
    public class ProjectHistory
    {
        public List<ProjectEvent> Events { get; set; }

        public bool IsLegacyProject { get; set; }

        public int TotalCount { get; set; }
    }
}
