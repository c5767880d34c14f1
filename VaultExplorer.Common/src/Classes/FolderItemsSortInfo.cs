namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// The column a folder's item list is sorted by, its parameter type and the order ("asc" or
    /// "desc"; empty when unsorted).
    /// </summary>
    public struct FolderItemsSortInfo
    {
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
}
