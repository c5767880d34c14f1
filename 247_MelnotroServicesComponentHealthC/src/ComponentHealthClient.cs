/*
 * Wraps the component health REST service: each method builds a relative path and hands it, with
 * the caller's session id, to the inherited BuildGetRequestMessage or BuildPostRequestMessage. It
 * then passes the message and the cancellation token to the inherited ExecuteHttpCallAsync.
 * Methods with a typed result read the response as that DTO; the rest return a plain Task. Report
 * names and component guids from the caller are percent-encoded before going into a path, and
 * request bodies are turned into JSON with JObject.FromObject. The client keeps no fields of its
 * own beyond the Version constant.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Rest.Http;
using Microsoft.Extensions.Logging;
using Melnotro.Services.ComponentHealth.Contracts.DTO;
using Newtonsoft.Json.Linq;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class ComponentHealthClient : RestHttpClient, IComponentHealthClient
    {
        /// <summary>
        /// API version string that the constructor taking only a service URL passes to the base
        /// class.
        /// </summary>
        public const string Version = "1.0";

        /// <summary>
        /// Bundles the URL, API version, timeout and optional proxy into a
        /// ComponentHealthClientSettings. The HttpClient and logger may be left null and are passed
        /// through to the base class unchanged.
        /// </summary>
        public ComponentHealthClient(
            string serviceUrl,
            string apiVersion,
            TimeSpan? requestTimeout,
            IWebProxy proxyOverride = null,
            HttpClient httpClient = null,
            ILogger logger = null
            )
            : base(new ComponentHealthClientSettings(serviceUrl, apiVersion, requestTimeout, proxyOverride), httpClient, logger)
        {
        }

        /// <summary>
        /// Takes ready-made settings and an HttpClient; no logger is passed to the base class from
        /// this constructor.
        /// </summary>
        public ComponentHealthClient(ComponentHealthClientSettings settings, HttpClient httpClient)
            : base(settings, httpClient)
        {
        }

        /// <summary>
        /// Uses the Version constant "1.0" as the API version and passes null for the remaining two
        /// base arguments.
        /// </summary>
        public ComponentHealthClient(string serviceUrl)
            : base(serviceUrl, Version, null, null)
        {
        }

        public Task<SingleComponentHealthResponse> GetSingleComponentHealthInfoAsync(string sessionId, string componentGuid, CancellationToken cancellationToken)
        {
            // Percent-encodes the guid so it stays one path segment; for example "a b/c" becomes
            // "a%20b%2Fc". Uri.EscapeDataString throws ArgumentNullException on null, before any
            // request is built.
            var componentGuidPath = Uri.EscapeDataString(componentGuid);
            var getAreasPath = $"components/{componentGuidPath}/areas";
            var getAreasRequest = BuildGetRequestMessage(getAreasPath, sessionId);
            return ExecuteHttpCallAsync<SingleComponentHealthResponse>(getAreasRequest, cancellationToken);
        }

        public Task<GetReportQueueStateResponse> GetReportQueueStateAsync(string sessionId, CancellationToken cancellationToken)
        {
            // Fixed paths like this one take no caller input, so they are not escaped.
            var getQueueStatePath = "queue";
            var getQueueStateRequest = BuildGetRequestMessage(getQueueStatePath, sessionId);
            return ExecuteHttpCallAsync<GetReportQueueStateResponse>(getQueueStateRequest, cancellationToken);
        }

        public Task<GetAreasAvailabilityV2Response> GetAreasAvailabilityV2Async(string sessionId, CancellationToken cancellationToken)
        {
            var getAreasPath = "areas/v2";
            var getAreasRequest = BuildGetRequestMessage(getAreasPath, sessionId);
            return ExecuteHttpCallAsync<GetAreasAvailabilityV2Response>(getAreasRequest, cancellationToken);
        }

        public Task BuildAllReportsAsync(string sessionId, CancellationToken cancellationToken)
        {
            var buildAllReportsPath = "issues/build";
            // The build trigger is a POST with a null body; only the path and session id identify
            // the work.
            var buildAllReportsRequest = BuildPostRequestMessage(buildAllReportsPath, sessionId, null);
            return ExecuteHttpCallAsync(buildAllReportsRequest, cancellationToken);
        }

        public Task BuildReportAsync(string sessionId, string report, CancellationToken cancellationToken)
        {
            // Same escaping as for the component guid, so the report name lands inside
            // issues/{report}/build as a single segment.
            var reportPath = Uri.EscapeDataString(report);
            var buildReportPath = $"issues/{reportPath}/build";
            var buildReportRequest = BuildPostRequestMessage(buildReportPath, sessionId, null);
            return ExecuteHttpCallAsync(buildReportRequest, cancellationToken);
        }

        public Task<GetReportDetailsResponse> GetReportDetailsAsync(string sessionId, string report, CancellationToken cancellationToken)
        {
            var reportPath = Uri.EscapeDataString(report);
            var getReportDetailsPath = $"issues/{reportPath}/report";
            var getReportDetailsRequest = BuildGetRequestMessage(getReportDetailsPath, sessionId);
            return ExecuteHttpCallAsync<GetReportDetailsResponse>(getReportDetailsRequest, cancellationToken);
        }

        public Task<GetSummaryResponse> GetSummaryAsync(string sessionId, CancellationToken cancellationToken)
        {
            var getSummaryPath = "summary";
            var getSummaryRequest = BuildGetRequestMessage(getSummaryPath, sessionId);
            return ExecuteHttpCallAsync<GetSummaryResponse>(getSummaryRequest, cancellationToken);
        }

        public Task<GetComponentsByReportNameResponse> GetComponentsByReportNameAsync(string sessionId, string report,
            DtoPageRequest request, CancellationToken cancellationToken)
        {
            var reportPath = Uri.EscapeDataString(report);
            var getComponentsByReportNamePath = $"issues/{reportPath}/page";
            // The whole paging request, with Limit, Offset, Sort, Fields and Facets, is converted
            // into a JObject and sent as the POST body.
            var getComponentsByReportNameRequest =
                BuildPostRequestMessage(getComponentsByReportNamePath, sessionId, JObject.FromObject(request));
            return ExecuteHttpCallAsync<GetComponentsByReportNameResponse>(getComponentsByReportNameRequest, cancellationToken);
        }

        public Task SetReportSettingsAsync(string sessionId, string report, SetReportSettingsRequest settings,
            CancellationToken cancellationToken)
        {
            var reportPath = Uri.EscapeDataString(report);
            var setReportSettingsPath = $"issues/{reportPath}/settings";
            // The settings object becomes the POST body; no response content is read back.
            var setReportSettingsRequest = BuildPostRequestMessage(setReportSettingsPath, sessionId, JObject.FromObject(settings));
            return ExecuteHttpCallAsync(setReportSettingsRequest, cancellationToken);
        }

        public Task ExcludeComponentsAsync(string sessionId, string report, ExcludeIncludeComponentsRequest request, CancellationToken cancellationToken)
        {
            var reportPath = Uri.EscapeDataString(report);
            // Here the escaped report name is the last segment, after components/exclude, unlike
            // the issues/{report}/... paths above.
            var excludeComponentsPath = $"components/exclude/{reportPath}";
            var excludeComponentsRequest =
                BuildPostRequestMessage(excludeComponentsPath, sessionId, JObject.FromObject(request));
            return ExecuteHttpCallAsync(excludeComponentsRequest, cancellationToken);
        }

        public Task IncludeComponentsAsync(string sessionId, string report, ExcludeIncludeComponentsRequest request, CancellationToken cancellationToken)
        {
            var reportPath = Uri.EscapeDataString(report);
            // Mirrors ExcludeComponentsAsync with the same body type; only the include path
            // segment differs.
            var includeComponentsPath = $"components/include/{reportPath}";
            var includeComponentsRequest =
                BuildPostRequestMessage(includeComponentsPath, sessionId, JObject.FromObject(request));
            return ExecuteHttpCallAsync(includeComponentsRequest, cancellationToken);
        }

        public Task<ExcludedComponentsResponse> GetExcludedComponents(string sessionId, string report,
            CancellationToken cancellationToken)
        {
            var reportPath = Uri.EscapeDataString(report);
            // Reads back one report's exclusions as a list of item guids.
            var getExcludedComponentsPath = $"components/exclusions/{reportPath}";
            var getExcludedComponentsRequest = BuildGetRequestMessage(getExcludedComponentsPath, sessionId);
            return ExecuteHttpCallAsync<ExcludedComponentsResponse>(getExcludedComponentsRequest, cancellationToken);
        }

        public Task<GetProvidersInfoResponse> GetProvidersInfo(string sessionId, CancellationToken cancellationToken)
        {
            // The providers list takes no report or component in its path; only the session id
            // goes with it.
            var getProvidersPath = "providers";
            var getProvidersRequest = BuildGetRequestMessage(getProvidersPath, sessionId);
            return ExecuteHttpCallAsync<GetProvidersInfoResponse>(getProvidersRequest, cancellationToken);
        }
    }
}
