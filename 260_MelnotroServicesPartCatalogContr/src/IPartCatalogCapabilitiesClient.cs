using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Services.PartCatalog.Contracts;

/// <summary>
/// Returns the capability names for the session as strings.
/// </summary>
public interface IPartCatalogCapabilitiesClient
{
    /// <summary>
    /// Gets the capabilities based on a sessionId.
    /// </summary>
    Task<List<string>> GetCapabilitiesAsync(string sessionId, CancellationToken cancellationToken = default(CancellationToken));
}
