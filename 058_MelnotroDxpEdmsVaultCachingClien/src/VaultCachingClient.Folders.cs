using Melnotro.Dxp.Edms.VaultCachingClient.Cache;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Vault;

namespace Melnotro.Dxp.Edms.VaultCachingClient;

public partial class VaultCachingClient
{
    /// <summary>
    /// Adds (or updates) the folders on the server; once it reports success they are put in the
    /// cache as sent.
    /// </summary>
    private VaultFolderList AddOrUpdateFolders(VaultFolderList folderList, bool add)
    {
        if (folderList.Count == 0)
        {
            return new VaultFolderList();
        }

        var folders = folderList.FolderList;
        var result = add
            ? ProxyClient.AddALU_Folders(VaultApiVersion, folders, SessionID)
            : ProxyClient.UpdateALU_Folders(VaultApiVersion, folders, SessionID);
        if (result.Success)
        {
            CachingService.UsingWithWriteLock(cachingService =>
            {
                folders.ForEach(cachingService.AddOrUpdate);
                cachingService.Save();
            });
        }

        return folderList;
    }

    /// <summary>
    /// Moves the folders on the server; once it reports success the moved folders are marked dirty
    /// in the cache, so their new place is read again.
    /// </summary>
    private VaultEditResultList DoMoveFolders(VaultMoveFolderList moveFolderList)
    {
        if (moveFolderList.Count == 0)
        {
            return new VaultEditResultList();
        }

        var result = ProxyClient.MoveALU_Folders(VaultApiVersion, null, moveFolderList.MoveFolderList, SessionID);
        if (result.Success)
        {
            CachingService.UsingWithWriteLock(cachingService =>
            {
                cachingService.MarkFoldersDirty(moveFolderList.MoveFolderList.Select(m => m.GUID).ToList());
                cachingService.Save();
            });
        }

        return new VaultEditResultList(result.Results);
    }
}
