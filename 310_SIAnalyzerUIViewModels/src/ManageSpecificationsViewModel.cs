/*
 * Lets the user browse, search, add, duplicate, edit, save, delete, hide and restore simulation
 * specifications held by the repository. The constructor wraps each repository specification in a
 * SpecificationViewModel, exposes the list through a sorted and filtered ListCollectionView, and
 * selects the first visible entry. Changing SelectedSpecification reloads the insertion loss and
 * return loss charts. Add, duplicate and edit create a UserSpecificationViewModel as
 * CurrentUserSpecification and set IsEdited. Save writes the built model to the repository and
 * swaps it into the list, while cancel drops an unsaved new entry. List changes are followed by a
 * view Refresh so the filter and sort are applied again before the selection is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.Properties;

namespace SIAnalyzer.UI.ViewModels
{
    public class ManageSpecificationsViewModel : ViewModelBase
    {
        #region Fields
        #region Read-Only

        /// <summary>
        /// Supplies the initial specifications, the default specification and the builder used for
        /// new models, and receives the add, change, delete, hide and restore calls.
        /// </summary>
        private readonly ISIARepository repository;
        /// <summary>
        /// Backing list of the view. Add, duplicate, save, cancel and delete change it directly, so
        /// the index used in SaveSpecificationAction refers to this list and not to the sorted
        /// view.
        /// </summary>
        private ObservableCollectionEx<SpecificationViewModel> specifications = new ObservableCollectionEx<SpecificationViewModel>();

        #endregion

        #region Commands

        /// <summary>
        /// Each command is created by its property on first access and reused after that.
        /// </summary>
        private ICommand addNewSpecificationCommand;
        private ICommand duplicateSpecificationCommand;
        private ICommand editSpecificationCommand;
        private ICommand cancelEditSpecificationCommand;
        private ICommand saveSpecificationCommand;
        private ICommand deleteSpecificationCommand;
        private ICommand hideBuiltInSpecificationCommand;
        private ICommand restoreBuiltInSpecificationsCommand;

        #endregion

        /// <summary>
        /// True while CurrentUserSpecification is being edited. It blocks add and duplicate through
        /// their can-execute checks, and save and cancel clear it.
        /// </summary>
        private bool isEdited;
        private SpecificationViewModel selectedSpecification;
        /// <summary>
        /// Entry created by the last add, duplicate or edit. Add and duplicate also put it into the
        /// list. For edit it never joins the list, and save inserts a fresh view model in its
        /// place.
        /// </summary>
        private SpecificationViewModel newSpecification;
        private BoundaryChartViewModel insertionLossesChart;
        private BoundaryChartViewModel returnLossesChart;

        private UserSpecificationViewModel userSpecification;
        private string searchString;
        #endregion

        #region Constructors

        public ManageSpecificationsViewModel(ISIARepository repository)
        {
            this.repository = repository;
            specifications.Clear();
            specifications.AddRange(repository.SimSpecifications.Select(spec => new SpecificationViewModel(spec, false)).ToList());
            returnLossesChart = new BoundaryChartViewModel();
            insertionLossesChart = new BoundaryChartViewModel();

            // The view wraps the same list, so the sort and filter below change what the UI shows
            // while the list itself keeps insertion order.
            SpecificationsCollectionView = new ListCollectionView(specifications);

            // User-defined specifications first
            SpecificationsCollectionView.SortDescriptions.Add(new SortDescription(nameof(SpecificationViewModel.IsSelected), ListSortDirection.Descending));
            SpecificationsCollectionView.SortDescriptions.Add(new SortDescription(nameof(SpecificationViewModel.IsUserDefined), ListSortDirection.Descending));
            // Constraint types sorting: Impedance, Delay, IL, RL
            SpecificationsCollectionView.SortDescriptions.Add(new SortDescription(nameof(SpecificationViewModel.IsImpedance), ListSortDirection.Descending));
            // Booleans sort false before true. Descending therefore puts entries that have the
            // flag first, and Ascending puts entries without it first. Name breaks any remaining
            // ties alphabetically.
            SpecificationsCollectionView.SortDescriptions.Add(new SortDescription(nameof(SpecificationViewModel.IsDelay), ListSortDirection.Ascending));
            SpecificationsCollectionView.SortDescriptions.Add(new SortDescription(nameof(SpecificationViewModel.IsInsertionLosses), ListSortDirection.Ascending));
            SpecificationsCollectionView.SortDescriptions.Add(new SortDescription(nameof(SpecificationViewModel.IsReturnLosses), ListSortDirection.Ascending));
            SpecificationsCollectionView.SortDescriptions.Add(new SortDescription(nameof(SpecificationViewModel.Name), ListSortDirection.Ascending));
            // Filter runs again on every Refresh, which is how search text and hidden state take
            // effect.
            SpecificationsCollectionView.Filter += Filter;

            // Needs at least one visible specification, because First throws on an empty sequence.
            // Assigning the property also fills the charts.
            SelectedSpecification = SpecificationsCollectionView.Cast<SpecificationViewModel>().First();
        }

        #endregion

        #region Commands
        public ICommand AddNewSpecificationCommand => addNewSpecificationCommand ?? (addNewSpecificationCommand = new SimpleCommand(AddNewSpecificationAction, CanAddSpecificationAction));
        public ICommand DuplicateSpecificationCommand => duplicateSpecificationCommand ?? (duplicateSpecificationCommand = new SimpleCommand(DuplicateSpecificationAction, CanDuplicateSpecificationAction));
        public ICommand EditSpecificationCommand => editSpecificationCommand ?? (editSpecificationCommand = new SimpleCommand(EditCurrentSpecificationAction));
        public ICommand CancelEditSpecificationCommand => cancelEditSpecificationCommand ?? (cancelEditSpecificationCommand = new SimpleCommand(CancelEditSpecificationAction));
        public ICommand SaveSpecificationCommand => saveSpecificationCommand ?? (saveSpecificationCommand = new SimpleCommand(SaveSpecificationAction, CanSaveSpecificationAction));
        public ICommand DeleteSpecificationCommand => deleteSpecificationCommand ?? (deleteSpecificationCommand = new SimpleCommand(DeleteSpecificationAction));
        public ICommand HideBuiltInSpecificationCommand => hideBuiltInSpecificationCommand ?? (hideBuiltInSpecificationCommand = new SimpleCommand(HideBuiltInSpecificationAction));
        public ICommand RestoreBuiltInSpecificationsCommand => restoreBuiltInSpecificationsCommand ?? (restoreBuiltInSpecificationsCommand = new SimpleCommand(RestoreBuiltInSpecificationsAction));

        #endregion

        #region Properties

        /// <summary>
        /// After the repository call, Refresh runs Filter again so the view reflects each entry's
        /// current IsHidden value.
        /// </summary>
        private void RestoreBuiltInSpecificationsAction()
        {
            repository.RestoreBuiltInSpecifications();
            SpecificationsCollectionView.Refresh();
        }

        /// <summary>
        /// Marks the selected model as hidden in the repository, then refreshes so Filter can drop
        /// it from the view. The selection itself is left unchanged.
        /// </summary>
        private void HideBuiltInSpecificationAction()
        {
            repository.SetBuiltInSpecificationHidden(SelectedSpecification.Model);
            SpecificationsCollectionView.Refresh();
        }

        public ICollectionView SpecificationsCollectionView { get; }

        public string SearchString
        {
            get => searchString;
            set
            {
                // Refreshes only when Set reports a new value, so repeating the same text does not
                // filter the view again.
                if (Set(ref searchString, value))
                {
                    SpecificationsCollectionView.Refresh();
                }
            }
        }

        public UserSpecificationViewModel CurrentUserSpecification
        {
            get => userSpecification;
            set => Set(ref userSpecification, value);
        }

        public bool IsEdited
        {
            get => isEdited;
            set => Set(ref isEdited, value);
        }

        public BoundaryChartViewModel InsertionLossesChart
        {
            get => insertionLossesChart;
            set => Set(ref insertionLossesChart, value);
        }

        public BoundaryChartViewModel ReturnLossesChart
        {
            get => returnLossesChart;
            set => Set(ref returnLossesChart, value);
        }

        public SpecificationViewModel SelectedSpecification
        {
            get => selectedSpecification;
            // SetAndRun stores the value and then calls PrepareCharts, so every selection change,
            // including a change to null, reloads the charts.
            set => SetAndRun(ref selectedSpecification, value, PrepareCharts);
        }

        /// <summary>
        /// With no selection the charts keep their last content. Otherwise each chart gets the
        /// boundaries of its loss specification and uses that specification's target frequency as
        /// the top of its frequency range. A chart is reset when the selected specification lacks
        /// that loss constraint.
        /// </summary>
        private void PrepareCharts()
        {
            if (SelectedSpecification == null)
            {
                return;
            }

            if (SelectedSpecification.IsInsertionLosses)
            {
                InsertionLossesChart.SetBoundaries(SelectedSpecification.Model.InsertionLossesSpecification.Boundaries);
                InsertionLossesChart.MaxFrequencyRange = SelectedSpecification.Model.InsertionLossesSpecification.TargetFrequency;
            }
            else
            {
                InsertionLossesChart.Reset();
            }

            if (SelectedSpecification.IsReturnLosses)
            {
                ReturnLossesChart.SetBoundaries(SelectedSpecification.Model.ReturnLossesSpecification.Boundaries);
                ReturnLossesChart.MaxFrequencyRange = SelectedSpecification.Model.ReturnLossesSpecification.TargetFrequency;
            }
            else
            {
                ReturnLossesChart.Reset();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Deletes from the repository first, then moves the selection to the entry above in the
        /// current view. Example: with view A, B, C and B selected, the offset is 0, so A is
        /// selected. With A selected, the offset is -1, so the first entry of the refreshed view,
        /// B, is chosen.
        /// </summary>
        private void DeleteSpecificationAction()
        {
            repository.DeleteUserSimSpecification(SelectedSpecification.Model);
            // Snapshot taken before the removal, so the positions of the deleted entry and the
            // entry before it can still be read afterward.
            var displayingSpecifications = SpecificationsCollectionView.Cast<SpecificationViewModel>().ToList();

            // When only the deleted entry is visible, nothing remains to select. The selection is
            // cleared and the charts keep their last content.
            if (displayingSpecifications.Count <= 1)
            {
                specifications.Remove(SelectedSpecification);
                SelectedSpecification = null;
                SpecificationsCollectionView.Refresh();
                return;
            }

            int selectedIndexOffset = displayingSpecifications.IndexOf(SelectedSpecification) - 1;
            specifications.Remove(SelectedSpecification);
            SpecificationsCollectionView.Refresh();

            if (selectedIndexOffset < 0)
            {
                SelectedSpecification = SpecificationsCollectionView.Cast<SpecificationViewModel>().First();
            }
            else
            {
                // The entry before the removed one sits at a lower index, so its index in the old
                // snapshot still points to it.
                SelectedSpecification = displayingSpecifications.ElementAt(selectedIndexOffset);
            }
        }

        /// <summary>
        /// Saving is allowed when there is no CurrentUserSpecification; otherwise the user
        /// specification decides.
        /// </summary>
        private bool CanSaveSpecificationAction() => userSpecification?.AllowSaveSpecification ?? true;

        /// <summary>
        /// Adds the built model when the user specification is new, and otherwise replaces the
        /// selected model in the repository. In both cases the list slot of the selected entry gets
        /// a fresh view model and is selected again, which reloads the charts.
        /// </summary>
        private void SaveSpecificationAction()
        {
            var model = userSpecification.GetSimSpecification();
            // Index in the backing list, not the view. For add and duplicate, the selected entry
            // is the placeholder added earlier, so its slot is reused.
            int specIndex = specifications.IndexOf(SelectedSpecification);

            if (userSpecification.IsNewElement)
            {
                repository.AddUserSimSpecification(model);
            }
            else
            {
                repository.ChangeUserSimSpecification(SelectedSpecification.Model, model);
            }

            specifications[specIndex] = new SpecificationViewModel(model, false);
            SpecificationsCollectionView.Refresh();
            SelectedSpecification = specifications[specIndex];
            IsEdited = false;
        }

        /// <summary>
        /// A new entry exists only in the list, so cancel removes it and selects the first visible
        /// entry, or null if none is left. An edited entry was never changed in the list, so only
        /// IsEdited is cleared.
        /// </summary>
        private void CancelEditSpecificationAction()
        {
            if (userSpecification == null)
            {
                return;
            }

            if (userSpecification.IsNewElement)
            {
                specifications.Remove(SelectedSpecification);
                SpecificationsCollectionView.Refresh();
                SelectedSpecification = SpecificationsCollectionView.Cast<SpecificationViewModel>().FirstOrDefault();
            }

            IsEdited = false;
        }

        /// <summary>
        /// Builds a copy of the selected model that keeps its name. The copy goes, with the
        /// selected entry as its base, to a user specification flagged as not new. The list is left
        /// untouched until save.
        /// </summary>
        private void EditCurrentSpecificationAction()
        {
            newSpecification = new SpecificationViewModel(BuildNewSpecificationModel(SelectedSpecification, false), false);
            var baseSpec = SelectedSpecification;
            CurrentUserSpecification = new UserSpecificationViewModel(repository, newSpecification, baseSpec, false);
            IsEdited = true;
        }

        private bool CanDuplicateSpecificationAction() => !IsEdited;

        /// <summary>
        /// Works like edit, but the copy gets the copy suffix and is added to the list and selected
        /// at once. The user specification is flagged as new, so save calls
        /// AddUserSimSpecification.
        /// </summary>
        private void DuplicateSpecificationAction()
        {
            newSpecification = new SpecificationViewModel(BuildNewSpecificationModel(SelectedSpecification, true), true);
            var baseSpec = SelectedSpecification;
            specifications.Add(newSpecification);
            CurrentUserSpecification = new UserSpecificationViewModel(repository, newSpecification, baseSpec, true);
            SpecificationsCollectionView.Refresh();
            SelectedSpecification = newSpecification;
            IsEdited = true;
        }

        /// <summary>
        /// Hidden entries are always excluded. With search text, an entry must also contain the
        /// text in its Name, ignoring case, unless its IsSelected is true. For example, "dDR"
        /// matches "DDR4 Main".
        /// </summary>
        private bool Filter(object obj)
        {
            var specification = (SpecificationViewModel)obj;

            if (string.IsNullOrEmpty(SearchString))
            {
                return !specification.IsHidden;
            }

            return (specification.IsSelected || specification.Name.ToLowerInvariant().Contains(SearchString.ToLowerInvariant())) && !specification.IsHidden;
        }

        private bool CanAddSpecificationAction() => !IsEdited;

        /// <summary>
        /// Creates a placeholder from the repository defaults, adds and selects it so it appears in
        /// the view, and opens it as a new user specification.
        /// </summary>
        private void AddNewSpecificationAction()
        {
            newSpecification = new SpecificationViewModel(BuildNewSpecificationModel(), true);
            CurrentUserSpecification = new UserSpecificationViewModel(repository, newSpecification, null, true);
            specifications.Add(newSpecification);
            SpecificationsCollectionView.Refresh();
            SelectedSpecification = newSpecification;
            IsEdited = true;
        }

        /// <summary>
        /// Takes the delay, impedance and insertion loss values from the repository default
        /// specification and names the result with the untitled resource string.
        /// </summary>
        private ISimSpecificationDataModel BuildNewSpecificationModel()
        {
            var builder = repository.GetUserSpecificationBuilder();
            var sampleSpecification = repository.DefaultSimSpecification;
            builder.SetDelayConstraint(sampleSpecification.MaxDelaySpecification);
            builder.SetImpedanceConstraint(sampleSpecification.ImpedanceSpecification.Z0Target, sampleSpecification.ImpedanceSpecification.LowerTolerance, sampleSpecification.ImpedanceSpecification.UpperTolerance);
            builder.SetInsertionLossesSpecification(sampleSpecification.InsertionLossesSpecification.AllowableLoss, sampleSpecification.InsertionLossesSpecification.TargetFrequency);
            builder.SetReturnLossesSpecification(sampleSpecification.InsertionLossesSpecification.AllowableLoss, sampleSpecification.InsertionLossesSpecification.TargetFrequency);
            return builder.Build(Resource.SIAnalyzer_Untitled);
        }

        /// <summary>
        /// For each constraint kind, copies the value from the base model when the base has that
        /// constraint, and otherwise falls back to the repository default. A copy gets the copy
        /// suffix appended to its name. Otherwise a null name becomes an empty string.
        /// </summary>
        private ISimSpecificationDataModel BuildNewSpecificationModel(SpecificationViewModel baseModel, bool isCopy)
        {
            var builder = repository.GetUserSpecificationBuilder();
            var sampleSpecification = baseModel.Model;
            var defaultSpecification = repository.DefaultSimSpecification;
            builder.SetDelayConstraint(baseModel.IsDelay ? sampleSpecification.MaxDelaySpecification : defaultSpecification.MaxDelaySpecification);

            if (baseModel.IsImpedance)
            {
                builder.SetImpedanceConstraint(sampleSpecification.ImpedanceSpecification);
            }
            else
            {
                builder.SetImpedanceConstraint(defaultSpecification.ImpedanceSpecification.Z0Target,
                    defaultSpecification.ImpedanceSpecification.LowerTolerance,
                    defaultSpecification.ImpedanceSpecification.UpperTolerance);
            }

            if (baseModel.IsInsertionLosses)
            {
                builder.SetInsertionLossesSpecification(sampleSpecification.InsertionLossesSpecification);
            }
            else
            {
                builder.SetInsertionLossesSpecification(defaultSpecification.InsertionLossesSpecification.AllowableLoss, defaultSpecification.InsertionLossesSpecification.TargetFrequency);
            }

            if (baseModel.IsReturnLosses)
            {
                builder.SetReturnLossesSpecification(sampleSpecification.ReturnLossesSpecification);
            }
            else
            {
                builder.SetReturnLossesSpecification(defaultSpecification.InsertionLossesSpecification.AllowableLoss, defaultSpecification.InsertionLossesSpecification.TargetFrequency);
            }

            return builder.Build(isCopy ? baseModel.Name + Resource.SIAnalyzer_CopySuffix : baseModel.Name ?? "");
        }
        #endregion
    }
}
