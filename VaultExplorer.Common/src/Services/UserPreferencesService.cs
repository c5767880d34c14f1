using System.Collections.Generic;
using System.Linq;
using Rt_EDMS;

namespace VaultExplorer.Common.Services
{
    /// <summary>
    /// The columns the user chose to see in a folder's grid, kept per grid (key) and folder (id) while
    /// the program runs; a folder with no choice shows the grid's default columns.
    /// </summary>
    public static class UserPreferencesService
    {
        private static readonly Dictionary<string, string[]> visibleColumns = new Dictionary<string, string[]>();

        public static IEnumerable<string> GetVisibleColumns(string id, string key, IEDMS_Vault vault, IEnumerable<string> defaultColumns)
        {
            lock (visibleColumns)
            {
                return visibleColumns.TryGetValue(Key(id, key), out var columns) ? columns.ToList() : defaultColumns.ToList();
            }
        }

        public static void SetVisibleColumns(string id, string key, IEnumerable<string> columns)
        {
            lock (visibleColumns)
            {
                visibleColumns[Key(id, key)] = columns.ToArray();
            }
        }

        private static string Key(string id, string key) => key + "|" + id;
    }
}
