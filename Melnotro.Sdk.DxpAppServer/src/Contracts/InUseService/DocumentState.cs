using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.InUseService
{
    /// <summary>
    /// A document's state on the server: its version and its users' usages.
    /// </summary>
    public class DocumentState
    {
        public string RelativePath { get; set; }
        public string Version { get; set; }
        public List<UsageInfo> Usages { get; set; }
    }
}
