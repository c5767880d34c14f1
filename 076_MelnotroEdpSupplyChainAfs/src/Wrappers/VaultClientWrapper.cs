/*
 * Adapts a vault service client to the IVaultClient interface, picking the enterprise client type
 * or the plain one at construction. SessionId and the identity properties read and write the
 * wrapped client directly, and WrappedClient exposes it for callers that need the full API. Most
 * synchronous lookups and two async ones run inside RequestErrorGuard.Run, and methods returning
 * collections turn a null result into an empty read-only list. The remaining async methods forward
 * to the client with no guard, so their tasks complete with the client's own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Edp.SupplyChain.Afs.Wrappers;

internal class VaultClientWrapper
    : IVaultClient
{
    private readonly VaultClient client;

    public VaultClientWrapper(string serviceUrl, bool isEnterpriseVault)
    {
        // Both branches are assigned to a VaultClient field, so every other member works the same
        // whichever type was chosen.
        this.client = isEnterpriseVault ? new VaultClientSM(serviceUrl) : new VaultClient(serviceUrl);
    }

    public string SessionId
    {
        get => this.client.SessionID;
        // The session lives only on the wrapped client; this wrapper keeps no copy of it.
        set => this.client.SessionID = value;
    }

    public string Guid => this.client.Guid;

    public string Name => this.client.VaultInfo.HRID;

    public string ServiceUrl => this.client.ServiceURL.ToString();

    public VaultClient WrappedClient => this.client;

    public IReadOnlyCollection<VaultItemRevision> GetItemRevisions(
        string filter,
        VaultRequestOptions options)
    {
        // ToList runs inside the guarded lambda, so the whole sequence is read within the guard; a
        // null from the guard becomes an empty collection.
        var result = RequestErrorGuard.Run(() => this.client.GetItemRevisions(filter, options).ToList(), true);
        return result ?? this.GetEmptyReadOnlyCollection<VaultItemRevision>();
    }

    public VaultItem GetItemByGuid(string guid, VaultRequestOptions options)
    {
        // Single-item lookups pass the guard's result through unchanged, so callers must handle a
        // null item.
        return RequestErrorGuard.Run(() => this.client.GetItemByGuid(guid, options), true);
    }

    public VaultItemRevision GetItemRevisionByGuid(string guid, VaultRequestOptions options)
    {
        return RequestErrorGuard.Run(() => this.client.GetItemRevisionByGuid(guid, options), true);
    }

    public IReadOnlyCollection<VaultItemRevisionLink> GetItemRevisionLinks(
        string filter,
        VaultRequestOptions options)
    {
        var result = RequestErrorGuard.Run(() => this.client.GetItemRevisionLinks(filter, options).ToList(), true);
        return result ?? this.GetEmptyReadOnlyCollection<VaultItemRevisionLink>();
    }

    public IReadOnlyCollection<string> GetImageDownloadUrls(List<string> imageKeys)
    {
        var result = RequestErrorGuard.Run(() => this.client.GetImageDownloadUrls(imageKeys), true);
        return result ?? this.GetEmptyReadOnlyCollection<string>();
    }

    public ALU_RawSearchResult ALU_RawSearchVault(ALU_RawSearchParams parameters)
    {
        return RequestErrorGuard.Run(() => this.client.ALU_RawSearchVault(parameters), true);
    }

    public async Task<VaultItemLinkList> GetItemLinksAsync(string filter, VaultRequestOptions options)
    {
        // The lambda awaits the client call, so the guard receives a task that wraps the whole
        // asynchronous operation, and the outer await returns its result.
        return await RequestErrorGuard.Run(async () => await this.client.GetItemLinksAsync(filter, options), true);
    }

    public async Task<VaultItemList> GetItemsAsync(string filter, VaultRequestOptions options)
    {
        return await RequestErrorGuard.Run(async () => await this.client.GetItemsAsync(filter, options), true);
    }

    public VaultLifeCycleDefinition GetLifeCycleDefinitionByGuid(string guid, VaultRequestOptions options)
    {
        return RequestErrorGuard.Run(() => this.client.GetLifeCycleDefinitionByGuid(guid, options), true);
    }

    /// <summary>
    /// Unguarded pass-throughs: the client's task is returned directly, and any fault surfaces when
    /// the caller awaits it.
    /// </summary>
    public Task<VaultItemLinkList> GetItemLinksByParentAsync(string parentItemGuid) => this.client.GetItemLinksByParentAsync(parentItemGuid);

    public Task<VaultItem> GetItemByGuidAsync(string guid) => this.client.GetItemByGuidAsync(guid);

    public Task<List<VaultItemRevision>> GetItemRevisionsAsync(string filter) => this.client.GetItemRevisionsAsync(filter);

    public Task<VaultLifeCycleStateList> GetLifeCycleStatesAsync() => this.client.GetLifeCycleStatesAsync();

    public Task<List<VaultLifeCycleStage>> GetLifeCycleStagesAsync() => this.client.GetLifeCycleStagesAsync();

    public Task<List<VaultItemParameter>> GetItemParametersByOwnerGUIDAsync(string itemGuid) => this.client.GetItemParametersByOwnerGUIDAsync(itemGuid);

    public Task<List<VaultItemRevisionParameter>> GetItemRevisionParametersByOwnerGUIDAsync(string revisionGuid) => this.client.GetItemRevisionParametersByOwnerGUIDAsync(revisionGuid);

    public Task<List<ALU_LifeCycleStateChange>> GetLifeCycleStateChangesAsync(string stage, string item, string version) => this.client.GetLifeCycleStateChangesAsync(stage, item, version);

    /// <summary>
    /// Builds a new empty list on each call and wraps it read-only, so callers always get a
    /// non-null collection they cannot add to.
    /// </summary>
    private IReadOnlyCollection<TResult> GetEmptyReadOnlyCollection<TResult>()
    {
        return Enumerable.Empty<TResult>().ToList().AsReadOnly();
    }
}
