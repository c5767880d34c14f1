/*
 * Edits a specification made of four optional sections (impedance, delay, insertion losses and
 * return losses), starting from the values of a given SpecificationViewModel and producing a data
 * model through the repository's user specification builder. The constructor copies the values,
 * builds one boundary chart and one editable bound list per loss section, subscribes to list
 * changes, and only then registers validation rules. Add and delete commands change the lists, and
 * their change handlers redraw the charts. The update commands check every bound, move each target
 * frequency to the largest bound end, and recompute whether saving is allowed. GetSimSpecification
 * reads back only the enabled sections.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.Repositories;
using SIAnalyzer.UI.Enums;
using SIAnalyzer.UI.Infrastructure.Validation;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.Properties;

namespace SIAnalyzer.UI.ViewModels
{
    /// <summary>
    /// Specification ViewModel
    /// </summary>
    public class UserSpecificationViewModel : ViewModelBase
    {
        /// <summary>
        /// Set once in the constructor. The two charts stay null when the constructor gets a null
        /// model, which is why the chart-updating setters check for null.
        /// </summary>
        private readonly ISIARepository repository;
        private readonly BoundaryChartViewModel insertionLossesBoundaryChart;
        private readonly BoundaryChartViewModel returnLossesBoundaryChart;
        /// <summary>
        /// Both base values are filled only when the constructor gets both a base model and a
        /// model. The id is handed to the builder when editing, and the name lets the uniqueness
        /// rule ignore the specification being edited.
        /// </summary>
        private readonly string baseSpecificationId;
        private readonly string baseSpecificationName;

        #region Fields

        /// <summary>
        /// Command instances are created lazily on first access by their properties and then
        /// reused, so bindings always see the same ICommand object.
        /// </summary>
        private ICommand addReturnLossesBoundCommand;
        private ICommand addInsertionLossesBoundCommand;
        private ICommand deleteReturnLossesBoundCommand;
        private ICommand deleteInsertionLossesBoundCommand;
        private ICommand updateInsertionLossesBoundsCommand;
        private ICommand updateReturnLossesBoundsCommand;

        private SpecificationViewModel model;
        private double insertionLossesTargetFrequency;
        private double returnLossesTargetFrequency;
        private bool isImpedance;
        private bool isDelay;
        private bool isInsertionLosses;
        private bool isReturnLosses;
        private LossesBoundViewModel returnLossesSelectedBoundViewModel;
        private LossesBoundViewModel insertionLossesSelectedBoundViewModel;
        /// <summary>
        /// Set only by the update commands, and without change notification. Those commands
        /// therefore raise AllowSaveSpecification themselves after writing these flags.
        /// </summary>
        private bool hasReturnLossesBoundsErrors;
        private bool hasInsertionLossesBoundsErrors;
        private string specificationName;

        #endregion


        #region Commands

        /// <summary>
        /// Return the UpdateInsertionLossesBoundsCommand
        /// </summary>
        public ICommand UpdateInsertionLossesBoundsCommand => updateInsertionLossesBoundsCommand ?? (updateInsertionLossesBoundsCommand = new SimpleCommand(UpdateInsertionLossesBoundsAction));

        /// <summary>
        /// Validates every insertion loss bound and derives the target frequency from the bounds.
        /// It redraws the chart only when every bound is valid, and it always refreshes the save
        /// state.
        /// </summary>
        private void UpdateInsertionLossesBoundsAction()
        {
            // The list is null when the constructor received no model, so there is nothing to
            // check.
            if (InsertionLossesBounds == null)
                return;

            var hasError = false;
            var insertionLossesMaxFrequency = 0D;

            // True only when no bound in the list is of type Lower. The same result is handed to
            // every bound, and each bound's SetBoundaryError decides how it affects that bound's
            // HasError.
            var isLowerBoundaryValuesCorrect = InsertionLossesBounds.All(i => i.BoundType != BoundType.Lower);
            foreach (var bound in InsertionLossesBounds)
            {
                bound.SetBoundaryError(BoundType.Lower, isLowerBoundaryValuesCorrect);

                if (bound.HasError)
                    hasError = true;

                // Running maximum of the end frequencies, starting at 0. For XEnd values 5, 12 and
                // 8 the result is 12. An empty list, or one whose ends are all 0 or below, yields
                // 0.
                insertionLossesMaxFrequency = bound.XEnd > insertionLossesMaxFrequency ? bound.XEnd : insertionLossesMaxFrequency;
            }

            // Assigned before the error check, so the target frequency follows the bounds even
            // when some are invalid. The setter also moves the chart's MaxFrequencyRange to this
            // value, and a value above 20 breaks the range rule.
            InsertionLossesTargetFrequency = insertionLossesMaxFrequency;

            // Kept so AllowSaveSpecification can refuse saving until the next run of this command
            // finds no bound errors.
            hasInsertionLossesBoundsErrors = hasError;

            if (!hasError)
            {
                // With any error the chart keeps its previous boundaries. Otherwise each bound
                // becomes a LossesBoundary whose last argument is true only for Lower bounds.
                insertionLossesBoundaryChart.SetBoundaries(InsertionLossesBounds.Select(r =>
                    new LossesBoundary(r.XStart, r.XEnd, r.YStart, r.YEnd, r.BoundType == BoundType.Lower)).ToList());
            }

            // The error flag changed without notification, so the bound save state must be
            // refreshed explicitly.
            RaisePropertyChanged(nameof(AllowSaveSpecification));
        }

        /// <summary>
        /// Return the UpdateReturnLossesBoundCommand
        /// </summary>
        public ICommand UpdateReturnLossesBoundsCommand => updateReturnLossesBoundsCommand ?? (updateReturnLossesBoundsCommand = new SimpleCommand(UpdateReturnLossesBoundsAction));

        /// <summary>
        /// Mirrors the insertion loss update, but checks the return loss list against
        /// BoundType.Upper. It sets the return loss target frequency, error flag and chart.
        /// </summary>
        private void UpdateReturnLossesBoundsAction()
        {
            if (ReturnLossesBounds == null)
                return;

            var hasError = false;
            var returnLossesMaxFrequency = 0D;

            // True only when the list holds no Upper bound. Every bound receives this result along
            // with BoundType.Upper.
            var isUpperBoundaryValuesCorrect = ReturnLossesBounds.All(i => i.BoundType != BoundType.Upper);
            foreach (var bound in ReturnLossesBounds)
            {
                bound.SetBoundaryError(BoundType.Upper, isUpperBoundaryValuesCorrect);

                if (bound.HasError)
                    hasError = true;

                // Example: XEnd values 3 and 18 give 18, which becomes the return loss target
                // frequency and the chart range.
                returnLossesMaxFrequency = bound.XEnd > returnLossesMaxFrequency ? bound.XEnd : returnLossesMaxFrequency;
            }

            ReturnLossesTargetFrequency = returnLossesMaxFrequency;

            hasReturnLossesBoundsErrors = hasError;

            if (!hasError)
            {
                returnLossesBoundaryChart.SetBoundaries(ReturnLossesBounds.Select(r =>
                    new LossesBoundary(r.XStart, r.XEnd, r.YStart, r.YEnd, r.BoundType == BoundType.Lower)).ToList());
            }

            RaisePropertyChanged(nameof(AllowSaveSpecification));
        }

        /// <summary>
        /// Return the AddReturnLossesBoundCommand
        /// </summary>
        public ICommand AddReturnLossesBoundCommand => addReturnLossesBoundCommand ?? (addReturnLossesBoundCommand = new SimpleCommand(AddReturnLossesBoundAction));

        /// <summary>
        /// Appends an Upper bound copied from the first return loss boundary of the repository's
        /// default specification. The default specification must therefore hold at least one such
        /// boundary.
        /// </summary>
        private void AddReturnLossesBoundAction()
        {
            // The null-conditional makes this a no-op when the constructor got no model. Adding
            // raises CollectionChanged, so the return loss chart is redrawn when no bound has an
            // error. The target frequency and error flag still wait for the update command.
            ReturnLossesBounds?.Add(new LossesBoundViewModel
            {
                BoundType = BoundType.Upper,
                XStart = repository.DefaultSimSpecification.ReturnLossesSpecification.Boundaries[0].StartFrequencyGHz,
                XEnd = repository.DefaultSimSpecification.ReturnLossesSpecification.Boundaries[0].EndFrequencyGHz,
                YStart = repository.DefaultSimSpecification.ReturnLossesSpecification.Boundaries[0].StartMagnitude,
                YEnd = repository.DefaultSimSpecification.ReturnLossesSpecification.Boundaries[0].EndMagnitude
            });
        }

        /// <summary>
        /// Return the AddInsertionLossesBoundCommand
        /// </summary>
        public ICommand AddInsertionLossesBoundCommand => addInsertionLossesBoundCommand ?? (addInsertionLossesBoundCommand = new SimpleCommand(AddInsertionLossesBoundAction));

        /// <summary>
        /// Same as the return loss add, but the new bound is of type Lower and is copied from the
        /// default insertion loss boundaries.
        /// </summary>
        private void AddInsertionLossesBoundAction()
        {
            InsertionLossesBounds?.Add(new LossesBoundViewModel
            {
                BoundType = BoundType.Lower,
                XStart = repository.DefaultSimSpecification.InsertionLossesSpecification.Boundaries[0].StartFrequencyGHz,
                XEnd = repository.DefaultSimSpecification.InsertionLossesSpecification.Boundaries[0].EndFrequencyGHz,
                YStart = repository.DefaultSimSpecification.InsertionLossesSpecification.Boundaries[0].StartMagnitude,
                YEnd = repository.DefaultSimSpecification.InsertionLossesSpecification.Boundaries[0].EndMagnitude
            });
        }

        /// <summary>
        /// Return the DeleteReturnLossesBoundCommand
        /// </summary>
        public ICommand DeleteReturnLossesBoundCommand => deleteReturnLossesBoundCommand ?? (deleteReturnLossesBoundCommand = new SimpleCommand(DeleteReturnLossesBoundAction, CanDeleteReturnLossesBoundAction));

        /// <summary>
        /// At least two bounds and a selection are required, so this command can never empty the
        /// list. A null list makes the lifted comparison false.
        /// </summary>
        private bool CanDeleteReturnLossesBoundAction()
        {
            return ReturnLossesBounds?.Count > 1 && ReturnLossesSelectedBoundViewModel != null;
        }

        /// <summary>
        /// Relies on the can-execute check for a non-null list and selection. Removing raises
        /// CollectionChanged, which redraws the chart.
        /// </summary>
        private void DeleteReturnLossesBoundAction()
        {
            ReturnLossesBounds.Remove(ReturnLossesSelectedBoundViewModel);
        }

        /// <summary>
        /// Return the DeleteInsertionLossesBoundCommand
        /// </summary>
        public ICommand DeleteInsertionLossesBoundCommand => deleteInsertionLossesBoundCommand ?? (deleteInsertionLossesBoundCommand = new SimpleCommand(DeleteInsertionLossesBoundAction, CanDeleteInsertionLossesBoundAction));

        /// <summary>
        /// Same guard as for return losses: more than one insertion loss bound and a selected
        /// bound.
        /// </summary>
        private bool CanDeleteInsertionLossesBoundAction()
        {
            return InsertionLossesBounds?.Count > 1 && InsertionLossesSelectedBoundViewModel != null;
        }

        /// <summary>
        /// The removal triggers OnInsertionLossesBoundsCollectionChanged, which redraws the
        /// insertion loss chart.
        /// </summary>
        private void DeleteInsertionLossesBoundAction()
        {
            InsertionLossesBounds.Remove(InsertionLossesSelectedBoundViewModel);
        }

        #endregion

        #region Initialisation


        /// <summary>
        /// Registers two rules on SpecificationName, one for emptiness and one for uniqueness, and
        /// one range rule per target frequency. It then applies them so the loaded values are
        /// checked at once.
        /// </summary>
        private void AddValidationRules()
        {
            Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(SpecificationName), Resource.SIAnalyzer_NameCannotBeEmpty, CheckSpecificationNameIsNotEmpty));
            Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(SpecificationName), Resource.SIAnalyzer_NameIsUsedPlease, CheckSpecificationNameIsUnique));
            Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(InsertionLossesTargetFrequency), Resource.SIAnalyzer_RangeExceeded20GHz, CheckInsertionLossesTargetFrequencyIsInRange));
            Rules.Add(new DelegateRule<NotifyPropertyChangedBase>(nameof(ReturnLossesTargetFrequency), Resource.SIAnalyzer_RangeExceeded20GHz, CheckReturnLossesTargetFrequencyIsInRange));
            ApplyRules();
        }

        /// <summary>
        /// Passes only for ReturnLossesTargetFrequency with a value of at most 20. For example 20
        /// passes and 20.5 fails. Any other property name yields false.
        /// </summary>
        private bool CheckReturnLossesTargetFrequencyIsInRange(NotifyPropertyChangedBase source, string propertyName)
        {
            var result = false;

            if (propertyName == nameof(ReturnLossesTargetFrequency))
            {
                result = ReturnLossesTargetFrequency <= 20d;
            }

            return result;
        }

        /// <summary>
        /// Same check for InsertionLossesTargetFrequency, with the same limit of 20 inclusive.
        /// </summary>
        private bool CheckInsertionLossesTargetFrequencyIsInRange(NotifyPropertyChangedBase source, string propertyName)
        {
            var result = false;

            if (propertyName == nameof(InsertionLossesTargetFrequency))
            {
                result = InsertionLossesTargetFrequency <= 20d;
            }

            return result;
        }

        /// <summary>
        /// A name is unique when no stored specification carries it. When editing, the base
        /// specification's own name is ignored, so keeping the name unchanged passes.
        /// </summary>
        private bool CheckSpecificationNameIsUnique(NotifyPropertyChangedBase source, string propertyName)
        {
            var result = false;
            if (propertyName == nameof(SpecificationName))
            {
                if (!IsNewElement)
                {
                    // Example: with stored names A and B and editing base A, the name A passes and
                    // B fails. string.Equals compares ordinally and is case-sensitive, so a
                    // differs from A.
                    result = !repository.SimSpecifications.Any(s => !s.Name.Equals(baseSpecificationName) && s.Name.Equals(SpecificationName));
                }
                else
                {
                    // For a new element every stored name counts, including the name copied from
                    // the source model.
                    result = !repository.SimSpecifications.Any(s => s.Name.Equals(SpecificationName));
                }
            }

            return result;
        }

        private bool CheckSpecificationNameIsNotEmpty(NotifyPropertyChangedBase source, string propertyName)
        {
            // Other property names always pass. For the name itself, null, empty and
            // whitespace-only values fail.
            return propertyName != nameof(SpecificationName) || !string.IsNullOrWhiteSpace(SpecificationName);
        }

        /// <summary>
        /// User Specification constructor
        /// </summary>
        /// <param name="baseModel">Optional</param>
        public UserSpecificationViewModel(
            ISIARepository repository,
            SpecificationViewModel model,
            SpecificationViewModel baseModel,
            bool isNewElement)
        {
            // The stored model is only assigned here. Everything else is copied out of it into
            // this view model.
            this.model = model;
            this.repository = repository;

            this.IsNewElement = isNewElement;
            // With a base model, the name comes from model while the four section switches come
            // from baseModel. The base id and name feed SetId and the uniqueness rule.
            if (baseModel != null && model != null)
            {
                this.baseSpecificationId = baseModel.Model.Id;
                this.baseSpecificationName = baseModel.Model.Name;
                this.SpecificationName = model.Name;
                this.IsImpedance = baseModel.IsImpedance;
                this.IsReturnLosses = baseModel.IsReturnLosses;
                this.IsInsertionLosses = baseModel.IsInsertionLosses;
                this.IsDelay = baseModel.IsDelay;
            }
            else if (model != null)
            {
                this.SpecificationName = model.Name;
                this.IsImpedance = model.IsImpedance;
                this.IsReturnLosses = model.IsReturnLosses;
                this.IsInsertionLosses = model.IsInsertionLosses;
                this.IsDelay = model.IsDelay;
            }

            // Without a model the constructor stops here. Charts, bound lists, event subscriptions
            // and validation rules are then all left unset.
            if (model == null)
            {
                return;
            }

            ImpedanceZ0Target = model.Model.ImpedanceSpecification.Z0Target;
            ImpedanceLoweTolerance = model.Model.ImpedanceSpecification.LowerTolerance;
            ImpedanceUpperTolerance = model.Model.ImpedanceSpecification.UpperTolerance;
            DelayMaxValue = model.Model.MaxDelaySpecification;
            // The chart does not exist yet, so the setter's chart update is skipped. This is why
            // MaxFrequencyRange is assigned explicitly after each chart is created.
            InsertionLossesTargetFrequency = model.Model.InsertionLossesSpecification.TargetFrequency;
            ReturnLossesTargetFrequency = model.Model.ReturnLossesSpecification.TargetFrequency;

            var insertionLossesBounds = model.Model.InsertionLossesSpecification.Boundaries;
            insertionLossesBoundaryChart = new BoundaryChartViewModel();
            insertionLossesBoundaryChart.SetBoundaries(insertionLossesBounds);
            insertionLossesBoundaryChart.MaxFrequencyRange = InsertionLossesTargetFrequency;

            // Maps each stored boundary to an editable bound: IsLowerBoundary true becomes Lower,
            // otherwise Upper, with frequencies as X and magnitudes as Y.
            InsertionLossesBounds = new ObservableCollectionEx<LossesBoundViewModel>(insertionLossesBounds.Select(ib => new LossesBoundViewModel
            {
                BoundType = ib.IsLowerBoundary ? BoundType.Lower : BoundType.Upper,
                XStart = ib.StartFrequencyGHz,
                XEnd = ib.EndFrequencyGHz,
                YStart = ib.StartMagnitude,
                YEnd = ib.EndMagnitude
            }));

            var returnLossesBounds = model.Model.ReturnLossesSpecification.Boundaries;
            returnLossesBoundaryChart = new BoundaryChartViewModel();
            returnLossesBoundaryChart.SetBoundaries(returnLossesBounds);
            returnLossesBoundaryChart.MaxFrequencyRange = ReturnLossesTargetFrequency;

            ReturnLossesBounds = new ObservableCollectionEx<LossesBoundViewModel>(returnLossesBounds.Select(ib => new LossesBoundViewModel
            {
                BoundType = ib.IsLowerBoundary ? BoundType.Lower : BoundType.Upper,
                XStart = ib.StartFrequencyGHz,
                XEnd = ib.EndFrequencyGHz,
                YStart = ib.StartMagnitude,
                YEnd = ib.EndMagnitude
            }));

            // Subscribed only after the lists are built from existing items, so the initial load
            // does not trigger a redraw.
            InsertionLossesBounds.CollectionChanged += OnInsertionLossesBoundsCollectionChanged;
            ReturnLossesBounds.CollectionChanged += OnReturnLossesBoundsCollectionChanged;

            // Added last, so the rules see the name and target frequencies that were just loaded.
            AddValidationRules();
        }

        /// <summary>
        /// Redraws the return loss chart from the current list after an add or remove. It leaves
        /// the chart unchanged when any bound reports an error. It does not touch the target
        /// frequency or the error flag.
        /// </summary>
        private void OnReturnLossesBoundsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (ReturnLossesBounds.Any(r => r.HasError))
                return;

             var returnLossesBoundaries = new List<LossesBoundary>();

            foreach (var boundaryModel in ReturnLossesBounds)
            {
                returnLossesBoundaries.Add(new LossesBoundary(boundaryModel.XStart, boundaryModel.XEnd, boundaryModel.YStart, boundaryModel.YEnd, boundaryModel.BoundType == BoundType.Lower));
            }

            returnLossesBoundaryChart.SetBoundaries(returnLossesBoundaries);
        }

        /// <summary>
        /// Insertion loss counterpart of the handler above, using the same LossesBoundary mapping
        /// as the update command.
        /// </summary>
        private void OnInsertionLossesBoundsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (InsertionLossesBounds.Any(i => i.HasError))
                return;

            var insertionLossesBoundaries = new List<LossesBoundary>();

            foreach (var boundaryModel in InsertionLossesBounds)
            {
                insertionLossesBoundaries.Add(new LossesBoundary(boundaryModel.XStart, boundaryModel.XEnd, boundaryModel.YStart, boundaryModel.YEnd, boundaryModel.BoundType == BoundType.Lower));
            }

            insertionLossesBoundaryChart.SetBoundaries(insertionLossesBoundaries);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Specification Name
        /// </summary>
        public string SpecificationName
        {
            get => specificationName;
            // Set stores the value through the base class, which is what the name rules are
            // attached to.
            set => Set(ref specificationName, value);
        }

        /// <summary>
        /// IZ0 property
        /// </summary>
        public double ImpedanceZ0Target { get; set; }

        /// <summary>
        /// ImpedanceUpperTolerance property
        /// </summary>
        public double ImpedanceUpperTolerance { get; set; }

        /// <summary>
        /// ImpedanceLoweTolerance property
        /// </summary>
        public double ImpedanceLoweTolerance { get; set; }

        /// <summary>
        /// DelayMaxValue property
        /// </summary>
        public double DelayMaxValue { get; set; }

        /// <summary>
        /// Insertion Losses target frequency
        /// </summary>
        public double InsertionLossesTargetFrequency
        {
            get => insertionLossesTargetFrequency;
            // SetAndRun stores the value and hands it to UpdateInsertionBoundsChart, so the
            // chart's frequency range follows the target.
            set => SetAndRun(ref insertionLossesTargetFrequency, value, UpdateInsertionBoundsChart);
        }

        /// <summary>
        /// The null check covers assignments made before the chart exists, either during
        /// construction or when no model was given.
        /// </summary>
        private void UpdateInsertionBoundsChart(double value)
        {
            if (insertionLossesBoundaryChart != null)
            {
                insertionLossesBoundaryChart.MaxFrequencyRange = value;
            }
        }

        /// <summary>
        /// Return LossesTargetFrequency
        /// </summary>
        public double ReturnLossesTargetFrequency
        {
            get => returnLossesTargetFrequency;
            set => SetAndRun(ref returnLossesTargetFrequency, value, UpdateReturnBoundsChart);
        }

        private void UpdateReturnBoundsChart(double value)
        {
            if (returnLossesBoundaryChart != null)
            {
                returnLossesBoundaryChart.MaxFrequencyRange = value;
            }
        }

        /// <summary>
        /// Insertion Losses boundary chart
        /// </summary>
        public BoundaryChartViewModel InsertionLossesBoundaryChart => insertionLossesBoundaryChart;

        /// <summary>
        /// Return Losses boundary chart
        /// </summary>
        public BoundaryChartViewModel ReturnLossesBoundaryChart => returnLossesBoundaryChart;

        /// <summary>
        /// Indicates if the Impedance should be enabled or not
        /// </summary>
        public bool IsImpedance
        {
            get => isImpedance;
            set
            {
                // The impedance values are raised too, so bindings that depend on this switch
                // re-read them. AllowSaveSpecification is raised because it depends on all four
                // switches.
                Set(ref isImpedance, value);
                RaisePropertyChanged(nameof(ImpedanceLoweTolerance));
                RaisePropertyChanged(nameof(ImpedanceUpperTolerance));
                RaisePropertyChanged(nameof(ImpedanceZ0Target));
                RaisePropertyChanged(nameof(AllowSaveSpecification));
            }
        }


        /// <summary>
        /// Indicates if the Propagation delay should be enabled or not
        /// </summary>
        public bool IsDelay
        {
            get => isDelay;
            set
            {
                Set(ref isDelay, value);
                RaisePropertyChanged(nameof(DelayMaxValue));
                RaisePropertyChanged(nameof(AllowSaveSpecification));
            }
        }

        /// <summary>
        /// Indicates if the Insertion Losses should be enabled or not
        /// </summary>
        public bool IsInsertionLosses
        {
            get => isInsertionLosses;
            set
            {
                // Raises the target frequency and bound list together with the switch, so views
                // bound to them re-read their state.
                Set(ref isInsertionLosses, value);
                RaisePropertyChanged(nameof(InsertionLossesTargetFrequency));
                RaisePropertyChanged(nameof(InsertionLossesBounds));
                RaisePropertyChanged(nameof(AllowSaveSpecification));
            }
        }

        /// <summary>
        /// Indicates if the Return Losses should be enabled or not
        /// </summary>
        public bool IsReturnLosses
        {
            get => isReturnLosses;
            set
            {
                Set(ref isReturnLosses, value);
                RaisePropertyChanged(nameof(ReturnLossesTargetFrequency));
                RaisePropertyChanged(nameof(ReturnLossesBounds));
                RaisePropertyChanged(nameof(AllowSaveSpecification));
            }
        }

        /// <summary>
        /// Indicate if the specification can be saved
        /// </summary>
        public bool AllowSaveSpecification
        {
            get
            {
                // At least one section must be enabled. For example, all four switches false
                // blocks saving even without errors.
                if (!IsImpedance && !IsDelay && !IsInsertionLosses && !IsReturnLosses)
                    return false;

                // These flags reflect the last run of the update commands, and they block saving
                // even when their section is switched off.
                if (hasInsertionLossesBoundsErrors || hasReturnLossesBoundsErrors)
                    return false;

                // Falls back to the rule-based validation state of the base class.
                return !HasErrors;
            }
        }

        /// <summary>
        /// Return the InsertionLossesBounds
        /// </summary>
        public ObservableCollectionEx<LossesBoundViewModel> InsertionLossesBounds { get; set; }

        /// <summary>
        /// Return the InsertionLossesSelectedBoundViewModel
        /// </summary>
        public LossesBoundViewModel InsertionLossesSelectedBoundViewModel
        {
            get => insertionLossesSelectedBoundViewModel;
            set => Set(ref insertionLossesSelectedBoundViewModel, value);
        }

        /// <summary>
        /// Return the ReturnLossesBounds
        /// </summary>
        public ObservableCollectionEx<LossesBoundViewModel> ReturnLossesBounds { get; set; }

        /// <summary>
        /// Return the ReturnLossesSelectedBoundViewModel
        /// </summary>
        public LossesBoundViewModel ReturnLossesSelectedBoundViewModel
        {
            get => returnLossesSelectedBoundViewModel;
            set => Set(ref returnLossesSelectedBoundViewModel, value);
        }

        /// <summary>
        /// Return a boolean that indicates a new element has to be added
        /// </summary>
        public bool IsNewElement { get; }

        #endregion

        /// <summary>
        /// Returns the <see cref="ISimSpecificationDataModel"/>
        /// </summary>
        public ISimSpecificationDataModel GetSimSpecification()
        {
            // Each enabled section is written to a fresh builder. Disabled sections are left out
            // entirely, whatever their values.
            var builder = repository.GetUserSpecificationBuilder();

            if (isDelay)
            {
                builder.SetDelayConstraint(DelayMaxValue);
            }

            if (isInsertionLosses)
            {
                // The bounds are converted exactly as for the chart: the last argument is true
                // only for Lower bounds.
                var insertionLossesBoundaries = new List<LossesBoundary>();
                foreach (var boundaryModel in InsertionLossesBounds)
                    insertionLossesBoundaries.Add(new LossesBoundary(boundaryModel.XStart, boundaryModel.XEnd, boundaryModel.YStart, boundaryModel.YEnd, boundaryModel.BoundType == BoundType.Lower));

                // Uses the backing field, which matches the property set by the update command or
                // the constructor.
                builder.SetInsertionLossesSpecification(insertionLossesBoundaries.ToArray(), insertionLossesTargetFrequency, true);
            }

            if (isReturnLosses)
            {
                var returnLossesBoundaries = new List<LossesBoundary>();
                foreach (var boundaryModel in ReturnLossesBounds)
                    returnLossesBoundaries.Add(new LossesBoundary(boundaryModel.XStart, boundaryModel.XEnd, boundaryModel.YStart, boundaryModel.YEnd, boundaryModel.BoundType == BoundType.Lower));

                // The return loss section is passed false where the insertion loss section passes
                // true.
                builder.SetReturnLossesSpecification(returnLossesBoundaries.ToArray(), returnLossesTargetFrequency, false);
            }

            if (isImpedance)
            {
                builder.SetImpedanceConstraint(ImpedanceZ0Target, ImpedanceLoweTolerance,
                    ImpedanceUpperTolerance);
            }

            // Editing keeps the base specification's id. A new element gets no id here.
            if (!IsNewElement)
            {
                builder.SetId(baseSpecificationId);
            }

            // The current name is passed to Build, whether or not the name rules currently pass.
            return builder.Build(SpecificationName);
        }
    }
}
