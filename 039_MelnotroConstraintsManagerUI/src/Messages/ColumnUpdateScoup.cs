namespace Melnotro.ConstraintsManager.UI.Messages
{
    /// <summary>
    /// The breadth of a column update: every column, one group, or a single column.
    /// </summary>
    public enum ColumnUpdateScoup
    {
        All,
        Group,
        Column
    }
}
