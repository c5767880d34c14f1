using System.Collections.Generic;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Lifecycle
{
    /// <summary>
    /// The lifecycles each provider can report.
    /// </summary>
    public class GetPartLifecyclesResponse
    {
        public IReadOnlyList<AvailableProviderPartLifecycles> Lifecycles { get; set; }
    }
}
