namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services;

using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Edp.Search.Common.X2;
using Melnotro.Sdk.DxpAppServer;
using Common;
using Common.Wpf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Utils = Melnotro.Edp.Search.Common.X2.Utils;

/// <summary>
/// Generic server models search source implementation. Uses generic server search processing.
/// This search sources are not hierarchical and they have no search filters.
/// </summary>
internal abstract class AbstractServerModelsSearchSource : IServerModelsSearchSource
{
    /// <summary>
    /// Main column names.
    /// </summary>
    private static List<string> fixedFields = new () { "Name" };

    /// <summary>
    /// Default column names.
    /// </summary>
    private static List<string> defaultFields = new (fixedFields.Concat(new[] { "Description" }));

    /// <summary>
    /// Asynchronous connection string instance.
    /// </summary>
    private AsyncLazy<string> getConnectionAsync;

    /// <summary>
    /// Initializes a new instance of the <see cref="AbstractServerModelsSearchSource"/> class.
    /// </summary>
    /// <param name="info">Connection to server.</param>
    /// <param name="dispatcher">UI dispatcher.</param>
    /// <param name="serverRelatedDetails"> collection of items required for server connection.</param>
    /// <param name="kind">Model kind.</param>
    protected AbstractServerModelsSearchSource(IAfsConnectionInfo info, IUiDispatcher dispatcher, ServerRelatedDetails serverRelatedDetails, ModelKind kind)
    {
        this.ConnectionInfo = info;
        // Combines the model kind and the server id, so each kind on the same server gets its own
        // identifier, in the form "<kind>|<id>".
        this.Guid = $"{kind}|{info.Id}";
        this.Name = ModelKindHelpers.GetReadableName(kind);
        this.Kind = kind;
        // Offline state is read once here and never refreshed. It also feeds UniqueId, so an
        // offline and an online source for the same server and kind stay distinct.
        this.IsOffline = info.IsOffline;
        this.SpecialFolderMelnotroAllUserApplicationData = Utils.GetSpecialFolderMelnotroAllUserApplicationData();
        this.Dispatcher = dispatcher;
        // Creates the first lazy sign-in so getConnectionAsync is never null when a search awaits
        // it. The factory runs only when first awaited, not here.
        this.InvalidateSession();
        this.ServerRelatedDetails = serverRelatedDetails;
    }

    /// <inheritdoc />
    public string UniqueId => $"{Guid}{Name}{IsOffline}";

    /// <inheritdoc />
    public string Guid { get; }

    /// <inheritdoc />
    public string Name { get; }

    /// <inheritdoc />
    public ModelKind Kind { get; }

    /// <inheritdoc />
    public SearchSourceType Type => SearchSourceType.EnterpriseServer;

    /// <inheritdoc />
    public bool IsOffline { get; }

    /// <inheritdoc />
    public virtual bool HasFilters => false;

    /// <inheritdoc />
    public List<string> FixedFields => fixedFields;

    /// <inheritdoc />
    public List<string> DefaultFields => defaultFields;

    /// <inheritdoc />
    public bool IsFacetCountSupported => false;

    /// <inheritdoc />
    public bool IsHierarchicalFacetsSupported => false;

    /// <summary>
    /// Gets or sets the vault client.
    /// </summary>
    protected VaultClient VaultClient { get; set; }

    /// <inheritdoc />
    public IAfsConnectionInfo ConnectionInfo { get; }

    /// <summary>
    /// Gets server related details.
    /// </summary>
    protected ServerRelatedDetails ServerRelatedDetails { get; }

    /// <summary>
    /// Gets special folder name for user application data.
    /// </summary>
    protected string SpecialFolderMelnotroAllUserApplicationData { get; }

    /// <summary>
    /// Gets UI thread dispatcher.
    /// </summary>
    protected IUiDispatcher Dispatcher { get; }

    /// <inheritdoc/>
    public async Task<ISearchResultEnumerator> SearchAsync(SearchRequest searchRequest)
    {
        // Sign-in must finish and the session must be on the client before the subclass search
        // runs, because SearchInternal is synchronous and cannot wait for it.
        await this.MakeConnection();

        return this.SearchInternal(searchRequest);
    }

    /// <inheritdoc/>
    public Task<List<CategoryValue>> GetCategoriesAsync()
    {
        // Not supported
        return Task.FromResult(new List<CategoryValue>(0));
    }

    /// <inheritdoc/>
    public void InvalidateSession()
    {
        // Swapping in a new instance discards any cached session id, so the next search signs in
        // again. Until then, every search shares the one session request.
        this.getConnectionAsync = new AsyncLazy<string>(() => this.ConnectionInfo.GetSessionIdAsync(this.Dispatcher), LazyThreadSafetyMode.PublicationOnly);
    }

    /// <inheritdoc/>
    public Task<SearchSourceFilters> GetAvailableFiltersByCategoriesAsync(IEnumerable<CategoryValue> categories)
    {
        // Always empty, in line with HasFilters being false.
        return Task.FromResult(SearchSourceFilters.Empty);
    }

    /// <inheritdoc />
    public async Task<ISearchResultEnumerator> SearchRevisionAsync(RevisionSearchRequest searchRequest)
    {
        // Same sign-in step as SearchAsync, so revision searches also run with a current session.
        await this.MakeConnection();

        return this.SearchRevisionInternal(searchRequest);
    }

    /// <inheritdoc />
    public Task<ISearchResultEnumerator> SearchFootPrintRevisionAsync(FootPrintRevisionSearchRequest requestParameters)
    {
        // Footprint revision search is not offered here, so callers must not route it to this
        // source.
        throw new NotSupportedException();
    }

    /// <inheritdoc/>
    public virtual void Dispose()
    {
        (this.VaultClient as IDisposable)?.Dispose();
    }

    /// <inheritdoc/>
    public void RetrieveLifeCycleStates() {}

    /// <inheritdoc/>
    public bool IsComponentEditingAllowed()
    {
        // Server models found here are read-only in the design tool.
        return false;
    }

    /// <inheritdoc/>
    public Task<SearchSourceFilters> GetAvailableFiltersByCategoriesAsync(IEnumerable<CategoryValue> categories, bool ignoreCategoriesProcessing = false)
    {
        // Returns no filters whatever the categories or flag, because this source has no filters.
        return Task.FromResult(SearchSourceFilters.Empty);
    }

    /// <inheritdoc/>
    Task<IDictionary<string, SearchSourceFilters>> IFiltersProvider.GetAvailableFiltersAsync()
    {
        // Filters are never listed for this source. Callers should check HasFilters before calling
        // this.
        throw new NotSupportedException();
    }

    /// <summary>
    /// Specific implementation the server search operation.
    /// </summary>
    /// <param name="request">Search parameters.</param>
    /// <returns>Result enumerator.</returns>
    protected abstract ISearchResultEnumerator SearchInternal(SearchRequest request);

    /// <summary>
    /// Specific implementation the server search operation.
    /// </summary>
    /// <param name="request">Search parameters.</param>
    /// <returns>Result enumerator.</returns>
    protected abstract ISearchResultEnumerator SearchRevisionInternal(RevisionSearchRequest request);

    private async Task MakeConnection()
    {
        // Await the shared sign-in rather than calling GetSessionIdAsync directly, so repeated
        // searches reuse one session.
        var session = await this.getConnectionAsync;
        // The session id is written to the client on every search. This lets a session obtained
        // after InvalidateSession reach the client too.
        this.VaultClient.SessionID = session;
    }
}
