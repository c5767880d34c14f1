/*
 * Pages through search service results and turns them into component infos and filter facets.
 * CreateRequest builds the request info from the current Offset, PageSize and sort descriptions.
 * SendRequest runs the document search and blocks until it ends, attaches a lazy facet loader that
 * waits for that search before it sends a separate facet-only query, and starts folder caching in
 * the background. Convert maps each scored document's fields to component parameters, takes out
 * the identity fields and adds units for typed parameters. ApplyFilters makes a new enumerator
 * over the same request with the chosen filters.
 */
namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services.SearchServiceRest
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using Melnotro.Common.Wpf;
	using Melnotro.Data.Dimensional;
	using Melnotro.Edp.ComponentSearch.Interfaces;
	using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
	using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
	using Melnotro.Edp.ComponentSearch.ServerWrapper.DtoWrappers;
	using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
	using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
	using Melnotro.Edp.Search.Common.Interfaces.Gui;
	using Melnotro.Sdk.DxpAppServer;
	using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;
	using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Request;
	using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;
	using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions;
	using Melnotro.Sdk.DxpAppServer.Search;

	using DtoSearchConditionBooleanQuery = Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.SearchConditions.DtoSearchConditionBooleanQuery;
	using Utils = Melnotro.Edp.ComponentSearch.ServerWrapper.Utils.Utils;

	internal class SearchServiceRestResultEnumerator : AbstractServerSearchResultEnumerator<DtoSearchConditionBooleanQuery, SearchServiceRestRequestResult, SearchServiceRestRequestInfo, DtoFacet>
	{
		#region Fields

		/// <summary>
		/// Fields with these names are skipped in Convert before any decoding, and the match
		/// ignores case.
		/// </summary>
		private static readonly HashSet<string> ExcludedFieldNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"AppType", "Language"
		};

		/// <summary>
		/// Shared loader whose value is default(FacetsAndTotal); it is used wherever facets were
		/// not asked for.
		/// </summary>
		private static readonly AsyncLazy<FacetsAndTotal> EmptyFacetsLoader =
			new AsyncLazy<FacetsAndTotal>(() => default);

        private static readonly DtoScoredDocument[] EmptyDocumentsSet = new DtoScoredDocument[] { };
		#endregion Fields

		#region Constructors

		public SearchServiceRestResultEnumerator(IRuleProcessor<DtoSearchConditionBooleanQuery> queryProcessor, IServerSearchSource source,
		ServerRelatedDetails serverRelatedDetails,VaultClient vaultClient, ProjectsClient projectsClient, SearchRequest request, IUiDispatcher dispatcher, FiltersToApply? availableFilters = null)
			: base(queryProcessor, source, serverRelatedDetails, vaultClient, projectsClient, request, dispatcher, availableFilters)
		{
		}

		public SearchServiceRestResultEnumerator(IRuleProcessor<DtoSearchConditionBooleanQuery> queryProcessor, IServerSearchSource source,
			ServerRelatedDetails serverRelatedDetails, VaultClient vaultClient, ProjectsClient projectsClient, RevisionSearchRequest request, IUiDispatcher dispatcher)
			: base(queryProcessor, source, serverRelatedDetails, vaultClient, projectsClient, request, dispatcher)
		{
		}

		public SearchServiceRestResultEnumerator(IRuleProcessor<DtoSearchConditionBooleanQuery> queryProcessor, IServerSearchSource source,
		ServerRelatedDetails serverRelatedDetails,	VaultClient vaultClient, ProjectsClient projectsClient, FootPrintRevisionSearchRequest request, IUiDispatcher dispatcher)
			: base(queryProcessor, source, serverRelatedDetails, vaultClient, projectsClient, request, dispatcher)
		{
		}

		#endregion Constructors

		#region Private Methods

		/// <summary>
		/// The returned lazy runs nothing until its Value is first read, so the facet query is only
		/// sent if someone reads the page's facets.
		/// </summary>
		private static AsyncLazy<FacetsAndTotal> GetFacetsLoader(Task mainSearchTask, bool includeFacets, SearchRequestAfsEx searchRequest,
				List<string> categories, ComponentSearchVaultClient server, CancellationToken cancellation)
		{
			if (!includeFacets)
			{
				return EmptyFacetsLoader;
			}

			return new AsyncLazy<FacetsAndTotal>(() => LoadFacetedCountersAsync(mainSearchTask, searchRequest, categories, server, cancellation));
		}

		private static async Task<FacetsAndTotal> LoadFacetedCountersAsync(Task mainSearchTask, SearchRequestAfsEx searchRequest,
					List<string> categories, ComponentSearchVaultClient server, CancellationToken cancellation)
		{
			// Waiting here keeps the facet query from starting before the document search ends; a
			// failure of that search is rethrown here.
			await mainSearchTask.ConfigureAwait(false);

			// With Limit 0 and no return fields or sort fields, the response carries only facet
			// counters and the total, with total hit tracking turned on.
			var searchRequestEx = new SearchRequestAfsEx
			{
				Condition = searchRequest.Condition,
				Start = 0,
				Limit = 0,
				ReturnFields = new string[0],
				IncludeFacets = true,
				UseOnlyBestFacets = true,
				SortFields = new DtoSortSearchField[0],
				IgnoreCategoriesProcessing = searchRequest.IgnoreCategoriesProcessing,
				TrackTotalHits = true,
			};

			// Unlike the document search, no field filter groups are passed here (null), only the
			// categories.
			var response = await server.SearchAsync(searchRequestEx, categories, cancellation, null).ConfigureAwait(false);
			return new FacetsAndTotal(response.FacetedCounters, response.Total);
		}

		#endregion Private Methods

		#region Public Methods

		public override async Task<IDictionary<string, SearchSourceFilters>> GetFiltersAsync(CancellationToken cancellationToken)
		{
			// A null conversion result for a facet group becomes SearchSourceFilters.Empty, so
			// every key returned by the server has a value.
			var facets = await CreateRequest().Server.SearchFacetsAsync(cancellationToken).ConfigureAwait(false);
			return facets.ToDictionary(pair => pair.Key, pair => Convert(pair.Value.ToList()) ?? SearchSourceFilters.Empty);
		}

		#endregion Public Methods

		#region Protected Methods

		protected override string GetName(DtoFacet field)
		{
			return field.FacetName;
		}

		protected override IEnumerable<ParameterValue> GetValues(DtoFacet field)
		{
			return field.Counters.Select(m => new ParameterValue(m.Value, m.Count));
		}

		protected override bool GetSupportRange(DtoFacet field, out string minValue, out string maxValue)
		{
			minValue = field.MinValue;
			maxValue = field.MaxValue;
			return field.SupportRange;
		}

		protected override void CachingFolders(SearchServiceRestRequestResult searchResult)
		{
			// Takes the values of all fields whose name starts with FolderGUID, with duplicates
			// removed; if Documents is null, folders is null.
			var folders = searchResult.Documents?.SelectMany(m => m.Fields).Where(m => m.Name.StartsWith("FolderGUID")).Select(m => m.Value).Distinct().ToList();
			DoCachingFolders(VaultClient, folders);
		}

		protected override SearchResultPage Convert(SearchServiceRestRequestResult serviceRequestResult)
		{
			var resultList = Convert(serviceRequestResult.Documents);
			// Facet conversion waits until the page's facets are read, and only then starts the
			// facet loader.
			var facets = new AsyncLazy<SearchSourceFilters?>(() => ConvertFacetsAsync(serviceRequestResult.Facets));
			return new SearchResultPage(resultList, facets, Request);
		}

		protected override SearchServiceRestRequestInfo CreateRequest()
		{
			// Facets are asked for only on the first page: with Offset 50 includeFacets is false
			// even when the request wants filters.
			var includeFacets = Request.IncludeFiltersInResult && (Offset == 0);
			// IsSortedAscending is nullable here; both false and null give a descending order.
			var sortFields = Request.SortDescriptions
				.Select<CustomColumnSortDescription, DtoSortSearchField>(m => new(m.ParamName, m.IsSortedAscending == true ? DtoSortOrder.Ascending : DtoSortOrder.Descending))
				.ToArray();
			return new SearchServiceRestRequestInfo((ComponentSearchVaultClient)this.VaultClient, (DtoSearchConditionBooleanQuery)Query, includeFacets, Offset, PageSize, sortFields, Request.IgnoreCategoriesProcessing);
		}

		protected override SearchServiceRestRequestResult SendRequest(SearchServiceRestRequestInfo request, CancellationToken cancellationToken)
		{
			// When there is no page to fetch and no facets are wanted, no call goes to the server
			// and an empty result is returned.
			if (!request.IncludeFacets && request.PageSize == 0)
			{
				return new SearchServiceRestRequestResult(0, EmptyDocumentsSet, EmptyFacetsLoader);
			}

			// IncludeFacets stays false because facets come from the separate query in
			// LoadFacetedCountersAsync. The sort fields come from the base class's parsing of the
			// request's sort descriptions.
			var searchRequest = new SearchRequestAfsEx
			{
				Condition = (DtoSearchCondition)request.Query,
				Start = request.Offset,
				IncludeFacets = false,
				Limit = request.PageSize,
				SortFields = base.ParseSortDescriptions(Request.SortDescriptions, true).ToArray(),
				IgnoreCategoriesProcessing = request.IgnoreCategoriesProcessing,
			};

			// Category ids are turned into strings; categories is null when the filters carry
			// none.
			var categories = this.Request.Filters.Categories?.Select(m => (string)m.Id).ToList();
			if (request.PageSize > 0)
			{
				var filterGroups = this.Request.Filters.FieldFilters?.ToList();
				var task = request.Server.SearchAsync(searchRequest, categories, cancellationToken, filterGroups);
				var facetsLoader = GetFacetsLoader(task, request.IncludeFacets, searchRequest, categories, request.Server, cancellationToken);
				// Blocks until the document search ends; a failed or cancelled search comes out
				// here as an AggregateException.
				var result = task.Result;
				var requestResult = new SearchServiceRestRequestResult(result.Total, result.Documents, facetsLoader);
				// Caching runs on another task and is not awaited, so the page is returned without
				// waiting for it.
				Task.Factory.StartNew(() =>
				{
					CachingFolders(requestResult);
				}, cancellationToken).ConfigureAwait(false);
				return requestResult;
			}

			// With PageSize 0 and facets asked for, an already finished task is passed, so the
			// facet loader sends its query at once and no documents are fetched.
			var emptyFacetsLoader = GetFacetsLoader(Task.FromResult(false), request.IncludeFacets, searchRequest, categories, request.Server, cancellationToken);
			return new SearchServiceRestRequestResult(0, EmptyDocumentsSet, emptyFacetsLoader);
		}

		protected override ISearchResultEnumerator ApplyFilters(FiltersToApply availableFilters)
		{
			return new SearchServiceRestResultEnumerator(this.QueryProcessor, this.Source, ServerRelatedDetails, this.VaultClient, this.ProjectsClient,
				this.Request, this.Dispatcher, availableFilters);
		}

		private async Task<SearchSourceFilters?> ConvertFacetsAsync(Lazy<Task<FacetsAndTotal>> filterFieldsTask)
		{
			// Reading Value starts the loader the first time; later reads reuse the same task.
			var filterTask = filterFieldsTask.Value;
			if (filterTask == null)
			{
				return null;
			}

			var filterFields = await filterTask.ConfigureAwait(false);
			return Convert(filterFields.Facets, filterFields.TotalCount);
		}

		/// <summary>
		/// An iterator, so documents are converted only as the caller enumerates them; a null array
		/// gives an empty sequence.
		/// </summary>
		private IEnumerable<IComponentInfo> Convert(DtoScoredDocument[] result)
		{
			if (result == null)
			{
				yield break;
			}

			// Read once per enumeration, not once per document.
			var isHarnessFeatureAvailable = Utils.GetIsHarnessFeatureAvailable();
			foreach (var model in result)
			{
				var paramTypedMap = new Dictionary<string, string>();
				var parameters = new List<ComponentParameter>();
				string itemTypeGuid = string.Empty;
				string id = string.Empty;
				string hrId = string.Empty;
				string comment = string.Empty;
				string componentType = string.Empty;
				string lifeCycleStateGuid = string.Empty;

				foreach (var tag in model.Fields)
				{
					if (ExcludedFieldNames.Contains(tag.Name))
					{
						continue;
					}

					// Matching uses the decoded name, while the raw tag.Name is kept as the
					// parameter's field name.
					var paramName = ParameterUtils.DecodeVaultParamName(tag.Name);
					// Is typed parameter
					if (VaultTypedParameterFieldHelper.IsTyped(paramName, out string name, out string guid))
					{
						// A typed field is not added as a parameter; it is only remembered under
						// its plain name to give a unit to the parameter of that name later. A
						// second typed field with the same name makes Add throw.
						paramTypedMap.Add(name, tag.Name);
					}
					else
					{
						// Is text parameter
						if (VaultTypedParameterFieldHelper.IsText(paramName, out name))
						{
							paramName = name;
							guid = "4884412E-AAD1-4E69-922A-23C1C75250B1";
						}

						// Is dynamic parameter
						if (VaultTypedParameterFieldHelper.IsDynamic(paramName, out name))
						{
							paramName = name;
						}

						// Values of DateTime fields become formatted local dates; other values
						// pass through as they are.
						var value = tag.Value;
						if (tag.FieldType == DtoFieldType.DateTime)
						{
							value = this.GetDateTimeParamValue(tag.Value);
						}

						// If It is a known parameter
						switch (paramName)
						{
							case "Id":
								// Drops the first two characters, so "AB123" gives "123"; a null
								// or empty value is kept as it is. Id, HRID and ItemGUID continue
								// the loop, so they never become parameters.
								id = (tag.Value?.Length > 0) ? tag.Value.Substring(2) : tag.Value;
								continue;

							case "HRID":
								hrId = tag.Value;
								continue;

							case "ItemGUID":
								itemTypeGuid = tag.Value;
								continue;

							case "Comment":
								comment = tag.Value;
								// The cases below break instead of continue: the value is captured
								// and the field is still added as a parameter.
								break;

							case "SubmitDate":
								// SubmitDate is converted whatever its FieldType is.
								value = this.GetDateTimeParamValue(tag.Value);
								break;

							case "ComponentType":
								componentType = tag.Value;
								// componentType keeps the raw value, while the parameter loses any
								// trailing backslashes, so "A\B\" becomes "A\B".
								value = tag.Value.TrimEnd('\\');
								break;

							case "Folder":
							case "FolderFullPath":
								value = tag.Value.TrimEnd('\\');
								break;

							case "LifeCycleStateGUID":
								lifeCycleStateGuid = tag.Value;
								break;
						}

						// Add new parameter
						parameters.Add(new ComponentParameter(paramName, tag.Name, value, null));
					}
				}

				// Add missing parameters types
				for (int i = 0; i < parameters.Count; i++)
				{
					var parameter = parameters[i];
					// Finds and add native parameter type
					if (paramTypedMap.ContainsKey(parameter.Name))
					{
						// A parameter whose name matches a typed field takes that field's name and
						// gets the unit found from the type id in it; all other parameters keep a
						// null unit.
						var paramTypedName = paramTypedMap[parameter.Name];
						VaultTypedParameterFieldHelper.IsTyped(ParameterUtils.DecodeVaultParamName(paramTypedName), out var _, out var typeId);
						var unit = UnitsHelper.GetUnitByParameterTypeId(typeId);
						parameters[i] = new ComponentParameter(parameter.Name, paramTypedName, parameter.Value, unit);
					}
				}

				// Yields one component info for each document, in the server's order.
				yield return CreateComponentInfo(id, hrId, itemTypeGuid, comment, componentType, lifeCycleStateGuid, isHarnessFeatureAvailable, parameters);
			}
		}

		private string GetDateTimeParamValue(string fieldValue)
		{
			// The value is read as an OLE Automation date number, such as 1.5 for 31.12.1899
			// 12:00:00. FromOADate gives an unspecified kind, which ToLocalTime treats as UTC
			// before it formats the value as day.month.year. Text that is not a number is returned
			// unchanged.
			if (Utils.TryParseDouble(fieldValue, out var dateTimeValue))
			{
				var parameterDateTime = DateTime.FromOADate(dateTimeValue);
				parameterDateTime = parameterDateTime.ToLocalTime();
				return parameterDateTime.ToString("dd.MM.yyyy HH:mm:ss");
			}

			return fieldValue;
		}

		#endregion Protected Methods
	}
}
