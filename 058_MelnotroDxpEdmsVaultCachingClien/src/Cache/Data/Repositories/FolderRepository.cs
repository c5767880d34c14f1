/*
 * Folder repository that adds SetDirty, which passes folder rows to the inherited invalidation
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Repositories;

internal class FolderRepository : GenericRepository<TblFolder>, IFolderRepository
{
    public FolderRepository(CacheContext context, TimeSpan entityTtl) : base(context,
        entityTtl)
    {
    }

    public void SetDirty(List<string> guids = null)
    {
        // Null sends every folder through InvalidateAll. An empty list instead selects each folder
        // whose ExpireAt is now or later and invalidates those rows one by one.
        if (guids == null)
        {
            InvalidateAll();
            return;
        }

        var currentTime = DateTime.Now;
        var records = DbSet
            .Where(folder => folder.ExpireAt >= currentTime);
        if (guids != null && guids.Count > 0)
        {
            records = records.Where(folder => guids.Contains(folder.Guid));
        }

        foreach (var record in records.ToList())
        {
            Invalidate(record);
        }
    }
}
