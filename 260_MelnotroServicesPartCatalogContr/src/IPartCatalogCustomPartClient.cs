using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.PartCatalog.Contracts.Dto.CustomParts;

namespace Melnotro.Services.PartCatalog.Contracts;

/// <summary>
/// Manages the imported custom parts of one named part source.
/// </summary>
public interface IPartCatalogCustomPartClient
{
    /// <summary>
    /// Gets the timestamps of the custom parts of  the given part source
    /// </summary>
    /// <param name="sessionId">The current session.</param>
    /// <param name="partSourceName">The name of the part source</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The list of all custom part timestamps of the given part source</returns>
    Task<List<CustomPartTimestamp>> GetTimeStampsAsync(string sessionId, string partSourceName, CancellationToken cancellationToken);

    /// <summary>
    /// Sets the parts according to the given parts.
    /// </summary>
    /// <param name="sessionId">The current session.</param>
    /// <param name="partSourceName">The name of the part source</param>
    /// <param name="parts">The parts to import</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A Task that returns a List containing the actions result message for each part of the request</returns>
    Task<List<CustomPartResult>> StorePartsAsync(string sessionId, string partSourceName, List<CustomPart> parts, CancellationToken cancellationToken);

    /// <summary>
    /// Clean All Custom Parts from the given source name.
    /// </summary>
    /// <param name="sessionId">The current session.</param>
    /// <param name="partSourceName">The name of the part source</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    Task CleanPartsSourceAsync(string sessionId, string partSourceName, CancellationToken cancellationToken);

    /// <summary>
    /// Deletes the parts from the backend.
    /// </summary>
    /// <param name="sessionId">The current session.</param>
    /// <param name="partSourceName">The name of the part source</param>
    /// <param name="parts">The parts to delete.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A Task that returns a List containing the actions result message for each part of the request</returns>
    Task<List<CustomPartResult>> DeletePartsAsync(string sessionId, string partSourceName, List<CustomPartTimestamp> parts, CancellationToken cancellationToken);

    /// <summary>
    /// Gets the custom parts from the normalized MPNS
    /// </summary>
    /// <param name="sessionId">The current session.</param>
    /// <param name="request">The custom part search request.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    Task<List<CustomPartWithPartSource>> GetCustomPartsByNormalizedMpnsAsync(string sessionId, SearchCustomPartByNormalizedMpnsRequest request, CancellationToken cancellationToken);
}
