/*
 * Lists the document's non-predefined net classes, grouped by element type, and the nets of its
 * predefined class, filtering both lists by a case-insensitive search string. It keeps tri-state
 * "select all" flags for each class group and for the whole net list. When an item's selection
 * changes, the matching flag is recomputed. Setting a flag pushes that selection to the visible
 * items, and a suspend field stops those per-item events from recomputing the flag mid-loop. It
 * also runs a specifications popup for one item at a time and writes the applied specifications
 * back to that item.
 */
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace SIAnalyzer.UI.ViewModels;

public class ManageNetsViewModel2 : NotifyPropertyChangedBase
{
    private readonly ISIARepository repository;

    #region Nets search and selection

    /// <inheritdoc cref="IsEverythingSelectedInAllNets"/>
    private bool? isEverythingSelectedInAllNets;

    public ListCollectionView NetClassesView { get; }

    /// <summary>
    /// The count covers only items that pass the filter, so this turns true when a search matches
    /// no class.
    /// </summary>
    public bool IsNoClasses => NetClassesView == null || NetClassesView.Count == 0;

    /// <summary>
    /// The setter applies only the first group entry in the supplied flags, and that entry's
    /// selection must be non-null.
    /// </summary>
    public ISelectedClassGroupFlags FullySelectedNetClassGroups
    {
        get => fullySelectedNetClassGroups;
        set => ApplyNewSelectedNetClassGroups(value);
    }

    public ListCollectionView AllNetsView { get; }

    public bool IsNoNetsInAllNets => AllNetsView == null || AllNetsView.Count == 0;

    private bool isAllNetsExpanded;
    public bool IsAllNetsExpanded
    {
        get => isAllNetsExpanded;
        set => Set(ref isAllNetsExpanded, value);
    }

    public bool? IsEverythingSelectedInAllNets
    {
        get => isEverythingSelectedInAllNets;
        set => ApplyNewIsEverythingSelectedInAllNets(value);
    }

    private string searchString;
    public string SearchString
    {
        get => searchString;
        set
        {
            // Refreshes and recomputes only when the stored search text actually changed.
            if (Set(ref searchString, value))
            {
                // The views are refreshed before the flags are recomputed, because the flags count
                // only the items a view currently shows.
                NetClassesView.Refresh();
                AllNetsView.Refresh();

                UpdateFullySelectedNetClassGroups();
                UpdateIsEverythingSelectedInAllNets();

                OnPropertyChanged(nameof(IsNoClasses));
                OnPropertyChanged(nameof(IsNoNetsInAllNets));

                // A non-blank search with matching nets expands the net list; clearing the search
                // leaves it expanded.
                if (!string.IsNullOrWhiteSpace(searchString) && !AllNetsView.IsEmpty)
                {
                    IsAllNetsExpanded = true;
                }
            }
        }
    }
    #endregion

    #region Specification Popup
    /// <inheritdoc cref="IsPopupOpen"/>
    private bool isSpecsPopupOpen;
    private ManageNetsItemViewModel specsPopupItem;

    public bool IsPopupOpen
    {
        get => isSpecsPopupOpen;
        set
        {
            // Closing forgets the item and its popup view model, so a later request for the same
            // item builds a fresh popup instead of toggling it shut.
            if (Set(ref isSpecsPopupOpen, value) && !isSpecsPopupOpen)
            {
                specsPopupItem = null;
                SpecificationsMainViewModel = null;
            }
        }
    }

    private SpecificationsMainViewModel specificationsMainViewModel;
    public SpecificationsMainViewModel SpecificationsMainViewModel
    {
        get => specificationsMainViewModel;
        set => Set(ref specificationsMainViewModel, value);
    }

    public void SetupSpecificationsViewModel(ManageNetsItemViewModel item)
    {
        // Asking again for the item whose popup is already open acts as a toggle and closes it.
        if (specsPopupItem == item)
        {
            IsPopupOpen = false;
            return;
        }

        specsPopupItem = item;
        // The last argument is true when the item wraps a net class rather than a single net.
        SpecificationsMainViewModel = new SpecificationsMainViewModel(repository, specsPopupItem.AssignedSpecifications, specsPopupItem.Model is INetworkClassDataModel);

        SpecificationsMainViewModel.Applied += SpecificationsMainViewModel_Applied;
        SpecificationsMainViewModel.Cancelled += SpecificationsMainViewModel_Cancelled;

        IsPopupOpen = true;
    }

    private void SpecificationsMainViewModel_Cancelled(object sender, EventArgs e)
    {
        IsPopupOpen = false;
    }

    private void SpecificationsMainViewModel_Applied(object sender, EventArgs e)
    {
        // The specifications are read before closing, because closing sets
        // SpecificationsMainViewModel to null.
        specsPopupItem.SetAssignedSpecifications(SpecificationsMainViewModel.GetSpecifications());
        IsPopupOpen = false;
    }
    #endregion

    public ManageNetsViewModel2(ISIARepository repository)
    {
        this.repository = repository;

        // The capacity also counts the predefined class, which is not added to this list.
        List<ManageNetsItemViewModel> netClasses = new(repository.Document.NetworkClasses.Count);
        INetworkClassDataModel predefinedNetClasses = null;

        foreach (INetworkClassDataModel netClass in repository.Document.NetworkClasses)
        {
            // The predefined class is not listed as a class; its nets fill the net list. If
            // several are predefined, the last one wins. Construction requires at least one,
            // because its nets are read below.
            if (netClass.IsPredefined)
            {
                predefinedNetClasses = netClass;
            }
            else
            {
                // The second argument is whether the class has any net constraint wrappers;
                // GetSelectedClasses later skips classes without members.
                netClasses.Add(new ManageNetsItemViewModel(netClass, netClass.NetConstraintsWrappers.Any()));
            }
        }
        foreach (ManageNetsItemViewModel netClass in netClasses)
        {
            netClass.SelectedChanged += ClassViewModel_SelectedChanged;
        }

        NetClassesView = new(netClasses);
        // Grouping by ElementType matches the per-group flags in FullySelectedNetClassGroups.
        PropertyGroupDescription groupDescription = new() { PropertyName = nameof(ManageNetsItemViewModel.ElementType) };
        NetClassesView.GroupDescriptions.Add(groupDescription);

        NetClassesView.Filter += Filter;

        List<ManageNetsItemViewModel> allNets = predefinedNetClasses.NetConstraintsWrappers.Select(n => new ManageNetsItemViewModel(n, false)).ToList();
        foreach (ManageNetsItemViewModel net in allNets)
        {
            net.SelectedChanged += NetViewModel_SelectedChanged;
        }

        AllNetsView = new(allNets);
        AllNetsView.Filter += Filter;

        // The initial flags are computed only after both views and their filters exist.
        UpdateFullySelectedNetClassGroups();
        UpdateIsEverythingSelectedInAllNets();
    }

    /// <summary>
    /// The field initializer runs before the constructor body, so every NetElementType starts with
    /// a false group flag.
    /// </summary>
    private SelectedClassGroupFlags fullySelectedNetClassGroups = new(Enum.GetValues(typeof(NetElementType)).Cast<NetElementType>().Select(t => (t, (bool?)false)));

    /// <summary>
    /// Reads SourceCollection, so selected classes hidden by the search are still returned. Classes
    /// without members are dropped.
    /// </summary>
    public IEnumerable<ManageNetsItemViewModel> GetSelectedClasses()
        => NetClassesView.SourceCollection.Cast<ManageNetsItemViewModel>().Where(c => c.IsSelected && c.HasMembers);

    public IEnumerable<ManageNetsItemViewModel> GetSelectedNets()
        => AllNetsView.SourceCollection.Cast<ManageNetsItemViewModel>().Where(n => n.IsSelected);

    private void ClassViewModel_SelectedChanged(object sender, EventArgs e)
    {
        // Skipped while a group or select-all setter is changing many items; the setter sets the
        // flag itself once the loop ends.
        if (suspendItemSelectionChangeEventHandling)
        {
            return;
        }

        UpdateFullySelectedNetClassGroups();
    }

    private void NetViewModel_SelectedChanged(object sender, EventArgs e)
    {
        if (suspendItemSelectionChangeEventHandling)
        {
            return;
        }

        UpdateIsEverythingSelectedInAllNets();
    }

    private bool suspendItemSelectionChangeEventHandling;

    /// <summary>
    /// For each element type, the flag is true or false when every visible class of that type
    /// agrees, null when they are mixed, and false when no class of that type is visible. For
    /// example, two visible classes of one type with one selected give (true, true), so the flag is
    /// null.
    /// </summary>
    private void UpdateFullySelectedNetClassGroups()
    {
        Dictionary<NetElementType, (bool anySelected, bool anyUnselected)> selectionChecks = new();

        foreach (ManageNetsItemViewModel item in NetClassesView.Cast<ManageNetsItemViewModel>())
        {
            if (!selectionChecks.TryGetValue(item.ElementType, out var current))
            {
                current = (false, false);
            }

            if (item.IsSelected)
            {
                selectionChecks[item.ElementType] = (true, current.Item2);
            }
            else
            {
                selectionChecks[item.ElementType] = (current.Item1, true);
            }
        }

        foreach(NetElementType netElementType in Enum.GetValues(typeof(NetElementType)).Cast<NetElementType>())
        {
            if (selectionChecks.TryGetValue(netElementType, out var current))
            {
                // Both fields can only be true here, since an entry exists only after at least one
                // item was seen. That case is the mixed state.
                if (current.Item1 == current.Item2)
                {
                    // UpdateGroupSelection changes the shared dictionary and returns a new wrapper
                    // around it, so the field gets a new reference each time.
                    fullySelectedNetClassGroups = fullySelectedNetClassGroups.UpdateGroupSelection(netElementType, null);
                }
                else
                {
                    fullySelectedNetClassGroups = fullySelectedNetClassGroups.UpdateGroupSelection(netElementType, current.Item1);
                }
            }
            else
            {
                fullySelectedNetClassGroups = fullySelectedNetClassGroups.UpdateGroupSelection(netElementType, false);
            }
        }

        OnPropertyChanged(nameof(FullySelectedNetClassGroups));
    }

    /// <summary>
    /// Uses the same rule as the class groups, applied to the whole visible net list.
    /// </summary>
    private void UpdateIsEverythingSelectedInAllNets()
    {
        bool anySelected = false;
        bool anyUnselected = false;

        foreach (ManageNetsItemViewModel item in AllNetsView.Cast<ManageNetsItemViewModel>())
        {
            if (item.IsSelected)
            {
                anySelected = true;
            }
            else
            {
                anyUnselected = true;
            }
        }

        if (anySelected == anyUnselected)
        {
            // Both true means a mixed selection, giving null. Both false means no net is visible,
            // giving false.
            isEverythingSelectedInAllNets = anySelected ? null : false;
        }
        else
        {
            isEverythingSelectedInAllNets = anySelected;
        }

        OnPropertyChanged(nameof(IsEverythingSelectedInAllNets));
    }

    private void ApplyNewSelectedNetClassGroups(ISelectedClassGroupFlags newSelectedGroups)
    {
        (var groupType, var newSelection) = newSelectedGroups.GetGroupSelections().ToArray()[0];
        // Only visible classes of the chosen type change; classes hidden by the search keep their
        // selection.
        bool isSelected = newSelection.Value;

        suspendItemSelectionChangeEventHandling = true;
        try
        {
            foreach (ManageNetsItemViewModel item in NetClassesView.Cast<ManageNetsItemViewModel>().Where(c => c.ElementType == groupType))
            {
                item.IsSelected = isSelected;
            }
        }
        finally
        {
            suspendItemSelectionChangeEventHandling = false;
        }

        // The group flag is set directly because the suspended handlers did not recompute it.
        fullySelectedNetClassGroups = fullySelectedNetClassGroups.UpdateGroupSelection(groupType, isSelected);
        OnPropertyChanged(nameof(FullySelectedNetClassGroups));
    }

    private void ApplyNewIsEverythingSelectedInAllNets(bool? newIsSelected)
    {
        // The value must be non-null. As with groups, only nets that pass the current search are
        // changed.
        bool isSelected = newIsSelected.Value;

        suspendItemSelectionChangeEventHandling = true;
        try
        {
            foreach (ManageNetsItemViewModel item in AllNetsView.Cast<ManageNetsItemViewModel>())
            {
                item.IsSelected = isSelected;
            }
        }
        finally
        {
            suspendItemSelectionChangeEventHandling = false;
        }

        isEverythingSelectedInAllNets = isSelected;
        OnPropertyChanged(nameof(IsEverythingSelectedInAllNets));
    }

    private bool Filter(object obj)
    {
        // A null or empty search matches everything. Otherwise, a name matches when it contains
        // the search text, ignoring case. For example, "Clk" matches "SYS_CLK".
        if (string.IsNullOrEmpty(SearchString))
        {
            return true;
        }

        return ((ManageNetsItemViewModel)obj).Name.ToLowerInvariant().Contains(SearchString.ToLowerInvariant());
    }


    /// <summary>
    /// A mapping from element type to tri-state selection. Instances made by UpdateGroupSelection
    /// share one dictionary, so a change through any of them is visible through all of them.
    /// </summary>
    private class SelectedClassGroupFlags : ISelectedClassGroupFlags
    {
        private readonly Dictionary<NetElementType, bool?> selectedGroupsDictionary;

        private SelectedClassGroupFlags(Dictionary<NetElementType, bool?> selectedGroupsDictionary)
        {
            this.selectedGroupsDictionary = selectedGroupsDictionary;
        }

        public SelectedClassGroupFlags(IEnumerable<(NetElementType Type, bool? Selected)> classGroupSelections)
            : this(new Dictionary<NetElementType, bool?>())
        {
            foreach ((NetElementType type, bool? selected) in classGroupSelections)
            {
                // Add throws if the same type appears twice in the input.
                selectedGroupsDictionary.Add(type, selected);
            }
        }

        public IEnumerable<(NetElementType ElementType, bool? IsSelected)> GetGroupSelections()
        {
            foreach (var pair in selectedGroupsDictionary)
            {
                yield return (pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Throws for a type with no entry; the outer class seeds every NetElementType value.
        /// </summary>
        public bool? GetGroupSelection(NetElementType elementType) => selectedGroupsDictionary[elementType];

        public SelectedClassGroupFlags UpdateGroupSelection(NetElementType elementType, bool? isSelected)
        {
            // The dictionary is changed in place before it is wrapped again.
            selectedGroupsDictionary[elementType] = isSelected;
            return new SelectedClassGroupFlags(selectedGroupsDictionary);
        }
    }
}
