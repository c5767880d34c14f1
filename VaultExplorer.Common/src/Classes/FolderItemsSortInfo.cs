namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// The column a folder's item list is sorted by, its parameter type and the order ("asc" or
    /// "desc"; empty when unsorted).
    /// </summary>
    public struct FolderItemsSortInfo
    {
        /// <summary>A column sorted in a grid's order ("asc" or "desc"; empty when unsorted).</summary>
        public FolderItemsSortInfo(string columnName, GridColumnSortOrder sortOrder)
        {
            ColumnName = columnName;
            ColumnType = null;
            Order = sortOrder == GridColumnSortOrder.Ascending ? "asc" : sortOrder == GridColumnSortOrder.Descending ? "desc" : string.Empty;
        }

        public string ColumnName { get; set; }

        public string ColumnType { get; set; }

        public string Order { get; set; }

        /// <summary>
        /// The column's type counts only when testColumnType is set.
        /// </summary>
        public bool EqualTo(FolderItemsSortInfo other, bool testColumnType)
        {
            return ColumnName == other.ColumnName
                && Order == other.Order
                && (!testColumnType || ColumnType == other.ColumnType);
        }
    }

    /// <summary>How a grid column is sorted.</summary>
    public enum GridColumnSortOrder
    {
        NoSort,
        Ascending,
        Descending,
    }
}
