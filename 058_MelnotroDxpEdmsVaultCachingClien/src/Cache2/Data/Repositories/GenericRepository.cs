/*
 * Generic SQLite table access for cache entities whose table name comes from a TableAttribute and
 * whose key is the property marked with KeyAttribute. Reads run SQL text, resolve column positions
 * once from the first reader, and build entities lazily through the ReadRecord hook chain. Writes
 * collect values as named parameters and derive both the insert column list and the update set
 * clause from those parameter names, so a subclass extends a table by adding matching parameters,
 * columns and read code. Insert and Update stamp UpdatedAt and an ExpireAt computed from the
 * repository TTL, and invalidation pushes ExpireAt back to DateTime.MinValue.
 */
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories
{
    internal abstract class GenericRepository<TEntity> : IGenericRepository<TEntity> where TEntity : TblEntity, new()
    {
        protected const string SqLiteStringSeparator = "'";
        protected const string SqLiteFieldSeparator = ",";
        protected const string SqLiteValueSeparator = "=";
        protected const string SqLiteParamPrefix = "@";
        protected const string SqLiteLimitParam = SqLiteParamPrefix + "limit";
        protected const string SqLiteOffsetParam = SqLiteParamPrefix + "offset";

        private string tableName;
        private PropertyInfo keyInfo;
        private TimeSpan EntityTtl { get; }
        protected SQLiteConnection Connection { get; }

        /// <summary>
        /// Column positions shared by every read; -1 means not yet resolved. They are filled from
        /// the first reader only, so later select * results are assumed to keep the same column
        /// order.
        /// </summary>
        private int contentIndex = -1;
        private int updateAtIndex = -1;
        private int expireAtIndex = -1;

        public GenericRepository(SQLiteConnection connection, TimeSpan entityTtl)
        {
            EntityTtl = entityTtl;
            Connection = connection;
        }

        /// <summary>
        /// Builds a quoted SQL IN list and doubles single quotes: [a, o'b] gives ('a','o''b'). A
        /// null item becomes an empty string, and an empty list gives ('').
        /// </summary>
        protected string GetInQueryList(IEnumerable<string> list)
        {
            return $"('{String.Join("','", list.Select(item => item?.Replace("'", "''")))}')";
        }

        /// <summary>
        /// ToList runs the lazy query at once, so all rows are read and the reader is closed before
        /// this returns.
        /// </summary>
        public virtual IEnumerable<TEntity> Get()
        {
            return GetByFilter(null).ToList();
        }

        public string GetTableName()
        {
            // The entity type must carry a TableAttribute; otherwise the cast yields null and
            // reading Name throws.
            return tableName ??= ((TableAttribute)typeof(TEntity).GetCustomAttributes(typeof(TableAttribute), false).FirstOrDefault()).Name;
        }

        /// <summary>
        /// Receives each column that is not Content, UpdatedAt or ExpireAt, with its position, so
        /// subclasses can remember where their own columns sit.
        /// </summary>
        protected virtual void UpdateFieldIndex(int index, string name)
        {
        }

        private void UpdateIndices(SQLiteDataReader reader)
        {
            // The scan runs only while contentIndex is still -1, which normally means just for the
            // first result set this instance reads.
            if (contentIndex == -1)
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (string.CompareOrdinal(reader.GetName(i), nameof(TblEntity.Content)) == 0)
                    {
                        contentIndex = i;
                    }
                    else if (string.CompareOrdinal(reader.GetName(i), nameof(TblEntity.UpdatedAt)) == 0)
                    {
                        updateAtIndex = i;
                    }
                    else if (string.CompareOrdinal(reader.GetName(i), nameof(TblEntity.ExpireAt)) == 0)
                    {
                        expireAtIndex = i;
                    }
                    else
                    {
                        UpdateFieldIndex(i, reader.GetName(i));
                    }
                }
            }
        }

        protected virtual void ReadRecord(SQLiteDataReader reader, TEntity result)
        {
            // A NULL Content leaves the property of the new entity untouched.
            if (!reader.IsDBNull(contentIndex))
            {
                // A null buffer makes GetBytes return the blob length, which sizes the array
                // before the copying call below.
                var gb = new byte[reader.GetBytes(contentIndex, 0, null, 0, (int)0)];
                long read = reader.GetBytes(contentIndex, 0, null, 0, (int)0);
                read = reader.GetBytes(contentIndex, 0, gb, 0, gb.Length);
                result.Content = gb;
            }

            result.UpdatedAt = reader.GetDateTime(updateAtIndex);
            result.ExpireAt = reader.GetDateTime(expireAtIndex);
        }

        /// <summary>
        /// As an iterator this does no work until it is enumerated; a new entity is built per row,
        /// and the reader is disposed when enumeration finishes or the enumerator is disposed.
        /// </summary>
        protected virtual IEnumerable<TEntity> ConvertFromReader(SQLiteDataReader reader)
        {
            using (reader)
            {
                UpdateIndices(reader);
                while (reader.Read())
                {
                    TEntity instance = new TEntity();
                    ReadRecord(reader, instance);
                    yield return instance;
                }
            }
        }

        private void EnsureKeyInfo()
        {
            if (keyInfo == null)
            {
                // Picks the first public property with a KeyAttribute declared directly on it; if
                // there is none, GetKeyName and GetKeyValue return null.
                keyInfo = typeof(TEntity).GetProperties().FirstOrDefault(x => x.GetCustomAttributes(typeof(KeyAttribute), false).Any());
            }
        }

        protected string GetKeyName()
        {
            EnsureKeyInfo();
            return keyInfo?.Name;
        }

        protected string GetKeyValue(TEntity entity)
        {
            EnsureKeyInfo();
            return keyInfo?.GetValue(entity)?.ToString();
        }

        /// <summary>
        /// The filter is inserted as SQL text after where; null or whitespace returns all rows. The
        /// query runs here, but rows are read only when the result is enumerated.
        /// </summary>
        public virtual IEnumerable<TEntity> GetByFilter(string filter)
        {
            string commandText = $"select * from {GetTableName()}";

            if (!string.IsNullOrWhiteSpace(filter))
                commandText += " where " + filter;

            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                command.CommandText = commandText;
                return ConvertFromReader(command.ExecuteReader());
            }
        }

        public virtual IEnumerable<TEntity> GetByIDList(List<string> idList)
        {
            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                // collate nocase makes the key match case-insensitive; an empty list yields in
                // ('').
                command.CommandText = $"select * from {GetTableName()} where {GetKeyName()} in {GetInQueryList(idList)} collate nocase";
                return ConvertFromReader(command.ExecuteReader());
            }
        }

        public virtual TEntity GetByID(object id)
        {
            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                // The parameter holds the text form of id, so a null id throws before the query
                // runs; if no row matches, the result is null.
                command.CommandText = $"select * from {GetTableName()} where {GetKeyName()} = @id collate nocase";
                command.Parameters.AddWithValue("@id", id.ToString());
                return ConvertFromReader(command.ExecuteReader()).FirstOrDefault();
            }
        }

        protected virtual void SetInsertParams(TEntity entity, SQLiteCommand command)
        {
            // The key parameter goes first, so it becomes the first column of the insert.
            command.Parameters.AddWithValue($"{SqLiteParamPrefix}{GetKeyName()}", GetKeyValue(entity));
            SetUpdateParams(entity, command);
        }

        protected string GetInsertStr(SQLiteCommand command)
        {
            var fields = new StringBuilder();
            var values = new StringBuilder();

            for (int i = 0; i < command.Parameters.Count; i++)
            {
                if (i > 0)
                {
                    fields.Append(SqLiteFieldSeparator);
                    values.Append(SqLiteFieldSeparator);
                }
                fields.Append(command.Parameters[i].ParameterName.Substring(SqLiteParamPrefix.Length));
                values.Append(command.Parameters[i].ParameterName);
            }

            return $"insert into {GetTableName()} ({fields.ToString()}) values ({values.ToString()}) ";
        }

        public virtual void Insert(TEntity entity)
        {
            // Expiration is set before the parameters are added because AddWithValue takes the
            // values at that moment.
            SetEntityExpiration(entity);

            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                SetInsertParams(entity, command);
                command.CommandText = GetInsertStr(command);
                command.ExecuteNonQuery();
            }
        }

        public virtual void Delete(string id)
        {
            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                command.CommandText = $"delete from {GetTableName()} where {GetKeyName()} = @id collate nocase";
                command.Parameters.AddWithValue("@id", id);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Unlike GetByFilter, only a null or empty filter counts as no filter here, and no filter
        /// deletes every row.
        /// </summary>
        public virtual void DeleteByFilter(string filter)
        {
            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                string commandText = $"delete from {GetTableName()}";

                if (!string.IsNullOrEmpty(filter))
                    commandText += $" where {filter}";

                command.CommandText = commandText;

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Adds the base columns; subclasses add their own before or after calling this, which only
        /// changes the column order in the generated SQL.
        /// </summary>
        protected virtual void SetUpdateParams(TEntity entity, SQLiteCommand command)
        {
            command.Parameters.AddWithValue($"{SqLiteParamPrefix}{nameof(TblEntity.Content)}", entity.Content);
            command.Parameters.AddWithValue($"{SqLiteParamPrefix}{nameof(TblEntity.UpdatedAt)}", entity.UpdatedAt);
            command.Parameters.AddWithValue($"{SqLiteParamPrefix}{nameof(TblEntity.ExpireAt)}", entity.ExpireAt);
        }

        protected string PrepareUpdateStr(SQLiteCommand command)
        {
            var updateParams = new StringBuilder();

            for (int i = 0; i < command.Parameters.Count; i++)
            {
                SQLiteParameter cur = command.Parameters[i];
                if (i > 0)
                {
                    updateParams.Append(SqLiteFieldSeparator);
                }
                updateParams.Append(cur.ParameterName.Substring(SqLiteParamPrefix.Length));
                updateParams.Append(SqLiteValueSeparator);
                updateParams.Append(cur.ParameterName);
            }

            return updateParams.ToString();
        }

        /// <summary>
        /// Writes the entity's current values without touching its timestamps; Update and
        /// Invalidate set those first.
        /// </summary>
        private void InternalUpdate(TEntity entity)
        {
            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                SetUpdateParams(entity, command);

                // The set clause is built before @keyValue is added, so the key is matched but
                // never written.
                command.CommandText = $"update {GetTableName()} set {PrepareUpdateStr(command)} where {GetKeyName()} = @keyValue collate nocase";
                command.Parameters.AddWithValue("@keyValue", GetKeyValue(entity));

                command.ExecuteNonQuery();
            }
        }

        public virtual void Update(TEntity entity)
        {
            SetEntityExpiration(entity);
            InternalUpdate(entity);
        }

        /// <summary>
        /// With no id this reports whether the table has any rows; count(*) always returns one row,
        /// so the result is whether its value is above zero.
        /// </summary>
        public virtual bool Exists(string id = null)
        {
            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                string keyCompare = "";
                if (!string.IsNullOrEmpty(id))
                {
                    keyCompare = $" where {GetKeyName()} = @id collate nocase";
                    command.Parameters.AddWithValue("@id", id);
                }

                command.CommandText = $"select count(*) from {GetTableName()} {keyCompare} limit 1";

                return Convert.ToInt32(command.ExecuteScalar() ?? 0) > 0;
            }
        }

        public virtual void Clear()
        {
            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                command.CommandText = $"delete from {GetTableName()}";

                command.ExecuteNonQuery();
            }
        }

        public virtual void Invalidate(TEntity entity)
        {
            // Changes the caller's entity as well as the row, and keeps UpdatedAt as it was.
            entity.ExpireAt = DateTime.MinValue;
            InternalUpdate(entity);
        }

        public virtual void InvalidateAll()
        {
            // Every row's ExpireAt is set to the minimum date in the same text format SetDirty
            // uses, so all rows read as expired.
            var sqliteMinDate = DateTime.MinValue.ToSqlDate();
            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                command.CommandText = $"update {GetTableName()} set {nameof(TblEntity.ExpireAt)} = '{sqliteMinDate}'";
                command.ExecuteNonQuery();
            }
        }

        private void SetEntityExpiration(TEntity entity)
        {
            entity.UpdatedAt = DateTime.Now;
            // A TTL of TimeSpan.MaxValue maps to DateTime.MaxValue, since adding it to the current
            // time would overflow; with a 30-minute TTL, a write at 10:00 expires at 10:30.
            entity.ExpireAt = EntityTtl == TimeSpan.MaxValue ? DateTime.MaxValue : entity.UpdatedAt + EntityTtl;
        }


        protected virtual IEnumerable<string> GetFieldsSql()
        {
            return Enumerable.Empty<string>();
        }

        private IEnumerable<string> GetBaseFieldsSql()
        {
            // Content may be NULL, but both timestamps are required.
            yield return $"[{nameof(TblEntity.Content)}] blob(2147483647)";
            yield return $"[{nameof(TblEntity.UpdatedAt)}] datetime NOT NULL";
            yield return $"[{nameof(TblEntity.ExpireAt)}] datetime NOT NULL";
        }

        protected virtual IEnumerable<string> GetKeyFieldSql()
        {
            // Each table is keyed on a Guid text column unless a subclass overrides this.
            yield return "[Guid] nvarchar(128) NOT NULL PRIMARY KEY";
        }

        protected virtual IEnumerable<string> GetAdditionalTableSql()
        {
            return Enumerable.Empty<string>();
        }

        protected virtual void CreateIndices()
        {
        }

        public void CreateTable()
        {
            using (SQLiteCommand command = new SQLiteCommand(Connection))
            {
                // Columns are ordered key, subclass fields, base fields, then extra table SQL; a
                // plain create table fails if the table already exists.
                IEnumerable<string> fieldsSql = GetKeyFieldSql().Concat(GetFieldsSql()).Concat(GetBaseFieldsSql()).Concat(GetAdditionalTableSql());
                command.CommandText = $"create table \"{GetTableName()}\" ({string.Join(", ", fieldsSql)})";
                command.ExecuteNonQuery();
            }
            // Indices are created only after the table exists.
            CreateIndices();
        }
    }
}
