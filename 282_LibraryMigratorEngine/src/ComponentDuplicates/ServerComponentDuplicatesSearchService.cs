/*
 * Queries the vault once for each searched component that has a non-empty unique parameter value,
 * and records at most one finding for it. A parameter search returns revision GUIDs; when there
 * are any, they are fetched as revisions to report a readable id. Findings go into the same
 * dictionary shape the local search uses, with Server as the library name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Engine.Interfaces;
using Rt_EDMS;

namespace LibraryMigrator.Engine.ComponentDuplicates
{
    /// <summary>
    /// Finds the components of the migration that duplicate a component released on the server
    /// already: a released component revision whose parameter of the library's unique field has the
    /// same value.
    /// </summary>
    public class ServerComponentDuplicatesSearchService
    {
        private const string ServerSource = "Server";

        private readonly IServerDataProvider serverDataProvider;

        public ServerComponentDuplicatesSearchService(IServerDataProvider serverDataProvider)
        {
            this.serverDataProvider = serverDataProvider;
        }

        /// <summary>
        /// False, with the vault's message, when a search fails.
        /// </summary>
        public bool Search(List<ComponentDuplicateSearchParams> paramList, out Dictionary<ServerComponent, List<ComponentDuplicateInfoBase>> result, out string errorText)
        {
            result = new Dictionary<ServerComponent, List<ComponentDuplicateInfoBase>>();
            errorText = string.Empty;
            var vault = serverDataProvider.Vault;
            // Only parameter searches are sent, and components with no value for the parameter
            // never reach the vault.
            var requests = paramList.Where(i => i.IsUseParameter)
                                    .SelectMany(p => p.ComponentList.Select(c => new ComponentRequestInfo(c) { ParameterName = p.ParameterName, ParameterValue = LocalComponentDuplicatesSearchService.GetParameterValue(c, p.ParameterName) }))
                                    .Where(i => !string.IsNullOrEmpty(i.ParameterValue)).ToList();
            foreach (var request in requests)
            {
                var guidsResult = vault.GetItemRevisionGUIDsByParameter(request.ParameterName, request.ParameterValue, new TEDMS_VaultFlags(), null, null);
                if (guidsResult == null || !(guidsResult.GetResult()?.GetSuccess() ?? false))
                {
                    // The first failed search ends the whole run; findings added before it stay in
                    // result.
                    errorText = "Search for duplicated components error: " + guidsResult?.GetResult()?.GetMessage();
                    return false;
                }

                var guids = guidsResult.GetGUIDs();
                // No GUIDs means no released duplicate for this request, and the next one follows.
                if (guids == null || guids.GetCount() == 0)
                {
                    continue;
                }

                // All GUIDs go into one request joined with a bar, e.g. g1, g2 and g3 become
                // g1|g2|g3.
                var revisionGuids = string.Join("|", Enumerable.Range(0, guids.GetCount()).Select(guids.GetItem));
                var revisionsResult = vault.GetItemRevisionsByGUID(revisionGuids, new TEDMS_VaultFlags(), null, null);
                var revision = (revisionsResult?.GetResult()?.GetSuccess() ?? false) ? revisionsResult.GetFirstItemRevision() : null;
                // The first revision's HRID is reported; when the revision lookup fails or returns
                // nothing, the first GUID is reported instead.
                var originalId = revision?.GetItemHRID() ?? guids.GetItem(0);
                // One finding is recorded per request, however many revisions matched.
                LocalComponentDuplicatesSearchService.Add(result, new ComponentDuplicateInfoByParameter(request.Component, originalId, ServerSource, request.ParameterName, request.ParameterValue));
            }

            return true;
        }
    }
}
