/*
 * Finds the vault items that use a given item and wraps each one as a where-used model. Clients
 * come from the URL constructor or from the setters, and an optional session ID can be applied to
 * them, before GetWhereUsedAsync is called. If the vault lists WhereUsedSupport in its parameters,
 * a paged server-side query returns the parents together with their relations. Otherwise the
 * parents are worked out from revision links and item links, in batches of 500 GUIDs. The
 * collected revisions are grouped by GUID and turned into models by WhereUsedDataFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Extentions;
using Melnotro.WhereUsed.Interfaces;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.WhereUsed.Models;

namespace Melnotro.WhereUsed;

public class WhereUsedManager : IWhereUsedManager
{
    private VaultClient vaultClient;
    private ProjectsClient projectsClient;
    /// <summary>
    /// Page size for the server-side where-used query; the fallback path uses its own batch size of
    /// 500.
    /// </summary>
    private const int ChunkSize = 1000;
    
    /// <summary>
    /// Leaves both clients null, so SetVaultClient, and SetProjectsClient for project data, must be
    /// called before querying.
    /// </summary>
    public WhereUsedManager() 
    {
    }
    
    public WhereUsedManager(string vaultServiceUrl, string projectsServiceUrl)
    {
        vaultClient = new VaultClientSM(vaultServiceUrl);
        projectsClient = new ProjectsClientSM(projectsServiceUrl);
    }

    public void SetVaultClient(VaultClient vaultClient)
    {
        this.vaultClient = vaultClient;
    }

    public void SetProjectsClient(ProjectsClient projectsClient)
    {
        this.projectsClient = projectsClient;
    }

    /// <summary>
    /// Only clients that are already set receive the session; a client assigned later through a
    /// setter keeps its own SessionID.
    /// </summary>
    public void SetSessionId(string sessionId)
    {
        if (this.vaultClient != null)
            this.vaultClient.SessionID = sessionId;
        if (this.projectsClient != null)
            this.projectsClient.SessionID = sessionId;
    }

    /// <summary>
    /// When the vault session equals the offline session ID, ignoring case, this returns an empty
    /// result flagged as fully accessible without querying the vault.
    /// </summary>
    public async Task<IWhereUsedEntity> GetWhereUsedAsync(string itemGuid, string offlineSessionId)
    {
        if (vaultClient.SessionID.SameText(offlineSessionId))
            return new WhereUsedEntity(new List<IWhereUsedData>(), true);
        
        return await GetWhereUsedAsync(itemGuid);
    }
    
    public Task<IWhereUsedEntity> GetWhereUsedAsync(string itemGuid)
    {
        // An empty filter makes FilterByContentType keep every revision.
        return GetWhereUsedAsync(itemGuid, Array.Empty<string>());
    }

    public async Task<IWhereUsedEntity> GetWhereUsedAsync(string itemGuid, string[] contentTypeFilter)
    {
        var isAllParentItemsAccessible = true;
        var itemRevisions = new List<VaultItemRevision>();
        var relations = new List<WhereUsedRelation>();
        
        // The content type filter, the relations and the accessibility flag come only from this
        // branch; the calculated path ignores the filter, leaves relations empty and keeps the
        // flag true.
        if (vaultClient.VaultInfo.Parameters.Contains("WhereUsedSupport"))
        {
            (var irs, var rs, isAllParentItemsAccessible) = await GetWhereUsedRevisionsAsync(itemGuid);
            itemRevisions = FilterByContentType(irs, contentTypeFilter).ToList();
            relations.AddRange(rs);
        }
        else
        {
            itemRevisions = await CalcWhereUsedRevisionsAsync(itemGuid);
        }
        
        var list = new List<IWhereUsedData>();

        foreach (var revisionItemGroup in itemRevisions.GroupBy(r => r.GUID, r => r))
        {
            // The revision with the latest ReleaseDate stands for the whole group.
            var effectiveRevision = revisionItemGroup.OrderByDescending(m => m.ReleaseDate).First();
            
            var itemRelations = relations.Where(rel => rel.ParentRevisionGuid.SameText(revisionItemGroup.Key)).ToList();
            // Every member of the group yields one entry, but each entry is built from
            // effectiveRevision, so a group of three gives three models of the same revision, each
            // with a usage count of 3.
            var revisionsData = revisionItemGroup
                .Select(r => CreateWhereUsedData(effectiveRevision, itemRelations, revisionItemGroup.Count()));

            list.AddRange(revisionsData);
        }
        return new WhereUsedEntity(list.ToList(), isAllParentItemsAccessible);
    }
        
    static IEnumerable<VaultItemRevision> FilterByContentType(IEnumerable<VaultItemRevision> itemRevisions, string[] contentTypes)
    {
        // Matching below ignores case.
        if (contentTypes.Length == 0)
            return itemRevisions;

        return itemRevisions.Where(itemRevision =>
            contentTypes.Contains(itemRevision.ContentTypeGUID, StringComparer.OrdinalIgnoreCase));
    }
           
    private IWhereUsedData CreateWhereUsedData(VaultItemRevision itemRevision, List<WhereUsedRelation> relations, int count)
    {
        return WhereUsedDataFactory.CreateWhereUsedData(vaultClient, projectsClient, itemRevision, relations, count);
    }

    /// <summary>
    /// Quotes a value for the vault filter syntax by doubling embedded single quotes: a'b becomes
    /// 'a''b', and null becomes ''.
    /// </summary>
    private static string ToFilterLiteral(string? value)
    {
        return "'" + value?.Replace("'", "''") + "'";
    }
    
    /// <summary>
    /// Fallback path: finds link rows whose child is any revision of the item and loads those
    /// parent revisions, then finds item-level links to the item and adds each parent item's latest
    /// revision. A revision found both ways appears twice and lands in the same group in the
    /// caller.
    /// </summary>
    private async Task<List<VaultItemRevision>> CalcWhereUsedRevisionsAsync(string itemGuid)
    {
        var revisions = new List<VaultItemRevision>();

        var requestOptions = new VaultRequestOptions(VaultRequestOption.GetItem);

        var checkedItemRevisionGUIDsAsync = await Task.Run(() => vaultClient.GetItemRevisions("ITEMGUID = " + ToFilterLiteral(itemGuid), requestOptions).Select(s => s.GUID).ToList());

        var parentItemRevisionLinks = new List<string>();
        
        // Each IN list holds at most 500 quoted GUIDs, so large inputs become several requests.
        foreach (var chunkCheckedRevisionGUUIDs in CommonExtensions.Chunk(checkedItemRevisionGUIDsAsync, 500))
        {
            var filter = string.Join(",", chunkCheckedRevisionGUUIDs.Select(m => ToFilterLiteral(m)));
            var itemRevisionLinks = await Task.Run(() => vaultClient.GetItemRevisionLinks("(CHILDITEMREVISIONGUID IN (" + filter + "))", null));
            parentItemRevisionLinks.AddRange(itemRevisionLinks.Select(s => s.ParentItemRevisionGUID));
        }
       
        //Get parent item revisions
        foreach (var chunkParentItemRevisionLinks in CommonExtensions.Chunk(parentItemRevisionLinks, 500))
        {
            var filter = string.Join(",", chunkParentItemRevisionLinks.Select(m => ToFilterLiteral(m)));
            var revisionss = await Task.Run(() => vaultClient.GetItemRevisions("(GUID IN (" + filter + "))", requestOptions));
            revisions.AddRange(revisionss);
        }
        
        var parentItems = await Task.Run(() => vaultClient.GetItemLinks("CHILDITEMGUID = " + ToFilterLiteral(itemGuid), null));
        var parentItemGuids = new List<string>();
        
        parentItemGuids.AddRange(parentItems.Select(m => m.ParentItemGUID));
        
        //Get parent items
        foreach (var chunkParentItemGuids in CommonExtensions.Chunk(parentItemGuids, 500))
        {
            var filter = string.Join(",", chunkParentItemGuids.Select(m => ToFilterLiteral(m)));
            var parentItemss = await Task.Run(() => vaultClient.GetItems("(GUID IN (" + filter + "))",
                new VaultRequestOptions(VaultRequestOption.LatestRevision)));

            // Takes the first revision of each item loaded with the LatestRevision option and
            // skips items that have none.
            revisions.AddRange(parentItemss
                .Select(item => item.Revisions.FirstOrDefault())
                .Where(revision => revision != null));
        }

        return revisions;
    }

    /// <summary>
    /// Pages through GetWhereUsedByItem on a worker thread, asking for ChunkSize items per call and
    /// gathering every revision and relation returned.
    /// </summary>
    private async Task<Tuple<List<VaultItemRevision>, List<WhereUsedRelation>, bool>> GetWhereUsedRevisionsAsync(string itemGuid)
    {
        var revisions = new List<VaultItemRevision>();
        var relations = new List<WhereUsedRelation>();
        var isAllParentItemsAccessibleOut = false;

        await Task.Run(() =>
        {
            var start = 0;
            int loadedItemCount;
            bool isAllParentItemsAccessible;
            
            // Paging stops once start reaches the count reported by the latest call; with 2500
            // reported, requests start at 0, 1000 and 2000.
            do
            {
                var whereUsedByItemParams = new WhereUsedByItemParams() { Start = start, Limit = ChunkSize, ItemGuid = itemGuid };
                // Only accessible items are requested, with their item data and NLIB history
                // included.
                var vaultRequestOptions = new VaultRequestOptions(VaultRequestOption.OnlyAccessible,
                    VaultRequestOption.GetItem, VaultRequestOption.NLIBHistory);
                
                vaultClient.GetWhereUsedByItem(whereUsedByItemParams,
                    out VaultItemList whereUsedItems,
                    out List<WhereUsedRelation> whereUsedRelations, 
                    out loadedItemCount,
                    out isAllParentItemsAccessible,
                    vaultRequestOptions);
                
                foreach (var vaultItem in whereUsedItems)
                {
                    revisions.AddRange(vaultItem.Revisions);
                }

                relations.AddRange(whereUsedRelations);
                
                start += ChunkSize;

            } while (start < loadedItemCount);
            
            // Only the flag from the final page is kept.
            isAllParentItemsAccessibleOut = isAllParentItemsAccessible;
            
        });

        return new Tuple<List<VaultItemRevision>, List<WhereUsedRelation>, bool>(revisions, relations, isAllParentItemsAccessibleOut);
    }
}
