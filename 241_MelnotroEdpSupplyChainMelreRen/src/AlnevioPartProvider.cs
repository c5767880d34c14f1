/*
 * Exposes the Alnevio search manager through the part-provider, search, category, alternatives,
 * suggestions, options, feedback, portal-observer and supplier-part interfaces. Nearly every
 * member forwards to Manager, and each synchronous variant blocks on the matching task's Result.
 * The constructor builds the portal connection parameters and the supplier preferences, then hands
 * both to the manager. Categories and the options form are created lazily, once, on first use.
 * PortalConnectionParametersProvider re-reads the portal URL and credentials on a background task,
 * and each new refresh cancels the one before it so that a stale run cannot publish its result.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Alnevio;
using Melnotro.Edp.PartSource.Melnotro.Feedback;
using Melnotro.Edp.PartSource.Melnotro.Preferences;
using Melnotro.Edp.PartSource.Melnotro.SearchManager;
using Melnotro.Edp.SupplyChain.MelreRen.Preferences;
using Melnotro.Edp.SupplyChain.MelreRen.Preferences.Views;
using Melnotro.Edp.SupplyChain.Common;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Suppliers;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Alternatives;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Feedback;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Suggestions;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.SupplierParts;
using RT_ClientServerInterface;
using Rt_Portal;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Credentials = Melnotro.Alnevio.Dto.Credentials;

namespace Melnotro.Edp.SupplyChain.MelreRen
{
    public class AlnevioPartProvider : IPartProvider, IPartSearch, IHasPartCategories, IAlternativesSearch, ISuggestionsSearch, IPartProviderOptions, IPartFeedback, IPortalConnectionObserver, ISupplierPartManager
    {
        public static PartProviderInfo ProviderInfo { get; } = AlnevioSearchManager.PartProviderInfo;

        public static PartSourceType PartSourceType { get; } = AlnevioSearchManager.PartSourceType;

        public AlnevioSearchManager Manager { get; protected set; }

        public AlnevioPartFeedback FeedbackManager { get; protected set; }

        /// <summary>
        /// Explicit interface members return the same static values that the manager exposes, so
        /// every instance reports identical provider info and source type.
        /// </summary>
        PartProviderInfo IPartProvider.ProviderInfo => ProviderInfo;

        PartSourceType IPartProvider.PartSourceType => PartSourceType;

        private readonly AlnevioSupplierPreferences supplierPreferences;

        private readonly PortalConnectionParametersProvider connectionParametersProvider;

        private readonly IClient client;

        /// <summary>
        /// Lazy caches the Task itself. The first GetCategoriesAsync call starts the load, and
        /// every later call gets that same task, whether it has completed, is still running or has
        /// faulted.
        /// </summary>
        private readonly Lazy<Task<CategoriesTree>> categoriesLoader;

        /// <summary>
        /// Built on the first GetOptionsPage call; later calls reuse this one form instance.
        /// </summary>
        private readonly Lazy<PartsProviderOptionsForm> optionsForm;

        /// <summary>
        /// IsAvailable reads only this flag; the constructor sets it to true.
        /// </summary>
        public bool Enabled { get; set; }

        public AlnevioPartProvider()
        {
            Enabled = true;
            // If any step here throws, the catch picks a fallback manager. The connection provider
            // is passed to it if it was already created, and default preferences are used.
            // supplierPreferences stays null when its own constructor failed, and LoadPreferences
            // checks for that case.
            try
            {
                client = DXP.GlobalVars.Client;
                connectionParametersProvider = new PortalConnectionParametersProvider();
                supplierPreferences = new AlnevioSupplierPreferences(client);
                Manager = new AlnevioSearchManager(connectionParametersProvider, supplierPreferences.GetPreferences);
            }
            catch (Exception) // Sorry, if failed to set preferences - going to work with default
            {
                Manager = connectionParametersProvider != null
                    ? new AlnevioSearchManager(connectionParametersProvider, AlnevioPreference.GetDefaultPreference)
                    : new AlnevioSearchManager(AlnevioPreference.GetDefaultPreference);
            }
            // The lazy factories are set up after the try/catch, so they exist whichever manager
            // was built.
            optionsForm = new Lazy<PartsProviderOptionsForm>(CreateOptionsForm);
            categoriesLoader = new Lazy<Task<CategoriesTree>>(LoadCategoriesAsync);
            FeedbackManager = new AlnevioPartFeedback();
        }

        public bool IsAvailable()
        {
            return Enabled;
        }

        public void SetLiveSession(string liveSessionId)
        {
            Manager.SetLiveSession(liveSessionId);
        }

        /// <summary>
        /// Enterprise options, when TryGetEnterpriseOptions finds them, are loaded in place of the
        /// locally stored settings. When the preferences were never created, nothing is loaded.
        /// </summary>
        public void LoadPreferences()
        {
            if (supplierPreferences == null)
            {
                return;
            }
            string options;
            if (supplierPreferences.TryGetEnterpriseOptions(out options))
            {
                supplierPreferences.LoadFromString(options);
                return;
            }
            supplierPreferences.Load();
        }

        public void SavePreferences()
        {
        }

        #region IPartProvider Synchronous Methods

        /// <summary>
        /// Blocks the calling thread until the manager's task finishes; a fault surfaces as an
        /// AggregateException from Result.
        /// </summary>
        public PartsResult Get(PartsRequest request)
        {
            return GetAsync(request).Result;
        }

        #endregion IPartProvider Synchronous Methods

        #region IPartProvider Asynchronous Methods

        public Task<PartsResult> GetAsync(PartsRequest request)
        {
            return Manager.GetAsync(request, CancellationToken.None);
        }

        #endregion IPartProvider Asynchronous Methods

        #region IPartProvider Batch Methods

        public BatchPartsResult Get(BatchPartsRequest request)
        {
            return GetAsync(request, CancellationToken.None).Result;
        }

        public Task<BatchPartsResult> GetAsync(BatchPartsRequest request, CancellationToken cancellationToken)
        {
            return Manager.GetBatchAsync(request, cancellationToken);
        }

        #endregion IPartProvider Batch Methods

        #region IPartProvider Manufacturers Methods

        public IReadOnlyList<ManufacturerInfo> GetAllManufactures()
        {
            return Manager.GetAllManufactures();
        }

        #endregion IPartProvider Manufacturers Methods

        #region IPartSearch Methods

        /// <summary>
        /// Starts authentication on the thread pool without waiting for it, so the first real
        /// search may find the client already signed in. The continuation runs only when the task
        /// faults, and it does nothing, so the error never reaches the caller.
        /// </summary>
        public void SpeedUpFirstRun()
        {
            Task.Factory.StartNew(() => Manager.Client.AuthInAdvance())
                .ContinueWith(task =>
                {
                },
                    TaskContinuationOptions.OnlyOnFaulted);
        }

        #endregion IPartSearch Methods

        #region ISearch Synchronous Methods

        public SearchResult Search(SearchRequest request)
        {
            return SearchAsync(request).Result;
        }

        #endregion ISearch Synchronous Methods

        #region ISearch ASynchronous Methods

        public Task<SearchResult> SearchAsync(SearchRequest request)
        {
            // CastResult turns the Task<FacetedSearchResult> into a Task<SearchResult>. Task<T> is
            // not covariant, so the upcast needs a new task.
            return Manager.FacetedSearchAsync(request, CancellationToken.None).CastResult<FacetedSearchResult, SearchResult>();
        }

        public Task<SearchResult> SearchAsync(SearchRequest request, CancellationToken cancellationToken)
        {
            return Manager.FacetedSearchAsync(request, cancellationToken).CastResult<FacetedSearchResult, SearchResult>();
        }

        #endregion ISearch ASynchronous Methods

        #region IAlternativesSearch

        public AlternativesResult GetAlternatives(AlternativesRequest request)
        {
            return GetAlternativesAsync(request).Result;
        }

        public Task<AlternativesResult> GetAlternativesAsync(AlternativesRequest request)
        {
            return Manager.GetAlternativesAsync(request, CancellationToken.None);
        }

        #endregion IAlternativesSearch

        #region ISuggestionsSearch

        public SuggestionsResult GetSuggestions(SuggestionsRequest request)
        {
            return GetSuggestionsAsync(request).Result;
        }

        public Task<SuggestionsResult> GetSuggestionsAsync(SuggestionsRequest request)
        {
            return Manager.GetSuggestionsAsync(request, CancellationToken.None);
        }

        #endregion ISuggestionsSearch

        #region IHasPartCategories

        public CategoriesTree GetCategories()
        {
            return GetCategoriesAsync().Result;
        }

        public Task<CategoriesTree> GetCategoriesAsync()
        {
            // Returns the cached task from categoriesLoader rather than starting a new request.
            return categoriesLoader.Value;
        }

        private Task<CategoriesTree> LoadCategoriesAsync()
        {
            return Manager.GetCategoriesAsync(CancellationToken.None);
        }

        #endregion IHasPartCategories

        #region IPartProviderOptions

        /// <summary>
        /// Each call wraps the same lazily created form in a new OptionsPage.
        /// </summary>
        public IOptionsPage GetOptionsPage()
        {
            return new DXP.OptionsPage(optionsForm.Value);
        }

        private PartsProviderOptionsForm CreateOptionsForm()
        {
            var result = new PartsProviderOptionsForm(supplierPreferences, client);
            // Initialize runs before the form is returned, so Lazy stores only a form that is
            // already initialized.
            result.Initialize();
            return result;
        }

        #endregion IPartProviderOptions

        #region IPartFeedback

        public void SendReport(PartFeedbackReportRequest request)
        {
            FeedbackManager.SendReport(request);
        }

        #endregion IPartFeedback

        #region IPortalConnectionObserver

        /// <summary>
        /// The address argument is not used, because the provider re-reads the URL from the portal
        /// itself. The null-conditional covers a constructor that failed before the provider was
        /// created.
        /// </summary>
        public void OnPortalAddressUpdated(string address)
        {
            connectionParametersProvider?.OnPortalUpdated();
        }

        public void OnPortalConnectionUpdated(bool isConnected)
        {
        }

        #endregion IPortalConnectionObserver

        #region ISupplierPartManager

        public IList<Supplier> GetAllSuppliers()
        {
            return Manager.GetAllSuppliers();
        }

        public IList<Supplier> GetSelectedSuppliers()
        {
            return Manager.GetSelectedSuppliers();
        }

        public SupplierPartsResult GetSupplierParts(SupplierPartsRequest request)
        {
            return GetSupplierPartsAsync(request).Result;
        }

        /// <summary>
        /// Wraps the single descriptor into a batch of one. It then reads back the entry keyed by
        /// that same descriptor in the batch result's SupplierParts.
        /// </summary>
        public async Task<SupplierPartsResult> GetSupplierPartsAsync(SupplierPartsRequest request)
        {
            var batchRequest = new BatchSupplierPartsRequest
            {
                ProviderInfo = request.ProviderInfo,
                Options = request.Options,
                InStock = request.InStock,
                PartsDescriptors = new[] { request.PartDescriptor }
            };
            var batchResults = await Manager.GetSupplierPartsAsync(batchRequest, CancellationToken.None).ConfigureAwait(false);
            return new SupplierPartsResult { SupplierParts = batchResults.SupplierParts[request.PartDescriptor] };
        }

        public BatchSupplierPartsResult GetSupplierParts(BatchSupplierPartsRequest request)
        {
            return GetSupplierPartsAsync(request, CancellationToken.None).Result;
        }

        public Task<BatchSupplierPartsResult> GetSupplierPartsAsync(BatchSupplierPartsRequest request, CancellationToken cancellationToken)
        {
            return Manager.GetSupplierPartsAsync(request, cancellationToken);
        }

        #endregion ISupplierPartManager

        #region SPN

        public PartsResult Get(GetBySpnRequest request)
        {
            return GetAsync(request).Result;
        }

        public Task<PartsResult> GetAsync(GetBySpnRequest request)
        {
            return Manager.GetAsync(request, CancellationToken.None);
        }

        /// <summary>
        /// Blocks on the manager's batch task directly instead of going through the GetAsync
        /// overload.
        /// </summary>
        public BatchPartsBySpnResult Get(BatchGetBySpnRequest request)
        {
            return Manager.GetBatchAsync(request, CancellationToken.None).Result;
        }

        public Task<BatchPartsBySpnResult> GetAsync(BatchGetBySpnRequest request, CancellationToken cancellationToken)
        {
            return Manager.GetBatchAsync(request, cancellationToken);
        }

        #endregion SPN
    }

    /// <summary>
    /// Supplies the service address and credentials read from portal settings. IsAvailable is false
    /// from the start of each refresh until it has finished and both values are set.
    /// </summary>
    internal class PortalConnectionParametersProvider : IConnectionParametersProvider
    {
        /// <summary>
        /// Source for the most recent refresh; cancelling it marks that run as stale.
        /// </summary>
        private CancellationTokenSource cancellationToken;

        public bool IsAvailable { get; set; }

        public Uri Address { get; set; }

        public Credentials Credentials { get; set; }

        public event EventHandler Updated;

        public PortalConnectionParametersProvider()
        {
            Update();
        }

        public void OnPortalUpdated()
        {
            Update();
        }

        /// <summary>
        /// Strips trailing slashes and appends "/api" unless it is already there, so "base",
        /// "base/" and "base/api/" all become "base/api".
        /// </summary>
        private static Uri PrepareAddress(string url)
        {
            url = url.TrimEnd('/');
            if (!url.EndsWith("/api"))
            {
                url += "/api";
            }
            return new Uri(url);
        }

        /// <summary>
        /// Clears availability and cancels any earlier run before the new one starts. The portal is
        /// captured on the calling thread, InternalUpdate runs on a pool thread, and the
        /// continuation runs on the caller's synchronization context.
        /// FromCurrentSynchronizationContext throws InvalidOperationException when the calling
        /// thread has no context, so Update must be called from a thread that has one, such as the
        /// UI thread.
        /// </summary>
        private void Update()
        {
            IsAvailable = false;
            cancellationToken?.Cancel();
            var token = new CancellationTokenSource();
            var portal = DXP.GlobalVars.Portal;
            var task = new Task(() => InternalUpdate(token, portal), token.Token);
            //Compose a continuation for the above task that represents the completion:
            task.ContinueWith(x => FinishInternalUpdate(token), TaskScheduler.FromCurrentSynchronizationContext());
            task.Start();
            // Stored after Start, so the next Update cancels this run.
            cancellationToken = token;
        }

        private void FinishInternalUpdate(CancellationTokenSource token)
        {
            // A later Update cancelled this token; that later run will set IsAvailable and raise
            // Updated instead.
            if (token.IsCancellationRequested)
            {
                return;
            }
            // Available only when InternalUpdate left both values set; blank portal settings clear
            // both and give false.
            IsAvailable = (Address != null) && (Credentials != null);
            //call events
            Updated?.Invoke(this, EventArgs.Empty);
        }

        private void InternalUpdate(CancellationTokenSource token, IPortal portal)
        {
            // When the portal is null, nothing changes, so the previous Address and Credentials
            // remain and decide availability.
            if (portal != null)
            {
                var portalUrl = portal.GetPRT_GlobalServiceUrl("AlnevioApi");
                var userName = portal.GetPRT_Setting("AlnevioUserName");
                var password = portal.GetPRT_Setting("AlnevioPassword");

                // All three settings must be non-blank. The cancellation check keeps a stale run
                // from overwriting values that a newer run may already have written.
                if (!string.IsNullOrWhiteSpace(portalUrl) && !string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(password) && !token.IsCancellationRequested)
                {
                    Address = PrepareAddress(portalUrl);
                    Credentials = new Credentials()
                    {
                        UserName = userName,
                        Password = password
                    };
                }
                else if (!token.IsCancellationRequested)
                {
                    Address = null;
                    Credentials = null;
                }
            }
        }
    }
}
