/*
 * Backs one row in a tree of pin-pair matched-length constraints. A class row owns a
 * matched-lengths rule, which holds a tolerance and a source target signal, and its signal rows
 * read that rule through their parent. When a Tolerance or SourceTarget edit on a class row needs
 * a rule and none exists yet, the edit opens an undo transaction and creates the constraint and
 * rule first. Every edit then recomputes view state: the class row passes its rule view model to
 * each child, and each child checks its own signal length against the target length plus or minus
 * the tolerance. Each edit ends with property-change notifications and an
 * ElectricalPinPairChangedMessage.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Interfaces.Conversion;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Extensions;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Undo.ModInfo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Infrastructure.Views.Services;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Undo;
using ConstraintsManager.UI.ViewModels.Common;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Rules;
using ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;
using ConstraintsManager.UI.ViewModels.Common.Rules.Special;
using ConstraintsManager.UI.ViewModels.Electrical.PinPair.Messages;

namespace ConstraintsManager.UI.ViewModels.Electrical.PinPair
{
    public class ElectricalPinPairsItemViewModel : ViewModelBase, IBaseItemViewModel, INamedViewModel, IExpandableItem, IRowSourceViewModel, ISearchItem<ElectricalPinPairsItemViewModel>, IRuleInfoProvider
    {
        /// <summary>
        /// Placeholder for cells that do not apply to a row, such as Tolerance on a signal row or
        /// Margin when no target is chosen.
        /// </summary>
        public const string EmptyValue = "-";

        /// <summary>
        /// Stays null until a class row gets its first rule, at which point the Tolerance or
        /// SourceTarget setter creates it.
        /// </summary>
        private IElectricalPinPairsConstraintData? constraint;
        private readonly IScopeData defaultScope;
        private readonly IConstraintDocument document;
        private readonly IViewModelBaseServices modelBaseServices;
        /// <summary>
        /// Null for top-level rows. Signal rows read the rule, constraint and target of their class
        /// row through this reference.
        /// </summary>
        private readonly ElectricalPinPairsItemViewModel? parentViewModel;
        private string searchString;
        private bool hasIntersection;
        private bool isExpanded;
        private string margin;
        /// <summary>
        /// A class row builds this from its own rule data. A child row holds the parent's instance,
        /// handed down by the parent's ClearConstraintState, or null when the parent has no target.
        /// </summary>
        private MatchedLengthsViewModel? ruleViewModel;

        public ElectricalPinPairsItemViewModel(IScopeData scope, IElectricalPinPairsConstraintData? constraint, ElectricalPinPairsItemViewModel? parent,
            IConstraintDocument document, IViewModelBaseServices modelBaseServices) :
            base(modelBaseServices.Messenger, modelBaseServices.UndoManager)
        {
            Scope = scope;
            this.document = document;
            this.modelBaseServices = modelBaseServices;
            this.constraint = constraint;
            parentViewModel = parent;
            // Depth in the tree: a top-level row is 0 and a child of a top-level row is 1.
            Level = parent is not null ? parent.Level + 1 : 0;            
            defaultScope = Repository.Scopes.GetDefaultScope(ScopeType.xSignal);
            // Must run last, because Initialize reads the document, the scope, the constraint and
            // the services assigned above.
            Initialize();
        }

        private IRepository Repository => modelBaseServices.Repository;
        public string Name => Scope.Name;

        public ScopeType ScopeType => Scope.ScopeType;
        public IScopeData Scope { get; }
        public bool IsClass => Scope.IsClass;
        public bool IsMissing => Scope.IsMissing;
        public bool IsDeleted => Scope.IsDeleted;
        public bool ShowOnlyObjectsCustomValues => modelBaseServices.Repository.Settings.GetShowOnlyObjectsCustomValues();

        public ObservableCollection<MatchedLengthSignalsViewModel> AvailableSignals { get; } = new();


        public string ScopeTypeName => ElectricalScopeType.ToString();

        public bool IsPredefined => Scope.IsPredefined;
        public bool IsNew => Scope.IsNew;

        public bool HasIntersection
        {
            get => hasIntersection;
            set => Set(ref hasIntersection, value);
        }

        public string SearchString
        {
            get => searchString;
            set => Set(ref searchString, value);
        }

        public ElectricalScopeType ElectricalScopeType => Scope.IsClass ? ElectricalScopeType.xSignalClass : ElectricalScopeType.xSignal;

        public int Level { get; set; }

        public string Tolerance
        {
            // A class row without a rule shows the resource text for an empty tolerance; a signal
            // row always shows the placeholder.
            get => Scope.IsClass ? ruleViewModel?.Tolerance.ToString() ?? Properties.Resources.ViewModel_Electrical_PinPair_Tolerance_EmptyValue : EmptyValue;
            set
            {
                if (Scope.IsClass)
                {
                    // All repository changes below go into one undo transaction described by the
                    // new value, so undo reverts the rule creation and the tolerance edit
                    // together.
                    var mod = RuleModificationContext.Create(string.Format(Properties.Resources.UndoCmdDesc_Electrical_XSignalsTolerance, value),
                        GetRuleInfo(), RuleType.PinPairsMatchedLengths);
                    using var token = UndoManager.StartTransaction(mod);

                    if (ruleViewModel is null)
                    {
                        // The constraint is created only if it is missing, so a constraint that
                        // exists without a rule gets reused.
                        constraint ??= Repository.ElectricalDomain.CreateElectricalPinPairsConstraint(document, Scope);

                        var newRuleData = (IMatchedLengthsData)Repository.Rules.CreateRule(RuleType.MatchedLengths);
                        ruleViewModel = (MatchedLengthsViewModel)modelBaseServices.RuleFactory.Construct(newRuleData, this);

                        Repository.ElectricalDomain.AddElectricalPinPairsRule(document, constraint, newRuleData);
                        // A fresh rule view model knows no signals until the document's signals
                        // collected by Initialize are copied into it.
                        SyncAvailableSignals();
                    }

                    // If the text does not parse, the tolerance stays unchanged, yet a rule
                    // created above stays in place and the notifications below still fire.
                    if (LengthValue.TryParse(value, out var lengthValue))
                    {
                        ruleViewModel.Tolerance = lengthValue;
                    }
                }
                UpdateViewState();
                OnPropertyChanged(nameof(Tolerance));
                Messenger.Send(new ElectricalPinPairChangedMessage(this));
            }
        }

        public MatchedLengthSignalsViewModel SourceTarget
        {
            get
            {
                if (!IsClass)
                {
                    // Signal rows show the target chosen on their class row, so every child of a
                    // class shows the same value.
                    return parentViewModel?.ruleViewModel?.SourceTarget ?? MatchedLengthSignalsViewModel.Empty;
                }
                return ruleViewModel?.SourceTarget ?? MatchedLengthSignalsViewModel.Empty;

            }
            set
            {
                var mod = RuleModificationContext.Create(string.Format(Properties.Resources.UndoCmdDesc_Electrical_XSignalsMatchingTarget, value),
                    GetRuleInfo(), RuleType.PinPairsMatchedLengths);
                using var token = UndoManager.StartTransaction(mod);

                // Choosing the empty entry on a class row without a rule creates nothing; any
                // other value creates the constraint and rule first.
                if (IsClass && ruleViewModel is null && value != MatchedLengthSignalsViewModel.Empty)
                {
                    constraint ??= Repository.ElectricalDomain.CreateElectricalPinPairsConstraint(document, Scope);

                    var newRuleData = (IMatchedLengthsData)Repository.Rules.CreateRule(RuleType.MatchedLengths);
                    ruleViewModel = (MatchedLengthsViewModel)modelBaseServices.RuleFactory.Construct(newRuleData, this);

                    Repository.ElectricalDomain.AddElectricalPinPairsRule(document, constraint, newRuleData);
                    SyncAvailableSignals();
                }
                // On signal rows the setter changes no data and only refreshes state and sends
                // notifications.
                if (IsClass && ruleViewModel is not null)
                {
                    ruleViewModel.SourceTarget = value;
                }
                
                UpdateViewState();
                OnPropertyChanged(nameof(SourceTarget));
                Messenger.Send(new ElectricalPinPairChangedMessage(this));
            }
        }

        public string ComputedTarget
        {
            get
            {
                // For a signal row, HasAssignedRule looks at the parent's constraint, so the range
                // appears only when the class row has a rule.
                if (IsClass || HasAssignedRule == false)
                {
                    return EmptyValue;
                }

                var sourceTarget = parentViewModel?.ruleViewModel?.SourceTarget;
                if (sourceTarget is null)
                {
                    return EmptyValue;
                }
                
                // Both references are non-null here, because a non-null sourceTarget could only
                // come through them.
                var parentRuleViewModel = parentViewModel!.ruleViewModel!;
                var baseLengthValue = sourceTarget.Length;
                RangeLengthValueViewModel rangeValues = new();
                // For a target length of 100 and a tolerance of 5, the range runs from 95 to 105,
                // and GetRangeValue formats it as one string.
                rangeValues.Initialize(baseLengthValue - parentRuleViewModel.Tolerance);
                rangeValues.AddRangeItem(baseLengthValue + parentRuleViewModel.Tolerance);

                return rangeValues.GetRangeValue();
            }
        }

        public LengthMatchState LengthMatchState { get; set; }

        /// <summary>
        /// A signal row without a constraint yields null rather than the placeholder.
        /// </summary>
        public string ActualValue => Scope.IsClass ? EmptyValue : constraint?.SignalLength.ToString();

        public string Margin
        {
            get => margin;
            set => Set(ref margin, value);
        }

        public bool IsVisible { get; set; } = true;
        public bool HasChildren => Children.Count > 0;
        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                isExpanded = value;
                // The expanded state is stored per scope in the visual state service, so
                // SetVisibility can read it back when an ancestor is expanded again.
                modelBaseServices.VisualStateService.SetNodeExpandedState(DataDomain.PinPairNetClasses, Scope, value);

                foreach (var child in Children)
                {
                    child.SetVisibility(value);
                }
            }
        }
        public bool HasParent => parentViewModel is not null;
        public List<ElectricalPinPairsItemViewModel> Children { get; } = new();

        /// <summary>
        /// A class row checks its own constraint, and a signal row checks its parent's.
        /// </summary>
        public bool HasAssignedRule => IsClass ? constraint?.RuleData is not null : parentViewModel?.constraint?.RuleData is not null;

        public bool ShowDefaultValues => true;

        public string GetIntersectionTooltip()
        {
            return string.Format(Properties.Resources.ViewModel_NetClass_Intersection, Name);
        }

        public IExpandableItem? GetVisualParent()
        {
            return parentViewModel;
        }

        private void Initialize()
        {
            AvailableSignals.Add(MatchedLengthSignalsViewModel.Empty);

            // Collects the non-deleted signal scopes grouped under this scope in the document. A
            // signal with no pin-pair constraint gets a length of zero.
            if (document.Scopes[ScopeType.xSignal].TryGetValue(Scope, out var scopes))
            {
                foreach (var scope in scopes.Where(scope => !scope.IsDeleted))
                {
                    // This out variable is local to the loop body, so the check below reads the
                    // field, not this variable.
                    var pinPair = document.ElectricalPinPairsConstraints.TryGetValue(scope, out var constraint)
                        ? constraint.SignalLength
                        : LengthValue.Zero;
                    var signalModel = new MatchedLengthSignalsViewModel(scope.Name, scope.Name, pinPair);
                    AvailableSignals.Add(signalModel);
                }
            }

            // Rows whose constraint has no rule keep ruleViewModel null until an edit creates one.
            if (constraint?.RuleData is null)
            {
                return;
            }
            ruleViewModel = (MatchedLengthsViewModel)modelBaseServices.RuleFactory.Construct(constraint.RuleData, this);
            SyncAvailableSignals();
        }

        private void SyncAvailableSignals()
        {
            foreach (var signal in AvailableSignals)
            {
                // The empty entry exists only for the selection list and is never given to the
                // rule.
                if (signal != MatchedLengthSignalsViewModel.Empty)
                {
                    // Callers must set ruleViewModel first; this method is called only right after
                    // ruleViewModel is assigned.
                    ruleViewModel!.AddAvailableSignal(signal);
                }
            }
        }

        public bool IsEnabled()
        {
            if (IsClass)
            {
                // A row with no rule counts as enabled.
                return constraint?.RuleData?.IsEnabled ?? true; 
            }

            return parentViewModel?.constraint?.RuleData?.IsEnabled ?? true;
        }

        private void SetVisibility(bool value)
        {
            IsVisible = SearchState.GetIsItemVisibleBySearchString(searchString, this, value);

            // A visible row whose own node is stored as collapsed stops here, so its children keep
            // their current visibility.
            if (Children.Count > 0 && IsVisible && modelBaseServices.VisualStateService.GetNodeExpandedState(DataDomain.PinPairNetClasses, Scope) == false)
            {
                return;
            }

            foreach (var child in Children)
            {
                child.SetVisibility(value);
            }
        }

        public IReadOnlyDictionary<RuleType, IRuleData> GetSourceRules()
        {
            // This row reports no source rules and returns a new empty dictionary on each call.
            return new Dictionary<RuleType, IRuleData>();
        }

        private void UpdateViewState()
        {
            // Class rows, and child rows without a target or rule, take this branch. On a class
            // row, ClearConstraintState also recomputes every child, which is how children update
            // after an edit on the parent.
            if (IsClass || SourceTarget == MatchedLengthSignalsViewModel.Empty || ruleViewModel is null)
            {
                ClearConstraintState();
                return;
            }

            // When actual values are not supported, the previous match state and margin remain.
            if (!Repository.DataProvider.IsActualValueSupported())
            {
                return;
            }

            var baseLengthValue = parentViewModel!.SourceTarget.Length;
            var minLengthValue = baseLengthValue - ruleViewModel.Tolerance;
            var maxLengthValue = baseLengthValue + ruleViewModel.Tolerance;
            var signalLengthValue = constraint?.SignalLength ?? LengthValue.Zero;

            var marginLengthValue = signalLengthValue - baseLengthValue;
            // For a target length of 100, a tolerance of 5 and a signal length of 103, the value
            // lies in 95 to 105, so the row is Matched with a margin of +3. A signal length of 90
            // gives Violated with a margin of -10.
            if (signalLengthValue >= minLengthValue && signalLengthValue <= maxLengthValue)
            {
                LengthMatchState = LengthMatchState.Matched;
            }
            else
            {
                LengthMatchState = LengthMatchState.Violated;
            }

            // Only positive margins get an explicit plus sign, and zero is shown without one.
            Margin = marginLengthValue.Value <= 0 ? marginLengthValue.ToString() : "+" + marginLengthValue;
        }

        private void ClearConstraintState()
        {
            foreach (var constraintsItemViewModel in Children)
            {
                // Children receive null when no target is chosen, so their own UpdateViewState
                // then clears their state.
                constraintsItemViewModel.SetRuleViewModel(SourceTarget == MatchedLengthSignalsViewModel.Empty ? null : ruleViewModel);
                constraintsItemViewModel.UpdateViewState();
            }

            LengthMatchState = LengthMatchState.None;
            Margin = EmptyValue;
        }

        private void SetRuleViewModel(MatchedLengthsViewModel? matchedLengthsViewModel)
        {
            ruleViewModel = matchedLengthsViewModel;
        }

        public void UpdateView()
        {
        }

        public void RemoveRule()
        {
            // Going through the setter records the reset in the undo history and clears the
            // children before the rule is removed.
            SourceTarget = MatchedLengthSignalsViewModel.Empty;
            ClearConstraintState();

            ruleViewModel = null;
            // Requires an existing constraint; it exists whenever a rule was created through this
            // row or loaded in Initialize.
            Repository.ElectricalDomain.RemoveElectricalPinPairsRule(document, constraint!);
            Messenger.Send(new ElectricalPinPairChangedMessage(this));
        }

        public IScopeData GetSourceScope()
        {
            return Scope;
        }

        public IRuleModificationInfoBase GetRuleInfo()
        {
            // Undo contexts identify changes by the pin-pair domain and this row's scope.
            return new RuleByScopeModificationInfo(DataDomain.PinPairNetClasses, Scope);
        }

        /// <summary>
        /// The rule types passed in are not examined: every call recomputes state and notifies for
        /// both Tolerance and SourceTarget.
        /// </summary>
        public void UpdateViewForRuleType(IEnumerable<RuleType> ruleTypes)
        {
            UpdateViewState();
            OnPropertyChanged(nameof(Tolerance));
            OnPropertyChanged(nameof(SourceTarget));
            Messenger.Send(new ElectricalPinPairChangedMessage(this));
        }
    }
}
