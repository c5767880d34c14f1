/*
 * Folder type rows hold only the key column plus the inherited content and timestamp columns,
 * because the only field logic added here is reading the Guid column back.
 */
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using System;
using System.Data.SQLite;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories
{
    internal class FolderTypeRepository : GenericRepository<TblFolderType>
    {
        private int guidIndex = -1;

        public FolderTypeRepository(SQLiteConnection connection, TimeSpan entityTtl) : base(connection, entityTtl)
        {
        }

        protected override void UpdateFieldIndex(int index, string name)
        {
            if (string.CompareOrdinal(name, "Guid") == 0)
            {
                guidIndex = index;
            }
        }

        protected override void ReadRecord(SQLiteDataReader reader, TblFolderType result)
        {
            // guidIndex is set by UpdateFieldIndex when the first reader is scanned.
            result.Guid = reader.GetString(guidIndex);

            base.ReadRecord(reader, result);
        }
    }
}
