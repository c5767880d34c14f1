/*
 * Adapts the Alnevio component service client to the supply-chain part-search contracts. Contract
 * requests are turned into Alnevio request objects and sent through SyncToAsync, which runs the
 * blocking client call on a task. The server components that come back are mapped into part,
 * supplier, filter and suggestion DTOs. Batch lookups go through nested ChunkedBatchExecutor
 * subclasses that build one request per group of keys and pair each key with its results. When the
 * options include supplier parts, a second pass (ProcessAdditionalDataAsync) fetches offers for
 * the found manufacturer ids and filters them by the currency and location preferences obtained
 * from GetPreference.
 */
using Melnotro.Alnevio;
using Melnotro.Alnevio.Dto;
using Melnotro.Alnevio.Exceptions;
using Melnotro.Edp.PartSource.Melnotro.Exceptions;
using Melnotro.Edp.PartSource.Melnotro.Preferences;
using Melnotro.Edp.PartSource.Melnotro.Settings;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Alternatives;
using Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Batch;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Categories;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Suggestions;
using Melnotro.Edp.SupplyChain.Contracts.Dto.Suppliers;
using Melnotro.Edp.SupplyChain.Contracts.Helpers;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Alternatives;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Search;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Suggestions;
using Melnotro.Edp.SupplyChain.Contracts.Search;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AttributeFilter = Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters.AttributeFilter;
using AttributeFilterValue = Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters.AttributeFilterValue;
using SelectedAttributeFilter = Melnotro.Edp.SupplyChain.Contracts.Dto.AttrbiuteFilters.SelectedAttributeFilter;
using ServerAttributeFilter = Melnotro.Alnevio.Dto.AttributeFilter;
using ServerAttributeFilterValue = Melnotro.Alnevio.Dto.AttributeFilterValue;
using ServerSelectedAttributeFilter = Melnotro.Alnevio.Dto.SelectedAttributeFilter;
using Supplier = Melnotro.Edp.SupplyChain.Contracts.Dto.Suppliers.Supplier;
using AlnevioSupplier = Melnotro.Alnevio.Dto.Supplier;
using Stock = Melnotro.Edp.SupplyChain.Contracts.Dto.Stock;
using Options = Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Options;

namespace Melnotro.Edp.PartSource.Melnotro.SearchManager
{
	public class AlnevioSearchManager
	{
		/// <summary>
		/// Identity of this provider inside PartProviderInfo. GetSupplierPartsAsync compares
		/// request.ProviderInfo.Guid to it with plain string inequality, so a differently cased or
		/// braced form of the same identifier is treated as another provider.
		/// </summary>
		private const string PartProviderGuid = "7A819525-F41E-4ADC-9CD0-9D9FA8B5FCE8";
	
		private const string PartProviderName = "Alnevio";

		/// <summary>
		/// Sent as Limit with the MPN, SPN, descriptive and faceted requests; faceted search
		/// replaces it with 0 for the manufacturer sentinel. In the MPN and SPN paths TotalFound
		/// counts what came back, so it reflects this limit rather than a server-side total.
		/// </summary>
		private const int GetPartsLimit = 100;
		
        /// <summary>
        /// GetSuggestionsAsync returns an empty result without calling the server for shorter
        /// search strings; for example "a" (length 1) is rejected and "ab" is sent.
        /// </summary>
        private const int MinSuggestionQueryLength = 2;
		/// <summary>
		/// Separator between levels of a server category path; GetCategory splits on the same
		/// character to keep only the deepest level.
		/// </summary>
		private const string ServerCategoriesPathSeparator = ">";

		/// <summary>
		/// Kind values that ToDto(ServerAttributeFilter) recognises when a server filter arrives
		/// without an Id, so that it can substitute one of the special ids below.
		/// </summary>
		private const string ServerFilterKindCategory = "Category";
		private const string ServerFilterKindManufacturer = "Manufacturer";

		/// <summary>
		/// Client-side ids for facets that are not ordinary server attributes. ToDto assigns the
		/// category and manufacturer ids to id-less server filters. IsSpecialId strips all five
		/// from the filters sent back to the server. The manufacturer and has-model ids are read
		/// separately, by GetSelectedManufacturerIds and GetMelnotroFilterMode.
		/// </summary>
		private const string SpecialIdCategory = "_Category";
		private const string SpecialIdManufacturer = "_Manufacturer";
		private const string SpecialIdInStock = "_InStock";
		private const string SpecialIdRoHS = "_RoHS";
        private const string SpecialIdHasModel = "_HasModel";

		/// <summary>
		/// Checked-value texts that ParseSpecialIdValue maps to true and false after lower-casing,
		/// so "Yes" or "NO" also count; any other text gives null.
		/// </summary>
		private const string TrueValue = "yes";
		private const string FalseValue = "no";

		/// <summary>
		/// Stamped on each ManufacturerPart built by ToDto, and compared with request.ProviderInfo
		/// to decide whether a request is meant for this provider.
		/// </summary>
		public static PartProviderInfo PartProviderInfo { get; } = new(PartProviderName, PartProviderGuid, PartProviderType.Melnotro);

		public static PartChoiceType PartChoiceType { get; } = PartChoiceType.Alnevio;

		public static PartSourceType PartSourceType { get; } = PartSourceType.Alnevio;

		public PartProviderInfo ProviderInfo => PartProviderInfo;

		/// <summary>
		/// Client for all server calls made by this manager and its executors; depending on the
		/// constructor it is passed in, taken from Alnevio.Client or built from connection
		/// parameters. Its live-session state is changed by SetLiveSession.
		/// </summary>
		public IAlnevioClient Client { get; }

		/// <summary>
		/// Invoked on demand rather than cached, so preference changes between calls are picked up;
		/// each batch executor receives one snapshot for its whole run.
		/// </summary>
		public Func<AlnevioPreference> GetPreference { get; }

		/// <summary>
		/// Source of the full supplier list for GetAllSuppliers and of the alias map used to match
		/// supplier names in SPN batches.
		/// </summary>
		public IAlnevioSettings AlnevioSettings { get; }

		/// <summary>
		/// Uses the Alnevio.Client member as the client and a new AlnevioSettingsSingleton for
		/// settings.
		/// </summary>
		public AlnevioSearchManager(Func<AlnevioPreference> getPreference)
			: this(Alnevio.Client, getPreference)
		{
		}

		public AlnevioSearchManager(IAlnevioClient client, Func<AlnevioPreference> getPreference)
			: this(client, getPreference, new AlnevioSettingsSingleton())
		{
		}

		/// <summary>
		/// Stores the three dependencies as given; a null argument is not rejected here and only
		/// surfaces when that member is first used.
		/// </summary>
		public AlnevioSearchManager(IAlnevioClient client, Func<AlnevioPreference> getPreference, IAlnevioSettings alnevioSettings)
		{
			Client = client;
			GetPreference = getPreference;
			AlnevioSettings = alnevioSettings;
		}

		public AlnevioSearchManager(IConnectionParametersProvider connectionParametersProvider, Func<AlnevioPreference> getPreference)
			: this(connectionParametersProvider, getPreference, new AlnevioSettingsSingleton())
		{
		}

		/// <summary>
		/// Builds its own AlnevioClient from the connection parameters instead of receiving one.
		/// </summary>
		public AlnevioSearchManager(IConnectionParametersProvider connectionParametersProvider, Func<AlnevioPreference> getPreference, IAlnevioSettings alnevioSettings)
		{
			Client = new AlnevioClient(connectionParametersProvider);
			GetPreference = getPreference;
			AlnevioSettings = alnevioSettings;
		}

		/// <summary>
		/// Blocking call that runs on the caller's thread, not through SyncToAsync, so
		/// AlnevioRequestException is not rewrapped here. Only name and aliases are copied into
		/// each ManufacturerInfo.
		/// </summary>
		public IReadOnlyList<ManufacturerInfo> GetAllManufactures()
		{
			var manufacturers = new List<ManufacturerInfo>();

			Client.GetAllManufacturers(new RequestManufacturers()).ForEach(i => manufacturers.Add(new ManufacturerInfo(i.Name, i.Aliases)));

			return manufacturers;
		}

		/// <summary>
		/// A null ProviderInfo means the request is for any provider and is handled; a different
		/// provider gets an empty result before Validate runs. An empty Descriptor.Id selects the
		/// part-number lookup, and any other Id selects the id lookup. Supplier offers are attached
		/// afterwards, because that pass needs the manufacturer ids of the parts found.
		/// </summary>
		public async Task<PartsResult> GetAsync(PartsRequest request, CancellationToken cancellationToken)
		{
			if (request.ProviderInfo != null && !PartProviderInfo.Equals(request.ProviderInfo))
			{
				return PartsResult.CreateEmpty();
			}
			request.Validate();

			var result = await (string.IsNullOrEmpty(request.Descriptor.Id)
							? GetByMpnAsync(request, cancellationToken)
							: GetByIdAsync(request, cancellationToken))
				.ConfigureAwait(false);
			await ProcessAdditionalDataAsync(result, request, cancellationToken).ConfigureAwait(false);

			return result;
		}

		/// <summary>
		/// The first descriptor's Id picks the mode for the whole batch. If it is empty, every
		/// descriptor goes to the MPN executor; otherwise every descriptor goes to the id executor,
		/// which parses each Id as long. A batch must therefore hold either only ids or only part
		/// numbers.
		/// </summary>
		public async Task<BatchPartsResult> GetBatchAsync(BatchPartsRequest request, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			if (request.ProviderInfo != null && !PartProviderInfo.Equals(request.ProviderInfo))
			{
				return BatchPartsResult.CreateEmpty();
			}
			request.Validate();

			// Checked after Validate so that an empty batch returns without building an executor
			// or calling the server.
			if (request.Descriptors.Count == 0)
			{
				return BatchPartsResult.CreateEmpty();
			}

			var result = await (string.IsNullOrEmpty(request.Descriptors.First().Id)
							? GetByMpnBatchAsync(request, cancellationToken)
							: GetByIdBatchAsync(request, cancellationToken))
				.ConfigureAwait(false);
			await ProcessAdditionalDataAsync(result, request, cancellationToken).ConfigureAwait(false);

			return result;
		}

		/// <summary>
		/// Executor for lookups by manufacturer component id. Each chunk becomes one request
		/// listing the parsed ids, and the server answers with a flat component list that
		/// ParseResponse redistributes to descriptors by id.
		/// </summary>
		private class GetIdBatchExecutor : ChunkedBatchExecutor<PartDescriptor, PartsResult, RequestComponentsByIdForMelnotro, List<MelnotroManufacturerComponent>>
		{
			private readonly string _metadata;
			private readonly IAlnevioClient _client;

			public GetIdBatchExecutor(RequestBase request, IAlnevioClient client)
			{
				// Metadata is rendered to its line form once and reused for every chunk.
				_metadata = MetadataHelper.ToMetadataLine(request.Metadata);
				_client = client;
			}

			/// <summary>
			/// Routed through SyncToAsync so the blocking call runs on a task and Alnevio errors
			/// surface as InvalidRequestException.
			/// </summary>
			protected override Task<List<MelnotroManufacturerComponent>> Execute(RequestComponentsByIdForMelnotro request, CancellationToken cancellationToken)
				=> SyncToAsync(_client.GetManufacturerComponentsByIdForMelnotroRequest, request, cancellationToken);

			protected override RequestComponentsByIdForMelnotro MakeRequest(IEnumerable<PartDescriptor> descriptors)
			{
				// Each descriptor Id must parse as long; a non-numeric Id throws FormatException
				// while the chunk's request is being built.
				return new ()
				{
					ManufacturerComponentIds = descriptors.Select(item => long.Parse(item.Id)).ToList(),
					Metadata = _metadata
				};
			}

			protected override IEnumerable<KeyValuePair<PartDescriptor, PartsResult>> ParseResponse(IEnumerable<PartDescriptor> descriptors, List<MelnotroManufacturerComponent> response)
			{
				// Every descriptor gets an entry even when nothing matches, so an unmatched id
				// yields an empty result with TotalFound 0 instead of being absent. Matching scans
				// every component for every descriptor; for example 50 ids and 50 components make
				// 2500 comparisons.
				var result = new List<KeyValuePair<PartDescriptor, PartsResult>>();
				foreach (var descriptor in descriptors)
				{
					var partsResult = new PartsResult
					{
						ManufacturerParts = new List<ManufacturerPart>(),
						TotalFound = 0
					};
					result.Add(new KeyValuePair<PartDescriptor, PartsResult>(descriptor, partsResult));
					foreach (var component in response)
					{
						if (IsComponentFitsRequest(descriptor, component))
						{
							partsResult.ManufacturerParts.Add(ToDto(component));
							partsResult.TotalFound++;
						}
					}
				}
				return result;
			}

			/// <summary>
			/// Null components are skipped; otherwise the component id's string form must equal
			/// descriptor.Id.
			/// </summary>
			private static bool IsComponentFitsRequest(PartDescriptor descriptor, MelnotroManufacturerComponent component)
			{
				return component != null
					&& component.ManufacturerComponentId.ToString() == descriptor.Id;
			}
		}

		/// <summary>
		/// Executor for manufacturer part number lookups. ParseResponse pairs descriptors with the
		/// returned lists by position, so it relies on the server sending one list per query item
		/// in query order.
		/// </summary>
		private class GetMpnBatchExecutor : ChunkedBatchExecutor<PartDescriptor, PartsResult, RequestMultipleManufacturerComponentsByPartNumberForMelnotro, List<List<MelnotroManufacturerComponent>>>
		{
			private readonly List<string> _include;
			private readonly string _metadata;
			private readonly IAlnevioClient _client;

			public GetMpnBatchExecutor(RequestBase request, IAlnevioClient client)
			{
				// Include keywords come from the request options, with no facet mode.
				_include = GetInclude(request.Options, null);
				_metadata = MetadataHelper.ToMetadataLine(request.Metadata);
				_client = client;
			}

			protected override Task<List<List<MelnotroManufacturerComponent>>> Execute(RequestMultipleManufacturerComponentsByPartNumberForMelnotro request, CancellationToken cancellationToken)
				=> SyncToAsync(_client.GetMultipleManufacturerComponentsByPartNumberForMelnotro, request, cancellationToken);

			protected override RequestMultipleManufacturerComponentsByPartNumberForMelnotro MakeRequest(IEnumerable<PartDescriptor> descriptors)
			{
				// ExactMatch asks for exact part-number hits only; each query item carries the
				// manufacturer name and part number via FromDto.
				return new()
				{
					QueryItems = descriptors.Select(FromDto).ToList(),
					Limit = GetPartsLimit,
					Include = _include,
					ExactMatch = true,
					Metadata = _metadata
				};
			}

			/// <summary>
			/// Keeps only descriptors whose PartNumber passes IsPartNumber, so entries without a
			/// usable part number are not queried.
			/// </summary>
			protected override IEnumerable<PartDescriptor> GetValidKeys(IEnumerable<PartDescriptor> descriptors)
			{
				return descriptors.Where(item => item.PartNumber.IsPartNumber());
			}

			/// <summary>
			/// Adds to the base check that at least one query item exists, so a chunk with no valid
			/// part numbers is not sent.
			/// </summary>
			protected override bool ValidateRequest(RequestMultipleManufacturerComponentsByPartNumberForMelnotro request)
			{
				return base.ValidateRequest(request) && request.QueryItems.Any();
			}

			/// <summary>
			/// Zip stops at the shorter sequence, so if fewer lists come back than descriptors were
			/// given, the trailing descriptors get no entry here. TotalFound is the list's raw
			/// count; OfType filters out null entries and upcasts the Melnotro parts.
			/// </summary>
			protected override IEnumerable<KeyValuePair<PartDescriptor, PartsResult>> ParseResponse(IEnumerable<PartDescriptor> descriptors, List<List<MelnotroManufacturerComponent>> response)
			{
				var result = new List<KeyValuePair<PartDescriptor, PartsResult>>();
				foreach (var (descriptor, components) in descriptors.Zip(response, (descriptor, componentsList) => (descriptor, componentsList)))
				{
					var partsResult = new PartsResult
					{
						ManufacturerParts = components.Select(ToDto).OfType<ManufacturerPart>().ToList(),
						TotalFound = components.Count
					};
					result.Add(new KeyValuePair<PartDescriptor, PartsResult>(descriptor, partsResult));
				}
				return result;
			}
		}

		/// <summary>
		/// Executor for supplier part number lookups. Unlike the MPN executor, it flattens all
		/// returned lists and matches each descriptor against every supplier component by content.
		/// Response order therefore does not matter, and each match carries exactly one supplier
		/// link.
		/// </summary>
		private class GetSpnBatchExecutor : ChunkedBatchExecutor<SupplierPartDescriptor, PartsResult, RequestMultipleSupplierComponentsByPartNumberForMelnotro, List<List<ComponentManufactureSupplierPair>>>
		{
			private readonly ISet<string> _options;
			private readonly AlnevioPreference _preference;
			private readonly string _metadata;
			private readonly IAlnevioClient _client;
			private readonly IAlnevioSettings _alnevioSettings;

			/// <summary>
			/// Falls back to a new AlnevioSettingsSingleton for the supplier alias map.
			/// </summary>
			public GetSpnBatchExecutor(RequestBase request, AlnevioPreference preference, IAlnevioClient client)
				: this(request, preference, client, new AlnevioSettingsSingleton())
			{
			}

			public GetSpnBatchExecutor(RequestBase request, AlnevioPreference preference, IAlnevioClient client, IAlnevioSettings alnevioSettings)
			{
				_options = request.Options;
				_preference = preference;
				_metadata = MetadataHelper.ToMetadataLine(request.Metadata);
				_client = client;
				_alnevioSettings = alnevioSettings;
			}

			protected override Task<List<List<ComponentManufactureSupplierPair>>> Execute(RequestMultipleSupplierComponentsByPartNumberForMelnotro request, CancellationToken cancellationToken)
				=> SyncToAsync(_client.GetSupplierComponentsByMultiplePartNumbersForMelnotro, request, cancellationToken);

			/// <summary>
			/// Only descriptors whose SupplierPartNumber passes IsPartNumber become query items.
			/// The Include list is recomputed from the stored options for each chunk.
			/// </summary>
			protected override RequestMultipleSupplierComponentsByPartNumberForMelnotro MakeRequest(IEnumerable<SupplierPartDescriptor> descriptors)
			{
				return new()
				{
					QueryItems = descriptors.Where(item => item.SupplierPartNumber.IsPartNumber()).Select(FromDto).ToList(),
					Limit = GetPartsLimit,
					ExactMatch = true,
					Include = GetInclude(_options, null),
					Metadata = _metadata
				};
			}
			protected override IEnumerable<KeyValuePair<SupplierPartDescriptor, PartsResult>> ParseResponse(IEnumerable<SupplierPartDescriptor> descriptors, List<List<ComponentManufactureSupplierPair>> response)
			{
				// All lists are merged into one because matching below is done by part number and
				// supplier name, not by position.
				var allComponents = response.SelectMany(item => item).ToList();

				var result = new List<KeyValuePair<SupplierPartDescriptor, PartsResult>>();
				foreach(var descriptor in descriptors)
				{
					var partsResult = new PartsResult
					{
						ManufacturerParts = new List<ManufacturerPart>(),
						TotalFound = 0
					};
					result.Add(new KeyValuePair<SupplierPartDescriptor, PartsResult>(descriptor, partsResult));
					foreach (var pair in allComponents)
					{
						if (IsComponentFitsRequest(descriptor, pair))
						{
							var manufacturerPart = ToDto(pair.ManufacturerComponent);
							// The supplier part goes through ToDto with the stored options and
							// preference, so prices and stocks follow the user's currency and
							// location order. Each matching pair yields its own ManufacturerPart,
							// so one component offered under matching entries twice appears twice.
							manufacturerPart.SupplierLinks = new List<SupplierPart> { ToDto(pair.SupplierComponent, _options, _preference) };

							partsResult.ManufacturerParts.Add(manufacturerPart);
							partsResult.TotalFound++;
						}
					}
				}
				return result;
			}

			/// <summary>
			/// A match needs a non-null supplier component, equal part numbers ignoring case, and
			/// supplier names that are equal or related through the alias map; for example
			/// descriptor "ABC-1" matches server "abc-1".
			/// </summary>
			private bool IsComponentFitsRequest(SupplierPartDescriptor descriptor, ComponentManufactureSupplierPair pair)
			{
				return pair.SupplierComponent != null
					&& pair.SupplierComponent.SupplierPartNumber.Equals(descriptor.SupplierPartNumber, StringComparison.OrdinalIgnoreCase)
					&& IsSupplierNamesEqual(descriptor.SupplierName, pair.SupplierComponent.SupplierName, _alnevioSettings.AllSupplierAliases);
			}
		}

		/// <summary>
		/// Executor that fetches supplier offers for manufacturer component ids, passed as strings,
		/// restricted to the preference's selected suppliers and optionally to in-stock offers. Ids
		/// without any offer produce no entry, which is why callers pre-fill or default
		/// SupplierLinks themselves.
		/// </summary>
		private class GetSupplierLinksBatchExecutor : ChunkedBatchExecutor<string, List<SupplierPart>, RequestSupplierComponentsForMelnotro, List<MelnotroSupplierComponent>>
		{
			/// <summary>
			/// Passed to FilterSupplierParts in place of the request options, so parsing always
			/// maps parts, prices and stocks. Which of these the server actually sends is still
			/// decided by _include, built from the request's own options.
			/// </summary>
			private static readonly ISet<string> AllSupplierDataOptions = new HashSet<string>
			{
				Options.IncludeSupplierParts,
				Options.IncludeSupplierPrices,
				Options.IncludeSupplierStocks
			};
			/// <summary>
			/// Forces the shadow-component include keyword for supplier lookups whatever the
			/// request options say.
			/// </summary>
			private const bool AllowShadowComponents = true;

			private readonly List<string> _include;
			private readonly bool _inStock;
			private readonly AlnevioPreference _preference;
			private readonly string _metadata;
			private readonly IAlnevioClient _client;

			public GetSupplierLinksBatchExecutor(RequestBase request, AlnevioPreference preference, IAlnevioClient client)
			{
				_include = GetInclude(request.Options, null, AllowShadowComponents);
				// InStock is read from the request once and sent with every chunk.
				_inStock = request.InStock;
				_preference = preference;
				_metadata = MetadataHelper.ToMetadataLine(request.Metadata);
				_client = client;
			}

			protected override Task<List<MelnotroSupplierComponent>> Execute(RequestSupplierComponentsForMelnotro request, CancellationToken cancellationToken)
				=> SyncToAsync(_client.GetSupplierComponentsByManufacturerComponentIdsForMelnotro, request, cancellationToken);

			protected override RequestSupplierComponentsForMelnotro MakeRequest(IEnumerable<string> ids)
			{
				// SupplierIds comes from the preference snapshot given to the constructor, and
				// each id string must parse as long.
				return new()
				{
					ManufacturerComponentIds = ids.Select(long.Parse).ToList(),
					InStock = _inStock,
					SupplierIds = GetSelectedSupplierIds(_preference),
					Include = _include,
					Metadata = _metadata
				};
			}

			protected override IEnumerable<KeyValuePair<string, List<SupplierPart>>> ParseResponse(IEnumerable<string> ids, List<MelnotroSupplierComponent> response)
			{
				// Groups the flat response by manufacturer id. The key is the id's ToString, which
				// matches ManufacturerPart.Id because ToDto builds that Id the same way.
				return response.GroupBy(item => item.ManufacturerComponentId).
					Select(g => new KeyValuePair<string, List<SupplierPart>>(g.Key.ToString(), FilterSupplierParts(g, AllSupplierDataOptions, _preference)));
			}
		}

		/// <summary>
		/// Sends one parsed id, maps the first non-null component and reports TotalFound 1; if
		/// nothing came back, the result is empty.
		/// </summary>
		protected async Task<PartsResult> GetByIdAsync(PartsRequest request, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var result = await SyncToAsync(
					id => Client.GetManufacturerComponentsByIdForMelnotroRequest(new RequestComponentsByIdForMelnotro
					{
						ManufacturerComponentIds = new List<long> { long.Parse(id) },
						Metadata = MetadataHelper.ToMetadataLine(request.Metadata)
					}),
					request.Descriptor.Id,
					cancellationToken)
				.ConfigureAwait(false);

			var manufacturerPart = result.OfType<MelnotroManufacturerComponent>().Select(ToDto).FirstOrDefault();
			return manufacturerPart != null
				? new PartsResult
				{
					ManufacturerParts = new List<ManufacturerPart> { manufacturerPart },
					TotalFound = 1
				}
				: PartsResult.CreateEmpty();
		}

		/// <summary>
		/// The mpns list is only the argument handed through SyncToAsync; the lambda ignores it and
		/// builds the request from request.Descriptor. All returned lists are flattened, and
		/// TotalFound is the number of parts returned.
		/// </summary>
		protected async Task<PartsResult> GetByMpnAsync(PartsRequest request, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var mpns = new List<string> { request.Descriptor.PartNumber };
			var components = await SyncToAsync(
					t => Client.GetMultipleManufacturerComponentsByPartNumberForMelnotro(new RequestMultipleManufacturerComponentsByPartNumberForMelnotro
					{
						QueryItems = new List<ManufacturerComponentByPartNumberQueryItem> { FromDto(request.Descriptor) },
						Limit = GetPartsLimit,
						Include = GetInclude(request.Options, null),
						ExactMatch = true,
						Metadata = MetadataHelper.ToMetadataLine(request.Metadata)
					}),
					mpns,
					cancellationToken)
				.ConfigureAwait(false);

			var results = new PartsResult
			{
				ManufacturerParts = components.SelectMany(item => item).Select(ToDto).OfType<ManufacturerPart>().ToList()
			};

			results.TotalFound = results.ManufacturerParts.Count;

			return results;
		}

		/// <summary>
		/// Runs the id executor over all descriptors and wraps its descriptor-to-result pairs;
		/// supplier links are attached later by GetBatchAsync.
		/// </summary>
		protected async Task<BatchPartsResult> GetByIdBatchAsync(BatchPartsRequest request, CancellationToken cancellationToken)
		{
			var executor = new GetIdBatchExecutor(request, Client);
			var results = await executor.RunAsync(request.Descriptors, cancellationToken).ConfigureAwait(false);

			return new BatchPartsResult { Results = results };
		}

		/// <summary>
		/// Same wrapping as the id batch, but with the MPN executor; invalid part numbers are
		/// filtered inside it.
		/// </summary>
		protected async Task<BatchPartsResult> GetByMpnBatchAsync(BatchPartsRequest request, CancellationToken cancellationToken)
		{
			var executor = new GetMpnBatchExecutor(request, Client);
			var results = await executor.RunAsync(request.Descriptors, cancellationToken).ConfigureAwait(false);

			return new BatchPartsResult { Results = results };
		}

		/// <summary>
		/// Single SPN lookup. Only the first returned list is used, and each pair becomes a
		/// ManufacturerPart with one SupplierPart built inline. The logic mirrors
		/// ToDto(MelnotroSupplierComponent, …), except that the IncludeSupplierParts option is not
		/// required. Returned pairs are not re-matched against the requested supplier name.
		/// </summary>
		public async Task<PartsResult> GetAsync(GetBySpnRequest request, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var mpns = new List<string> { request.Descriptor.SupplierPartNumber };
			var components = await SyncToAsync(
					t => Client.GetSupplierComponentsByMultiplePartNumbersForMelnotro(new RequestMultipleSupplierComponentsByPartNumberForMelnotro
					{
						QueryItems = new List<ManufacturerComponentBySupplierPartNumberQueryItem>
						{
							new ()
							{
								SupplierName = request.Descriptor.SupplierName,
								SupplierPartNumber = request.Descriptor.SupplierPartNumber
							}
						},
						Limit = GetPartsLimit,
						Include = GetInclude(request.Options, null),
						ExactMatch = true,
						Metadata = MetadataHelper.ToMetadataLine(request.Metadata)
					}),
					mpns,
					cancellationToken)
				.ConfigureAwait(false);

			var results = new PartsResult();
			var parts = components.OfType<List<ComponentManufactureSupplierPair>>()
				.FirstOrDefault()?.Select(item => 
				{
					var manufacturerPart = ToDto(item.ManufacturerComponent);

					// The preference is read once per returned pair, inside the lazy Select, so
					// the reads happen when ToList runs below.
					var preference = GetPreference();
					var supplierPart = new SupplierPart
					{
						SupplierName = item.SupplierComponent.SupplierName,
						SupplierPartNumber = item.SupplierComponent.SupplierPartNumber,
						SupplierUrl = item.SupplierComponent.DetailUrl,
						LastUpdatedAt = item.SupplierComponent.LastUpdated,
						LastUpdated = PartUtils.ConvertDate(item.SupplierComponent.LastUpdated),
						Packaging = GetPackaging(item.SupplierComponent.Packaging),
						AvailableQuantity = GetQuantity(item.SupplierComponent.StockItems),
						OfferId = item.SupplierComponent.OfferId
					};
					
					// Lazy so the location order is computed only if prices or stocks are
					// requested, and only once when both are.
					var validLocations = new Lazy<List<string>>(() => GetPreferedLocations(item.SupplierComponent, preference)?.ToList());
					
					if (Options.HasIncludeSupplierPrices(request.Options))
					{
						// Without a currency that the offer has and the preferences enable, prices
						// are skipped entirely, even though GetPrices has its own fallback.
						var currency = GetPreferedCurrency(item.SupplierComponent, preference);
						if (currency != null)
						{
							var priceBreaks = GetPrices(item.SupplierComponent, currency, validLocations.Value, out var pricesCurrency);

							if (priceBreaks != null)
							{
								supplierPart.Currency = pricesCurrency;
								supplierPart.PriceBreaks = priceBreaks;
							}
						}
					}

					if (Options.HasIncludeSupplierStocks(request.Options))
					{
						var stockItems = GetStockItems(item.SupplierComponent, validLocations.Value);

						if (stockItems != null)
						{
							supplierPart.Stocks = stockItems;
						}
					}

					manufacturerPart.SupplierLinks = new List<SupplierPart> { supplierPart };

					return manufacturerPart;
				});
			// parts is null when the response holds no list at all; ManufacturerParts then keeps
			// the value PartsResult gives it by default.
			if (parts != null)
			{
				results.ManufacturerParts = parts.ToList<ManufacturerPart>();
			}

			results.TotalFound = results.ManufacturerParts.Count;
			return results;
		}

		/// <summary>
		/// The preference is read once, so every chunk uses the same currency and location rules.
		/// No supplier-link pass follows, because each match already carries its supplier part.
		/// </summary>
		public async Task<BatchPartsBySpnResult> GetBatchAsync(BatchGetBySpnRequest request, CancellationToken cancellationToken)
		{
			request.Validate();

			var executor = new GetSpnBatchExecutor(request, GetPreference(), Client, AlnevioSettings);
			var results = await executor.RunAsync(request.Descriptors, cancellationToken).ConfigureAwait(false);

			return new BatchPartsBySpnResult { Results = results };
		}

		/// <summary>
		/// Descriptive text search. Category ids of zero or below are dropped, and attribute
		/// filters are not sent. Empty search text sorts by name; otherwise results are sorted by
		/// match relevance. TotalFound is the server's ComponentCount, which can differ from the
		/// number of parts returned.
		/// </summary>
		public async Task<SearchResult> SearchAsync(SearchRequest request, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var categories = GetSelectedCategoryIds(request);
			var componentsResult = await SyncToAsync(
					r => Client.GetManufacturerComponentsByDescriptiveSearchForMelnotroEx(r),
					new RequestManufacturerComponentsForMelnotroEx
					{
						Categories = (from category in categories where category > 0 select category).ToList(),
						Query = request.SearchData,
						AttributeFilters = null,
						Limit = GetPartsLimit,
						MelnotroFilterMode = GetMelnotroFilterMode(request),
						IncludeTechs = false,
						ExactMatch = request.ExactMatch,
						Include = GetInclude(request.Options),
						Metadata = MetadataHelper.ToMetadataLine(request.Metadata),
						SortingMode = string.IsNullOrEmpty(request.SearchData)
							? SortingMode.NameAsc
							: SortingMode.SearchMatches
					},
					cancellationToken)
				.ConfigureAwait(false);
			
			var result = new SearchResult
			{
				TotalFound = componentsResult.ComponentCount,
				ManufacturerParts = componentsResult.ManufacturerComponents.Select(ToDto).OfType<ManufacturerPart>().ToList()
			};
			await ProcessAdditionalDataAsync(result, request, cancellationToken).ConfigureAwait(false);

			return result;
		}

		/// <summary>
		/// The cast throws InvalidCastException for a plain SearchRequest. When SearchData equals
		/// the manufacturer sentinel, the request switches mode: Limit 0, no query, and the
		/// excluded ids are sent as the Manufacturers to include. For example, excluded [5, 9]
		/// become Manufacturers [5, 9]. Otherwise the excluded ids go to ExcludeManufacturers, and
		/// the checked manufacturer facet values go to Manufacturers.
		/// </summary>
		public async Task<FacetedSearchResult> FacetedSearchAsync(SearchRequest request, CancellationToken cancellationToken)
		{
			var facetedRequest = (FacetedSearchRequest)request;
			// A null exclusion list becomes empty; each id must parse as long.
			var excludedIds = facetedRequest.ExcludedItemIds?.Select(long.Parse).ToList() ?? new List<long>();

			var componentsResult = await SyncToAsync(r => Client.GetManufacturerComponentsByFacetedSearchForMelnotroEx(r),
					new RequestManufacturerComponentsByFacetedSearchForMelnotroEx
					{
						AttributeFilters = GetSelectedFilters(facetedRequest),
						Limit = string.Equals(request.SearchData, request.SpecialFacets.ManufacturerFilterSentinel) ? 0 : GetPartsLimit,
						IncludeTechs = false,
						Query = string.Equals(request.SearchData, request.SpecialFacets.ManufacturerFilterSentinel) ? null : request.SearchData,
						ExactMatch = request.ExactMatch,
						Include = GetInclude(request.Options, facetedRequest.FacetsSearchMode),
						Metadata = MetadataHelper.ToMetadataLine(request.Metadata),
						Categories = (from category in GetSelectedCategoryIds(request) where category > 0 select category).ToList(),
						ExcludeManufacturers = string.Equals(request.SearchData, request.SpecialFacets.ManufacturerFilterSentinel) ? null : excludedIds.ToList(),
						Manufacturers = string.Equals(request.SearchData, request.SpecialFacets.ManufacturerFilterSentinel) ? excludedIds : GetSelectedManufacturerIds(facetedRequest),
						SortingMode = (string.IsNullOrEmpty(request.SearchData) | string.Equals(request.SearchData, request.SpecialFacets.ManufacturerFilterSentinel))
							? SortingMode.NameAsc
							: SortingMode.SearchMatches
					},
					cancellationToken)
				.ConfigureAwait(false);

			// Facets come back alongside the parts: category, attribute and manufacturer filters
			// merged into one list, attribute groups keyed by name, and counts from the first
			// category filter.
			var result = new FacetedSearchResult
			{
				TotalFound = componentsResult.ComponentCount,
				ManufacturerParts = componentsResult.ManufacturerComponents.Select(ToDto).OfType<ManufacturerPart>().ToList(),
				AttributeFilters = ToDto(componentsResult.AttributeFilters, componentsResult.ManufacturerFilters, componentsResult.CategoryFilters),
				ParameterGroups = ToDto(componentsResult.AttributeGroups),
				CategoriesCounts = GetCategoriesCounts(componentsResult.CategoryFilters)
			};
			await ProcessAdditionalDataAsync(result, request, cancellationToken).ConfigureAwait(false);

			return result;
		}

		/// <summary>
		/// Paging is zero-based: Page 2 with Size 20 sends Offset 40 and Limit 20. The descriptor
		/// Id must parse as long and ConfidenceRateThreshold as int. The empty include list asks
		/// for no extra data.
		/// </summary>
		public async Task<AlternativesResult> GetAlternativesAsync(AlternativesRequest request, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var components = await SyncToAsync(r => Client.GetAlternativeManufacturerComponentsById(r),
					new RequestAlternativeManufacturerComponentsById
					{
						ManufacturerComponentId = long.Parse(request.Descriptor.Id),
						InStock = request.InStock,
						Limit = request.Size,
						Offset = request.Size * request.Page,
						AllowShadowComponents = false,
						IncludeTechs = false,
						MinConfidence = int.Parse(request.ConfidenceRateThreshold),
						Include = new List<string>(),
						Metadata = MetadataHelper.ToMetadataLine(request.Metadata),
					},
					cancellationToken)
				.ConfigureAwait(false);

			return new AlternativesResult
			{
				Parts = ToDto(components)
			};
		}

		/// <summary>
		/// The length check runs before the cancellation check, so a short query returns empty even
		/// with a cancelled token. Size is sent both as Limit and as ExactQueryCount.
		/// </summary>
		public async Task<SuggestionsResult> GetSuggestionsAsync(SuggestionsRequest request, CancellationToken cancellationToken)
		{
			if (request.SearchString.Length < MinSuggestionQueryLength)
			{
				return SuggestionsResult.CreateEmpty();
			}

			cancellationToken.ThrowIfCancellationRequested();

			var suggestions = await SyncToAsync(r => Client.GetPartNumberSuggestion(r),
				new RequestPartNumberSuggestion
				{
					Limit = request.Size,
					Query = request.SearchString,
					ExactQueryCount = request.Size
				}, 
				cancellationToken).ConfigureAwait(false);

			return new SuggestionsResult
			{
				Suggestions = ToDto(suggestions)
			};
		}

		/// <summary>
		/// Fetches the whole category list in one call and leaves building the tree to
		/// CategoriesFactory.
		/// </summary>
		public async Task<CategoriesTree> GetCategoriesAsync(CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var api = Client;
			var tree = await SyncToAsync(r => api.GetComponentCategories(r),
				new RequestGetComponentCategories(),
				cancellationToken).ConfigureAwait(false);

			return CategoriesFactory.CreateCategoriesTree(tree);
		}

		/// <summary>
		/// A null or empty id disables the client's live session, and any other value enables it
		/// with that id. The client is shared, so this affects every later call through this
		/// manager.
		/// </summary>
		public void SetLiveSession(string liveSessionId)
		{
			if (string.IsNullOrEmpty(liveSessionId))
			{
				Client.DisableLiveSession();
				return;
			}

			Client.EnableLiveSession(liveSessionId);
		}

		#region Private Processing Methods

		/// <summary>
		/// Second pass for supplier offers. The ids of all found parts go through one executor run,
		/// and each returned key is assigned to the first part with that id. Later parts sharing
		/// the id keep null until the final loop replaces it with an empty list. First throws if a
		/// returned key matches no part.
		/// </summary>
		protected async Task ProcessAdditionalDataAsync(PartsResult source, RequestBase request, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();

			if (!Options.HasIncludeSupplierParts(request.Options))
			{
				return;
			}

			var parts = source.ManufacturerParts.Select(item => item.Id);
			var supplierParts = new GetSupplierLinksBatchExecutor(request, GetPreference(), Client);
			var supplierLinks = await supplierParts.RunAsync(parts, cancellationToken).ConfigureAwait(false);

			foreach (var supplierItemPair in supplierLinks)
			{
				source.ManufacturerParts.First(item => item.Id == supplierItemPair.Key).SupplierLinks = supplierItemPair.Value;
			}

			// Leaves every part with a non-null SupplierLinks list, including parts with no
			// offers.
			foreach (var manufacturerPart in source.ManufacturerParts)
			{
				manufacturerPart.SupplierLinks ??= new List<SupplierPart>();
			}
		}

		/// <summary>
		/// Batch counterpart. It flattens the parts of all descriptor results so that one executor
		/// run covers them. Unlike the single version, it assigns links to every part sharing an
		/// id, since one component can be found for several descriptors; those parts then share one
		/// list instance.
		/// </summary>
		protected async Task ProcessAdditionalDataAsync(BatchPartsResult source, RequestBase request, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			if (!Options.HasIncludeSupplierParts(request.Options))
			{
				return;
			}

			// Materialised so the assignments below change the part objects held inside the
			// results.
			var manufacturerParts = source.FlattenAllManufacturerParts().ToList();
			var parts = manufacturerParts.Select(item => item.Id);
			var supplierParts = new GetSupplierLinksBatchExecutor(request, GetPreference(), Client);
			var supplierLinks = await supplierParts.RunAsync(parts, cancellationToken).ConfigureAwait(false);

			foreach (var supplierItemPair in supplierLinks)
			{
				cancellationToken.ThrowIfCancellationRequested();
				foreach (var manufacturerPart in manufacturerParts.Where(item => item.Id == supplierItemPair.Key))
				{
					manufacturerPart.SupplierLinks = supplierItemPair.Value;
				}
			}

			foreach (var manufacturerPart in manufacturerParts)
			{
				manufacturerPart.SupplierLinks ??= new List<SupplierPart>();
			}
		}

		/// <summary>
		/// A null sequence maps to an empty one; the mapping itself stays lazy.
		/// </summary>
		private static IEnumerable<MelnotroManufacturerPart> ToDto(IEnumerable<MelnotroManufacturerComponent> manufacturerComponents)
		{
			return manufacturerComponents?.Select(ToDto) ?? Enumerable.Empty<MelnotroManufacturerPart>();
		}

		/// <summary>
		/// Id is the numeric component id as text, and supplier-link lookups are later keyed by it.
		/// The first Melnotro id, if any, becomes ContentVaultItemGuid, and the description's
		/// whitespace is normalised.
		/// </summary>
		private static MelnotroManufacturerPart ToDto(MelnotroManufacturerComponent manufacturerComponent)
		{
			var result = new MelnotroManufacturerPart
			{
				ProviderInfo = PartProviderInfo,
				Id = manufacturerComponent.ManufacturerComponentId.ToString(),
				Manufacturer = manufacturerComponent.ManufacturerName,
				PartNumber = manufacturerComponent.ManufacturerPartNumber,
				Description = manufacturerComponent.Description.NormalizeWhitespaces(),
				Category = GetCategory(manufacturerComponent.Categories),
				IsRoHSCompliant = manufacturerComponent.RoHSCompliant,
				ImageUrl = manufacturerComponent.ManufacturerPartImageURL,
				DatasheetUrls = GetDatasheets(manufacturerComponent),
				DetailsUrl = manufacturerComponent.ManufacturerPartURL,
				Parameters = GetParameters(manufacturerComponent),
				ContentVaultItemGuid = manufacturerComponent.MelnotroIds?.FirstOrDefault(),
				CertifyLevel = manufacturerComponent.CertLevelId.GetCertifyLevel(),
				CertifyLevelName = manufacturerComponent.CertLevelName,
				LifecycleStatusId = ToDto(manufacturerComponent.LifeCycleStatusId),
				ManufacturerAliases = manufacturerComponent.ManufacturerNameAlias,
				Packaging = manufacturerComponent.Packaging,
				SupplierPartsCount = manufacturerComponent.SKUCount,
				PartSourceType = PartSourceType.Alnevio
			};
			return result;
		}

		private static IList<ManufacturerPart> ToManufacturerPartList(IEnumerable<MelnotroManufacturerPart> source)
		{
			return source.Cast<ManufacturerPart>().ToList();
		}

		/// <summary>
		/// Gives an empty list, never null, when the component or its URL list is null.
		/// </summary>
		private static IList<string> GetDatasheets(MelnotroManufacturerComponent component)
		{
			return component?.DatasheetURLs?.ToList() ?? new List<string>();
		}

		/// <summary>
		/// Takes the last path and keeps only the text after its last "&gt;", trimmed; for example
		/// "Passives &gt; Resistors &gt; Chip" gives "Chip". A path without the separator, or with
		/// it only at index 0, is kept whole. No categories gives null.
		/// </summary>
		private static CategoryInfo GetCategory(IList<string> categories)
		{
			if (categories == null || categories.Count == 0)
			{
				return null;
			}

			// last category candidate
			var longestCategoryTrace = categories[categories.Count - 1]; 
			var lastIndex = longestCategoryTrace.LastIndexOf(">", StringComparison.InvariantCulture);
			if (lastIndex > 0)
			{
				longestCategoryTrace = longestCategoryTrace.Substring(lastIndex + 1).TrimStart();
			}

			return new CategoryInfo(longestCategoryTrace);
		}

		/// <summary>
		/// A present number is cast straight into the enum, so a number with no named member stays
		/// an unnamed value rather than becoming Unknown; only null maps to Unknown.
		/// </summary>
		private static ManufacturerLifecycleStatusId ToDto(int? itemLifeCycleStatusId)
		{
			return itemLifeCycleStatusId.HasValue ? (ManufacturerLifecycleStatusId)itemLifeCycleStatusId : ManufacturerLifecycleStatusId.Unknown;
		}

		/// <summary>
		/// Multi-valued parameters are joined with commas, so ["1", "2"] becomes "1,2", and a null
		/// value list gives an empty string. Returns null, not an empty list, when the component or
		/// its parameter list is null.
		/// </summary>
		private static IList<Parameter> GetParameters(MelnotroManufacturerComponent component)
		{
			var details = component?.NormalisedParametricParameter;
			return details?.Select(t => new Parameter(t.ParameterName, (t.ParameterValue != null ? string.Join(",", t.ParameterValue) : string.Empty).NormalizeWhitespaces(false), t.ParameterUnit)).ToList();
		}

		/// <summary>
		/// A missing confidence becomes 0.
		/// </summary>
		private static IList<AlternativePart> ToDto(IEnumerable<AlternativeManufacturerComponent> alternatives)
		{
			return alternatives.Select(item => new AlternativePart
			{
				Id = item.ManufacturerComponentId.ToString(),
				Manufacturer = item.ManufacturerName,
				PartNumber = item.ManufacturerPartNumber,
				Description = item.Description,
				DetailsUrl = item.ManufacturerPartURL,
				ImageUrl = item.ManufacturerPartImageURL,
				ConfidenceRate = item.Confidence ?? 0
			}).ToList();
		}

		/// <summary>
		/// Returns null only when all three inputs are null. Otherwise the order is category
		/// filters, then attribute filters, then manufacturer filters, and null inputs are skipped.
		/// </summary>
		private static List<AttributeFilter> ToDto(IEnumerable<ServerAttributeFilter> attributeFilters, IEnumerable<ServerAttributeFilter> manufacturerFilters, IEnumerable<ServerAttributeFilter> categoryFilters)
		{
			if (attributeFilters == null && manufacturerFilters == null && categoryFilters == null)
			{
				return null;
			}

			// Trace with categories null, attributes [A] and manufacturers [M]: the first part
			// yields attributeFilters, and concatenating the manufacturers gives [A, M].
			var filters = (categoryFilters?.Concat(attributeFilters ?? Enumerable.Empty<ServerAttributeFilter>()) ?? attributeFilters)?.Concat(manufacturerFilters ?? Enumerable.Empty<ServerAttributeFilter>()) ?? manufacturerFilters;
			return filters.Select(ToDto).ToList();
		}

		/// <summary>
		/// Values must not be null. When the server sends no Id, filters of kind Category or
		/// Manufacturer get the special ids so that FacetedSearchAsync can recognise them when they
		/// are sent back; other id-less filters keep their empty id.
		/// </summary>
		private static AttributeFilter ToDto(ServerAttributeFilter item)
		{
			var result = new AttributeFilter
			{
				Id = item.Id,
				Name = item.Name,
				Values = item.Values.Select(ToDto).ToList(),
				IsMostRelevant = item.IsMostRelevant,
				IsRange = item.SupportRange
			};

			if (string.IsNullOrEmpty(result.Id))
			{
				if (item.Kind == ServerFilterKindCategory)
				{
					result.Id = SpecialIdCategory;
				}
				else if (item.Kind == ServerFilterKindManufacturer)
				{
					result.Id = SpecialIdManufacturer;
				}
			}

			return result;
		}

		private static AttributeFilterValue ToDto(ServerAttributeFilterValue source) => new AttributeFilterValue
		{
			Id = source.Id,
			Value = source.Value,
			Count = source.Count,
			RealValue = source.RealValue
		};

		/// <summary>
		/// Maps each group name to its attribute names through ToDictionarySkipDuplicates; null
		/// input gives null rather than an empty map.
		/// </summary>
		private static IDictionary<string, IList<string>> ToDto(IEnumerable<AttributeGroup> source)
		{
			if (source == null)
			{
				return null;
			}

			return source.ToDictionarySkipDuplicates(item => item.Name, item => (IList<string>)item.AttributeNames);
		}

		/// <summary>
		/// A range selection becomes an InRange filter with the values [start, end]; otherwise it
		/// becomes an Equals filter listing the ids of the checked values. FilterType is sent as
		/// its enum name.
		/// </summary>
		private static ServerSelectedAttributeFilter FromDto(SelectedAttributeFilter source)
		{
			var valuesSet = source.ValuesSet;
			return valuesSet.IsRangeSelected 
				? new ServerSelectedAttributeFilter
				{
					Id = source.Id,
					FilterType = FilterType.InRange.ToString(),
					Values = new List<string>
					{
						valuesSet.RangeStart,
						valuesSet.RangeEnd
					}
				} 
				: new ServerSelectedAttributeFilter
				{
					Id = source.Id,
					FilterType = FilterType.Equals.ToString(),
					Values = valuesSet.CheckedValues.Select(item => item.Id).ToList()
				};
		}

		/// <summary>
		/// Only the first category filter counts, mapping each value id to its count; there is none
		/// when the list is null or empty, and the result is then null. Duplicate value ids make
		/// ToDictionary throw.
		/// </summary>
		private static IDictionary<string, int> GetCategoriesCounts(IEnumerable<ServerAttributeFilter> categoriesFilters)
		{
			var category = categoriesFilters?.FirstOrDefault();
			return category?.Values.ToDictionary(it => it.Id, it => it.Count);
		}

		private static IList<Suggestion> ToDto(IEnumerable<PartNumberSuggestion> partNumberSuggestions)
		{
			return partNumberSuggestions.Select(item => new Suggestion
			{
				Id = item.ManufacturerComponentId.ToString(),
				Manufacturer = item.ManufacturerName,
				PartNumber = item.ManufacturerPartNumber
			}).ToList();
		}

		/// <summary>
		/// One ManufacturerPart per pair, linked only to that pair's supplier part. Because the
		/// link goes through FilterSupplierParts, it is null when the options lack
		/// IncludeSupplierParts.
		/// </summary>
		private static IList<ManufacturerPart> ToDto(IEnumerable<ComponentManufactureSupplierPair> supplySerachResults, ISet<string> options, AlnevioPreference preference)
		{
			var list = new List<ManufacturerPart>();

			foreach (var item in supplySerachResults)
			{
				var manufacturer = ToDto(item.ManufacturerComponent);
				manufacturer.ProviderInfo = PartProviderInfo;
				manufacturer.SupplierLinks = FilterSupplierParts(new[] { item.SupplierComponent }, options, preference);

				list.Add(manufacturer);
			}

			return list;
		}

		private static List<string> GetPackaging(IEnumerable<string> source)
		{
			return source?.ToList();
		}

		/// <summary>
		/// Sums quantity over all stock locations, so 100 and 250 give 350; null or empty stock
		/// gives 0.
		/// </summary>
		private static int GetQuantity(IReadOnlyList<StockItem> supplierComponentStockItems)
		{
			return supplierComponentStockItems == null || !supplierComponentStockItems.Any()
				? 0
				: Convert.ToInt32(supplierComponentStockItems.Sum(i => i.Quantity));
		}

		private static PriceBreak ToDto(CurrentPriceBreak priceBreak)
		{
			return new()
			{
				Quantity = priceBreak.MinQuantity,
				Price = priceBreak.UnitPrice,
				Location = priceBreak.LocationName,
				Currency = priceBreak.CurrencyName
			};
		}

		private static Stock ToDto(StockItem stockItem)
		{
			return new Stock
			{
				Location = stockItem.LocationName,
				Quantity = stockItem.Quantity,
				LeadTime = stockItem.LeadTime,
				ValidDate = stockItem.ValidDate
			};
		}

		/// <summary>
		/// The numeric supplier id becomes text.
		/// </summary>
		private static Supplier ToDto(AlnevioSupplier supplier)
		{
			return new Supplier
			{
				Id = supplier.SupId.ToString(),
				Name = supplier.SupName,
				IsPreferred = supplier.IsPreferred,
				Aliases = supplier.Aliases
			};
		}

		private static ManufacturerComponentByPartNumberQueryItem FromDto(PartDescriptor source)
		{
			return new()
			{
				ManufacturerName = source.Manufacturer,
				ManufacturerPartNumber = source.PartNumber
			};
		}

		private static ManufacturerComponentBySupplierPartNumberQueryItem FromDto(SupplierPartDescriptor source)
		{
			return new()
			{
				SupplierName = source.SupplierName,
				SupplierPartNumber = source.SupplierPartNumber
			};
		}

		/// <summary>
		/// Translates option flags into the server's include keywords in a fixed order. For
		/// example, the parameters and prices options with FullFacetsOnly give ["techs", "prices",
		/// "full-facets-only"]. The shadow-component option is passed through under its own option
		/// string, and a null facet mode adds no facet keyword. options must not be null.
		/// </summary>
		private static List<string> GetInclude(ISet<string> options, FacetsSearchMode? facetsSearchMode = null, bool allowShadowComponents = false)
		{
			var include = new List<string>();
			if (options.Contains(Options.IncludeManufacturDocuments))
			{
				include.Add("datasheets");
			}
			if (options.Contains(Options.IncludeManufacturParameters))
			{
				include.Add("techs");
			}
			if (options.Contains(Options.IncludeSupplierPrices))
			{
				include.Add("prices");
			}
			if (options.Contains(Options.IncludeSupplierStocks))
			{
				include.Add("stocks");
			}
			if (options.Contains(Options.IncludeModels))
			{
				include.Add("models");
			}
			if (options.Contains(Options.AllowShadowComponent) || allowShadowComponents)
            {
				include.Add(Options.AllowShadowComponent);
			}
			if (facetsSearchMode == FacetsSearchMode.NoFacets)
			{
				include.Add("no-facets");
			}
			else if (facetsSearchMode == FacetsSearchMode.RelevantFacetsOnly)
			{
				include.Add("relevant-facets-only");
			}
			else if (facetsSearchMode == FacetsSearchMode.FullFacetsOnly)
			{
				include.Add("full-facets-only");
			}
			return include;
		}

		/// <summary>
		/// Empty names never match. Otherwise the names match when they are equal ignoring case, or
		/// when one name is a key in the alias map whose aliases contain the other. For example,
		/// with a map "SupA" → ["A-Parts"], ("a-parts", "SupA") matches through the first lookup.
		/// The key lookup uses the dictionary's own comparer.
		/// </summary>
		private static bool IsSupplierNamesEqual(string first
												, string second
												, IDictionary<string, IReadOnlyCollection<string>> allSupplierAliases)
		{
			if (string.IsNullOrEmpty(first) || string.IsNullOrEmpty(second))
			{
				return false;
			}

			if (first.Equals(second, StringComparison.OrdinalIgnoreCase))
            {
				return true;
			}

			if (allSupplierAliases == null)
			{
				return false;
			}

			if (allSupplierAliases.TryGetValue(second, out var aliases) && aliases.Contains(first, StringComparer.OrdinalIgnoreCase))
			{
				return true;
			}

			if (allSupplierAliases.TryGetValue(first, out aliases) && aliases.Contains(second, StringComparer.OrdinalIgnoreCase))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Checks the token, then starts the blocking client call with Task.Factory.StartNew. The
		/// token stops a task that has not yet started but does not interrupt a running call.
		/// AlnevioRequestException, rethrown by the await, is rewrapped as InvalidRequestException
		/// with the same message; other exceptions pass through.
		/// </summary>
		private static async Task<TResult> SyncToAsync<TRequest, TResult>(Func<TRequest, TResult> requestMethod,
			TRequest parameter,
			CancellationToken cancellationToken)
		{
			try
			{
				cancellationToken.ThrowIfCancellationRequested();

				return await Task.Factory.StartNew(() => requestMethod.Invoke(parameter), cancellationToken)
					.ConfigureAwait(false);
			}
			catch (AlnevioRequestException ex)
			{
				throw new InvalidRequestException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Special-id filters are removed because they are not server attributes; they reach the
		/// server through other request fields. A null request or filter list gives an empty list.
		/// </summary>
		private static List<ServerSelectedAttributeFilter> GetSelectedFilters(FacetedSearchRequest request)
		{
			return request?.AttributeFilters?.Where(item => !IsSpecialId(item.Id)).Select(FromDto).ToList() ?? new List<ServerSelectedAttributeFilter>();
		}

		private static bool IsSpecialId(string attributeFilterId)
		{
			return attributeFilterId == SpecialIdManufacturer || attributeFilterId == SpecialIdCategory || attributeFilterId == SpecialIdInStock || attributeFilterId == SpecialIdHasModel || attributeFilterId == SpecialIdRoHS;
		}

		/// <summary>
		/// Null when no manufacturer facet is present, which leaves Manufacturers unset in the
		/// faceted request. Each checked value id must parse as long.
		/// </summary>
		private static List<long> GetSelectedManufacturerIds(FacetedSearchRequest request)
		{
			var manufacturer = request?.AttributeFilters?.FirstOrDefault(item => item.Id == SpecialIdManufacturer);
			if (manufacturer == null)
			{
				return null;
			}

			return manufacturer.ValuesSet.CheckedValues.Select(item => long.Parse(item.Id)).ToList();
		}

		/// <summary>
		/// Only the first checked value of the matching filter is read.
		/// </summary>
		private static bool? ParseSpecialIdValue(FacetedSearchRequest request, string specialId)
		{
			var attributeFilter = request?.AttributeFilters?.FirstOrDefault(item => item.Id == specialId);
			var stringValue = attributeFilter?.ValuesSet.CheckedValues.FirstOrDefault()?.Value?.ToLowerInvariant();
			switch (stringValue)
			{
				case TrueValue:
					return true;

				case FalseValue:
					return false;

				default:
					return null;
			}
		}

		/// <summary>
		/// Copies the category ids; null gives an empty list.
		/// </summary>
		private static List<int> GetSelectedCategoryIds(SearchRequest request)
		{
			var categories = request.Categories;
			return categories?.ToList() ?? new List<int>();
		}

		/// <summary>
		/// The OnlyWithModels option wins. Otherwise a faceted request's has-model facet decides:
		/// "yes" gives MelnotroOnly and "no" gives the enum's default value. Without either, the
		/// mode is All.
		/// </summary>
		private static MelnotroFilterMode GetMelnotroFilterMode(RequestBase request)
		{
			if (Options.HasOnlyWithModels(request.Options))
			{
				return MelnotroFilterMode.MelnotroOnly;
			}
			
			if (request is FacetedSearchRequest searchRequest)
			{
				if (ParseSpecialIdValue(searchRequest, SpecialIdHasModel) is { } hasModelValue)
				{
					return hasModelValue ? MelnotroFilterMode.MelnotroOnly : default(MelnotroFilterMode);
				}
			}

			return MelnotroFilterMode.All;
		}

		private static FacetedSearchResult EmptyResult()
		{
			return new FacetedSearchResult
			{
				TotalFound = 0,
				ManufacturerParts = new List<ManufacturerPart>(0),
				AttributeFilters = new List<AttributeFilter>(0),
				ParameterGroups = new Dictionary<string, IList<string>>(0),
				CategoriesCounts = new Dictionary<string, int>(0)
			};
		}

		/// <summary>
		/// SelectedSuppliers must be non-null; an empty selection sends an empty id list.
		/// </summary>
		private static List<long> GetSelectedSupplierIds(AlnevioPreference preference)
		{
			return preference.SelectedSuppliers.Select(s => s.SupId).ToList();
		}

		/// <summary>
		/// Returns null, not an empty list, when there is no source or the options lack
		/// IncludeSupplierParts.
		/// </summary>
		private static List<SupplierPart> FilterSupplierParts(IEnumerable<MelnotroSupplierComponent> source, ISet<string> options, AlnevioPreference preference)
		{
			if (source == null || !Options.HasIncludeSupplierParts(options))
			{
				return null;
			}

			return source.Select(item => ToDto(item, options, preference)).ToList();
		}

		/// <summary>
		/// Prices need IncludeSupplierPrices and a preferred currency that the offer actually has;
		/// stocks need IncludeSupplierStocks. Both use the same lazily computed location order.
		/// </summary>
		private static SupplierPart ToDto(MelnotroSupplierComponent supplierComponent, ISet<string> options, AlnevioPreference preference)
		{
			var supplierPart = new SupplierPart
			{
				SupplierName = supplierComponent.SupplierName,
				SupplierPartNumber = supplierComponent.SupplierPartNumber,
				SupplierUrl = supplierComponent.DetailUrl,
				LastUpdatedAt = supplierComponent.LastUpdated,
				LastUpdated = PartUtils.ConvertDate(supplierComponent.LastUpdated),
				Packaging = GetPackaging(supplierComponent.Packaging),
				AvailableQuantity = GetQuantity(supplierComponent.StockItems),
				OfferId = supplierComponent.OfferId
			};

			var validLocations = new Lazy<List<string>>(() => GetPreferedLocations(supplierComponent, preference)?.ToList());

			if (Options.HasIncludeSupplierPrices(options))
			{
				var currency = GetPreferedCurrency(supplierComponent, preference);				
				if (currency != null)
				{
					var priceBreaks = GetPrices(supplierComponent, currency, validLocations.Value, out var pricesCurrency);

					if (priceBreaks != null)
					{
						supplierPart.Currency = pricesCurrency;
						supplierPart.PriceBreaks = priceBreaks;
					}
				}
			}

			if (Options.HasIncludeSupplierStocks(options))
			{
				var stockItems = GetStockItems(supplierComponent, validLocations.Value);
				if (stockItems != null)
				{
					supplierPart.Stocks = stockItems;
				}
			}

			return supplierPart;
		}

		/// <summary>
		/// No stock gives null, which makes price and stock selection fall back to their defaults.
		/// A single stock item's location is returned without consulting preferences, even if its
		/// name is empty. With several items, empty names are dropped and the rest are ordered by
		/// the user's location preferences.
		/// </summary>
		private static IEnumerable<string> GetPreferedLocations(MelnotroSupplierComponent supplierComponent, AlnevioPreference preference)
        {
			if (supplierComponent.StockItems == null || !supplierComponent.StockItems.Any())
			{
				return null;
			}

			if (supplierComponent.StockItems.Count == 1)
            {
				return new List<string> { supplierComponent.StockItems.First().LocationName };
			}

			var alnevioLocations = supplierComponent.StockItems.Where(l => !string.IsNullOrEmpty(l.LocationName)).Select(l => l.LocationName).ToList();
			var prefLocationObjects = AlnevioSupplierLocation.GetSupplierLocationsOrderByUserPreferences(alnevioLocations, preference.OrderedLocations);

			return prefLocationObjects;
		}

		/// <summary>
		/// Chooses the price breaks of one location. First, the earliest preferred location with
		/// any breaks wins. Failing that, the first break's location is used, narrowed to the
		/// preferred currency when such breaks exist there, otherwise taking all of that location's
		/// breaks. For example, breaks (EU, EUR), (EU, USD), (US, USD) with no location preference
		/// and currency USD give the (EU, USD) break. currency reports the chosen breaks' currency.
		/// </summary>
		private static IList<PriceBreak> GetPrices(MelnotroSupplierComponent supplierComponent, string preferedCurrency, IEnumerable<string> preferedLocations, out string currency)
        {
			currency = string.Empty;
			IList<CurrentPriceBreak> priceBreaks = null;

			if (supplierComponent.PriceBreaks == null || !supplierComponent.PriceBreaks.Any())
			{
				return null;
			}

			//Firstly, find prices in user-preffered locations
			if (preferedLocations != null)
			{
				foreach (var prefLocation in preferedLocations)
				{
					priceBreaks = supplierComponent.PriceBreaks.Where(p => p.LocationName.Equals(prefLocation, StringComparison.OrdinalIgnoreCase)).ToList();
					if (priceBreaks.Any())
					{
						currency = priceBreaks.First().CurrencyName;
						return priceBreaks.Select(ToDto).ToList();
					}
				}
			}

			//No location prefs matching each other, let's look for location we have
			var priceLocation = supplierComponent.PriceBreaks.First().LocationName;

			//Prices in user preferred curency
			if (!string.IsNullOrEmpty(preferedCurrency))
			{
				priceBreaks = supplierComponent.PriceBreaks.Where(p => string.Equals(p.CurrencyName, preferedCurrency, StringComparison.OrdinalIgnoreCase) && string.Equals(priceLocation, p.LocationName, StringComparison.OrdinalIgnoreCase)).ToList();
			}

			//If we did not found in prefered currency, let's look in our main location, list prices keep always same currency
			if (priceBreaks == null || !priceBreaks.Any())
			{
				priceBreaks = supplierComponent.PriceBreaks.Where(p => string.Equals(priceLocation, p.LocationName, StringComparison.OrdinalIgnoreCase)).ToList();
			}

			//If we found something, let's return it
			if (priceBreaks.Any())
			{
				currency = priceBreaks.First().CurrencyName;
			}

			return priceBreaks.Select(ToDto).ToList();
		}

		/// <summary>
		/// Returns the stock of the first preferred location that has any; otherwise all stock
		/// items. An empty stock list yields an empty list, not null.
		/// </summary>
		private static IList<Stock> GetStockItems(MelnotroSupplierComponent supplierComponent, IEnumerable<string> preferedLocations)
        {
			if (supplierComponent.StockItems == null)
			{
				return null;
			}

			if (preferedLocations != null)
			{
				foreach (var prefLocation in preferedLocations)
				{
					var prefStockItems = supplierComponent.StockItems.Where(s => string.Equals(s.LocationName, prefLocation, StringComparison.OrdinalIgnoreCase)).ToList();

					if (prefStockItems.Any())
					{
						return prefStockItems.Select(ToDto).ToList();
					}
				}
			}

			return supplierComponent.StockItems.Select(ToDto).ToList();
		}

		/// <summary>
		/// Joins the offer's price currencies with the user's currency list after lower-casing
		/// both, keeps enabled preferences, and returns the offer's currency name with the lowest
		/// Order. For example, offer prices in EUR and USD with preferences USD order 1 and EUR
		/// order 2 give "USD". Null when there are no price breaks or no enabled match.
		/// </summary>
		private static string GetPreferedCurrency(MelnotroSupplierComponent supplierComponent, AlnevioPreference preference)
		{
			if (supplierComponent.PriceBreaks == null)
			{
				return null;
			}

			return supplierComponent.PriceBreaks.Join(
						preference.OrderedCurrencies,
						alnevioPrice => alnevioPrice.CurrencyName.ToLower(),
						prefPrice => prefPrice.CurrencyCode.ToLower(),
						(alnevioPrice, prefPrice) => new { alnevioPrice, prefPrice })
					.Where(c => c.prefPrice.Enabled)
					.OrderBy(c => c.prefPrice.Order)
					.Select(c => c.alnevioPrice.CurrencyName)
					.FirstOrDefault();
		}
		
		#endregion

		/// <summary>
		/// Maps the full supplier list from settings, not just the user's selection.
		/// </summary>
		public IList<Supplier> GetAllSuppliers()
		{
			return AlnevioSettings.AllSuppliers.Select(ToDto).ToList();
		}

		public IList<Supplier> GetSelectedSuppliers()
		{
			return GetPreference().SelectedSuppliers.Select(ToDto).ToList();
		}

		/// <summary>
		/// Unlike the other entry points, ProviderInfo must be non-null here. With no selected
		/// suppliers, the empty result is returned without calling the server. Every descriptor
		/// gets a list up front, so parts without offers still appear with an empty list.
		/// </summary>
		public async Task<BatchSupplierPartsResult> GetSupplierPartsAsync(BatchSupplierPartsRequest request, CancellationToken cancellationToken)
		{
			if (request.ProviderInfo.Guid != PartProviderGuid)
			{
				return BatchSupplierPartsResult.Empty;
			}

			var preference = GetPreference();
			if (!preference.SelectedSuppliers.Any())
			{
				return BatchSupplierPartsResult.Empty;
			}

			var result = new Dictionary<PartDescriptor, IList<SupplierPart>>();
			foreach (var descriptor in request.PartsDescriptors)
			{
				result[descriptor] = new List<SupplierPart>();
			}

			// The map's keys are the ids sent, so each id is requested once; returned offers are
			// routed back to the descriptor each key maps to.
			var idCache = request.PartsDescriptors.ToDictionarySkipDuplicates(item => item.Id, item => item);
			var supplierParts = new GetSupplierLinksBatchExecutor(request, preference, Client);
			var supplierLinks = await supplierParts.RunAsync(idCache.Keys, cancellationToken).ConfigureAwait(false);

			foreach (var supplierLink in supplierLinks)
			{
				(result[idCache[supplierLink.Key]] as List<SupplierPart>).AddRange(supplierLink.Value);
			}

			return new BatchSupplierPartsResult
			{
				SupplierParts = result
			};
		}

		/// <summary>
		/// Sent to the server by name through ToString in FromDto(SelectedAttributeFilter), so
		/// renaming a member changes the request.
		/// </summary>
		private enum FilterType
		{
			Equals = 0,
			InRange = 1
		}
	}
}
