using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>Which events of a project's history to export: their kinds (none: all), a page and a text filter.</summary>
    public class ProjectHistoryFilter
    {
        public List<EventType> Types { get; set; }

        public Pagination Pagination { get; set; }

        public string FilterString { get; set; }
    }
}
