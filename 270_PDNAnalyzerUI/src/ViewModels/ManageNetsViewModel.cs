/*
 * Lets the user pick power nets to analyze, each paired with a reference net. Items are split on
 * Model.IsDcNet into a power list and a custom list. Each list has its own filtered view that
 * shows selected items first, plus a tri-state select-all, and one SearchText filters both lists.
 * Every item also gets the same grouped view of all net models to pick its reference net from.
 * GetSelectedNetworks turns the selected items into a map from each net to its reference net.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.UI.Infrastructure;
using PDNAnalyzer.UI.Infrastructure.ViewModels;
using PDNAnalyzer.UI.Infrastructure.ViewModels.Messages;
using PDNAnalyzer.UI.Properties;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;


namespace PDNAnalyzer.UI.ViewModels;

public class ManageNetsViewModel : ViewModelBase
{
    #region Private fields

    /// <summary>
    /// Holds every item, DC or not, while PowerNetsView and CustomNetsView each show one part of
    /// it.
    /// </summary>
    private readonly SelectableNetViewModel[] sourceNetItems;

    private ICommand toggleShowCustomNetsCommand;

    private bool isVisibleCustomNets;

    private string searchText;

    #endregion

    public ManageNetsViewModel(SelectableNetViewModel[] netItems)
    {
        // Must be set before GroupReferenceNetCollectionView runs, because that method reads the
        // items through SourceNetItems.
        sourceNetItems = netItems;
        InitializePowerNets(netItems);
        InitializeCustomNets(netItems);

        GroupReferenceNetCollectionView();
    }

    public IList<SelectableNetViewModel> SourceNetItems => sourceNetItems;

    public ICollectionView PowerNetsView { get; set; }

    public ICollectionView CustomNetsView { get; set; }

    public string SearchText
    {
        get => searchText;
        set => SetAndRun(ref searchText, value, RefreshViews);
    }

    public string Description => Resource.PDNAnalyzer_SelectPowerNetsToAnalyze;

    public bool? IsSelectedAllPowerNets
    {
        get => GetIsAllSelected(PowerNetsView);
        set => SetIsAllSelected(PowerNetsView, value);
    }

    public bool? IsSelectedAllCustomNets
    {
        get => GetIsAllSelected(CustomNetsView);
        set => SetIsAllSelected(CustomNetsView, value);
    }

    /// <summary>
    /// Checks only the items that pass the search filter. With two nets visible and one selected,
    /// the result is null. An empty or fully filtered view gives true, because All holds when there
    /// are no items.
    /// </summary>
    private static bool? GetIsAllSelected(ICollectionView collectionView)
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
    /// Writes only to visible items, so using select-all during a search leaves hidden nets as they
    /// were. A null value, the mixed state, changes nothing.
    /// </summary>
    private static void SetIsAllSelected(ICollectionView collectionView, bool? value)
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

    public bool IsVisibleCustomNets
    {
        get => isVisibleCustomNets;
        set => this.Set(ref isVisibleCustomNets, value);
    }

    public ICommand ToggleShowCustomNetsCommand => toggleShowCustomNetsCommand ??= new SimpleCommand(ToggleShowCustomNetsAction);

    /// <summary>
    /// Keys are the models of the selected items and values are their ReferenceNet. Every item is
    /// read, not only the visible ones, and ToDictionary throws if two selected items share a
    /// Model.
    /// </summary>
    public Dictionary<INetDataModel, INetDataModel> GetSelectedNetworks()
    {
        return SourceNetItems
            .Where(selectableNetViewModel => selectableNetViewModel.IsSelected)
            .ToDictionary(powerNet => powerNet.Model, groundNet => groundNet.ReferenceNet);
    }

    private void InitializePowerNets(IEnumerable<SelectableNetViewModel> items)
    {
        // Each item ends up in exactly one list: DC nets go here and the rest go to
        // InitializeCustomNets.
        var powerNetsViewModels = items.Where(netViewModel => netViewModel.Model.IsDcNet).ToList();
        foreach (var netViewModel in powerNetsViewModels)
        {
            netViewModel.PropertyChanged += OnPowerNetItemPropertyChanged;
        }

        PowerNetsView = new ListCollectionView(powerNetsViewModels);

        PowerNetsView.SortDescriptions.Add(new SortDescription(nameof(SelectableViewModel.IsSelected), ListSortDirection.Descending));

        // SearchText is still null during construction, so every net passes the filter until text
        // is entered.
        PowerNetsView.Filter = SearchFilter;
        PowerNetsView.MoveCurrentToFirst();
    }

    private void InitializeCustomNets(IEnumerable<SelectableNetViewModel> items)
    {
        var customNetsViewModels = items.Where(netViewModel => !netViewModel.Model.IsDcNet).ToList();
        foreach (var netViewModel in customNetsViewModels)
        {
            netViewModel.PropertyChanged += OnCustomNetItemPropertyChanged;
        }

        CustomNetsView = new ListCollectionView(customNetsViewModels);

        CustomNetsView.SortDescriptions.Add(new SortDescription(nameof(SelectableViewModel.IsSelected), ListSortDirection.Descending));

        CustomNetsView.Filter = SearchFilter;
        CustomNetsView.MoveCurrentToFirst();

        // Opens the custom list at start when one of its nets is already selected, so that
        // selection is not hidden.
        ShowCustomNetsIfAnySelected(customNetsViewModels);
    }

    private void ToggleShowCustomNetsAction()
    {
        IsVisibleCustomNets = !IsVisibleCustomNets;
    }

    private bool SearchFilter(object item)
    {
        if (item is not SelectableViewModel selectableViewModel)
        {
            return false;
        }

        // Matches a substring without regard to case by lowering both sides. For the text "vcc",
        // the name "VCC_1V8" passes, and null or empty text shows every item.
        return string.IsNullOrEmpty(SearchText)
               || selectableViewModel.Name.ToLower().Contains(SearchText.ToLower());
    }

    private void GroupReferenceNetCollectionView()
    {
        // The view holds the net models rather than the selectable wrappers, so the reference
        // choices list every net, selected or not.
        var referenceNetsView = new ListCollectionView(SourceNetItems.Select(selectableNetViewModel => selectableNetViewModel.Model).ToArray()) { CustomSort = new ColumnCustomSorter() };
        referenceNetsView.SortDescriptions.Add(new SortDescription(nameof(SelectableViewModel.Name), ListSortDirection.Ascending));

        // Grouping on IsDcNet puts DC nets and other nets in separate groups among the reference
        // choices.
        referenceNetsView.GroupDescriptions?.Add(new PropertyGroupDescription(nameof(INetDataModel.IsDcNet)));

        foreach (var netViewModel in SourceNetItems)
        {
            netViewModel.ReferenceNetsView = referenceNetsView;
        }
    }

    private void ShowCustomNetsIfAnySelected(IEnumerable<SelectableNetViewModel> selectableNetViewModels)
    {
        var anySelectedItem = selectableNetViewModels.Any(selectableNetViewModel => selectableNetViewModel.IsSelected);
        if (anySelectedItem)
        {
            IsVisibleCustomNets = true;
        }
    }

    /// <summary>
    /// Re-filters and re-sorts both lists, then raises both select-all properties, because the
    /// visible items they are computed over have changed.
    /// </summary>
    private void RefreshViews()
    {
        PowerNetsView.Refresh();
        CustomNetsView.Refresh();

        RaisePropertyChanged(nameof(IsSelectedAllPowerNets));
        RaisePropertyChanged(nameof(IsSelectedAllCustomNets));
    }

    private void OnPowerNetItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "IsSelected")
        {
            RaisePropertyChanged(nameof(IsSelectedAllPowerNets));
        }
    }

    private void OnCustomNetItemPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "IsSelected")
        {
            RaisePropertyChanged(nameof(IsSelectedAllCustomNets));
        }
    }
}
