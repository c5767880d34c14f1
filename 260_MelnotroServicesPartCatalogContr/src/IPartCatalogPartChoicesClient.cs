using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;

namespace Melnotro.Services.PartCatalog.Contracts
{
    /// <summary>
    /// Contract for IPartCatalogPartChoicesClient
    /// </summary>
    public interface IPartCatalogPartChoicesClient
    {
        /// <summary>
        /// Gets the part choice dynamic data.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="globalSessionId">
        /// The global session identifier.
        /// </param>
        /// <param name="components">
        /// The component details.
        /// </param>
        /// <param name="options">
        /// The part choice details options.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// Returns the <see cref="GetComponentDynamicDataResponse"/>.
        /// </returns>
        Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(string sessionId, string globalSessionId, IEnumerable<ComponentGetDetails> components, IEnumerable<string> options, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets the part choice dynamic data.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="componentsGuids">
        /// The component guids.
        /// </param>
        /// <param name="options">
        /// The options.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// Returns the <see cref="GetComponentDynamicDataResponse"/>.
        /// </returns>
        Task<GetComponentDynamicDataResponse> GetComponentDynamicDataAsync(string sessionId, IEnumerable<string> componentsGuids, IEnumerable<string> options, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets the part choices by multiple components.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="components">
        /// The components.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// Returns a list of <see cref="PartChoice"/>.
        /// </returns>
        Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(string sessionId, IEnumerable<ComponentGetDetails> components, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets the part choices by multiple components.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="componentGuids">
        /// The component guids.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// Returns a list of <see cref="PartChoice"/>.
        /// </returns>
        Task<List<PartChoice>> GetPartChoicesByMultipleComponentsAsync(string sessionId, IEnumerable<string> componentGuids, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets the part choices by component.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="componentGuid">
        /// The component guid.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// Returns a list of <see cref="PartChoice"/>.
        /// </returns>
        Task<List<PartChoice>> GetPartChoicesByComponentAsync(string sessionId, string componentGuid, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets the part choices by part identifiers.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="partIdentifiers">
        /// The part identifiers.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// Returns a list of <see cref="PartChoice"/>.
        /// </returns>
        Task<List<PartChoice>> GetPartChoicesByPartIdentifiersAsync(string sessionId, IEnumerable<PartIdentifier> partIdentifiers, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets the part choices by part identifier.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="partIdentifier">
        /// The part identifier.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// Returns a list of <see cref="PartChoice"/>.
        /// </returns>
        Task<List<PartChoice>> GetPartChoicesByPartIdentifierAsync(string sessionId, PartIdentifier partIdentifier, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Adds/Updates the part choice.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="partChoiceChanges">
        /// The part choices to send.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        Task UpsertPartChoicesAsync(string sessionId, IEnumerable<PartChoiceChange> partChoiceChanges, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets the part choices mode.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>
        /// Returns the <see cref="PartChoicesMode"/>.
        /// </returns>
        Task<PartChoicesMode> GetPartChoicesModeAsync(string sessionId, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Removes the part choices by by component.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="componentGuid">
        /// The component guid.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        Task RemovePartChoicesByComponentAsync(string sessionId, string componentGuid, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Removes the part choices by multiple components.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="componentGuids">
        /// The component guids.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        Task RemovePartChoicesByMultipleComponentsAsync(string sessionId, IEnumerable<string> componentGuids, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets the part choices count.
        /// </summary>
        /// <param name="sessionId">
        /// The session identifier.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        /// <returns>Returns the part choices count.</returns>
        Task<int> GetPartChoicesCountAsync(string sessionId, CancellationToken cancellationToken = default(CancellationToken));
    }
}
