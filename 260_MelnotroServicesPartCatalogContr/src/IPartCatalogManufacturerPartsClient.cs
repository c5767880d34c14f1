using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Services.PartCatalog.Contracts.Dto.Common;
using Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch;

namespace Melnotro.Services.PartCatalog.Contracts
{
    /// <summary>
    /// Each search has an overload with and without globalSessionId; the overloads that take
    /// separate names take only PartSearchRequestBase, with the names passed as arguments.
    /// </summary>
    public interface IPartCatalogManufacturerPartsClient
    {
        /// <summary>
        /// Gets the manufacturer part based on a keyword search.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartByKeyWordAsync(string sessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Searches the manufacturer part based on a supplier part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Searches the manufacturer part based on a manufacturer name and a manufacturer part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Searches the manufacturer part based on a supplier name and a supplier part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, string supplierName, string supplierPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Searches the manufacturer part based on a manufacturer name and a manufacturer part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, string manufacturerName, string manufacturerPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Searches the manufacturer part based on a manufacturer name and a manufacturer part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartsByManufacturerPartNumbersAsync(string sessionId, SearchPartsByManufacturerPartNumberBatchRequest batchRequest, CancellationToken cancellationToken);

        /// <summary>
        /// Searches the manufacturer parts based on a supplier name and a supplier part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartsBySupplierPartNumbersAsync(string sessionId, SearchPartsBySupplierPartNumberBatchRequest batchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Gets the manufacturer part based on a keyword search.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartByKeyWordAsync(string sessionId, string globalSessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Searches the manufacturer part based on a supplier part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, string globalSessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Searches the manufacturer part based on a manufacturer name and a manufacturer part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, string globalSessionId, PartSearchRequest searchRequest, CancellationToken cancellationToken = default(CancellationToken));
        
        /// <summary>
        /// Searches the manufacturer part based on a supplier name and a supplier part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartBySupplierPartNumberAsync(string sessionId, string globalSessionId, string supplierName, string supplierPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default);

        /// <summary>
        /// Searches the manufacturer parts based on a supplier name and a supplier part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartsBySupplierPartNumbersAsync(string sessionId, string globalSessionId, SearchPartsBySupplierPartNumberBatchRequest batchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Searches the manufacturer part based on a manufacturer name and a manufacturer part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartByManufacturerPartNumberAsync(string sessionId, string globalSessionId, string manufacturerName, string manufacturerPartNumber, PartSearchRequestBase searchRequest, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Searches the manufacturer parts based on a manufacturer name and a manufacturer part number.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartsByManufacturerPartNumbersAsync(string sessionId, string globalSessionId, SearchPartsByManufacturerPartNumberBatchRequest batchRequest, CancellationToken cancellationToken);

        /// <summary>
        /// Searches the manufacturer parts based on their IDs.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartsByIdsAsync(string sessionId, string globalSessionId, SearchPartsByIdsBatchRequest batchRequest, CancellationToken cancellationToken);

        /// <summary>
        /// Searches the manufacturer parts based on normalized manufacturer part numbers.
        /// </summary>
        Task<List<PartSearchResponse>> SearchPartsByNormalizedMpnsAsync(string sessionId, string globalSessionId, SearchPartsByNormalizedMpnsRequest batchRequest, CancellationToken cancellationToken);

        /// <summary>
        /// Gets the manufacturer part alternatives based on a ID.
        /// </summary>
        Task<List<PartAlternative>> GetPartAlternativesByPartIdAsync(string sessionId, string partSourceGuid, string partId, int? limit, CancellationToken cancellationToken);
        
        /// <summary>
        /// Gets the manufacturer part alternatives based on a manufacturer name and a manufacturer part number.
        /// </summary>
        Task<List<PartAlternative>> GetPartAlternativesByMpnAsync(string sessionId, string partSourceGuid, string manufacturerName, string manufacturerPartNumber, int? limit, CancellationToken cancellationToken);
    }
}
