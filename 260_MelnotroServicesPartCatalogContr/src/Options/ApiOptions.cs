namespace Melnotro.Services.PartCatalog.Contracts.Options
{
    /// <summary>
    /// Names of request options and filter prefixes that clients pass in a request's Options list.
    /// Flag options are matched whole and case-insensitively; names ending in "=" are prefixes that
    /// carry a value after them.
    /// </summary>
    public static class ApiOptions
    {
        /// <summary>
        /// Used only in search and get parts request. If not specified, search and get use manufacturer parts by default.
        /// </summary>
        public const string OptionIncludeManufacturerParts = "IncludeManufacturerParts";

        /// <summary>
        /// Only used in search. Used only in search. Manufacturer documents will be downloaded.
        /// Option should be used with <see cref="OptionIncludeManufacturerParts"/>
        /// </summary>
        public const string OptionIncludeManufacturerDocuments = "IncludeManufactureDocuments";

        /// <summary>
        /// Used only in search. Manufacturer parameters will be downloaded.
        /// Option should be used with <see cref="OptionIncludeManufacturerParts"/>
        /// </summary>
        public const string OptionIncludeManufacturerParameters = "IncludeManufactureParameters";

        /// <summary>
        /// Used only in search. Manufacturer aliases will be downloaded.
        /// Option should be used with <see cref="OptionIncludeManufacturerParts"/>
        /// </summary>
        public const string OptionIncludeManufacturerAliases = "IncludeManufacturerAliases";

        /// <summary>
        /// Include both part supplier parts, prices, stocks and manufacturer part metrics in search or get part by ids requests
        /// If set, <see cref="OptionIncludeSupplierParts"/>, <see cref="OptionIncludeSupplierPrices"/>, <see cref="OptionIncludeSupplierStocks"/>
        /// options will be applied automatically.
        /// </summary>
        public const string OptionIncludeManufacturerPartMetrics = "IncludeManufacturerPartMetrics";

        /// <summary>
        /// Used only in search. If not specified, search and get use manufacturer parts by default.
        /// </summary>
        public const string OptionIncludeSupplierParts = "IncludeSupplierParts";

        /// <summary>
        /// Used only in search. Part parameters will be downloaded.
        /// </summary>
        public const string OptionIncludeSupplierParameters = "IncludeSupplierParameters";

        /// <summary>
        /// Used only in search. Supplier parts will be downloaded.
        /// </summary>
        public const string OptionIncludeSupplierStocks = "IncludeSupplierStocks";

        /// <summary>
        /// Used only in search. Supplier part prices will be downloaded.
        /// </summary>
        public const string OptionIncludeSupplierPrices = "IncludeSupplierPrices";

        /// <summary>
        /// Used only in search. Supplier part aliases will be downloaded.
        /// </summary>
        public const string OptionIncludeSupplierAliases = "IncludeSupplierAliases";

        /// <summary>
        /// Used only in search and get parts requests. Returns result from 3-rd party direct API.
        /// Do not resolve conflicts from different sources, do not apply post-processing for results.
        /// </summary>
        public const string OptionIncludeDirectApiResult = "IncludeDirectAPIResult";

        /// <summary>
        /// Used only in GetPartListFullUpdate request. Get only parts with 3D models.
        /// </summary>
        public const string OnlyWithModels = "OnlyWithModels";

        /// <summary>
        /// Used only in GetPartList/search API request. If specified, search and GetPartList/{GUID} request will try to resolve additional parameters of the manufacturer parts that was previously downloaded.
        /// Only applicable in combination with "IncludeManufacturerParameters" option.
        /// Note that access to already requested parameters is paid feature based on agreement with customer.
        /// </summary>
        public const string OptionIncludeAlreadyRequestedManufacturerPartsExtraParameters = "IncludeAlreadyRequestedManufacturerPartsExtraParameters";

        /// <summary>
        /// Used only in search and get manufacturer part requests. Search results will contain the latest results of meta search with auto-trigger or already requested extra parameters.
        /// </summary>
        public const string OptionIncludeAlreadyRequestedOrFreeManufacturerPartsExtraParameters = "IncludeAlreadyRequestedOrFreeManufacturerPartsExtraParameters";

        /// <summary>
        /// Used only in search and get manufacturer part requests.
        /// When searching,
        /// 1. Return a highlightsText that indicates the specific lifecycle info about the parts;
        /// 2. Return 1 lifecycle by default, return all the lifecycle if opted in
        /// </summary>
        public const string OptionIncludeAllProvidersLifecycles = "IncludeAllProvidersLifecycles";

        /// <summary>
        /// Used only in search manufacturer part requests when includes supplier part. When searching, the custom supplier data will be returned.
        /// </summary>
        public const string OptionIncludeCustomSuppliers = "IncludeCustomSuppliers";

        /// <summary>
        /// Used only in search manufacturer part requests. Filter the results with specified Supplier Name
        /// </summary>
        public const string PartSearchRequestOptionFilterSupplierName = "SupplierName=";

        /// <summary>
        /// Used only in search manufacturer part requests. Filter the results with specified Manufacturer Name
        /// </summary>
        public const string PartSearchRequestOptionFilterManufacturerName = "ManufacturerName=";

        /// <summary>
        /// Used only in search manufacturer part requests. Filter the results with specified Part Source Guid
        /// </summary>
        public const string PartSearchRequestOptionFilterPartSourceGuid = "PartSourceGuid=";

        /// <summary>
        /// Used only in search manufacturer part requests. Filter the results with specified Part Type
        /// </summary>
        public const string PartSearchRequestOptionFilterPartSourceType = "PartSourceType=";

        /// <summary>
        /// Value-carrying option; the session id is appended directly after the "=".
        /// </summary>
        public const string OptionLiveSessionId = "LiveSessionId=";

        /// <summary>
        /// Builds the option string, e.g. "abc" gives "LiveSessionId=abc". A null session id yields
        /// just "LiveSessionId=".
        /// </summary>
        public static string GetLiveSessionIdOption(string sessionId)
        {
            return ApiOptions.OptionLiveSessionId + sessionId;
        }
    }
}
