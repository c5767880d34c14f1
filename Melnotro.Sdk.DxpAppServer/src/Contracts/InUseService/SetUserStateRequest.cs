using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.InUseService
{
    /// <summary>
    /// The in-use service's request to record the user's usage of projects; it answers their states.
    /// </summary>
    public class SetUserStateRequest
    {
        public List<ProjectUsage> Projects { get; set; }
    }
}
