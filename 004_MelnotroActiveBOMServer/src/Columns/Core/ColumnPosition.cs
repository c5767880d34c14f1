namespace Melnotro.ActiveBOM.Server.Columns.Core;

/// <summary>
/// Where a column is inserted among the visible ones: first, last, or right after another column.
/// </summary>
public readonly struct ColumnPosition
{
    private ColumnPosition(bool atStart, IColumn after)
    {
        AtStart = atStart;
        After = after;
    }

    public bool AtStart { get; }
    public IColumn After { get; }

    public static ColumnPosition First => new(true, null);
    public static ColumnPosition Last => new(false, null);
    public static ColumnPosition NextTo(IColumn column) => new(false, column);

    /// <summary>
    /// The index a column goes to in the list: after the given column when it is in the list, else
    /// at the start or the end.
    /// </summary>
    public int IndexIn<T>(System.Collections.Generic.IList<T> columns) where T : IColumn
    {
        if (After is T after)
        {
            var index = columns.IndexOf(after);
            if (index >= 0)
                return index + 1;
        }
        return AtStart ? 0 : columns.Count;
    }
}
