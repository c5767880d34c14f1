using ConstraintsManager.Contracts.DataModels;
using RT_PCB;

namespace ConstraintsManager.Module.DataModels;

/// <summary>
/// The rule a cross probe from the board asks the views to show: its unique id and, for a
/// clearance matrix cell, the row and column items and whether it is the same-net clearance.
/// </summary>
public class HighLightRule : IHighLightRule
{
    public HighLightRule(string uniqueId, string rowName, string columnName, TMatrixItemType rowType,
        TMatrixItemType columnType, bool isSameNetClearance)
    {
        UniqueId = uniqueId;
        RowName = rowName;
        ColumnName = columnName;
        RowType = rowType;
        ColumnType = columnType;
        IsSameNetClearance = isSameNetClearance;
    }

    public string UniqueId { get; }
    public string RowName { get; }
    public string ColumnName { get; }
    public TMatrixItemType RowType { get; }
    public TMatrixItemType ColumnType { get; }
    public bool IsSameNetClearance { get; }
}
