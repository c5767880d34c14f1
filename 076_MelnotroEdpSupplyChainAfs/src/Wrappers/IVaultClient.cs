/*
 * Wraps the SDK's VaultClient behind an interface so that tests can substitute it. It exposes the
 * vault's identity (guid, name, session, service URL) along with item, revision, link, image,
 * parameter and lifecycle queries. The synchronous queries take a filter and VaultRequestOptions,
 * and so do GetItemLinksAsync and GetItemsAsync. The async members from GetItemLinksByParentAsync
 * on take no options.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using VaultClientWrapped = Melnotro.Sdk.DxpAppServer.VaultClient;

namespace Melnotro.Edp.SupplyChain.Afs.Wrappers
{
    /// Interface for the wrapper of the CAF VaultClient from DxpServerSDK.
    /// This wrapper makes the testing process easier and defines an API of the client used by our plugin.
    public interface IVaultClient
    {
        string Guid { get; }
        string Name { get; }
        string SessionId { get; }
        string ServiceUrl { get; }
        /// <summary>
        /// The SDK client itself; calls made on it bypass this interface and anything a test
        /// substitutes for it.
        /// </summary>
        VaultClientWrapped WrappedClient { get; }

        IReadOnlyCollection<VaultItemRevision> GetItemRevisions(string filter, VaultRequestOptions options);
        VaultItem GetItemByGuid(string guid, VaultRequestOptions options);
        VaultItemRevision GetItemRevisionByGuid(string guid, VaultRequestOptions options);
        IReadOnlyCollection<VaultItemRevisionLink> GetItemRevisionLinks(string filter, VaultRequestOptions options);
        IReadOnlyCollection<string> GetImageDownloadUrls(List<string> imageKeys);
        ALU_RawSearchResult ALU_RawSearchVault(ALU_RawSearchParams parameters);
        /// <summary>
        /// Async forms of the filtered queries that still take VaultRequestOptions, unlike the
        /// async group below.
        /// </summary>
        Task<VaultItemLinkList> GetItemLinksAsync(string filter, VaultRequestOptions options);
        Task<VaultItemList> GetItemsAsync(string filter, VaultRequestOptions options);

        /// <summary>
        /// The only synchronous lifecycle lookup; the other lifecycle queries are async.
        /// </summary>
        VaultLifeCycleDefinition GetLifeCycleDefinitionByGuid(string guid, VaultRequestOptions options);

        Task<VaultItemLinkList> GetItemLinksByParentAsync(string parentItemGuid);
        Task<VaultItem> GetItemByGuidAsync(string guid);
        Task<List<VaultItemRevision>> GetItemRevisionsAsync(string filter);
        Task<VaultLifeCycleStateList> GetLifeCycleStatesAsync();
        Task<List<VaultLifeCycleStage>> GetLifeCycleStagesAsync();
        Task<List<VaultItemParameter>> GetItemParametersByOwnerGUIDAsync(string itemGuid);
        Task<List<VaultItemRevisionParameter>> GetItemRevisionParametersByOwnerGUIDAsync(string revisionGuid);
        Task<List<ALU_LifeCycleStateChange>> GetLifeCycleStateChangesAsync(string stage, string item, string version);
    }
}
