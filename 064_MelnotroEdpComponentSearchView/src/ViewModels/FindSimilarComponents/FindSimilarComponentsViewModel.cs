using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

/// <summary>
/// The find-similar dialog of one component: its category and each displayed parameter as a
/// filter whose accuracy (any, same, similar, different) the user chooses; applied, it gives the
/// filters and the virtual source of the similar-components search.
/// </summary>
public class FindSimilarComponentsViewModel : ViewModelBase, IFindSimilarComponentsViewModel
{
    public const string ComponentTypeFilterId = "ComponentType";

    private readonly Action<FindSimilarComponentsViewModel> apply;
    private readonly ISearchSource originSource;
    private readonly CategoryValue originRoot;
    private bool isShowMoreTechnicalFilters;

    public FindSimilarComponentsViewModel(ComponentViewModel componentViewModel, ComponentSearchFeatureSupportViewModel featureSupport,
        SearchSourcesViewModel searchSourcesViewModel, Action<FindSimilarComponentsViewModel> apply, List<string> availableColumns)
    {
        ComponentViewModel = componentViewModel;
        this.apply = apply;
        ColumnsToShowInResults = availableColumns ?? new List<string>();

        var context = searchSourcesViewModel.GetCurrentSourceContext();
        originSource = context?.SearchSource;
        originRoot = context?.CategoryViewModel?.Value as CategoryValue;
        var roots = searchSourcesViewModel.CategoriesPanel.CategoriesCollection.Values.ToList();
        var componentCategory = roots.GetFlatListFromTree(c => c.SubCategories)
            .FirstOrDefault(c => Equals(c.Id?.ToString(), componentViewModel.CategoryId) || c.Guid == componentViewModel.CategoryId);
        CategoryFilter = new CategoryFilterViewModel(componentCategory, roots);

        foreach (var parameter in componentViewModel.Component.DisplayedParameters ?? new List<Melnotro.Edp.ComponentSearch.Interfaces.Dto.ComponentParameter>())
        {
            if (parameter.Unit != null)
            {
                TechnicalFilters.Add(new ParameterFilterViewModel(parameter.Name, parameter.Name, parameter.Name, parameter.Value,
                    new ValueDescriptor(ValueKind.Double, parameter.Unit)));
            }
            else
            {
                TextFilters.Add(new TextFilterViewModel(parameter.Name, parameter.Name, parameter.Name, parameter.Value));
            }
        }

        foreach (var filter in AllFilters)
        {
            filter.SelectionChanged += () => IsApplied = false;
        }
    }

    public ComponentViewModel ComponentViewModel { get; }

    private IEnumerable<ISearchAccuracyFilter> AllFilters
        => new ISearchAccuracyFilter[] { CategoryFilter }.Concat(TechnicalFilters).Concat(TextFilters);

    public List<string> ColumnsToShowInResults { get; set; }

    public CategoryFilterViewModel CategoryFilter { get; }

    public List<ParameterFilterViewModel> TechnicalFilters { get; } = new();

    public List<TextFilterViewModel> TextFilters { get; } = new();

    /// <summary>Set once the filters went to a search, cleared by a change of any filter.</summary>
    public bool IsApplied { get; private set; }

    public bool IsModelsFilterAvailable => ComponentViewModel.IsManaged;

    public bool IsShowMoreTechnicalFilters
    {
        get => isShowMoreTechnicalFilters;
        set => SetAndRun(ref isShowMoreTechnicalFilters, value, () => OnPropertyChanged(nameof(VisibleTechnicalFilters)), nameof(IsShowMoreTechnicalFilters));
    }

    /// <summary>The filters of the grid's columns, or all of them when more are asked for.</summary>
    public IEnumerable<ParameterFilterViewModel> VisibleTechnicalFilters => IsShowMoreTechnicalFilters
        ? TechnicalFilters
        : TechnicalFilters.Where(f => ColumnsToShowInResults.Contains(f.Name));

    /// <summary>The dialog's apply: the search runs with the filters as they stand.</summary>
    public void Apply() => apply?.Invoke(this);

    /// <summary>
    /// A filter group for each filter whose accuracy is not "any": same and different compare
    /// the value, similar takes the range between the filter's bounds.
    /// </summary>
    public List<FilterGroup> GetAppliedFilters()
    {
        var result = new List<FilterGroup>();
        if (CategoryFilter.SearchAccuracy == SearchAccuracy.Different && CategoryFilter.SelectedCategory != null)
        {
            var name = CategoryFilter.SelectedCategory.Value.Value;
            result.Add(new FilterGroup(ComponentTypeFilterId, "Component Type", ComponentTypeFilterId, false,
                new[] { new ParameterFilterValue(name, name, EqualityCondition.NotEqual) }, ValueDescriptor.Text));
            ComponentSearchAnalytics.TrackFindSimilarAppliedCategory(name, CategoryFilter.SearchAccuracy);
        }

        foreach (var filter in TechnicalFilters.Where(f => f.SearchAccuracy != SearchAccuracy.Any))
        {
            var available = new FilterGroup(filter.Id, filter.DisplayName, filter.Name, false, double.MinValue, double.MaxValue, filter.ValueDescriptor);
            result.Add(filter.SearchAccuracy == SearchAccuracy.Similar
                ? FilterGroupBuilder.BuildRangedValueFilterGroup(filter, available)
                : FilterGroupBuilder.BuildSingleValueFilterGroup(filter, available,
                    filter.SearchAccuracy == SearchAccuracy.Same ? EqualityCondition.Equal : EqualityCondition.NotEqual));
            ComponentSearchAnalytics.TrackFindSimilarAppliedFilter(filter.Name, filter.SearchAccuracy);
        }

        foreach (var filter in TextFilters.Where(f => f.SearchAccuracy != SearchAccuracy.Any))
        {
            result.Add(FilterGroupBuilder.BuildTextFilterGroup(filter));
            ComponentSearchAnalytics.TrackFindSimilarAppliedFilter(filter.Name, filter.SearchAccuracy);
        }

        return result;
    }

    /// <summary>
    /// The virtual source searched: the component's source, under its category when the
    /// category must be the same, else under the source's root.
    /// </summary>
    public ISearchSource GetAppliedSearchSource()
    {
        var root = CategoryFilter.SearchAccuracy == SearchAccuracy.Same && CategoryFilter.SelectedCategory?.Value is CategoryValue category
            ? category
            : originRoot;
        IsApplied = true;
        return new SimilarComponentsSearchSource(originSource, root, ComponentViewModel.Name);
    }
}
