/*
 * Holds the filter groups of a search panel and exposes them through a filtered, optionally
 * truncated collection view. Groups are built from FilterGroup data by a factory in Set, Update
 * and ReplaceNotSelected; the last two keep every group that already has a selection. Each reload
 * unhooks PropertyChanged from the old groups, swaps the collection with change events suppressed,
 * hooks the new groups, and calls RefreshView. The view filter counts matching groups in
 * topCounter, which RefreshView resets, so only the first TopVisibleFilters matches show unless
 * ShowFullFiltersList is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using System.Windows.Input;

namespace Melnotro.Edp.Search.Common.View.ViewModels
{
    public class ParameterFiltersViewModel : NotifyPropertyChangedBase
    {
        private bool isLoading;
        private string errorText;
        private ICollectionView visibleGroups;
        private bool showFullFiltersList;

        /// <summary>
        /// Number of groups the filter predicate has accepted in the current pass. It is reset to
        /// zero before each refresh and by NavigateTo; without the reset, later passes would reject
        /// every group once the limit was reached.
        /// </summary>
        private int topCounter;

        public ISearchPanelViewModel SearchPanelViewModel { get; set; }

        public bool IsLoading
        {
            get { return isLoading; }
            set { Set(ref isLoading, value, nameof(IsLoading)); }
        }

        public string ErrorText
        {
            get { return errorText; }
            set { Set(ref errorText, value, nameof(ErrorText)); }
        }

        public event EventHandler FilterGroupsLoaded;

        public bool IsFilterAvailable
        {
            get { return Groups.Any(); }
        }

        public ICommand CollapseCommand { get; }

        public ICommand ExpandCommand { get; }

        public ICommand ResetCommand { get; }

        public ICommand SaveSearchSetCommand { get; }


        public ObservableCollectionEx<ParameterFilterGroupViewModel> Groups { get; }

        public IEnumerable<ParameterFilterGroupViewModel> SelectedGroups => Groups?.Where(x => x.HasSelected);

        public SearchTextViewModel SearchText { get; }

        /// <summary>
        /// Created lazily as the default view of Groups. The default view is shared per collection,
        /// so any binding to Groups through its default view sees the same filter.
        /// </summary>
        public ICollectionView VisibleGroups
        {
            get
            {
                if (visibleGroups == null)
                {
                    visibleGroups = CollectionViewSource.GetDefaultView(Groups);
                    visibleGroups.Filter = ValuesFilterPredicate;
                }
                return visibleGroups;
            }
        }

        public bool ShowFullFiltersList
        {
            get => showFullFiltersList;
            set => SetAndRun(ref showFullFiltersList, value, ShowMoreCommandExecute, nameof(ShowFullFiltersList));
        }

        /// <summary>
        /// Number of items that passed the filter, counted at the end of the last RefreshView.
        /// </summary>
        private int VisibleGroupsCount { get; set; }

        /// <summary>
        /// With no limit (0) this is always true. Otherwise it compares the limit with the total
        /// group count when the search is empty, or with the last filtered count when it is not.
        /// For example, with a limit of 5 and 8 groups and an empty search, 8 &gt; 5 gives true.
        /// </summary>
        public bool CanShowMore
        {
            get
            {
                if (TopVisibleFilters != 0)
                    return (string.IsNullOrEmpty(SearchText.Value) ? this.Groups.Count : VisibleGroupsCount) > TopVisibleFilters;
                return true;
            }
        }

        /// <summary>
        /// Zero means no limit; derived classes override this to cap the list.
        /// </summary>
        protected virtual int TopVisibleFilters => 0;


        /// <summary>
        /// Items that are not groups always pass. While limited and not showing the full list, a
        /// group is rejected once topCounter reaches the limit; otherwise it passes if it matches
        /// the search text, and each match is counted. With a limit of 3 and five matching groups
        /// A–E in order, A, B and C pass, topCounter becomes 3, and D and E are rejected.
        /// </summary>
        protected virtual Predicate<object> ValuesFilterPredicate =>
            o =>
            {
                if (o is ParameterFilterGroupViewModel match)
                {
                    if (!ShowFullFiltersList && TopVisibleFilters > 0)
                    {
                        if (TopVisibleFilters <= topCounter)
                            return false;
                    }

                    var isMatch = match.IsMatch(SearchText.Value);
                    if (isMatch)
                    {
                        topCounter ++;
                    }

                    return isMatch;

                }
                return true;
            };

        protected virtual IComparer FilterGroupComparer => null;

        public ParameterFiltersViewModel()
        {
            // Every change of the search text re-runs the filter through RefreshView.
            this.SearchText = new SearchTextViewModel(s => this.RefreshView());
            this.Groups = new ObservableCollectionEx<ParameterFilterGroupViewModel>();
            this.CollapseCommand = new SimpleCommand(Collapse);
            this.ExpandCommand = new SimpleCommand(Expand);
            this.ResetCommand = new SimpleCommand(Reset);
            this.SaveSearchSetCommand = new SimpleCommand(SaveSearchSet, CanExecuteSaveSearchSet);
        }

        /// <summary>
        /// The counter must be zeroed before Refresh re-runs the predicate over all groups. The
        /// count afterwards enumerates the view, so it reflects the items that passed.
        /// </summary>
        private void RefreshView()
        {
            topCounter = 0;
            this.VisibleGroups.Refresh();
            VisibleGroupsCount = VisibleGroups.Cast<object>().Count();
        }

        private void SaveSearchSet()
        {
        }

        private bool CanExecuteSaveSearchSet()
        {
            return false;
        }

        private void ShowMoreCommandExecute()
        {
            this.RefreshView();
        }

        private void ForEach(Action<ParameterFilterGroupViewModel> action)
        {
            foreach (ParameterFilterGroupViewModel statusViewModel in this.Groups)
            {
                action.Invoke(statusViewModel);
            }
        }

        private void Collapse()
        {
            ForEach(g => g.IsExpanded = false);
        }

        private void Expand()
        {
            ForEach(g => g.IsExpanded = true);
        }

        public void Reset(bool freezeEvents)
        {
            ForEach(g => g.Reset(freezeEvents));
        }

        public void Reset()
        {
            this.Reset(false);
        }

        public void Set(FilterGroupViewModelFactory factory, IEnumerable<FilterGroup> fieldFilters,  bool isFavoriteFiltersEnabled = false)
        {
            // Factory results that are null are dropped, so a FilterGroup the factory cannot
            // handle simply produces no group.
            IEnumerable<ParameterFilterGroupViewModel> parameters = fieldFilters
                .Select(f => factory.CreateFilterGroup(f, SearchText, false))
                .Where(filter => filter != null);

            SetFilterGroups(parameters, isFavoriteFiltersEnabled);
            this.SearchText.Reapply();
        }

        public virtual void Update(FilterGroupViewModelFactory factory, IEnumerable<FilterGroup> fieldFilters, bool isFavoriteFiltersEnabled = false)
        {
            // Groups with a selection are kept as they are. ToDictionary throws if two selected
            // groups share an Id.
            var selectedGroups = this.Groups.Where(g => g.HasSelected).ToDictionary(g => g.Id, v => v);
            // Incoming filters whose Id matches a kept group are skipped, so the kept view model
            // and its selection are not replaced. The kept groups come first in the union.
            var filterGroups= fieldFilters
                .Where(v => !selectedGroups.ContainsKey(v.Id))
                .Select(f => factory.CreateFilterGroup(f, SearchText, false))
                .Where(filter => filter != null);
            SetFilterGroups(selectedGroups.Values.Union(filterGroups), isFavoriteFiltersEnabled);

            this.SearchText.Reapply();
        }

        protected virtual void SetFilterGroups(IEnumerable<ParameterFilterGroupViewModel> parameterFilters, bool isFavoriteFiltersEnabled)
        {
            // The incoming sequence is lazy. Materialising it once means the factory runs once,
            // and the favourite flag is set on the same instances that go into Groups.
            var filterGroups = parameterFilters.ToList();
            foreach (var group in filterGroups)
            {
                group.IsFavoriteFiltersEnabled = isFavoriteFiltersEnabled;
            }

            // Handlers are removed from the outgoing groups before the swap and added to the
            // incoming ones after it, so replaced groups stop calling OnGroupPropertyChanged.
            ChangeVisibleItemsIsFavoriteSubscription(false);
            this.Groups.ReplaceAllSuppressChangeEvents(filterGroups);
            ChangeVisibleItemsIsFavoriteSubscription();

            this.RaisePropertyChanged(nameof(IsFilterAvailable));
            this.RefreshView();
            // Raised only after the view has been refreshed, so handlers see the final filtered
            // state.
            this.FilterGroupsLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Applies selections by group Id; groups not in the dictionary keep their current
        /// selection.
        /// </summary>
        public void SetSelected(IDictionary<string, FilterGroup> fieldFiltersById)
        {
            foreach (ParameterFilterGroupViewModel group in this.Groups)
            {
                // A group missing from the dictionary is skipped and keeps its current selection.
                if (!fieldFiltersById.TryGetValue(group.Id, out FilterGroup fieldGroup))
                {
                    continue;
                }

                group.SetSelected(fieldGroup);
            }
        }

        public IEnumerable<FilterGroup> GetSelected()
        {
            return Groups
                .Where(g => g.HasSelected)
                .Select(g => g.GetSelected())
                .ToList();
        }

        /// <summary>
        /// Only groups without a selection are touched. A group that is absent from the new data is
        /// kept, but all of its values are disabled instead of the group being removed.
        /// </summary>
        public void Update(IDictionary<string, FilterGroup> fieldFilters)
        {
            foreach (ParameterFilterGroupViewModel group in this.Groups.Where(g => g.HasSelected == false))
            {
                if (fieldFilters.TryGetValue(group.Id, out FilterGroup fieldFilter))
                    group.Update(fieldFilter);
                else
                {
                    foreach (ParameterFilterValueViewModel v in group.Values)
                    {
                        v.IsEnabled = false;
                    }
                }
            }
            this.RefreshView();
        }


        public void ReplaceNotSelected(FilterGroupViewModelFactory factory, IDictionary<string, FilterGroup> fieldFilters, bool isFavoriteFiltersEnabled = false)
        {
            var selected = this.Groups.Where(g => g.HasSelected).ToDictionary(s => s.Id);
            // Collects the groups without any selection; these are the ones removed below.
            var selectedGroups = this.Groups.Where(g => g.HasSelected == false).ToArray();
            // The favourite flag goes to the factory here, whereas Set and Update pass false and
            // set IsFavoriteFiltersEnabled afterwards.
            var notSelected = fieldFilters.Values.Where(f => selected.ContainsKey(f.Id) == false)
                .Select(f => factory.CreateFilterGroup(f, SearchText, isFavoriteFiltersEnabled))
                .Where(filter => filter != null).ToList();
            ChangeVisibleItemsIsFavoriteSubscription(false);
            using (this.Groups.DeclareSuppressChangeEventsBlock())
            {
                foreach (ParameterFilterGroupViewModel group in selectedGroups)
                {
                    // Selected groups stay in place, and the new groups are appended after them.
                    this.Groups.Remove(group);
                }
                foreach (ParameterFilterGroupViewModel item in notSelected)
                {
                    this.Groups.Add(item);
                }
            }
            ChangeVisibleItemsIsFavoriteSubscription();
            this.RefreshView();
        }

        public void ClearModified()
        {
            foreach (ParameterFilterGroupViewModel group in this.Groups)
            {
                group.ClearModified();
            }
        }

        public string DebugStr => $"Selected : {SelectedCount} Hash : {GetHashCode()} Total : {this.Groups.Count}";

        public bool IsModified => this.Groups.Any(g => g.IsModified);

        public int SelectedCount => this.SelectedGroups.Sum(g => g.SelectedCount);

        public bool HasSelected => this.SelectedGroups.Any();

        /// <summary>
        /// Notifies the aggregate selection properties, then for each modified group calls the
        /// optional callback with the group's Name before the group's own handler.
        /// </summary>
        public virtual void OnSelectionChanged(Action<string> additionalActionForChangedGroup = null)
        {
            this.RaisePropertyChanged(nameof(SelectedCount));
            this.RaisePropertyChanged(nameof(HasSelected));
            this.RaisePropertyChanged(nameof(SelectedGroups));

            foreach (var group in this.Groups.Where(x => x.IsModified))
            {
                additionalActionForChangedGroup?.Invoke(group.Name);
                group.OnSelectionChanged();
            }
        }


        /// <summary>
        /// Walks every group in Groups, not only the visible ones. Callers pair an unsubscribe and
        /// a subscribe around each replacement; subscribing twice would deliver every change twice.
        /// </summary>
        private void ChangeVisibleItemsIsFavoriteSubscription(bool isSubscr = true)
        {
            foreach (var visibleGroup in Groups)
            {
                if (isSubscr)
                    visibleGroup.PropertyChanged += OnGroupPropertyChanged;
                else
                    visibleGroup.PropertyChanged -= OnGroupPropertyChanged;
            }
        }

        /// <summary>
        /// Empty hook that derived classes override to react to changes in a group's properties.
        /// </summary>
        protected virtual void OnGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// The group is looked up by Id; if no group matches, nothing happens.
        /// </summary>
        public void NavigateTo(ParameterFilterGroupViewModel group)
        {
            var vm = Groups.FirstOrDefault(x => x.Id == group.Id);

            if (vm == null)
                return;

            this.SearchPanelViewModel.ExpandFiltersPanel();
            this.topCounter = 0;

            // Moving to -1 first makes the move to vm a change of the current item even when vm
            // was already current.
            VisibleGroups.MoveCurrentToPosition(-1);
            VisibleGroups.MoveCurrentTo(vm);
        }

        /// <summary>
        /// Copies result counts from the new data into existing value view models, matching groups
        /// by Group.Id and values by the string form of their Id. A value whose Id is null matches
        /// the first data value with a null Id, because both sides give null. A count is written
        /// only when it differs from the stored one.
        /// </summary>
        protected void SetResultsCount(IEnumerable<ParameterFilterGroupViewModel> filterGroupsViewModels,
            IEnumerable<FilterGroup> filterGroups)
        {
            foreach (var filterGroupsViewModel in filterGroupsViewModels)
            {
                // Any and then First scan filterGroups separately, so a lazy sequence is
                // enumerated twice for each matching group.
                if (filterGroups.Any(g => g.Id == filterGroupsViewModel.Group.Id))
                {
                    var filterGroup = filterGroups.First(g => g.Id == filterGroupsViewModel.Group.Id);
                    foreach (var filterValueViewModel in filterGroupsViewModel.Values)
                    {
                        var filterValue =
                            filterGroup.Values.FirstOrDefault(f =>
                                f.Id?.ToString() == filterValueViewModel.ValueId?.ToString());
                        if (filterValue != null)
                            if (filterValueViewModel.ResultsCount != filterValue.ResultsCount)
                                filterValueViewModel.ResultsCount = filterValue.ResultsCount;
                    }
                }
            }
        }

    }
}
