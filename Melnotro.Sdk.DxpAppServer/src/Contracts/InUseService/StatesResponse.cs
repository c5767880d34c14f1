using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.InUseService
{
    /// <summary>
    /// The in-use service's answer: the states of the projects asked for.
    /// </summary>
    public class StatesResponse
    {
        public List<ProjectState> Projects { get; set; }
    }
}
