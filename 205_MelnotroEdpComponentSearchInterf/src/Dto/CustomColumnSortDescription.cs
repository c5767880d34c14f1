namespace Melnotro.Edp.ComponentSearch.Interfaces.Dto;

/// <summary>
/// The sorting of one result column: its header (the parameter's display name), the parameter's
/// name and the direction (no direction sorts descending), and whether results are grouped by it.
/// </summary>
public class CustomColumnSortDescription
{
    public string Header { get; set; }

    public string ParamName { get; set; }

    public bool? IsSortedAscending { get; set; }

    public bool IsGroupingColumn { get; set; }
}
