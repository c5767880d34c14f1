namespace Melnotro.DesignReuse.DataProvider.DataProviders
{
    using System.Collections.Generic;
    using System.Linq;
    using Edp.Classes.Utils;
    using Rt_EDMS;

    /// <summary>
    /// The vault requests of the server loader: each is queued in the result list before its
    /// callback can run, so the load completes only after the last of them.
    /// </summary>
    public partial class ServerReuseItemsDataLoader
    {
        private const string GuidSeparator = "|";

        private void AsyncLoadReuseItemList()
        {
            this.asyncResultList.Add(this.vault.GetItemsByContentTypes(string.Join(GuidSeparator, this.reuseItemsContentTypes),
                default(TEDMS_VaultFlags), new AsyncCallbackDxp(ReuseItemListLoadedCallback), null));
        }

        private void AsyncLoadLifeCycleStateList()
        {
            // Every life-cycle state the reuse items may be in: the states are named by the
            // revisions, so all of the vault's are asked for.
            this.asyncResultList.Add(this.vault.GetLifeCycleStatesByGUID(string.Empty, default(TEDMS_VaultFlags),
                new AsyncCallbackDxp(LifeCycleStateListLoadedCallback), null));
        }

        private void AsyncLoadReuseItemModelLinks(List<string> modelRevisionGuids, List<string> blockRevisionGuids)
        {
            foreach (var revisionGuid in modelRevisionGuids.Concat(blockRevisionGuids))
            {
                this.asyncResultList.Add(this.vault.GetItemRevisionLinks(revisionGuid, default(TEDMS_VaultFlags),
                    new AsyncCallbackDxp(ReuseItemModelLinksLoadedCallback), null));
            }
        }

        private void AsyncLoadFoldersInfo(List<string> folderGuids)
        {
            this.asyncResultList.Add(this.vault.GetFoldersByGUID(string.Join(GuidSeparator, folderGuids), true, false,
                default(TEDMS_VaultFlags), new AsyncCallbackDxp(FoldersLoadedCallback), null));
        }

        private void AsyncLoadReuseBlockModels(List<string> modelRevisionGuids)
        {
            this.asyncResultList.Add(this.vault.GetItemRevisionsByGUID(string.Join(GuidSeparator, modelRevisionGuids),
                default(TEDMS_VaultFlags), new AsyncCallbackDxp(ReuseBlockModelsLoadedCallback), null));
        }
    }
}
