namespace Melnotro.ConstraintsManager.UI.Messages
{
    /// <summary>
    /// The breadth of a column update: every column, one group, or a single column.
    /// </summary>
    public enum ColumnUpdateScoup
    {
        All,
        Group,
        Column,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        ColumnVisibility,
        ColumnGroup = Group
    }
}
