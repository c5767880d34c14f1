/*
 * Builds design reuse items and their models either from the host's local snippet records or from
 * vault item revisions. A local item gets one Snippet model pointing at the snippet's data and
 * preview files. Server items all pass through CreateServerReuseItem, which copies the revision's
 * identity, dates and parameters. Each then receives either one ServerSnippet from the same
 * revision or the block models the caller supplies.
 */
using System;
using System.Collections.Generic;
using Melnotro.DesignReuse.Contracts;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using Melnotro.DesignReuse.Contracts.Models;
using RT_ClientServerInterface;
using Rt_EDMS;

namespace Melnotro.DesignReuse.DataProvider
{
    /// <summary>
    /// Makes the reuse items the loaders list: a local snippet from the host's snippet manager,
    /// and a managed snippet, a reuse block and a block's model snippets from vault revisions.
    /// </summary>
    internal static class ReuseItemFactory
    {
        public static IReuseItem CreateLocalSnippet(ILocalSnippet localSnippet)
        {
            // Name and description are read twice from the local snippet, once for the item and
            // once for its single model.
            var reuseItem = new LocalReuseItem(localSnippet.GetName(), localSnippet.GetDescription());
            reuseItem.ModelList.Add(new Snippet(localSnippet.GetName(), localSnippet.GetDescription(), localSnippet.GetKind(), string.Empty)
            {
                DataFullFileName = localSnippet.GetDataFullFileName(),
                PreviewFullFileName = localSnippet.GetPreviewFullFileName(),
            });
            return reuseItem;
        }

        public static IReuseItem CreateManagedSnippet(IULB_Item item, IULB_ItemRevision itemRevision, ILifeCycleState lifeCycleState, string vaultGuid)
        {
            var reuseItem = CreateServerReuseItem(item, itemRevision, lifeCycleState, vaultGuid);
            // A managed snippet's single model is built from the same revision as the item itself.
            reuseItem.ModelList.Add(CreateServerSnippet(itemRevision, vaultGuid));
            return reuseItem;
        }

        public static IReuseItem CreateReuseBlock(IULB_Item item, IULB_ItemRevision itemRevision, ILifeCycleState lifeCycleState, string vaultGuid, IEnumerable<ISnippet> modelSnippets)
        {
            var reuseItem = CreateServerReuseItem(item, itemRevision, lifeCycleState, vaultGuid);
            // The caller's model snippets are appended in the order given; an empty sequence
            // leaves a block with no models.
            reuseItem.ModelList.AddRange(modelSnippets);
            return reuseItem;
        }

        public static ISnippet CreateServerSnippet(IULB_ItemRevision itemRevision, string vaultGuid)
        {
            // The model kind comes from the revision's content type guid, and the guids and
            // revision id tie the snippet back to its vault revision.
            return new ServerSnippet(Utils.GetReuseItemName(itemRevision), itemRevision.GetDescription(),
                Utils.GetReuseModelKindByContentTypeGuid(itemRevision.GetContentTypeGUID()), vaultGuid,
                itemRevision.GetItemGUID(), itemRevision.GetGUID(), itemRevision.GetRevisionId(),
                itemRevision.GetReleaseDate(), string.Empty, false);
        }

        private static ServerReuseItem CreateServerReuseItem(IULB_Item item, IULB_ItemRevision itemRevision, ILifeCycleState lifeCycleState, string vaultGuid)
        {
            var parameters = new List<IReuseItemParameter>();
            // The parameter count is read again on every pass. Parameters keep the revision's
            // index order, and a count of zero gives an empty list.
            for (var i = 0; i < itemRevision.GetParameterCount(); i++)
            {
                parameters.Add(new ReuseItemParameter(itemRevision.GetParameterName(i), itemRevision.GetParameterValue(i)));
            }

            // Revisions carry no author names; their dates are OLE automation dates.
            return new ServerReuseItem(Utils.GetReuseItemName(itemRevision), itemRevision.GetDescription(),
                Utils.GetTreeItemTypeByContentTypeGuid(itemRevision.GetContentTypeGUID()), vaultGuid,
                item.GetGUID(), itemRevision.GetGUID(), itemRevision.GetHRID(), itemRevision.GetRevisionId(),
                itemRevision.GetComment(), lifeCycleState, string.Empty, DateTime.FromOADate(itemRevision.GetCreatedDate()),
                string.Empty, DateTime.FromOADate(itemRevision.GetReleaseDate()), false, parameters);
        }
    }
}
