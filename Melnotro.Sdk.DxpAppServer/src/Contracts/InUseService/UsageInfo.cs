using System;

namespace Melnotro.Sdk.DxpAppServer.Contracts.InUseService
{
    /// <summary>
    /// A user's usage of a document, with the time it was last reported.
    /// </summary>
    public class UsageInfo
    {
        public UserAction Action { get; set; }
        public string UserGuid { get; set; }
        public DateTime? LastUpdatedAt { get; set; }
    }
}
