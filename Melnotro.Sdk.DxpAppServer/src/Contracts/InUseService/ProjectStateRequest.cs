using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.InUseService
{
    /// <summary>
    /// A project and its documents with the latest versions the client knows (null: none yet).
    /// </summary>
    public class ProjectStateRequest
    {
        public string Guid { get; set; }
        public string LatestKnownVersion { get; set; }
        public List<DocumentStateRequest> Documents { get; set; }
    }
}
