/*
 * Base for screens that list selectable items with a search box and a tri-state select-all. The
 * constructor wraps the items in a single view, sorted with selected items first and filtered by
 * name, and listens for each item's IsSelected changes. SearchText re-filters that view, and
 * IsAllSelected reads and writes only the items the view shows. Derived classes supply Description
 * and read results through GetItems.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using System.Windows.Data;
using Infrastructure.Messaging.Interfaces;

namespace PDNAnalyzer.UI.ViewModels;

public abstract class ManageSelectableItemsViewModel<TSelectableViewModel> : ViewModelBase where TSelectableViewModel : SelectableViewModel
{
    #region Private fields

    private readonly IList<TSelectableViewModel> items;

    private string searchText;

    #endregion

    protected ManageSelectableItemsViewModel(IMessenger messenger, TSelectableViewModel[] items) : base(messenger)
    {
        this.items = items;

        foreach (var viewModel in this.items)
        {
            viewModel.PropertyChanged += OnItemPropertyChanged;
        }

        FilteredView = new CollectionViewSource {Source = this.items}.View;
        
        // Sorting descending on IsSelected puts true before false, so items that are already
        // selected appear first.
        FilteredView.SortDescriptions.Add(new SortDescription(nameof(SelectableViewModel.IsSelected), ListSortDirection.Descending));

        // SearchText is still null here, so every item passes the filter at first.
        FilteredView.Filter = SearchFilter;
        FilteredView.MoveCurrentToFirst();
    }

    public abstract string Description { get; }

    public IList<TSelectableViewModel> GetItems()
    {
        return items;
    }

    public string SearchText
    {
        get => searchText;
        set => SetAndRun(ref searchText, value, () =>
        {
            FilteredView?.Refresh();
            RaisePropertyChanged(nameof(IsAllSelected));
        });
    }

    public ICollectionView FilteredView { get; set; }

    /// <summary>
    /// Covers only visible items: three shown with two selected gives null, and an empty view gives
    /// true.
    /// </summary>
    public bool? IsAllSelected
    {
        get => GetIsAllSelected(FilteredView);
        set => SetIsAllSelected(FilteredView, value);
    }

    protected bool SearchFilter(object obj)
    {
        if (obj is not SelectableViewModel selectableViewModel)
        {
            return false;
        }

        return string.IsNullOrEmpty(SearchText)
               || selectableViewModel.Name.ToLower().Contains(SearchText.ToLower());
    }

    protected bool? GetIsAllSelected(ICollectionView collectionView)
    {
        if (collectionView is null)
        {
            return null;
        }

        if (collectionView.Cast<SelectableViewModel>().All(vm => vm.IsSelected))
        {
            return true;
        }

        if (collectionView.Cast<SelectableViewModel>().All(vm => !vm.IsSelected))
        {
            return false;
        }

        return null;
    }

    /// <summary>
    /// A null value is ignored, and items hidden by the filter keep their state.
    /// </summary>
    protected void SetIsAllSelected(ICollectionView collectionView, bool? value)
    {
        if (!value.HasValue || collectionView is null)
        {
            return;
        }

        foreach (var viewModel in collectionView.Cast<SelectableViewModel>())
        {
            viewModel.IsSelected = value.Value;
        }
    }

    /// <summary>
    /// Keeps the select-all box in step when a single item is toggled, since IsAllSelected is
    /// computed rather than stored.
    /// </summary>
    private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "IsSelected")
        {
            RaisePropertyChanged(nameof(IsAllSelected));
        }
    }
}
