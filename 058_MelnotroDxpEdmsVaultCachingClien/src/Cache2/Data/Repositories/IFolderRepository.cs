/*
 * Cache2 folder repository contract: the TblFolder operations of the Cache2 IGenericRepository
 * plus SetDirty, whose guid list callers may omit.
 */
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using System.Collections.Generic;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories
{
    internal interface IFolderRepository : IGenericRepository<TblFolder>
    {
        void SetDirty(List<string> guids = null);
    }
}
