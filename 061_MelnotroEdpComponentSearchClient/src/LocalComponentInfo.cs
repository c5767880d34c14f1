/*
 * Presents a component from a local library as a search result. The constructor copies source
 * details from the library and splits the component's raw parameter string into key/value pairs.
 * It then lets the subclass pick which pairs to display, and takes the description and a "Library"
 * entry from that map. Models come from the library's service plus the component's own model list,
 * placement and drag-and-drop go through the library's placer, and supply chain data is looked up
 * from numbered supplier parameters. Revisions, where-used, item links and datasheets return fixed
 * null or empty results.
 */
using RT_IntegratedLibrary;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.WhereUsed.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.Interfaces.ComponentService;
using Melnotro.Edp.Interfaces.ComponentService.Data;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.Helpers;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
    internal abstract class LocalComponentInfo : AbstractComponentInfo
    {
        /// <summary>
        /// The abstract parameter map is called from this constructor, so an override runs before
        /// any derived constructor body and must rely only on its argument and static data, as the
        /// subclasses here do.
        /// </summary>
        public LocalComponentInfo(LibraryRelatedDetails libraryDetails, ILibraryComponentData component)
            : base(component.GUID(), component.Name(), GetCategory(component))
        {
            this.libraryDetails = libraryDetails;
            this.component = component;

            this.SourceName = libraryDetails.Name;
            this.SourcePath = libraryDetails.Path;
            this.SourceGuid = libraryDetails.LibraryGuid;
            this.SourceType = libraryDetails.Type;

            // The parsed pairs are a lazy sequence over the captured string, which is split again
            // on each enumeration: here, and later in GetSupplyChainAsync.
            this.parsedParameters = ParseParametersString(component.GetParametersAsString());
            var parameters = GetDisplayedParametersByNameMap(this.parsedParameters);

            // The lookup uses the map's own comparer, which ignores case in the subclasses, so a
            // "description" parameter also sets Description.
            if (parameters.TryGetValue(DescriptionParameterName, out string description))
            {
                this.Description = description;
            }

            // A component's own "Library" parameter is kept. The library's name is added only when
            // no such parameter survived the filter, and the check also keeps Add from throwing on
            // a duplicate.
            if (!parameters.ContainsKey(LibraryParameterName))
            {
                parameters.Add(LibraryParameterName, this.SourceName);
            }

            this.SetDisplayedParametersValues(parameters);
            this.DisplayedParameters = parameters.Select((m) => new ComponentParameter(m.Key, string.Empty, m.Value)).ToList();
        }

        public override Task<RevisionInfoDto> GetRevisionInfoAsync()
        {
            return NoRevisionInfoResult;
        }

        public override async Task<ComponentModels> GetModelsAsync()
        {
            // The component is loaded on demand, before its details are requested and its models
            // are read.
            if (!this.component.IsLoaded())
            {
                this.component.Load();
            }

            // Footprints and symbols come from the library's service. Simulation and other models
            // are collected from the component below, and harness layouts stay empty.
            var componentDetails = await this.libraryDetails.Service.GetComponentDetailAsync(new SpecificationComponentData(this.component));
            var result = new ComponentModels
            {
                Footprints = componentDetails.Footprints.Select(PcbPreview.FromEdpData).ToList(),
                Symbols = componentDetails.Symbols.Select(SchPreview.FromEdpData).ToList(),
                Simulations = new List<SimPreview>(),
                HarnessLayouts = new List<Preview>(),
                Other = new List<OtherModel>()
            };

            for (var i = 0; i < this.component.ModelCount(); i++)
            {
                var model = this.component.GetModel(i);
                var kind = model.Kind();

                // The kind lookup is case-sensitive and knows only "SIM" and "SI"; every other
                // model kind is skipped.
                if (!OtherModelKindToEnum.ContainsKey(kind))
                {
                    continue;
                }

                if (OtherModelKindToEnum[kind] == OtherModelType.Sim)
                {
                    Lazy<Task<string>> filePath;
                    // For a source ending in .SchLib, compared ignoring case, the simulation file
                    // is the model's own display path, and a model without one is skipped. Any
                    // other source uses the library path itself as the file.
                    if (!string.IsNullOrEmpty(this.SourcePath) && this.SourcePath.EndsWith(".SchLib", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var simModelPath = model.DisplayFilePath();
                        if (string.IsNullOrEmpty(simModelPath))
                        {
                            continue;
                        }

                        filePath = new Lazy<Task<string>>(async () => await Task.FromResult(simModelPath));
                    }
                    else
                    {
                        filePath = new Lazy<Task<string>>(async () => await Task.FromResult(SourcePath));
                    }

                    result.Simulations.Add(new SimPreview { DisplayName = this.component.Name(), FilePath = filePath });
                }
                else
                {
                    result.Other.Add(new OtherModel
                    {
                        Name = model.Name(),
                        Type = OtherModelKindToEnum[kind]
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// Both availability checks ask the placer on each read, so they follow its current state
        /// rather than a value fixed at construction.
        /// </summary>
        public override bool IsPlacementAvailable => CanPlaceOrDragDrop();

        public override bool IsDragDropAvailable => CanPlaceOrDragDrop();

        public override bool CanEditSymbol => this.component.CanEditSCHSymbol();

        public override bool CanEditFootprint => this.component.CanEditPCBModels();

        public override bool CanCreateOrEditPCL => true;

        public override void EditSymbol() => this.component.EditSCHSymbol();

        public override void EditFootprint(string guid) => this.component.EditPCBModel(guid);

        public override Task PlaceAsync(SchPreview schPreview, int symbolPartIndex, PcbPreview pcbPreview, SimPreview simPreview, DateTime startTime)
        {
            // Placement goes to the library's placer with the library GUID, this component's GUID,
            // the chosen previews and the library's file-based-search flag.
            return this.libraryDetails.Placer.PlaceAsync(
                new LocalLibraryPlacementInfo(
                    this.libraryDetails.LibraryGuid,
                    this.Guid,
                    schPreview,
                    symbolPartIndex,
                    pcbPreview,
                    libraryDetails.FileBasedSearch,
                    startTime: startTime));
        }

        public override async Task DragAndDropAsync(DragAndDropDetails dragAndDropDetails, DateTime startTime)
        {
            // The placement info is passed on as a pending task, not awaited here; it completes
            // only after the three preview tasks in the details have completed.
            var placementInfoCreator = GetLocalLibraryPlacementInfo(dragAndDropDetails, startTime);

            await this.libraryDetails.Placer.StartDragAndDropAsync(placementInfoCreator, dragAndDropDetails).ConfigureAwait(false);
        }

        public override async Task<IEnumerable<ManufacturerPart>> GetSupplyChainAsync()
        {
            // The part manager is required even when the component has no supplier links, so a
            // missing manager throws before the parameters are checked.
            var partManager = SupplyChainEntry.Instance.PartManager ?? throw new Exception("Can't obtain SupplyChain Part Manager");

            var links = ExtractSupplierLinks(this.parsedParameters).ToList();

            if (links.Count == 0)
            {
                return EmptySupplyChainResult;
            }

            var request = new BatchGetBySpnRequest()
            {
                Descriptors = links.Select(item => new SupplierPartDescriptor(item.Key, item.Value)).ToList()
            };

            // Manufacturer parts from every result are flattened into one list and then merged by
            // the helper.
            var manufacturerParts = (await partManager.GetAsync(request).ConfigureAwait(false)).Results.SelectMany(p => p.Value.ManufacturerParts).ToList();
            var mergedParameters = SupplierLinksHelper.MergeSupplierLinks(manufacturerParts);
            // Every merged item must be a ManufacturerPartWithPartChoiceInfo, or Cast throws while
            // the list is built.
            return mergedParameters.Cast<ManufacturerPartWithPartChoiceInfo>().ToList();
        }

        public override Task<IWhereUsedEntity> GetWhereUsedAsync()
        {
            return NoneWhereUsedResult;
        }

        public override Task<Melnotro.Edp.Search.Common.Interfaces.Dto.ServerObjects.Revision> GetRevisionForReplace()
        {
            // Local components carry no server revision, so this always throws and callers must
            // not ask for one.
            throw new InvalidOperationException();
        }

        public override Task<List<ItemLinkDto>> GetItemLinks()
        {
            return EmptyItemLinksResult;
        }

        public override Task<string> GetDataSheetPathAsync(string itemGuid, string fileName)
        {
            return NoReferencesUrl;
        }

        public override uint GetRevisionStateColor()
        {
            return 0;
        }

        protected abstract IDictionary<string, string> GetDisplayedParametersByNameMap(IEnumerable<KeyValuePair<string, string>> parameters);

        /// <summary>
        /// The component is not inspected; local components always get an empty category.
        /// </summary>
        private static string GetCategory(ILibraryComponentData component)
        {
            return string.Empty;
        }

        /// <summary>
        /// The source alternates keys and values separated by the delimiter. "A", NUL, "1", NUL,
        /// "B", NUL, "2" gives (A, 1) then (B, 2), and a null or empty string gives no pairs.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> ParseParametersString(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                yield break;
            }

            var items = source.Split(ParameterStringDelimiter).ToList();
            // Each step consumes a key and the value after it, so the split must give an even
            // number of pieces.
            for (var i = 0; i < items.Count;)
            {
                var key = items[i++];
                var value = items[i++];

                yield return new KeyValuePair<string, string>(key, value);
            }
        }

        /// <summary>
        /// Parameters starting with either supplier prefix are gathered into a case-insensitive
        /// map, where a repeated name keeps its last value, and then paired by number.
        /// </summary>
        private IEnumerable<KeyValuePair<string, string>> ExtractSupplierLinks(IEnumerable<KeyValuePair<string, string>> parsedParameters)
        {
            var dict = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            foreach (var item in parsedParameters)
            {
                if (item.Key.StartsWith(SupplierParameterNamePrefix, StringComparison.InvariantCultureIgnoreCase)
                    || item.Key.StartsWith(SupplierPartNumberParameterNamePrefix, StringComparison.InvariantCultureIgnoreCase))
                {
                    dict[item.Key] = item.Value;
                }
            }

            // Indices 1 through 49 are tried. "Supplier 1" = X with "Supplier Part Number 1" = 123
            // yields (X, 123), while a "Supplier 2" with no matching part number yields nothing.
            for (var i = 1; i < MaxSupplierLinksCount; ++i)
            {
                if (dict.TryGetValue(SupplierParameterNamePrefix + i, out string supplierName) &&
                    dict.TryGetValue(SupplierPartNumberParameterNamePrefix + i, out string supplierPartNumber))
                {
                    yield return new KeyValuePair<string, string>(supplierName, supplierPartNumber);
                }
            }
        }

        private async Task<LocalLibraryPlacementInfo> GetLocalLibraryPlacementInfo(DragAndDropDetails dragAndDropDetails, DateTime startTime)
        {
            // Waiting for all three tasks first lets the Result reads below return at once instead
            // of blocking.
            await Task.WhenAll(dragAndDropDetails.SchPreview, dragAndDropDetails.SymbolPartIndex, dragAndDropDetails.PcbPreview);

            return new LocalLibraryPlacementInfo(
                    this.libraryDetails.LibraryGuid,
                    this.Guid,
                    dragAndDropDetails.SchPreview.Result,
                    dragAndDropDetails.SymbolPartIndex.Result,
                    selectedFootprint: dragAndDropDetails.PcbPreview.Result,
                    fileBasedSearch: libraryDetails.FileBasedSearch,
                    startTime: startTime);
        }

        private bool CanPlaceOrDragDrop()
        {
            return this.libraryDetails.Placer.IsPlacementPosible();
        }

        /// <summary>
        /// These cached results are shared by every instance, so callers must not modify the
        /// returned lists.
        /// </summary>
        private static readonly List<ManufacturerPartWithPartChoiceInfo> EmptySupplyChainResult = new List<ManufacturerPartWithPartChoiceInfo>(0);
        private static readonly Task<List<ItemLinkDto>> EmptyItemLinksResult = Task.FromResult(new List<ItemLinkDto>(0));
        private static readonly Task<IWhereUsedEntity> NoneWhereUsedResult = Task.FromResult((IWhereUsedEntity)null);

        /// <summary>
        /// The NUL character separates keys and values in the raw parameter string.
        /// </summary>
        private static readonly char ParameterStringDelimiter = Convert.ToChar(0);
        private static readonly Task<RevisionInfoDto> NoRevisionInfoResult = Task.FromResult<RevisionInfoDto>(null);
        private static readonly Task<string> NoReferencesUrl = Task.FromResult(string.Empty);

        /// <summary>
        /// Uses the default case-sensitive comparer; only these two kinds become models.
        /// </summary>
        private static readonly Dictionary<string, OtherModelType> OtherModelKindToEnum = new Dictionary<string, OtherModelType>()
        {
            { "SIM", OtherModelType.Sim },
            { "SI", OtherModelType.Si }
        };

        /// <summary>
        /// Names hidden from display by both IntegratedComponentInfo and DatafileComponentInfo,
        /// matched ignoring case.
        /// </summary>
        protected static readonly HashSet<string> PrivatParamsIntegratedLib = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Component Kind",
            "Component Type",
            "Designator",
            "Library Reference",
            "Signal Integrity"
        };

        /// <summary>
        /// Names hidden only by DatafileComponentInfo; DatabaseComponentInfo still shows them.
        /// </summary>
        protected static readonly HashSet<string> PrivatParamsDatabaseLib = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Library Ref",
            "Library Path",
            "Footprint Ref",
            "Footprint Path",
            "Table"
        };

        private const string DescriptionParameterName = "Description";
        private const string LibraryParameterName = "Library";
        private const string SupplierParameterNamePrefix = "Supplier ";
        private const string SupplierPartNumberParameterNamePrefix = "Supplier Part Number ";
        /// <summary>
        /// Exclusive upper bound for supplier indices, so at most 49 pairs are read.
        /// </summary>
        private const int MaxSupplierLinksCount = 50;

        private readonly LibraryRelatedDetails libraryDetails;
        private readonly ILibraryComponentData component;
        private readonly IEnumerable<KeyValuePair<string, string>> parsedParameters;
    }
}
