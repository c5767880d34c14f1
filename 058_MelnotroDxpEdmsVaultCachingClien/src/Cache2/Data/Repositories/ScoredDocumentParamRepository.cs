/*
 * Stores in SQLite the parameters attached to a scored document, one row per parameter, each
 * linked to its parent row in the ScoredDocuments table. The table definition adds five columns
 * and a cascading foreign key, and CreateIndices adds lookup indexes on the parent Guid and on the
 * parameter name. UpdateFieldIndex learns column positions by name and caches them in fields, and
 * ReadRecord later uses them to map each row. SetUpdateParams binds the same five values by
 * @-prefixed property name.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Enums;
using Melnotro.Sdk.DxpAppServer.Contracts.SearchService.DTO.Search.Response;
using Melnotro.Dxp.Edms.VaultCachingClient.Cache.Data.Models;

namespace Melnotro.Dxp.Edms.VaultCachingClient.Cache2.Data.Repositories;

internal class ScoredDocumentParamRepository : GenericRepository<TblScoredDocumentParam>
{
    /// <summary>
    /// Each position stays -1 until UpdateFieldIndex sees a column with the matching name, and
    /// ReadRecord assumes all six have been set.
    /// </summary>
    private int guidIndex = -1;
    private int scoredDocumentGuidIndex = -1;
    private int paramTypeIndex = -1;
    private int paramNameIndex = -1;
    private int paramValueIndex = -1;
    private int paramValueNormIndex = -1;

    public ScoredDocumentParamRepository(SQLiteConnection connection, TimeSpan entityTtl) : base(connection, entityTtl) { }

    protected override void UpdateFieldIndex(int index, string name)
    {
        if (string.CompareOrdinal(name, nameof(TblScoredDocumentParam.Guid)) == 0)
        {
            guidIndex = index;
        }
        else if (string.CompareOrdinal(name, nameof(TblScoredDocumentParam.ScoredDocumentGuid)) == 0)
        {
            scoredDocumentGuidIndex = index;
        }
        else if (string.CompareOrdinal(name, nameof(TblScoredDocumentParam.ParamType)) == 0)
        {
            paramTypeIndex = index;
        }
        else if (string.CompareOrdinal(name, nameof(TblScoredDocumentParam.ParamName)) == 0)
        {
            paramNameIndex = index;
        }
        else if (string.CompareOrdinal(name, nameof(TblScoredDocumentParam.ParamValue)) == 0)
        {
            paramValueIndex = index;
        }
        else if (string.CompareOrdinal(name, nameof(TblScoredDocumentParam.ParamValueNorm)) == 0)
        {
            paramValueNormIndex = index;
        }
    }

    protected override void ReadRecord(SQLiteDataReader reader, TblScoredDocumentParam result)
    {
        result.Guid = reader.GetString(guidIndex);
        result.ScoredDocumentGuid = reader.GetString(scoredDocumentGuidIndex);
        // ParamType is stored as the enum's integer value (see SetUpdateParams), so this cast
        // restores it, and an integer with no named member still casts without error.
        result.ParamType = (DtoFieldType) reader.GetInt32(paramTypeIndex);
        result.ParamName = reader.GetString(paramNameIndex);
        result.ParamValue = reader.GetStringNullable(paramValueIndex);
        // A NULL ParamValueNorm becomes null rather than 0, which keeps a missing normalised value
        // distinct from a real zero.
        result.ParamValueNorm = reader.IsDBNull(paramValueNormIndex) ? null : reader.GetDouble(paramValueNormIndex);

        base.ReadRecord(reader, result);
    }

    protected override void SetUpdateParams(TblScoredDocumentParam entity, SQLiteCommand command)
    {
        base.SetUpdateParams(entity, command);

        command.Parameters.AddWithValue($"@{nameof(entity.ScoredDocumentGuid)}", entity.ScoredDocumentGuid);
        // The int cast matches the int column declared in GetFieldsSql.
        command.Parameters.AddWithValue($"@{nameof(entity.ParamType)}", (int) entity.ParamType);
        command.Parameters.AddWithValue($"@{nameof(entity.ParamName)}", entity.ParamName);
        command.Parameters.AddWithValue($"@{nameof(entity.ParamValue)}", entity.ParamValue);
        command.Parameters.AddWithValue($"@{nameof(entity.ParamValueNorm)}", entity.ParamValueNorm);
    }

    protected override IEnumerable<string> GetAdditionalTableSql()
    {
        // Deleting a row in ScoredDocuments also deletes its parameter rows, provided SQLite
        // foreign key enforcement is enabled on the connection.
        yield return $"FOREIGN KEY({nameof(TblScoredDocumentParam.ScoredDocumentGuid)}) REFERENCES \"ScoredDocuments\"({nameof(TblScoredDocument.Guid)}) ON DELETE CASCADE";
    }

    protected override IEnumerable<string> GetFieldsSql()
    {
        // SQLite gives the nvarchar columns text affinity and the float column real affinity, and
        // only ParamValue and ParamValueNorm allow NULL.
        yield return $"[{nameof(TblScoredDocumentParam.ScoredDocumentGuid)}] nvarchar(128) NOT NULL";
        yield return $"[{nameof(TblScoredDocumentParam.ParamType)}] int NOT NULL";
        yield return $"[{nameof(TblScoredDocumentParam.ParamName)}] nvarchar NOT NULL";
        yield return $"[{nameof(TblScoredDocumentParam.ParamValue)}] nvarchar";
        yield return $"[{nameof(TblScoredDocumentParam.ParamValueNorm)}] float";
    }

    protected override void CreateIndices()
    {
        base.CreateIndices();

        // One command object is reused for both statements by swapping its text.
        using var c = new SQLiteCommand(Connection);

        c.CommandText =
            $"create index \"IX_{nameof(TblScoredDocumentParam.ScoredDocumentGuid)}\" " +
            $"on \"{GetTableName()}\" (\"{nameof(TblScoredDocumentParam.ScoredDocumentGuid)}\")";

        c.ExecuteNonQuery();

        // The index on ParamName lets lookups by parameter name avoid a full table scan.
        c.CommandText =
            $"create index \"IX_ScoredDocumentParams_{nameof(TblScoredDocumentParam.ParamName)}\" " +
            $"on \"{GetTableName()}\" (\"{nameof(TblScoredDocumentParam.ParamName)}\")";
        c.ExecuteNonQuery();
    }
}
