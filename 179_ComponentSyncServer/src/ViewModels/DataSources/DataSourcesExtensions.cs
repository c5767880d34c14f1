/*
 * Extension helpers for data source tables. One collects the column names a table's mappings use,
 * and the other joins a set of tables into a single text key.
 */
using System.Linq;
using ComponentSync.Core.Configuration;

namespace ComponentSync.Server.ViewModels.DataSources
{
    internal static class DataSourcesExtensions
    {
        /// <summary>
        /// Parameter-mapped column names, plus part-choice-mapped names for component tables. Union
        /// already drops duplicates.
        /// </summary>
        public static string[] GetMappedColumnNames(this DataSourceTable table)
        {
            var muColumns = table.ParameterMappings.GetMappedColumnNames();

            if (table is ComponentDataSourceTable componentTable)
            {
                return muColumns.Union(componentTable.PartChoiceMappings.GetMappedColumnNames()).Distinct().ToArray();
            }

            return muColumns.ToArray();
        }

        /// <summary>
        /// Joins each table's ToString with "|". Two tables rendering as "A" and "B" give "A|B",
        /// and order matters. A null or empty array gives an empty string.
        /// </summary>
        public static string GenerateViewId(this DataSourceTable[] tables)
        {
            if (tables == null || tables.Length == 0)
            {
                return string.Empty;
            }

            return string.Join("|", tables.Select(t => t.ToString()));
        }
    }
}
