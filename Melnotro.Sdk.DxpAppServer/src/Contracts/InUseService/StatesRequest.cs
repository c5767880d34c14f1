using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.InUseService
{
    /// <summary>
    /// The in-use service's request for projects' states newer than the versions known.
    /// </summary>
    public class StatesRequest
    {
        public List<ProjectStateRequest> Projects { get; set; }
    }
}
