namespace Melnotro.Edp.Search.Common.View.Services;

/// <summary>
/// The ids of the search views' events that their event manager passes on (the filters' and categories' own names).
/// </summary>
public static class StandardEventTypes
{
    public const string KeywordFilterChanged = "KeywordFilterChanged";

    public const string CategorySelected = "CategorySelected";

    public const string ParameterFiltersChanged = "ParameterFiltersChanged";
}
