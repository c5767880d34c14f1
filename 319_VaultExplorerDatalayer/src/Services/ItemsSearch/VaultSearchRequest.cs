/*
 * Describes one folder search against a vault: the folder, the saved search filter, the text
 * filter and required parameters derived from that filter, and the show, page and sort options.
 * The constructor reads identifiers from the folder and vault, clones the filter and builds the
 * key used by the items cache. It then fills the ignored and required parameter lists and the
 * filter string, in that order. EqualTo compares two requests under optional switches, FillFrom
 * and Clone copy one, and the helper methods walk the filter's parameters, its component types and
 * the vault's life cycle states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Datalayer.Cache;

namespace VaultExplorer.Datalayer.Services.ItemsSearch
{
    using DXP;

    public class VaultSearchRequest
    {
        /// <summary>
        /// Vault, folder and context must be non-null. The filter may be null, in which case no
        /// text filter or required parameters are derived.
        /// </summary>
        public VaultSearchRequest(IEDMS_Vault vault, IULB_Folder folder, IEDM_AsyncContext context, IEDM_SearchFilter filter = null)
        {
            ContractsHelper.RequiresNotNullArgument(vault, "vault");
            ContractsHelper.RequiresNotNullArgument(folder, "folder");
            ContractsHelper.RequiresNotNullArgument(context, "context");

            this.Vault = vault;
            this.Folder = folder;
            // The folder identifiers are read once and stored as strings.
            this.FolderGUID = folder.GetGUID();
            this.FolderHRID = folder.GetHRID();
            this.FolderTypeGUID = folder.GetFolderTypeGUID();

            // The filter is cloned when it supports ICloneable, so later changes to the caller's
            // filter object do not reach this request.
            this.SearchFilter = GetCloneOrDefault(filter);

            this.AsyncContext = context;
            // Show options come from the async context. PageOptions and SortOptions are not set
            // here and keep their default values until assigned.
            var showFolderOptions = context.GetShowFolderOptions();
            this.ShowOptions = new FolderItemsShowInfo(
                showFolderOptions.AllPages,
                showFolderOptions.HiddenItems,
                showFolderOptions.LatestRevisions);

            // The cache key joins the folder GUID and the vault HRID with a slash, so the same
            // folder GUID in two vaults gives two separate cache entries.
            this.cacheToken = new ItemsCache.CacheToken(this.FolderGUID + "/" + this.Vault.GetHRID());
            this.SessionId = Vault.GetSessionHandle();

            // InitializeParameters must run first because it creates the RequiredParameters list
            // that InitializeFilter appends to.
            this.InitializeParameters();
            this.InitializeFilter();

            // Each request starts with its own cancellation source.
            this.Cancellation = this.GetCancellationTokenSource();
        }

        /// <summary>
        /// Shared by the constructor and Clone so each instance gets a fresh source.
        /// </summary>
        private CancellationTokenSource GetCancellationTokenSource()
        {
            return new CancellationTokenSource();
        }

        #region Request parameters
        /// <summary>
        /// Shows if this is the next page request. Next page rise does not clear cache
        /// during search request execution while when other parameters are changed cache is cleared.
        /// Should be reset to null after each search request result
        /// </summary>
        public bool JustNextPageRequested { get; set; }

        /// <summary>
        /// List of ignored parameters on search while using FilteredParameters
        /// </summary>
        public IList<string> IgnoredParameters { get; private set; }

        /// <summary>
        /// List of required parameteres on search while using FilteredParameters
        /// </summary>
        public IList<string> RequiredParameters { get; private set; }

        /// <summary>
        /// ContentTypeGUID to filter the items
        /// </summary>
        public string ContentTypeFilter { get; set; }

        /// <summary>
        /// Filter name. Calculated via both search parameters and filter parameter.
        /// ComponentDocument uses only this filter for search
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// GUID of search filter. Need to getch it form: VaultSearchFilter.GetGUID
        /// </summary>
        public string SearchFilterGUID { get; set; }

        /// <summary>
        /// Defines which containers with items will be shown in view
        /// </summary>
        public FolderItemsShowInfo ShowOptions { get; set; }

        /// <summary>
        /// Defines number of page to show, number of items on page and delta to next page
        /// </summary>
        public FolderItemsShowPageInfo PageOptions { get; set; }

        /// <summary>
        /// Defines paramenter ID to sort search result, direction and sort operation
        /// </summary>
        public FolderItemsSortInfo SortOptions { get; set; }

        /// <summary>
        /// Folder HRID of search item
        /// </summary>
        public string FolderHRID { get; set; }

        /// <summary>
        /// Folder GUID of search item
        /// </summary>
        public string FolderGUID { get; set; }

        /// <summary>
        /// Folder type GUID of search item
        /// </summary>
        public string FolderTypeGUID { get; set; }

        /// <summary>
        /// Result items will be filtered by references to this item revision
        /// Item revision GUID
        /// </summary>
        public string FilterItemRevisionGUID { get; set; }

        /// <summary>
        /// Result items will be filtered by references to this item
        /// Item GUID
        /// </summary>
        public string FilterItemGUID { get; set; }

        /// <summary>
        /// Session id of current authenticated user
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// SearchContext cache identification token
        /// </summary>
        public VaultExplorer.Datalayer.Services.ItemsCache.CacheToken CacheToken => cacheToken;
        #endregion
        /// <summary>
        /// Copies search settings from another request. Vault, Folder, Cancellation,
        /// JustNextPageRequested, FilterItemGUIDs and ObjectClass are left as they are. The
        /// parameter lists are shared by reference, while the search filter is cloned through
        /// GetCloneOrDefault.
        /// </summary>
        public void FillFrom(VaultSearchRequest other)
        {
            this.IgnoredParameters = other.IgnoredParameters;
            this.RequiredParameters = other.RequiredParameters;
            this.ContentTypeFilter = other.ContentTypeFilter;
            this.Filter = other.Filter;
            this.FilterItemRevisionGUID = other.FilterItemRevisionGUID;
            this.FilterItemGUID = other.FilterItemGUID;
            this.SearchFilter = GetCloneOrDefault(other.SearchFilter);
            this.SearchFilterGUID = other.SearchFilterGUID;
            this.ShowOptions = other.ShowOptions;
            this.PageOptions = other.PageOptions;
            this.SortOptions = other.SortOptions;
            this.FolderHRID = other.FolderHRID;
            this.FolderGUID = other.FolderGUID;
            this.FolderTypeGUID = other.FolderTypeGUID;
            this.cacheToken = other.cacheToken;
            this.AsyncContext = other.AsyncContext;
            this.SessionId = other.SessionId;
        }

        /// <summary>
        /// Always compares the filter strings, folder identifiers, session, required parameters and
        /// search filter. Show, page, sort and ignored-parameter options are compared only when the
        /// matching flag is set, and FilterItemGUID is never compared. Once a check fails, the
        /// remaining &amp;&amp; terms are short-circuited and not evaluated.
        /// </summary>
        public bool EqualTo(
            VaultSearchRequest other,
            bool testShowOptions = false,
            bool testShowAllOption = false,
            bool testPageOptions = false,
            bool testSortOptions = false,
            bool testIgnoredParams = false)
        {
            ContractsHelper.RequiresNotNullArgument(other, "other");
            bool eq = true;

            eq = eq && this.ContentTypeFilter == other.ContentTypeFilter;
            eq = eq && this.Filter == other.Filter;
            eq = eq && this.FilterItemRevisionGUID == other.FilterItemRevisionGUID;
            eq = eq && this.SearchFilterGUID == other.SearchFilterGUID;

            if (testShowOptions)
            {
                // testShowAllOption is only forwarded to this comparison, so it has no effect
                // unless testShowOptions is set.
                eq = eq && this.ShowOptions.EqualTo(other.ShowOptions, testShowAllOption);
            }
            if (testPageOptions)
            {
                eq = eq && this.PageOptions.EqualTo(other.PageOptions);
            }
            if (testSortOptions)
            {
                eq = eq && this.SortOptions.EqualTo(other.SortOptions, false);
            }

            eq = eq && this.FolderHRID == other.FolderHRID;
            eq = eq && this.FolderGUID == other.FolderGUID;
            eq = eq && this.FolderTypeGUID == other.FolderTypeGUID;
            eq = eq && this.SessionId == other.SessionId;
            // Lists match if they are the same instance or hold equal elements in the same order.
            // The Count check lets lists of different length fail before SequenceEqual walks them.
            eq = eq && (object.ReferenceEquals(this.RequiredParameters, other.RequiredParameters) || (this.RequiredParameters.Count == other.RequiredParameters.Count && this.RequiredParameters.SequenceEqual(other.RequiredParameters)));

            if (testIgnoredParams)
            {
                eq = eq && (object.ReferenceEquals(this.IgnoredParameters, other.IgnoredParameters) || (this.IgnoredParameters.Count == other.IgnoredParameters.Count && this.IgnoredParameters.SequenceEqual(other.IgnoredParameters)));
            }

            // See IsSearchFilterEqualTo for how null filters are treated.
            eq = eq && this.IsSearchFilterEqualTo(other.SearchFilter);

            return eq;
        }

        #region ICloneable Members
        /// <summary>
        /// MemberwiseClone is shallow: the clone shares the vault, folder, filter and parameter
        /// lists with this request. Only the cancellation source is replaced, so cancelling one
        /// request does not cancel the other.
        /// </summary>
        public VaultSearchRequest Clone()
        {
            var clone = MemberwiseClone() as VaultSearchRequest;
            clone.Cancellation = this.GetCancellationTokenSource();
            return clone;
        }
        #endregion

        #region Object's overrides
        /// <summary>
        /// Builds a diagnostic line from the main settings, with the parameter lists joined by
        /// semicolons.
        /// </summary>
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("VaultSearchRequest(Folder=").Append(this.FolderHRID);
            sb.Append(", FilterItemRevision=").Append(this.FilterItemRevisionGUID);
            sb.Append(", JustNextPage=").Append(this.JustNextPageRequested.ToString());
            sb.Append(", ShowAllPages=").Append(this.ShowOptions.AllPages.ToString());
            sb.Append(", ShowHidden=").Append(this.ShowOptions.HiddenItems.ToString());
            sb.Append(", ShowLatestRev=").Append(this.ShowOptions.LatestRevisions.ToString());
            sb.Append(", PageNumber=").Append(this.PageOptions.Number.ToString());
            sb.Append(", PageSize=").Append(this.PageOptions.Size.ToString());
            sb.Append(", PageDelta=").Append(this.PageOptions.Delta.ToString());
            sb.Append(", SortOrder=").Append(this.SortOptions.Order);
            sb.Append(", SortColumnName=").Append(this.SortOptions.ColumnName);
            sb.Append(", SortColumnType=").Append(this.SortOptions.ColumnType);
            sb.Append(", Filter=").Append(this.Filter);
            sb.Append(", IgnoredParams=[").Append(string.Join(";", this.IgnoredParameters));
            sb.Append("], RequiredParams=[").Append(string.Join(";", this.RequiredParameters));
            sb.Append("], ContentTypeFilter=").Append(this.ContentTypeFilter);
            sb.Append(")");
            return sb.ToString();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The constructor rejects a null vault or folder and nothing else in this class assigns
        /// them, so this holds for instances built by this class.
        /// </summary>
        public bool Initialized => this.Vault != null && this.Folder != null;
        #endregion

        #region Helpers       
        /// <summary>
        /// Returns null when no search filter is set.
        /// </summary>
        public string GetFullTextSearchString()
        {
            return this.SearchFilter?.GetFullTextSearchString();
        }

        /// <summary>
        /// Looks up the content type by the ContentTypeFilter GUID and returns null when the vault
        /// finds no such type.
        /// </summary>
        public string GetContentTypeDescription()
        {
            return this.Vault.ContentTypeByGUID(this.ContentTypeFilter)?.GetDescription();
        }

        /// <summary>
        /// Starts the action for every cached life cycle state before awaiting any of them, so they
        /// run concurrently, and WhenAll completes when all have finished. A null action does
        /// nothing.
        /// </summary>
        public async Task DoForAllLifeCycleStates(Func<IULB_LifeCycleState, Task> action)
        {
            if (action == null)
                return;
            var lcStates = await LifeCyclesCache.GetAll(this.Vault);
            var tasks = lcStates.Select(action);
            await Task.WhenAll(tasks);
        }

        public bool ExistsFilteredComponents()
        {
            // True only when a filter exists and lists at least one component type.
            return this.SearchFilter != null && this.SearchFilter.GetComponentTypeCount() > 0;
        }

        public bool IsFeatureSupported(string featureName)
        {
            return this.Vault.IsFeatureSupported(featureName);
        }

        public bool IsSearchFilterAvailable => this.SearchFilter != null;

        /// <summary>
        /// Visits each filter parameter that has both a non-blank type and a non-blank value.
        /// Text-typed parameters go to textHandler as a simple value with a string field type, and
        /// every other type goes to rangeHandler with its minimum, maximum and inclusive flags. For
        /// example, three parameters where one has an empty value produce two handler calls.
        /// </summary>
        public void DoForAllFilterParameters(Action<SearchParameterInfo> textHandler, Action<SearchParameterRangeInfo> rangeHandler)
        {
            int paramsCount = 0;
            // The assignment inside the condition reads the count once and reuses it as the loop
            // bound.
            if (this.SearchFilter == null || (paramsCount = SearchFilter.GetParameterCount()) == 0)
                return;
            for (int i = 0; i < paramsCount; i++)
            {
                var parameterType = SearchFilter.GetParameterType(i);
                if (string.IsNullOrWhiteSpace(parameterType))
                    continue;
                var parameterValue = SearchFilter.GetParameterValue(i);
                if (string.IsNullOrWhiteSpace(parameterValue))
                    continue;
                var parameterName = SearchFilter.GetParameterName(i);
                if (SearchConditionHelper.IsTextParameterType(parameterType))
                {
                    var param = SearchParameterInfo.CreateSimple(parameterName, new ParameterValue(parameterValue, Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response.DtoFieldType.STR), parameterType);
                    textHandler(param);
                }
                else
                {
                    var param = new SearchParameterRangeInfo()
                    {
                        Name = parameterName,
                        Type = parameterType,
                        MinValue = SearchFilter.GetParameterMinValue(i),
                        MaxValue = SearchFilter.GetParameterMaxValue(i),
                        MinInclusive = SearchFilter.GetParameterMinInclude(i),
                        MaxInclusive = SearchFilter.GetParameterMaxInclude(i)
                    };
                    rangeHandler(param);
                }
            }
        }

        /// <summary>
        /// Resolves each component type GUID in the filter to a vault tag and passes the tag to the
        /// action, in filter order. A null action or a missing filter does nothing.
        /// </summary>
        public void DoForAllFilteredTags(Action<IULB_Tag> action)
        {
            int componentsCount = 0;
            if (action == null || this.SearchFilter == null || (componentsCount = SearchFilter.GetComponentTypeCount()) == 0)
                return;
            for (int i = 0; i < componentsCount; i++)
            {
                var typeGuide = SearchFilter.GetComponentTypeGUID(i);
                var tag = this.Vault.TagByGUID(typeGuide);
                action(tag);
            }
        }
        #endregion

        #region Context properties       
        public IEDM_SearchFilter SearchFilter { get; private set; }

        public IEDMS_Vault Vault { get; private set; }

        public IEDM_AsyncContext AsyncContext { get; private set; }

        public IULB_Folder Folder { get; private set; }

        public CancellationTokenSource Cancellation { get; set; }

        public List<string> FilterItemGUIDs { get; set; }

        public TEDM_ObjectClass ObjectClass { get; set; }
        #endregion

        #region Data
        /// <summary>
        /// Set only by the constructor and FillFrom, and exposed through CacheToken.
        /// </summary>
        private ItemsCache.CacheToken cacheToken;
        #endregion

        #region Static methods
        /// <summary>
        /// Returns a clone when the filter implements ICloneable and the clone is a search filter.
        /// Otherwise the same instance is returned, and null stays null.
        /// </summary>
        private IEDM_SearchFilter GetCloneOrDefault(IEDM_SearchFilter filter)
        {
            return ((filter as ICloneable)?.Clone() as IEDM_SearchFilter) ?? filter;
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Sets the default ignored names and an empty required list; the required list is filled
        /// later from the filter's visible columns.
        /// </summary>
        private void InitializeParameters()
        {
            // Parameters that are ignored in components parameter
            this.IgnoredParameters = new List<string>()
            {
                "ContentTypeGUID",
                "ItemGUID",
                "LifeCycleStateGUID",
                "ItemGUID",
                "LifeCycleStateGUID",
                "AncestorRevisionGUID",
                "AncestorItemRevisionGUID",
                "SourceVaultGUID",
                "SourceGUID",
            };
            // List of required parameters that need to be shown
            this.RequiredParameters = new List<string>();
        }

        /// <summary>
        /// Derives SearchFilterGUID, the Filter string and the required parameters from the search
        /// filter.
        /// </summary>
        private void InitializeFilter()
        {
            if (this.SearchFilter == null)
                return;

            var fullText = string.Empty;
            // If reading the GUID or the text fails, the error is logged and the filter is
            // dropped, so the request continues as if no filter had been given and no required
            // parameters are added.
            try
            {
                this.SearchFilterGUID = this.SearchFilter.GetGUID();
                fullText = this.SearchFilter.GetFullTextSearchString();
            }
            catch (Exception x)
            {
                Logger.Error(x);
                this.SearchFilter = null;
                return;
            }

            // When the feature is supported, the text is searched in both fields, so "resistor"
            // becomes "Text=resistor|DynamicData=resistor"; otherwise it becomes "Text=resistor".
            // An empty text leaves Filter unchanged.
            if (!string.IsNullOrEmpty(fullText))
            {
                if (this.Vault.IsFeatureSupported("DynamicDataInSearch"))
                {
                    this.Filter = string.Format("{0}={2}|{1}={2}", 
                        "Text", "DynamicData", fullText);
                }
                else
                {
                    this.Filter = string.Format("{0}={1}", "Text", fullText);
                }
            }

            if (this.SearchFilter == null)
                return;
            // Names of parameters whose column is marked as shown become required parameters.
            var columnWasShownCount = this.SearchFilter.GetParameterCount();
            for (int i = 0; i < columnWasShownCount; i++)
            {
                if (SearchFilter.GetParameterColumnShow(i))
                {
                    this.RequiredParameters.Add(this.SearchFilter.GetParameterName(i));
                }
            }
        }

        /// <summary>
        /// Two null filters are equal and a single null filter is not. Otherwise equality depends
        /// on this filter implementing IEquatable&lt;IEDM_SearchFilter&gt;; if it does not, the
        /// result is false even for the same instance.
        /// </summary>
        private bool IsSearchFilterEqualTo(IEDM_SearchFilter otherSearchFilter)
        {
            if (this.SearchFilter == null && otherSearchFilter == null)
                return true;
            if (this.SearchFilter == null || otherSearchFilter == null)
                return false;
            return (this.SearchFilter as IEquatable<IEDM_SearchFilter>)?.Equals(otherSearchFilter) == true;
        }
        #endregion

        /// <summary>
        /// Reads, changes and writes back PageOptions so the new number is stored even when the
        /// property returns a copy of a value type.
        /// </summary>
        public void SetPageNumber(int value)
        {
            var pageOptions = this.PageOptions;
            pageOptions.Number = value;
            this.PageOptions = pageOptions;
        }
    }
}
