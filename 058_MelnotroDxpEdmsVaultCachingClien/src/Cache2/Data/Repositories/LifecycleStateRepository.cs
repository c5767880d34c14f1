/*
 * Persists lifecycle states in SQLite. It adds a non-null bit column for IsApplicable to the table
 * definition, binds that value when updating, and reads Guid and IsApplicable back by cached
 * column positions before the base repository fills in the rest.
 */
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using System.Data.SQLite;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories;

internal class LifecycleStateRepository : GenericRepository<TblLifecycleState>
{
    private int guidIndex = -1;
    private int isApplicableIndex = -1;

    public LifecycleStateRepository(SQLiteConnection connection, TimeSpan entityTtl) : base(connection, entityTtl) { }

    /// <summary>
    /// Name matching is ordinal, so casing must be exact, and a name matching neither property
    /// leaves both indices untouched.
    /// </summary>
    protected override void UpdateFieldIndex(int index, string name)
    {
        if (string.CompareOrdinal(name, nameof(TblLifecycleState.Guid)) == 0)
        {
            guidIndex = index;
        }
        else if (string.CompareOrdinal(name, nameof(TblLifecycleState.IsApplicable)) == 0)
        {
            isApplicableIndex = index;
        }
    }

    protected override void ReadRecord(SQLiteDataReader reader, TblLifecycleState result)
    {
        result.Guid = reader.GetString(guidIndex);
        result.IsApplicable = reader.GetBoolean(isApplicableIndex);

        base.ReadRecord(reader, result);
    }

    protected override void SetUpdateParams(TblLifecycleState entity, SQLiteCommand command)
    {
        // Base parameters are added first, then @IsApplicable is added to the same command.
        base.SetUpdateParams(entity, command);

        command.Parameters.AddWithValue($"@{nameof(entity.IsApplicable)}", entity.IsApplicable);
    }

    protected override IEnumerable<string> GetFieldsSql()
    {
        yield return $"[{nameof(TblLifecycleState.IsApplicable)}] bit NOT NULL";
    }
}
