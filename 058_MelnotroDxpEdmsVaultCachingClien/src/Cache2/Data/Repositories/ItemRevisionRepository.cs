/*
 * Maps item revision rows from SQLite onto TblItemRevision by reading the Guid column at a
 * position remembered from column-name lookups, then leaving the remaining fields to the base
 * repository.
 */
using System.Data.SQLite;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories;

internal class ItemRevisionRepository : GenericRepository<TblItemRevision>
{
    private int guidIndex = -1;

    public ItemRevisionRepository(SQLiteConnection connection, TimeSpan entityTtl) : base(connection, entityTtl) { }

    protected override void UpdateFieldIndex(int index, string name)
    {
        if (string.CompareOrdinal(name, nameof(TblItemRevision.Guid)) == 0)
        {
            guidIndex = index;
        }
    }

    protected override void ReadRecord(SQLiteDataReader reader, TblItemRevision result)
    {
        // Relies on UpdateFieldIndex having set guidIndex beforehand.
        result.Guid = reader.GetString(guidIndex);

        base.ReadRecord(reader, result);
    }
}
