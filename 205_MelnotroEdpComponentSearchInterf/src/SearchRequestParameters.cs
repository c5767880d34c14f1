using System.ComponentModel;
using System.Runtime.CompilerServices;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// What a search of a category asks for: the keyword (or several keys), the parameter filters the
/// user chose (with and without all their available values), the filters the category hides and
/// the column sorting. Each change is announced; taking another's values at once or a reset is
/// announced by <see cref="Changed"/> too, so the filter views take the new selection.
/// </summary>
public class SearchRequestParameters : INotifyPropertyChanged
{
    private string keyword;
    private List<string> multipleKeys;
    private List<FilterGroup> parameterFilters = new List<FilterGroup>();
    private List<FilterGroup> parameterFiltersWithAllAvailableValues = new List<FilterGroup>();
    private List<FilterGroup> hiddenParameterFilters = new List<FilterGroup>();
    private List<CustomColumnSortDescription> sortDescriptions = new List<CustomColumnSortDescription>();

    public event PropertyChangedEventHandler PropertyChanged;

    public event Action Changed;

    public string Keyword
    {
        get => keyword;
        set => Set(ref keyword, value);
    }

    public List<string> MultipleKeys
    {
        get => multipleKeys;
        set => Set(ref multipleKeys, value);
    }

    public List<FilterGroup> ParameterFilters
    {
        get => parameterFilters;
        set => Set(ref parameterFilters, value ?? new List<FilterGroup>());
    }

    public List<FilterGroup> ParameterFiltersWithAllAvailableValues
    {
        get => parameterFiltersWithAllAvailableValues;
        set => Set(ref parameterFiltersWithAllAvailableValues, value ?? new List<FilterGroup>());
    }

    public List<FilterGroup> HiddenParameterFilters
    {
        get => hiddenParameterFilters;
        set => Set(ref hiddenParameterFilters, value ?? new List<FilterGroup>());
    }

    public List<CustomColumnSortDescription> SortDescriptions
    {
        get => sortDescriptions;
        set => Set(ref sortDescriptions, value ?? new List<CustomColumnSortDescription>());
    }

    /// <summary>
    /// Takes the keyword, the chosen filters and the sorting of <paramref name="other"/> (stored
    /// settings); the hidden filters stay the category's.
    /// </summary>
    public void Set(SearchRequestParameters other)
    {
        if (other == null)
        {
            return;
        }

        Keyword = other.Keyword;
        MultipleKeys = other.MultipleKeys;
        ParameterFilters = other.ParameterFilters.Select(x => x.Copy()).ToList();
        ParameterFiltersWithAllAvailableValues = other.ParameterFiltersWithAllAvailableValues.Select(x => x.Copy()).ToList();
        SortDescriptions = other.SortDescriptions.ToList();
        Changed?.Invoke();
    }

    /// <summary>
    /// Clears the keyword, the keys and the chosen filters; the hidden filters and the sorting stay.
    /// </summary>
    public void Reset()
    {
        Keyword = null;
        MultipleKeys = null;
        ParameterFilters = new List<FilterGroup>();
        ParameterFiltersWithAllAvailableValues = new List<FilterGroup>();
        Changed?.Invoke();
    }

    private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return;
        }

        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
