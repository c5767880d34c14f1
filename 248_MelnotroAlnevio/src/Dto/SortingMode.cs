namespace Melnotro.Alnevio.Dto;

/// <summary>
/// The order of a search's components: by name, or by how well they match the query.
/// </summary>
public enum SortingMode
{
    NameAsc = 0,
    SearchMatches = 1
}
