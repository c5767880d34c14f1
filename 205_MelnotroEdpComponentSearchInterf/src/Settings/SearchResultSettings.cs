namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// Settings of the component search stored as JSON by its options manager: the result grid's
/// columns in their order.
/// </summary>
public class SearchResultSettings
{
    public List<SearchResultColumnSettings> Columns { get; set; } = new();
}

/// <summary>One column of the result grid: shown or not, its width, sort and group.</summary>
public class SearchResultColumnSettings
{
    public string FieldName { get; set; }

    public bool IsVisible { get; set; }

    public double Width { get; set; }

    public int SortOrder { get; set; }

    public int GroupIndex { get; set; } = -1;
}
