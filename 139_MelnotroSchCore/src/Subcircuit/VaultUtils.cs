/*
 * Asks an installed vault which items use a given component revision and turns the answer into
 * WhereUsedItem entries. The public sync and async methods find the vault by the component's vault
 * GUID and return null unless it passes the access check. They then request one page of where-used
 * results by revision GUID and pass it to a shared handler. That handler checks that the request
 * finished and succeeded, then tags each item Project or ReuseBlock by its content type. A
 * separate helper reduces item-revision links of one fixed type to their parent revision GUIDs.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.Client;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Subcircuit;
using Melnotro.Sch.Interfaces.SchematicInterfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rt_EDMS;
using NLog;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Melnotro.Dxp.Classes;
using System.Collections.Immutable;
using Melnotro.Sch.Core.Subcircuit.Project;

namespace Melnotro.Sch.Core.Subcircuit
{
    internal partial class VaultUtils
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// All four conditions must hold: the vault exists, is enabled, is not hidden and has a
        /// non-empty GUID. The callers rely on this before using vault! below.
        /// </summary>
        private static bool CheckVaultAccess(IEDMS_Vault? vault)
        {
            return vault != null && vault.GetEnabled() && !vault.GetIsHidden() && !string.IsNullOrEmpty(vault.GetVaultGUID());
        }

        /// <summary>
        /// The vault manager is resolved optionally, so a missing manager, an unknown vault or a
        /// failed access check all give null rather than an exception.
        /// </summary>
        public static async Task<IList<WhereUsedItem>?> GetReuseBlocksForComponentAsync(string componentVaultGuid, string componentItemGuid, string componentRevisionGuid)
        {
            var vaultManager = IoCProvider.ResolveOptional<IEDMS_VaultManager>();
            var vault = vaultManager?.GetInstalledVaultByGUID(componentVaultGuid);
            if (CheckVaultAccess(vault))
            {
                return await GetWhereUsedForComponentByRevisionGuidAsync(componentRevisionGuid, vault!);
            }
            return null;
        }

        /// <summary>
        /// Blocking counterpart of the async method. It uses the same access check and result
        /// handler, so the same vault answer gives an identical list.
        /// </summary>
        public static IList<WhereUsedItem>? GetReuseBlocksForComponent(string componentVaultGuid, string componentItemGuid, string componentRevisionGuid)
        {
            var vaultManager = IoCProvider.ResolveOptional<IEDMS_VaultManager>();
            var vault = vaultManager?.GetInstalledVaultByGUID(componentVaultGuid);
            if (CheckVaultAccess(vault))
            {
                return GetWhereUsedForComponentByRevisionGuid(componentRevisionGuid, vault!);
            }
            return null;
        }

        /// <summary>
        /// A null or unfinished result counts as failure without logging; a finished but
        /// unsuccessful one is logged as a warning with its vault GUID. Returns true only when the
        /// request is done and succeeded.
        /// </summary>
        private static bool CheckQueryResult(IEDM_AsyncBasicResult? result)
        {
            if (result == null || !result.IsDone())
                return false;
            if (!result.GetResult().GetSuccess())
            {
                Logger.Warn($"VaultUtils.CheckQueryResult() - query failed (Vault: {result.VaultGUID()})!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the same checks as the overload above to the simple result interface.
        /// </summary>
        private static bool CheckQueryResult(IEDM_AsyncSimpleResult? result)
        {
            if (result == null || !result.IsDone())
                return false;
            if (!result.GetResult().GetSuccess())
            {
                Logger.Warn($"VaultUtils.CheckQueryResult() - query failed (Vault: {result.VaultGUID()})!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requests up to 200 where-used entries from index 0 for the item GUID. The handler's
        /// returned list is not kept here, so only its debug log remains.
        /// </summary>
        private static async Task GetWhereUsedForComponentAsync(string componentItemGuid, IEDMS_Vault vault)
        {
            const int startIndex = 0;
            const int limit = 200;
            var result = await vault.RequestAsync<IULB_WhereUsedResult, string, int, int>(vault.GetWhereUsed, componentItemGuid, startIndex, limit);
            OnReceiveGetWhereUsedResult(componentItemGuid, result);
        }

        /// <summary>
        /// Logs the items that use the component item, as the query by revision does.
        /// </summary>
        private static void OnReceiveGetWhereUsedResult(string componentItemGuid, IULB_WhereUsedResult? result)
        {
            OnReceiveGetWhereUsedByRevisionGUIDResult(componentItemGuid, result);
        }

        // Where-used query by revision
        private static async Task<IList<WhereUsedItem>?> GetWhereUsedForComponentByRevisionGuidAsync(string componentRevisionGuid, IEDMS_Vault vault)
        {
            // Only one page is asked for, starting at index 0 with a limit of 200. Later pages are
            // never requested, even when the vault's total count is larger.
            const int startIndex = 0;
            const int limit = 200;
            var result = await vault.RequestAsync<IULB_WhereUsedResult, string, int, int>(vault.GetWhereUsedByRevisionGUID, componentRevisionGuid, startIndex, limit);
            return OnReceiveGetWhereUsedByRevisionGUIDResult(componentRevisionGuid, result);
        }

        /// <summary>
        /// Synchronous path through vault.Request, using the same one-page window of index 0 and
        /// limit 200.
        /// </summary>
        private static IList<WhereUsedItem>? GetWhereUsedForComponentByRevisionGuid(string componentRevisionGuid, IEDMS_Vault vault)
        {
            const int startIndex = 0;
            const int limit = 200;
            var result = vault.Request(vault.GetWhereUsedByRevisionGUID, componentRevisionGuid, startIndex, limit);
            return OnReceiveGetWhereUsedByRevisionGUIDResult(componentRevisionGuid, result);
        }

        /// <summary>
        /// Returns null when the query failed or did not finish. Otherwise it returns one
        /// WhereUsedItem per returned item, which may be an empty list.
        /// </summary>
        private static IList<WhereUsedItem>? OnReceiveGetWhereUsedByRevisionGUIDResult(
            string componentRevisionGuid, IULB_WhereUsedResult? result)
        {
            if (!CheckQueryResult(result))
                return null;
            var isAllParentsAccessible = result!.GetIsAllParentItemsAccessible();
            var items = result.GetItems().GetEnumerable<IULB_Item>().ToList();
            var itemCount = items.Count();
            var totalCount = result.GetTotalCount();
            var relations = result.GetRelations().GetEnumerable<IULB_WhereUsedRelation>().ToList();
            var relationCount = relations.Count;
            foreach (var rel in relations)
            {
                var parentRevGuid = rel.GetParentRevisionGuid();
                var childRevGuid = rel.GetChildRevisionGuid();
            }

            var reuseBlocks = new List<WhereUsedItem>();

            foreach (var item in items)
            {
                // Latest revision by creation date
                var latestRev = item.GetRevisions().GetEnumerable<IULB_ItemRevision>().ToList()!.OrderByDescending(r => r.GetCreatedDate()).First();
                var sourceVaultGuid = latestRev.GetSourceVaultGUID();
                var revisionId = latestRev.GetRevisionId();
                var revisionGuid = latestRev.GetGUID();
                var revisionComment = latestRev.GetComment();
                var revisionCreatedDate = latestRev.GetCreatedDate();
                var revisionName = latestRev.GetDescription();
                var revisionSourceGuid = latestRev.GetSourceGUID();
                var revisionContentTypeGuid = latestRev.GetContentTypeGUID();
                // Detect ContentType: Schematic or Schema Library
                var schematicContentTypeGuid = "16C6919C-C9B4-49F1-B756-7133C0A6963D";
                // The item's content type decides the kind, not the latest revision's. The GUID
                // comparison ignores case.
                var isSchematicContentType = string.Equals(item.GetContentTypeGUID(), schematicContentTypeGuid, StringComparison.OrdinalIgnoreCase);
                // Include all items of type "Schematic" or "Schema Library"
                var type = isSchematicContentType ? WhereUsedItemType.Project : WhereUsedItemType.ReuseBlock;
                // The entry takes the latest revision's GUID, with that revision's description as
                // its description text.
                reuseBlocks.Add(new WhereUsedItem(type, revisionGuid, revisionName));
            }

            // Joins the entries through WhereUsedItem.ToString; for example, two items give
            // "[Project:g1], [ReuseBlock:g2]".
            var reuseBlocksString = string.Join($", ", reuseBlocks);

            Logger.Debug($"VaultUtils.OnReceiveGetWhereUsedByRevisionGUIDResult({componentRevisionGuid}) - reuseBlockRevisionGuids.Count = {reuseBlocks.Count}, Guids: {reuseBlocksString}");
            return reuseBlocks;
        }

        /// <summary>
        /// Fetches the item-revision links of the component revision and hands them to the handler
        /// below.
        /// </summary>
        private static async Task<IList<string>?> GetRevisionLinksForComponentAsync(string componentRevisionGuid, IEDMS_Vault vault)
        {
            var result = await vault.RequestAsync<IULB_ItemRevisionLinksResult, string>(vault.GetItemRevisionLinks, componentRevisionGuid);
            return OnReceiveGetRevisionLinksByRevisionGUIDResult(componentRevisionGuid, result);
        }

        /// <summary>
        /// Returns null on a failed or unfinished query. Otherwise it returns the parent revision
        /// GUIDs of the links whose type GUID equals the fixed value, compared without regard to
        /// case, in link order, or an empty list when none match.
        /// </summary>
        private static IList<string>? OnReceiveGetRevisionLinksByRevisionGUIDResult(
            string componentRevisionGuid, IULB_ItemRevisionLinksResult? result)
        {
            if (!CheckQueryResult(result))
                return null;
            var revisionLinksEnum = result!.GetItemRevisionLinks().GetEnumerable<IULB_ItemRevisionLink>()!;
            var resultItemRevisionLinks = revisionLinksEnum.ToList();
            var linkCount = resultItemRevisionLinks.Count;
            var reuseBlockRevisionGuids = new List<string>();

            foreach (var link in resultItemRevisionLinks)
            {
                var linkTypeGuid = link.GetLinkTypeGUID();
                var implementsLinkGuid = "1A36B969-87F2-4833-94A2-BA54C48EEAEB";
                if (string.Equals(linkTypeGuid, implementsLinkGuid, StringComparison.OrdinalIgnoreCase))
                {
                    var parentRevisionGuid = link.GetParentItemRevisionGUID();
                    reuseBlockRevisionGuids.Add(parentRevisionGuid);
                }
            }

            // The joined string uses commas without spaces, for example "a,b", and feeds only the
            // debug line.
            var reuseBlockRevisionGuidsString = string.Join($",", reuseBlockRevisionGuids);
            Logger.Debug($"VaultUtils.OnReceiveGetRevisionLinksByRevisionGUIDResult({componentRevisionGuid}) - reuseBlockRevisionGuids.Count = {reuseBlockRevisionGuids.Count}, Guids: {reuseBlockRevisionGuidsString}");
            return reuseBlockRevisionGuids;
        }
    }
}
