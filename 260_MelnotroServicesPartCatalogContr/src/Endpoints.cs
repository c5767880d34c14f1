/*
 * Holds the route strings of the part catalog service contract, mostly constant relative paths
 * grouped by area, plus helpers that build paths around a part source name or identifier and a
 * joiner that URL-encodes segments. Being constants, these values can appear in attributes and
 * switch labels. The Plm and part source helpers insert their argument as is, while CombinePath
 * encodes every piece.
 */
using System.Linq;

namespace Melnotro.Services.PartCatalog.Contracts
{
    public static class Endpoints 
    {
        public const string ApiVersion = "1.0";
        public const string GetCapabilities = "Capabilities";
        public const string GetCurrentUserPermissions = "Permissions";
        /// <summary>
        /// The POST route ends in "/Get" and is distinct from the bare GET path on the next line,
        /// so the two verbs map to different paths.
        /// </summary>
        public const string CurrentUserPermissionsForPartChoicesPost = "Permissions/PartChoices/Get";
        public const string CurrentUserPermissionsForPartChoicesGet = "Permissions/PartChoices";
        public const string PartChoices = "PartChoices";
        public const string PartChoicesUpsert = "PartChoices/Upsert";
        public const string PartChoicesGetComponentDynamicData = "PartChoices/ComponentDynamicData/Get";
        public const string PartChoicesGetComponentDynamicDataByComponents = "PartChoices/ComponentDynamicData/getByComponents";
        public const string PartChoicesGet = "PartChoices/Get";
        public const string PartChoicesGetByComponents = "PartChoices/getByComponents";  
        public const string PartChoicesGetByPartIdentifiers = "PartChoices/getByPartIdentifiers";
        public const string PartChoicesGetMode = "PartChoices/Mode";
        public const string PartChoicesGetCount = "PartChoices/count";

        public const string PartExtraDataGetAvailableExtraData = "PartExtraData/Providers";
        public const string PartExtraDataQueryExtraParameters = "PartExtraData/Query/Parameters/Get";
        public const string PartExtraDataQueryAllExtraParameters = "PartExtraData/Query/Parameters/Get/All";
        public const string PartExtraDataQueryExtraParametersStatus = "PartExtraData/Query/Parameters/Status/Get";
        public const string PartExtraDataQueryExtraParts = "PartExtraData/Query/Parts/Get";
        public const string PartExtraDataSiliconExpertSettings = "PartExtraData/Providers/se/settings";
        public const string PartExtraDataAvailabilitySettings = "PartExtraData/Providers/se/settings/availability";
        public const string PartExtraDataActivateSiliconExpertTrialCredentials = "PartExtraData/Providers/se/activate-trial";
        /// <summary>
        /// Ends with a slash, so text appended directly becomes the next path segment.
        /// </summary>
        public const string PartExtraProviderCategories = "PartExtraData/categories/";

        public const string ManufacturerParts = "ManufacturerParts";
        public const string ManufacturerPartsBySpn = "ManufacturerParts/get-by-spns";
        public const string ManufacturerPartsByMpns = "ManufacturerParts/get-by-mpns";
        public const string ManufacturerPartsByIds = "ManufacturerParts/get-by-ids";
        public const string ManufacturerPartsByNormalizedMpns = "ManufacturerParts/get-by-normalized-mpns";
        public const string PartSources = "PartSources";
        public const string Components = "Components";
        public const string PartLifecycles = "PartLifecycles";
        public const string DeliverAppLicense = "AppLicenses/Deliver";
        public const string HealthCheckDefinitions = "PartHealthChecks/definitions";
        public const string HealthCheckDefaultStates = "PartHealthChecks/states/default";
        public const string HealthCheckStates = "PartHealthChecks/states";
        public const string HealthCheckDefinitionsStates = "PartHealthChecks/definitions-states";
        public const string HealthCheckGetResults = "PartHealthChecks/get";
        public const string HealthCheckProviders = "PartHealthChecks/providers";
        public const string HealthCheckCategories = "PartHealthChecks/categories";
        public const string PartExtraDataZ2DataActive = "PartExtraData/Providers/z2data/activate";
        /// <summary>
        /// Begins with a slash, like the Plm routes below, unlike the other relative routes here.
        /// </summary>
        public const string GetOctopartIdsByAlnevioIds = "/id-mappings/get-octopart-ids-by-alnevio-ids";

        public const string Plm = "/plm";
        /// <summary>
        /// Concatenating two constants stays a compile-time constant, giving
        /// "/plm/get-by-normalized-mpns".
        /// </summary>
        public const string PlmSearchByNormalizedMpns = Plm + "/get-by-normalized-mpns";
        /// <summary>
        /// For example, "abc" gives "/plm/abc/partsynctimestamps". The name is not encoded, so a
        /// slash inside it adds path segments, and null leaves an empty segment
        /// ("/plm//partsynctimestamps").
        /// </summary>
        public static string PlmGetTimestamps(string partSourceName) => Plm + "/" + partSourceName + "/partsynctimestamps";
        public static string PlmParts(string partSourceName) => Plm + "/" + partSourceName + "/parts";
        public static string PlmClean(string partSourceName) => Plm + "/" + partSourceName;

        /// <summary>
        /// Builds a relative path such as "PartSources/{guid}/custom-pricing-providers" with the
        /// identifier inserted unencoded.
        /// </summary>
        public static string GetPartSourceCustomPricingProviders(string partSourceGuid) => "PartSources/" + partSourceGuid + "/custom-pricing-providers";

        /// <summary>
        /// Each element goes through HttpUtility.UrlEncode before joining, so a space becomes "+"
        /// and a slash inside one element becomes "%2f" rather than a separator. For example, ("a
        /// b", "c/d") gives "a+b/c%2fd". An empty array returns an empty string.
        /// </summary>
        public static string CombinePath(params string[] pathElements)
            => pathElements.Length > 0
                ? string.Join("/", pathElements.Select(System.Web.HttpUtility.UrlEncode))
                : string.Empty;
    }
}
