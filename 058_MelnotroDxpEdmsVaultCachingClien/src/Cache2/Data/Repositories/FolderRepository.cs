/*
 * Stores folder rows in the SQLite cache, adding Hrid, parent folder, folder type and system flag
 * columns to the base content and timestamp columns. The base class finds column positions from
 * the first reader and passes each non-base column name to UpdateFieldIndex; ReadRecord then reads
 * by those positions. SetUpdateParams feeds both insert and update SQL, whose column lists are
 * built from the parameter names, so those names must match the columns GetFieldsSql creates.
 * SetDirty expires either the selected live folders or all of them in one statement.
 */
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories
{
    internal class FolderRepository : GenericRepository<TblFolder>, IFolderRepository
    {
        /// <summary>
        /// Column positions, -1 until the first query result fills them in.
        /// </summary>
        private int guidIndex = -1;
        private int hridIndex = -1;
        private int parentFolderGuidIndex = -1;
        private int folderTypeGuidIndex = -1;
        private int isSystemFolderIndex = -1;

        public FolderRepository(SQLiteConnection connection, TimeSpan entityTtl) : base(connection, entityTtl)
        {
        }

        protected override void UpdateFieldIndex(int index, string name)
        {
            if (string.CompareOrdinal(name, "Guid") == 0)
            {
                guidIndex = index;
            }
            else if (string.CompareOrdinal(name, "Hrid") == 0)
            {
                hridIndex = index;
            }
            else if (string.CompareOrdinal(name, "ParentFolderGuid") == 0)
            {
                parentFolderGuidIndex = index;
            }
            else if (string.CompareOrdinal(name, "FolderTypeGuid") == 0)
            {
                folderTypeGuidIndex = index;
            }
            else if (string.CompareOrdinal(name, "IsSystemFolder") == 0)
            {
                isSystemFolderIndex = index;
            }
        }

        protected override void ReadRecord(SQLiteDataReader reader, TblFolder result)
        {
            // Guid and IsSystemFolder are read as non-null; the other three columns may be NULL
            // and come back as null strings.
            result.Guid = reader.GetString(guidIndex);
            result.Hrid = reader.GetStringNullable(hridIndex);
            result.ParentFolderGuid = reader.GetStringNullable(parentFolderGuidIndex);
            result.FolderTypeGuid = reader.GetStringNullable(folderTypeGuidIndex);
            result.IsSystemFolder = reader.GetBoolean(isSystemFolderIndex);

            base.ReadRecord(reader, result);
        }

        protected override void SetUpdateParams(TblFolder entity, SQLiteCommand command)
        {
            base.SetUpdateParams(entity, command);
            command.Parameters.AddWithValue("@Hrid", entity.Hrid);
            command.Parameters.AddWithValue("@ParentFolderGuid", entity.ParentFolderGuid);
            command.Parameters.AddWithValue("@FolderTypeGuid", entity.FolderTypeGuid);
            command.Parameters.AddWithValue("@IsSystemFolder", entity.IsSystemFolder);
        }

        /// <summary>
        /// A null guids list marks every still-live folder as expired, and rows already expired are
        /// left alone; an empty list returns without touching the table.
        /// </summary>
        public void SetDirty(List<string> guids = null)
        {
            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                string commandText = $"update {GetTableName()}" +
                    $" set {nameof(TblEntity.ExpireAt)} = '{DateTime.MinValue.ToSqlDate()}'" +
                    $" where {nameof(TblEntity.ExpireAt)} > '{DateTime.Now.ToSqlDate()}'";

                if (guids != null)
                {
                    if (guids.Count == 0)
                    {
                        return;
                    }

                    // For guids a and o'b this appends " and <key> in ('a','o''b') collate
                    // nocase", so keys match case-insensitively.
                    commandText += $" and {GetKeyName()} in {GetInQueryList(guids)} collate nocase";
                }

                command.CommandText = commandText;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// CreateTable places these between the key column and the base columns; of these four,
        /// IsSystemFolder is the only required one.
        /// </summary>
        protected override IEnumerable<string> GetFieldsSql()
        {
            yield return "[Hrid] nvarchar";
            yield return "[ParentFolderGuid] nvarchar";
            yield return "[FolderTypeGuid] nvarchar";
            yield return "[IsSystemFolder] bit NOT NULL";
        }
    }
}
