namespace Melnotro.Edp.ComponentSearch.Interfaces.Settings;

/// <summary>
/// A category of a source's tree (by id) and whether it is expanded.
/// </summary>
public class CategoryParameters
{
    public string Id { get; set; }

    public bool IsExpanded { get; set; }
}
