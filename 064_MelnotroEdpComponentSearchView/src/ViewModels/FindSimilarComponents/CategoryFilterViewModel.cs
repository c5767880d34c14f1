/*
 * Holds the category criterion of a find-similar search: a category chosen from a list of root
 * categories, plus whether results must be in the same category, a different one, or any. Changing
 * either value raises SelectionChanged. The constructor copies the scope into a list and then
 * preselects the source component's category. It switches accuracy to Same unless that category is
 * null or the all-category entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf.Dialogs;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Converters;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.FindSimilarComponents;

public class CategoryFilterViewModel : ViewModelBase, ISearchAccuracyFilter, IValueEditor
{
    public bool IsEnabled { get; private set; }
    public string Name { get; set; } = "Category";
    public string DisplayName { get; set; } = "Category";

    public string Id { get; set; }
    public event Action SelectionChanged;
        
    public ValueEditType ValueEditType { get; } = ValueEditType.Custom;

    public List<CategoryViewModel> RootCategoriesScope { get; set; }

    private CategoryViewModel selectedCategory;


    private SearchAccuracy searchAccuracy;

    private readonly CategoryViewModel componentCategory;
    public SearchAccuracy SearchAccuracy
    {
        get => searchAccuracy;
        set
            => SetAndRun(ref searchAccuracy, value, OnSelectionChanged, nameof(SearchAccuracy));
    }

    public IEnumerable<SearchAccuracy> AvailableSearchAccuracies { get; } = new[]
    {
        SearchAccuracy.Any,
        SearchAccuracy.Same,
        SearchAccuracy.Different
    };

    public CategoryViewModel SelectedCategory
    {
        get => selectedCategory;
        set => SetAndRun(ref selectedCategory, value, OnSelectionChanged, nameof(SelectedCategory));
    }

    public CategoryFilterViewModel(CategoryViewModel componentCategory, IEnumerable<CategoryViewModel> categoriesScope)
    {
        this.componentCategory = componentCategory;
        // ToList copies the sequence, so later changes to the caller's enumerable do not change
        // the scope.
        RootCategoriesScope = categoriesScope.ToList();
        Setup();
    }

    /// <summary>
    /// Runs inside the constructor, so SelectionChanged raised by these setters has no subscriber
    /// yet.
    /// </summary>
    private void Setup()
    {
        SelectedCategory = componentCategory;
        
        // For a null or all-category component, SearchAccuracy keeps the enum's default value.
        if (componentCategory != null && !componentCategory.IsAllCategory)
            SearchAccuracy = SearchAccuracy.Same;
        
        IsEnabled = true;
    }

    private void OnSelectionChanged()
    {
        SelectionChanged?.Invoke();
    }
}
