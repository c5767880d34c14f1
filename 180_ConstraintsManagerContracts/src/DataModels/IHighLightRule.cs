using RT_PCB;

namespace ConstraintsManager.Contracts.DataModels;

/// <summary>
/// A rule to highlight in the views: its unique id and, for a clearance matrix cell, the row and
/// column items (names and kinds) and whether it is the same-net clearance.
/// </summary>
public interface IHighLightRule
{
    string UniqueId { get; }
    string RowName { get; }
    string ColumnName { get; }
    TMatrixItemType RowType { get; }
    TMatrixItemType ColumnType { get; }
    bool IsSameNetClearance { get; }
}
