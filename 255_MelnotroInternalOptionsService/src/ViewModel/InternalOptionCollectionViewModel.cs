/*
 * Drives the advanced options grid: it asks the repository for option names, turns each into a
 * typed row view model through the factory, and exposes the rows through a filtered
 * ICollectionView. Six mutually exclusive Show* flags in filterStates, the beta and dev enablement
 * read once at construction, and the search text together decide which rows FilterPredicate lets
 * through; each change to them refreshes the view. Row double-clicks and reset commands are
 * forwarded to the row view models, and each child's IsModified notification is raised again here
 * so the dialog-wide IsModified stays current.
 */
using DevExpress.Xpf.Grid;

namespace Melnotro.InternalOptions.Service.ViewModel
{
    using Common;
    using Controls.Wpf;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;

    /// <summary>
    /// view model collection: show list of available internal options.
    /// </summary>
    public class InternalOptionCollectionViewModel : BaseViewModel
    {
        /// <summary>
        /// Snapshot of allowBetaFeatures taken in the constructor; IsModified compares against it,
        /// so switching the flag off and back on no longer counts as a change.
        /// </summary>
        private readonly bool initialAllowBetaFeaturesValue;
        private readonly IInternalOptionsRepository repository;
        private readonly IInternalOptionViewModelFactory factory;
        /// <summary>
        /// Items is the default view created over this instance, so FillAvailableOptions clears and
        /// refills it rather than replacing it.
        /// </summary>
        private readonly ObservableItemsCollection<IInternalOptionViewModel> viewModels;

        /// <summary>
        /// collection wrapper around observable collection with built-in sorting and grouping logic.
        /// </summary>
        public ICollectionView Items { get; }

        private string filterValue;

        private bool attentionWarningShowing;

        /// <summary>
        /// This class only ever sets it to false, in the constructor and through
        /// CloseAttentionWarningCommand.
        /// </summary>
        public bool AttentionWarningShowing
        {
            get => attentionWarningShowing;
            set
            {
                attentionWarningShowing = value;
                OnPropertyChanged("AttentionWarningShowing");
            }
        }

        /// <summary>
        /// current value of edit box with collection filtering.
        /// </summary>
        public string FilterValue
        {
            get => filterValue;
            set
            {
                // Refreshing runs FilterPredicate again over every row, so the grid follows each
                // value the binding pushes.
                filterValue = value;
                OnPropertyChanged("FilterValue");
                Items.Refresh();
            }
        }

        /// <summary>
        /// Gives the six Show* flags radio-button behaviour: turning one on clears all the others,
        /// while turning one off can leave none set, which UpdateFilters resolves. For example,
        /// setting ShowBetaFeatures to false while it is the only active flag leaves all six false,
        /// so ShowAllFeatures becomes true again.
        /// </summary>
        private void UpdateFilterByName(string name, bool state)
        {
            filterStates[name] = state;

            if (state)
            {
                SwitchOffFilters(name);
            }

            UpdateFilters();
        }


        /// <summary>
        /// 'show all features' radio button state.
        /// </summary>
        public bool ShowAllFeatures
        {
            get => GetFilterByName(nameof(ShowAllFeatures));
            set => UpdateFilterByName(nameof(ShowAllFeatures), value);
        }

        /// <summary>
        /// 'show modified features' radio button state.
        /// </summary>
        public bool ShowModifiedFeatures
        {
            get => GetFilterByName(nameof(ShowModifiedFeatures));
            set => UpdateFilterByName(nameof(ShowModifiedFeatures), value);
        }

        /// <summary>
        /// 'show open beta features' radio button state.
        /// </summary>
        public bool ShowOpenBetaFeatures
        {
            get => GetFilterByName(nameof(ShowOpenBetaFeatures));
            set => UpdateFilterByName(nameof(ShowOpenBetaFeatures), value);
        }

        /// <summary>
        /// 'show beta features' radio button state.
        /// </summary>
        public bool ShowBetaFeatures
        {
            get => GetFilterByName(nameof(ShowBetaFeatures));
            set => UpdateFilterByName(nameof(ShowBetaFeatures), value);
        }

        /// <summary>
        /// 'show Dev features' radio button state.
        /// </summary>
        public bool ShowDevFeatures
        {
            get => GetFilterByName(nameof(ShowDevFeatures));
            set => UpdateFilterByName(nameof(ShowDevFeatures), value);
        }

        /// <summary>
        /// 'show released features' radio button state.
        /// </summary>
        public bool ShowReleasedFeatures
        {
            get => GetFilterByName(nameof(ShowReleasedFeatures));
            set => UpdateFilterByName(nameof(ShowReleasedFeatures), value);
        }

        /// <summary>
        /// 'allow beta features' state.
        /// </summary>
        private bool allowBetaFeatures;

        public bool AllowBetaFeatures
        {
            get => allowBetaFeatures;
            set
            {
                // Turning beta features off forces the All tab. The flag is then written to the
                // repository, IsModified is raised because it compares against the initial value,
                // and every row view model is rebuilt from the repository before the filter runs
                // again.
                allowBetaFeatures = value;
                if (!value)
                {
                    ShowAllFeatures = true;
                }
                repository?.SetAllowBetaFeatures(value);
                OnPropertyChanged("AllowBetaFeatures");
                OnPropertyChanged("IsModified");
                FillAvailableOptions();
                Items.Refresh();
            }
        }


        /// <summary>
        /// 'allow released features' state.
        /// </summary>
        private bool allowReleasedFeatures;

        public bool AllowReleasedFeatures
        {
            get => allowReleasedFeatures;
            set
            {
                // Follows the same sequence as AllowBetaFeatures, but its value takes no part in
                // IsModified, which compares only allowBetaFeatures.
                allowReleasedFeatures = value;
                if (!value)
                {
                    ShowAllFeatures = true;
                }
                repository?.SetAllowBetaFeatures(value);
                OnPropertyChanged("AllowReleasedFeatures");
                OnPropertyChanged("IsModified");
                FillAvailableOptions();
                Items.Refresh();
            }
        }

        /// <summary>
        /// Defines is AllowBetaFeatures is enabled in RT_SERVER_OPTIONS
        /// </summary>
        public bool IsBetaFeaturesEnabled { get; }
        /// <summary>
        /// Defines is AllowDevFeatures is enabled in RT_SERVER_OPTIONS
        /// </summary>
        public bool IsDevFeaturesEnabled { get; }
        /// <summary>
        /// Combination of IsBetaFeaturesEnabled and IsDevFeaturesEnabled
        /// </summary>
        public bool IsReleasedFeaturesEnabled { get; }

        /// <summary>
        /// 'reset selected' feature command.
        /// </summary>
        public ICommand ResetSelectedCommand { get; }

        /// <summary>
        /// 'reset all non-default features' command.
        /// </summary>
        public ICommand ResetAllCommand { get; }

        public ICommand CloseDialogCommand { get; }
        public ICommand CloseAttentionWarningCommand { get; }

        public ICommand RowDoubleClickCommand { get; }

        public bool IsModified
        {
            // True when the beta permission differs from its value at construction or when any row
            // reports a change; rows report through OnChildPropertyChanged so bindings read this
            // again.
            get
            {
                if (initialAllowBetaFeaturesValue != allowBetaFeatures)
                {
                    return true;
                }

                return viewModels.Any(vm => vm.IsModified);
            }
        }

        #region fiters

        /// <summary>
        /// Backing store for the six Show* properties. Keys are the property names, so
        /// UpdateFilters can raise PropertyChanged straight from each key. ShowAllFeatures starts
        /// as the only active flag.
        /// </summary>
        private readonly Dictionary<string, bool> filterStates = new Dictionary<string, bool>()
        {
            {nameof(ShowAllFeatures), true},
            {nameof(ShowModifiedFeatures), false },
            {nameof(ShowOpenBetaFeatures), false },
            {nameof(ShowBetaFeatures), false },
            {nameof(ShowDevFeatures), false },
            {nameof(ShowReleasedFeatures), false }
        };

        private bool GetFilterByName(string name)
        {
            return filterStates[name];
        }

        #endregion

        /// <summary>
        /// Initializes one of two view models: Design mode and runtime.
        /// </summary>
        /// <param name="repository">Dxp InternalOptionsRepository instance</param>
        /// <param name="factory">Melnotro.InternalOptions.Service.InternalOptionViewModelFactory factory</param>
        public InternalOptionCollectionViewModel(IInternalOptionsRepository repository, IInternalOptionViewModelFactory factory, IWindowHostManager windowHostManager)
        {
            this.repository = repository;
            this.factory = factory;

            viewModels = new ObservableItemsCollection<IInternalOptionViewModel>();

            // Enablement is read once. Dev requires beta, and released requires both, so with beta
            // enabled but dev disabled both IsDevFeaturesEnabled and IsReleasedFeaturesEnabled end
            // up false. With a null repository every flag is false.
            IsBetaFeaturesEnabled = this.repository?.GetIsBetaFeaturesEnabled() ?? false;
            IsDevFeaturesEnabled = IsBetaFeaturesEnabled && (this.repository?.GetIsDevFeaturesEnabled() ?? false);
            // The field is assigned directly rather than through AllowBetaFeatures, so nothing is
            // written back to the repository and the rows are not loaded twice.
            allowBetaFeatures = this.repository?.GetAllowBetaFeatures() ?? false;
            initialAllowBetaFeaturesValue = allowBetaFeatures;
            IsReleasedFeaturesEnabled = IsBetaFeaturesEnabled && IsDevFeaturesEnabled;

            Items = System.Windows.Data.CollectionViewSource.GetDefaultView(viewModels);
            Items.Filter = FilterPredicate;

            // Items must already exist here, because the FilterValue setter calls Items.Refresh.
            FilterValue = string.Empty;

            ResetAllCommand = new RelayCommand(ExecuteResetAllCommand, CanExecuteResetAllCommand);

            ResetSelectedCommand = new RelayCommand(ExecuteResetSelectedCommand, CanExecuteResetSelectedCommand);

            // With a null window host manager, as in design mode, the close command does nothing.
            CloseDialogCommand = new RelayCommand(p => { windowHostManager?.CloseWindow(); }, p => true);

            CloseAttentionWarningCommand = new RelayCommand(p => { AttentionWarningShowing = false; }, p => true);

            AttentionWarningShowing = false;

            RowDoubleClickCommand = new RelayCommand(RowDoubleClickCommandExecute, CanRowDoubleClickCommandExecute);

            FillAvailableOptions();
        }

        private void FillAvailableOptions()
        {
            // Detaches the handler from the old rows before clearing, so discarded view models no
            // longer raise IsModified here. It then builds one fresh view model per option name
            // through the factory and attaches the handler to each. With no repository the
            // collection stays empty.
            foreach (var item in viewModels)
            {
                item.PropertyChanged -= OnChildPropertyChanged;
            }

            viewModels.Clear();

            if (repository != null)
            {
                viewModels.AddRange(repository.GetOptions()
                                              .Select(option => factory.CreateOptionViewModel(option)));
            }

            foreach (var item in viewModels)
            {
                item.PropertyChanged += OnChildPropertyChanged;
            }
        }

        private void OnChildPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a child's IsModified change is forwarded, and it is raised again as this view
            // model's own IsModified.
            if (e.PropertyName == nameof(IsModified))
                OnPropertyChanged(nameof(IsModified));
        }

        private void VerifyShowFeaturesState()
        {
            // Ensures at least one Show* flag is active by falling back to ShowAllFeatures when
            // every flag is false.
            if (filterStates.All(x => !x.Value))
            {
                filterStates[nameof(ShowAllFeatures)] = true;
                OnPropertyChanged(nameof(ShowAllFeatures));
            }
        }

        private IInternalOptionViewModel GetViewModelByEventArgs(RowDoubleClickEventArgs eventArgs)
        {
            // Maps a grid double-click back to its row view model by resolving the row element
            // from the hit row handle and reading RowData.Row. Returns null if the event did not
            // come from a TableView hit.
            var source = eventArgs.Source as TableView;
            var hitInfo = eventArgs.HitInfo as TableViewHitInfo;
            if (source == null || hitInfo == null)
            {
                return null;
            }

            var element = source.GetRowElementByRowHandle(hitInfo.RowHandle);
            var rowData = (RowData)element.DataContext;

            return rowData.Row as IInternalOptionViewModel;
        }

        private bool CanRowDoubleClickCommandExecute(object obj)
        {
            // Delegates to the clicked row's own RowDoubleClickCommand, so each option type
            // decides whether a double-click does anything. A missing row or command yields false.
            var eventArgs = obj as RowDoubleClickEventArgs;
            if (eventArgs == null)
            {
                return false;
            }
            var viewModel = GetViewModelByEventArgs(eventArgs);

            return viewModel?.RowDoubleClickCommand?.CanExecute(null) == true;
        }

        private void RowDoubleClickCommandExecute(object obj)
        {
            var eventArgs = obj as RowDoubleClickEventArgs;
            if (eventArgs == null)
            {
                return;
            }

            // Forwards the double-click to the row; for boolean rows this toggles the value.
            var viewModel = GetViewModelByEventArgs(eventArgs);
            viewModel?.RowDoubleClickCommand.Execute(null);
        }

        private void UpdateFilters()
        {
            // PropertyChanged is raised for every Show* key, because SwitchOffFilters and
            // VerifyShowFeaturesState change the dictionary without going through the property
            // setters.
            VerifyShowFeaturesState();

            foreach (var pair in filterStates)
            {
                OnPropertyChanged(pair.Key);
            }

            Items.Refresh();
        }

        private void SwitchOffFilters(string excludedProp)
        {
            // Values are written only after the key loop ends, so the dictionary is not changed
            // while its keys are being enumerated. The comparison ignores case, though callers
            // pass nameof values.
            var propsToUncheck = new HashSet<string>();

            foreach (var prop in filterStates.Keys)
            {
                if (string.Equals(excludedProp, prop, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    continue;
                }

                propsToUncheck.Add(prop);
            }

            foreach (var prop in propsToUncheck)
            {
                filterStates[prop] = false;
            }
        }

        private bool SkipBetaFeatures(IInternalOptionViewModel feature)
        {
            // Hides every beta or dev option unless beta features are both enabled and allowed.
            // For example, with IsBetaFeaturesEnabled true and AllowBetaFeatures false, a dev
            // option is hidden.
            return (!AllowBetaFeatures || !IsBetaFeaturesEnabled) && (feature.IsBetaFeature || feature.IsDevFeature);
        }

        private bool SkipDevFeatures(IInternalOptionViewModel feature)
        {
            // Dev options stay hidden whenever IsDevFeaturesEnabled is false, even when
            // SkipBetaFeatures lets them through.
            return !IsDevFeaturesEnabled && feature.IsDevFeature;
        }

        private bool SkipOnBetaFeaturesTab(IInternalOptionViewModel feature)
        {
            // The Beta tab shows only beta options that are not also released.
            return ShowBetaFeatures && (!feature.IsBetaFeature || feature.IsReleasedFeature);
        }

        private bool SkipOnDevFeaturesTab(IInternalOptionViewModel feature)
        {
            return ShowDevFeatures && !feature.IsDevFeature;
        }

        private bool SkipOnReleasedFeaturesTab(IInternalOptionViewModel feature)
        {
            return ShowReleasedFeatures && !feature.IsReleasedFeature;
        }

        private bool SkipOnModifiedFeaturesTab(IInternalOptionViewModel feature)
        {
            return ShowModifiedFeatures && feature.IsDefault;
        }

        private bool SkipOnOpenBetaFeaturesTab(IInternalOptionViewModel feature)
        {
            return ShowOpenBetaFeatures && !feature.IsOpenBetaFeature;
        }

        private bool SkipOnAllFeaturesTab(IInternalOptionViewModel feature)
        {
            // The All tab excludes options marked released.
            return ShowAllFeatures && feature.IsReleasedFeature;
        }

        /// <summary>
        /// simple implementation of Filter predicate for items ICollectionView.
        /// Filtered option name should contain the substring written at the filter edit box.
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        private bool FilterPredicate(object option)
        {
            // Items that are not option rows are always shown. Gating checks run first, then the
            // active tab check; only rows that pass all of them are matched against the search
            // text.
            if (!(option is IInternalOptionViewModel optionViewModel))
            {
                return true;
            }

            if (SkipBetaFeatures(optionViewModel))
            {
                return false;
            }

            if (SkipDevFeatures(optionViewModel))
            {
                return false;
            }

            if (SkipOnBetaFeaturesTab(optionViewModel))
            {
                return false;
            }

            if (SkipOnDevFeaturesTab(optionViewModel))
            {
                return false;
            }

            if (SkipOnReleasedFeaturesTab(optionViewModel))
            {
                return false;
            }

            if (SkipOnModifiedFeaturesTab(optionViewModel))
            {
                return false;
            }

            if (SkipOnOpenBetaFeaturesTab(optionViewModel))
            {
                return false;
            }

            if (SkipOnAllFeaturesTab(optionViewModel))
            {
                return false;
            }

            if (string.IsNullOrEmpty(FilterValue))
            {
                return true;
            }

            // Matching is a case-insensitive substring test over the name, the edited value text,
            // the default value text and the description. For example, FilterValue "thr" matches
            // the name "PCB.ThreadsCount".
            var upperFilterValue = FilterValue.ToUpper();

            return optionViewModel.Name.ToUpper().Contains(upperFilterValue)
              || optionViewModel.EditTextValue.ToUpper().Contains(upperFilterValue)
              || optionViewModel.DefaultTextValue.ToUpper().Contains(upperFilterValue)
              || optionViewModel.Description.ToUpper().Contains(upperFilterValue);
        }

        private bool CanExecuteResetSelectedCommand(object param)
        {
            // Enabled only when the current item is an option whose value differs from its
            // default. ExecuteResetSelectedCommand casts CurrentItem and depends on this check.
            return Items.CurrentItem is IInternalOptionViewModel viewModel && !viewModel.IsDefault;
        }

        private void ExecuteResetSelectedCommand(object param)
        {
            ((IInternalOptionViewModel)Items.CurrentItem).ResetChanges();
        }

        /// <summary>
        /// Stays enabled while any row is not at its default, including rows hidden by the filter,
        /// because it checks viewModels and not Items.
        /// </summary>
        private bool CanExecuteResetAllCommand(object param) => viewModels.Any(c => !c.IsDefault);

        private void ExecuteResetAllCommand(object param)
        {
            // Resets every non-default row in the full collection, not just the visible ones.
            foreach (var viewModel in viewModels.Where(c => !c.IsDefault))
            {
                viewModel.ResetChanges();
            }
        }
    }
}
