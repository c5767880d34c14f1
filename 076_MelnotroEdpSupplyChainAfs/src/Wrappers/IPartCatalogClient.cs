using System.Collections.Generic;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Services.PartCatalog.Contracts.Dto.DynamicData;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSources;

namespace Melnotro.Edp.SupplyChain.Afs.Wrappers
{
    /// <summary>
    /// Wrapper over the part catalog service that defines which of its calls the plugin uses.
    /// </summary>
    public interface IPartCatalogClient
    {
        /// Flush cached data.
        void ResetCache();
        
        /// Search products info by keyword in database.
        IReadOnlyCollection<PartSearchResponse> SearchPartByKeyword(PartSearchRequest request);
        /// Search products info by supplier's part number.
        IReadOnlyCollection<PartSearchResponse> SearchPartBySupplierPartNumber(PartSearchRequest request);
        /// Search products info by manufacturer's part number.
        IReadOnlyCollection<PartSearchResponse> SearchPartByManufacturerPartNumber(PartSearchRequest request);
        
        /// Get dynamic product data.
        /// Request all available options using <see cref="PartCatalogConfig.AllPartSearchOptions"/>.
        IReadOnlyCollection<ComponentDynamicData> GetComponentDynamicData(
            IEnumerable<string> itemGuids, IEnumerable<string> options);
        
        /// Get part choices information by <see cref="PartChoice.MapKey">part map key</see>.
        IReadOnlyCollection<PartChoice> GetPartChoicesInfo(PartIdentifier partIdentifier);
        
        /// Get part choices list by item guid,
        /// part choices are always configured for single item revisions.
        IReadOnlyCollection<PartChoice> GetPartChoicesByComponent(string itemGuid);

        /// Get multiple part choices list by item guids,
        /// part choices are always configured for single item revisions.
        IReadOnlyCollection<PartChoice> GetPartChoicesByMultipleComponents(IEnumerable<string> itemGuids);
        
        /// <summary>
        /// Writes a batch of part choice changes; CanChangePartChoices reports the access per item
        /// guid for such changes.
        /// </summary>
        void UpsertPartChoices(IEnumerable<PartChoiceChange> changes);
        
        /// <summary>
        /// Returns only the active suppliers, whereas GetPartSources returns every part source.
        /// </summary>
        IEnumerable<PartSource> GetActiveSuppliers();
        IEnumerable<PartSource> GetPartSources();
        IEnumerable<PartSourceOptions> GetPartSourceOptions();
        /// <summary>
        /// Returns the part choice access for each of the given item guids.
        /// </summary>
        IReadOnlyCollection<ComponentPartChoiceAccess> CanChangePartChoices(IEnumerable<string> itemGuids);
    }
}
