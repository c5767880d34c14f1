/*
 * The top-level filter panel: it combines categories, parameter filters and a keyword filter, and
 * HasSelected is true when any of the three has a selection. The constructor registers three event
 * handlers. Category and parameter-filter events both lead to OnSelectionChanged, which raises
 * HasSelected again and forwards the change to both child panels, while the keyword event only
 * raises HasSelected again. ResetCommand clears the keyword, then the categories, then the
 * parameter filters.
 */
namespace Melnotro.Edp.Search.Common.View.ViewModels;

using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.ViewModels.Filters;

public sealed class FiltersViewModel : NotifyPropertyChangedBase
{
    public CategoriesPanelViewModel CategoriesPanel { get; }

    public ParameterFiltersViewModel ParameterFilters { get; }

    public ICommand ResetCommand { get; }

    public bool HasSelected => this.CategoriesPanel.HasSelected || this.ParameterFilters.HasSelected || this.SearchKeywordFilter.IsSelected;

    public TextValueFilterViewModel SearchKeywordFilter { get; }

    public string SearchKeywordText
    {
        // The keyword text reads as empty while the keyword filter is not selected; the setter
        // writes the text either way.
        get => this.SearchKeywordFilter.IsSelected ? this.SearchKeywordFilter.Text : string.Empty;
        set => this.SearchKeywordFilter.Text = value;
    }

    public FiltersViewModel(CategoriesPanelViewModel categoriesPanel, ParameterFiltersViewModel parameterFilters, TextValueFilterViewModel searchKeyworkFilter, IEventManager manager)
    {
        this.CategoriesPanel = categoriesPanel;
        this.ParameterFilters = parameterFilters;
        // The cast picks the Action overload of SimpleCommand.
        this.ResetCommand = new SimpleCommand((Action)this.Reset);
        this.SearchKeywordFilter = searchKeyworkFilter;

        manager.RegisterEventHandler("CategorySelected", this.CategorySelectedHandler);
        manager.RegisterEventHandler("ParameterFiltersChanged", this.ParameterFiltersChanged);
        manager.RegisterEventHandler("KeywordFilterChanged", this.KeywordFilterChangedHandler);
    }

    private Task ParameterFiltersChanged() => this.SaveStateForCategoryAsync();

    private Task CategorySelectedHandler() => this.LoadStateForCategoryAsync();

    private Task KeywordFilterChangedHandler()
    {
        this.OnPropertyChanged(nameof(this.HasSelected));
        // The handlers do their work at once and return a completed task.
        return Task.FromResult(true);
    }

    private void Reset()
    {
        this.SearchKeywordFilter.IsSelected = false;
        this.CategoriesPanel.Reset();
        this.ParameterFilters.Reset();
    }

    private void OnSelectionChanged()
    {
        this.RaisePropertyChanged(nameof(this.HasSelected));
        this.CategoriesPanel.OnSelectionChanged();
        // Null is passed to the parameter filters' OnSelectionChanged.
        this.ParameterFilters.OnSelectionChanged(null);
    }

    private Task LoadStateForCategoryAsync()
    {
        this.OnSelectionChanged();
        return Task.FromResult(true);
    }

    private Task SaveStateForCategoryAsync()
    {
        this.OnSelectionChanged();
        return Task.FromResult(true);
    }
}
