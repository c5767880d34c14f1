/*
 * Asynchronous client calls for part sources: listing, reading, upserting, removing and activating
 * sources and their options, and managing each source's custom pricing providers, their
 * credentials and supplier lists. Every call takes the session id first; a source is addressed by
 * its partSourceGuid string and a pricing provider by partSourceGuid plus providerKey. The source
 * calls default their cancellation token, while the custom pricing and supplier calls require one.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;

namespace Melnotro.Services.PartCatalog.Contracts
{
    public interface IPartCatalogPartSourcesClient
    {
        /// <summary>
        /// Returns a list of options, while GetPartSourceOptionsAsync returns a single entry for
        /// one partSourceGuid.
        /// </summary>
        Task<List<PartSourceOptions>> GetPartSourcesOptionsAsync(string sessionId, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<PartSource>> GetActiveSuppliersAsync(string sessionId, CancellationToken cancellationToken = default(CancellationToken));
        Task<List<PartSource>> GetPartSourcesAsync(string sessionId, CancellationToken cancellationToken = default(CancellationToken));
        Task<PartSourceOptions> GetPartSourceOptionsAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken = default(CancellationToken));
        Task UpsertPartSourceOptionsAsync(string sessionId, PartSourceOptions supplierOption, CancellationToken cancellationToken = default(CancellationToken));
        Task<PartSource> GetPartSourceAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// Unlike the other write calls, the upsert of a source returns a string.
        /// </summary>
        Task<string> UpsertPartSourceAsync(string sessionId, PartSource partSource, CancellationToken cancellationToken = default(CancellationToken));
        Task RemovePartSourceAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken = default(CancellationToken));
        /// <summary>
        /// activeState toggles the source without sending the whole PartSource as the upsert does.
        /// </summary>
        Task ChangePartSourceStateAsync(string sessionId, string partSourceGuid, bool activeState, CancellationToken cancellationToken = default(CancellationToken));

        Task<List<CustomPricingProviderInfo>> GetPartSourceCustomPricesProvidersAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken);

        Task<CustomPricingProviderInfo> GetPartSourceCustomPricesProviderAsync(string sessionId, string partSourceGuid, string providerKey, CancellationToken cancellationToken);

        Task SetPartSourceCustomPricesProviderEnabledAsync(string sessionId, string partSourceGuid, string providerKey, bool enabled,
            CancellationToken cancellationToken);

        /// <summary>
        /// Returns a public-info type rather than the CustomPricingApiCredentials type that the set
        /// and test calls accept.
        /// </summary>
        Task<CustomPricingApiCredentialsPublicInfo> GetPartSourceCustomPricesProviderCredentials(string sessionId, string partSourceGuid, string providerKey,
            CancellationToken cancellationToken);

        Task SetPartSourceCustomPricesProviderCredentialsAsync(
            string sessionId,
            string partSourceGuid,
            string providerKey,
            CustomPricingApiCredentials credentials,
            CancellationToken cancellationToken);

        /// <summary>
        /// Tests the credentials given as an argument and, unlike the other calls in this
        /// interface, also takes the global session id.
        /// </summary>
        Task<TestResults> TestPartSourceCustomPricesProviderCredentialsAsync(
            string sessionId,
            string globalSessionId,
            string partSourceGuid,
            string providerKey,
            CustomPricingApiCredentials credentials,
            CancellationToken cancellationToken);

        Task RemovePartSourceCustomPricesProviderCredentialsAsync(string sessionId, string partSourceGuid, string providerKey, CancellationToken cancellationToken);

        Task<List<SupplierInfo>> GetPartSourceSuppliersAsync(string sessionId, string partSourceGuid, CancellationToken cancellationToken);
    }
}
