/*
 * Reads component health data from a REST service tied to a vault: it lists the component revision
 * GUIDs of a named report page by page, and gets one component's health areas with low-level
 * issues removed. Every service call goes through ExecuteCall, which resolves a vault and skips
 * content vaults. It also skips the call when the LibraryHealth internal option is off. Otherwise
 * it takes a REST client from the per-vault cache or builds one, then runs the given delegate with
 * the vault's session handle. When a call fails or is skipped, the caller gets default, which is
 * null for lists and 0 for counts. The option flag, the client cache, the logger and the skip
 * levels are static and shared by all calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Edp.UI.Controls.ComponentHealth;
using Melnotro.Services.ComponentHealth.Contracts;
using Melnotro.Services.ComponentHealth.Contracts.DTO;
using DXP.VaultServices;
using RT_ClientServerInterface;
using Rt_EDMS;

namespace Melnotro.ComponentHealth.Common
{
    public class ComponentHealthService
    {
        /// <summary>
        /// Stays null until the first read of IsLibraryHealthLogicEnabled; after that the stored
        /// answer is reused and the options are not read again.
        /// </summary>
        private static bool? isLibraryHealthLogicEnabled;

        private const string LibraryHealthOptionsName = "LibraryHealth";
        private const string LoggerModuleName = $"{nameof(ComponentHealthService)}";

        /// <summary>
        /// Holds at most one entry, because a cache miss clears it before adding. A null client is
        /// stored too, so a vault with no service URL is not looked up again until another vault is
        /// used.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, ComponentHealthClient> restClientCache = new System.Collections.Generic.Dictionary<string, global::Melnotro.Services.ComponentHealth.Contracts.ComponentHealthClient>();

        static ComponentHealthService()
        {
            // ConvertArea drops issues at these levels, so they never reach callers.
            skipIssuesIssueLevels = new[]
            {
                                global::Melnotro.Edp.UI.Controls.ComponentHealth.ComponentIssueLevel.Information,
                                global::Melnotro.Edp.UI.Controls.ComponentHealth.ComponentIssueLevel.Ok
                        };
        }

        private static bool IsLibraryHealthLogicEnabled
        {
            get
            {
                if (isLibraryHealthLogicEnabled == null)
                {
                    isLibraryHealthLogicEnabled = IsLibraryHealthLogicEnabledImpl();
                }

                return isLibraryHealthLogicEnabled.GetValueOrDefault();
            }
        }

        private static Edp.UI.Controls.ComponentHealth.ComponentIssueLevel[] skipIssuesIssueLevels;
        private static RT_LoggerInterfaces.ILogger logger;

        public static async Task<IList<string>> GetComponentGuidsByReportName(string reportName)
        {
            // The report's Issues count serves as the total number of components. A null count
            // becomes 0, and a skipped or failed call also yields 0, so the loop does not run and
            // an empty list is returned.
            var reportComponentsCount = await ExecuteCall(async (sessionId, client)
                => (await client.GetReportDetailsAsync(sessionId, reportName, CancellationToken.None)).Issues ?? 0);

            var componentGuids = new List<string>();
            var loadedComponentsCount = 0;
            // Pages are capped at 500. For a total of 1200 the requests use offset 0 with limit
            // 500, then 500 with 500, then 1000 with 200.
            while (loadedComponentsCount < reportComponentsCount)
            {
                var loadedGuids = await ExecuteCall<IList<string>>(async (sessionId, client)
                    =>
                {
                    var result = await client.GetComponentsByReportNameAsync(
                        sessionId,
                        reportName,
                        new DtoPageRequest
                        {
                            Offset = loadedComponentsCount,
                            // The service takes at most 500 entries a page.
                            Limit = Math.Min(reportComponentsCount - loadedComponentsCount, 500)
                        },
                        CancellationToken.None);
                    return result.Components.Select(c => TrimRevisionGuid(c.RevisionGuid)).ToList();
                });

                // A null page (failed call) or an empty page ends the loop, so a report returning
                // fewer components than its count cannot spin forever.
                if (loadedGuids == null || loadedGuids.Count == 0)
                {
                    break;
                }

                loadedComponentsCount += loadedGuids.Count;
                componentGuids.AddRange(loadedGuids);
            }

            return componentGuids;
        }

        public static async Task<IList<ComponentIssuesInfo>> GetComponentIssues(string componentGuid)
        {
            var cancellation = new CancellationTokenSource();
            return await ExecuteCall<IList<ComponentIssuesInfo>>(async (sessionId, client) =>
            {
                var response = await client.GetSingleComponentHealthInfoAsync(sessionId, componentGuid, cancellation.Token);
                // Areas whose issues were all filtered out are left out. The whole result is null
                // if the call was skipped or failed.
                return response.Areas.Select(ConvertArea).Where(i => i.Issues.Any()).ToList();
            });
        }

        /// <summary>
        /// Same as the overload above, but it runs against the installed vault with this GUID
        /// instead of the enterprise vault.
        /// </summary>
        public static async Task<IList<ComponentIssuesInfo>> GetComponentIssues(string componentGuid, string vaultGuid)
        {
            var cancellation = new CancellationTokenSource();
            return await ExecuteCall<IList<ComponentIssuesInfo>>(vaultGuid, async (sessionId, client) =>
            {
                var response = await client.GetSingleComponentHealthInfoAsync(sessionId, componentGuid, cancellation.Token);
                return response.Areas.Select(ConvertArea).Where(i => i.Issues.Any()).ToList();
            });
        }
        
        private static ComponentHealthClient GetComponentHealthRestClient(IEDMS_DXPServerManager manager)
        {
            var serviceUrl = string.Empty;
            var discovery = manager.GetDiscoveryService();
            // Any exception from the discovery lookup leaves the URL empty, so the method returns
            // null and ExecuteCall returns default.
            try
            {
                serviceUrl = discovery.LibraryHealthServiceUrl();
            }
            catch (Exception)
            {
                // ignore
            }

            if (!string.IsNullOrEmpty(serviceUrl))
            {
                return new ComponentHealthClient(serviceUrl);
            }

            return null;
        }

        private static ComponentIssuesInfo ConvertArea(DtoAreaState response)
        {
            var issues = new List<ComponentIssue>();
            foreach (var subModule in response.Issues)
            {
                // The detail types are joined with commas, so details of type "A" and "B" give
                // "A,B". Null details give an empty string.
                var types = subModule.Details == null
                    ? string.Empty
                    : string.Join(",", subModule.Details.Select(d => d.Type));

                var issue = new ComponentIssue(
                    subModule.Name,
                    subModule.Title,
                    subModule.Description,
                    types,
                    subModule.Level);
                if (!skipIssuesIssueLevels.Contains(issue.Level))
                {
                    issues.Add(issue);
                }
            }
            return new ComponentIssuesInfo(response.Name, response.Title, issues.ToArray());
        }

        private static bool IsLibraryHealthLogicEnabledImpl()
        {
            var internalOptions = DXP.GlobalVars.Client.GetInternalOptions();
            // A missing option counts as disabled.
            return internalOptions.OptionExists(LibraryHealthOptionsName) && internalOptions.ReadBoolean(LibraryHealthOptionsName);
        }

        private static void LogException(Exception ex)
        {
            // The logger is created on the first logged exception. Only the message and the
            // exception type are written.
            if (logger == null)
            {
                logger = DXP.GlobalVars.Client.GetClientAPI().GetLogManager().CreateLogger(LoggerModuleName);
            }

            logger?.Error($"Exception: {ex.Message}. Type: {ex.GetType()}");
        }
        
        private static async Task<T> ExecuteCall<T>(IEDMS_Vault vault, Func<string, ComponentHealthClient, Task<T>> task)
        {
            // The checks below run in order: null vault, content vault, feature disabled, no
            // client. Each one returns default without contacting the service.
            if (vault == null)
            {
                return default;
            }

            string vaultGuid = vault.GetVaultGUID();
            if (VaultUtils.IsContentVaultGuid(vaultGuid))
            {
                return default;
            }

            if (!IsLibraryHealthLogicEnabled)
            {
                return default;
            }

            ComponentHealthClient restClient;
            if (restClientCache.ContainsKey(vaultGuid))
            {
                restClient = restClientCache[vaultGuid];
            }
            else
            {
                // The cache is cleared before the new entry is added, so only the most recently
                // used vault keeps a client.
                restClientCache.Clear();
                restClient = GetComponentHealthRestClient(EDP.Utils.GetDXPServerManager());
                restClientCache[vaultGuid] = restClient;
            }

            if (restClient == null)
            {
                return default;
            }

            // Exceptions from reading the session handle or from the delegate are logged and
            // turned into default, so callers must expect null or 0.
            try
            {
                string sessionId = vault.GetSessionHandle();
                return await task.Invoke(sessionId, restClient);
            }
            catch (Exception ex)
            {
                LogException(ex);
                return default;
            }
        }

        private static Task<T> ExecuteCall<T>(Func<string, ComponentHealthClient, Task<T>> task)
        {
            // Calls without a vault GUID go to the enterprise vault.
            var vault = EDP.Utils.GetDXPServerManager().GetEnterpriseVault();
            return ExecuteCall(vault, task);
        }

        private static Task<T> ExecuteCall<T>(string vaultGuid, Func<string, ComponentHealthClient, Task<T>> task)
        {
            // If the lookup gives null, the vault check in ExecuteCall returns default.
            var vault = EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(vaultGuid);
            return ExecuteCall(vault, task);
        }

        private static string TrimRevisionGuid(string revisionGuid)
        {
            // Removes a leading "R_" prefix in any letter case, so "R_1234" and "r_1234" both
            // become "1234". Any other value is returned unchanged.
            return revisionGuid.StartsWith("R_", StringComparison.OrdinalIgnoreCase)
                ? revisionGuid.Substring(2)
                : revisionGuid;
        }
    }
}
