/*
 * Stores revision link rows with one extra nullable ParentRevisionGuid column beside the key and
 * the inherited content and timestamp columns.
 */
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories
{
    internal class ItemRevisionLinkRepository : GenericRepository<TblItemRevisionLink>
    {

        private int guidIndex = -1;
        private int parentRevisionGuidIndex = -1;

        public ItemRevisionLinkRepository(SQLiteConnection connection, TimeSpan entityTtl) : base(connection, entityTtl)
        {
        }

        protected override void UpdateFieldIndex(int index, string name)
        {
            if (string.CompareOrdinal(name, "Guid") == 0)
            {
                guidIndex = index;
            }
            else if (string.CompareOrdinal(name, "ParentRevisionGuid") == 0)
            {
                parentRevisionGuidIndex = index;
            }
        }

        protected override void ReadRecord(SQLiteDataReader reader, TblItemRevisionLink result)
        {
            result.Guid = reader.GetString(guidIndex);
            // This column may be NULL in the table and is then read as a null string.
            result.ParentRevisionGuid = reader.GetStringNullable(parentRevisionGuidIndex);

            base.ReadRecord(reader, result);
        }

        protected override void SetUpdateParams(TblItemRevisionLink entity, SQLiteCommand command)
        {
            // Added before the base parameters, so ParentRevisionGuid comes right after the key in
            // insert column lists and first in the update set clause.
            command.Parameters.AddWithValue($"{SqLiteParamPrefix}ParentRevisionGuid", entity.ParentRevisionGuid);

            base.SetUpdateParams(entity, command);
        }

        protected override IEnumerable<string> GetFieldsSql()
        {
            // The column name comes from the property name, so it matches the parameter name used
            // for inserts and updates.
            yield return $"[{nameof(TblItemRevisionLink.ParentRevisionGuid)}] nvarchar";
        }
    }
}
