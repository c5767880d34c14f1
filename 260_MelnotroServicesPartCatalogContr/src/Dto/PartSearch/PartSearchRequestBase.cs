using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Melnotro.Services.PartCatalog.Contracts.Options;
using Melnotro.Services.PartCatalog.Contracts.Validation;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch
{
    /// <summary>
    /// Paging, filter and option settings shared by all search requests.
    /// </summary>
    public class PartSearchRequestBase
    {
        /// <summary>
        /// Default maximum number of returning parts from part source.
        /// If not specified 50 will be used.
        /// Actual for part sources DigiKey, PartQuest, Verical, ArrowElektronika. Element14 and MouserOnline.
        /// </summary>
        private const int DefaultPageSize = 50;

        /// <summary>
        /// Items to skip; negative values fail validation.
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Offset { get; set; }

        /// <summary>
        /// Values outside the defined PartItemFilter members fail validation.
        /// </summary>
        [EnumDataType(typeof(PartItemFilter))]
        public PartItemFilter Filter { get; set; }

        // Actual for all part sources. In any source there is a global max number of returning parts in one response.
        // Could preset a lower value than the global max. Could not preset higher than the max. Will return error if it is.
        [Range(0, int.MaxValue)]
        public int PageSize { get; set; } = DefaultPageSize;

        /// <summary>
        /// Known options:
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeManufacturerParts"/> - Indicates that manufacturer parts should be downloaded. Usage: "optionName"(Property Required).
        /// If not specified, manufacturer parts will be downloaded by default. 
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeManufacturerDocuments"/> - Indicates a request to download manufacturer documents. Usage: "optionName"(Property Required). 
        /// The option works only with search and having set the "OptionIncludeManufacturerParts" option. 
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeManufacturerParameters"/> - Indicates a request to download manufacturer parameters. Usage: "optionName"(Property Required).
        /// The option works only with search and having set the "OptionIncludeManufacturerParts" option. 
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeSupplierParts"/> - Requests to download supplier parts. Usage: "optionName"(Property Required).
        /// If this option is not set, manufacturer parts will be downloaded.
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeSupplierParameters"/> - Indicates that part parameters should be downloaded. Usage: "optionName"(Property Required).
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeSupplierStocks"/> - Indicates that supplier parts should be downloaded. Usage: "optionName"(Property Required).
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeSupplierPrices"/> - Indicates the supplier price should be downloaded. Usage: "optionName"(Property Required).
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeSupplierAliases"/> - Indicates a request to download supplier aliases.
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeDirectApiResult"/> - Result from 3-rd supplier API. Usage: "optionName"(Property Required).
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.PartSearchRequestOptionFilterSupplierName"/> - Filter supplier parts by name. Usage: optionValue = "optionName=filterValue".
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.PartSearchRequestOptionFilterManufacturerName"/> - Filter manufacturer parts by name. Usage: optionValue = "optionName=filterValue".
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.PartSearchRequestOptionFilterPartSourceGuid"/> - Filter manufacturer parts by part source id. Usage: optionValue = "optionName=filterValue".
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.PartSearchRequestOptionFilterPartSourceType"/> - Filter manufacturer parts by part source type. Usage: optionValue = "optionName=filterValue".
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeAlreadyRequestedManufacturerPartsExtraParameters"/> - Indicates a request to get already requested manufacture part extra parameters.
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeAlreadyRequestedOrFreeManufacturerPartsExtraParameters"/> - Indicates a request to get latest Meta Search or already requested manufacture part extra parameters.        
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeAllProvidersLifecycles"/> - Indicates a request to get lifecycle information across all providers 
        /// </para>
        /// <para>
        /// <cite cref="ApiOptions.OptionIncludeCustomSuppliers"/> - Include supplier information in the search result.
        /// </para>
        /// </summary>
        [CollectionOfStrings(0, 30, 1, 100)]
        public IReadOnlyList<string> Options { get; set; } = new List<string>();
    }
}
