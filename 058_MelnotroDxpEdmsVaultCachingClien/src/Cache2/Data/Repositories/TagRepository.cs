/*
 * Reads rows of the tag table. UpdateFieldIndex records the Guid column's position, ReadRecord
 * uses it to read the required Guid string, and the generic base class handles everything else.
 */
using System.Data;
using System.Data.SQLite;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using Dapper;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories;

class TagRepository : GenericRepository<TblTag>
{
    private int guidIndex = -1;
    public TagRepository(SQLiteConnection connection, TimeSpan entityTtl) : base(connection, entityTtl)
    {
    }

    protected override void UpdateFieldIndex(int index, string name)
    {
        if (string.CompareOrdinal(name, nameof(TblTag.Guid)) == 0)
        {
            guidIndex = index;
        }
    }

    protected override void ReadRecord(SQLiteDataReader reader, TblTag result)
    {
        result.Guid = reader.GetString(guidIndex);
        base.ReadRecord(reader, result);
    }
}
