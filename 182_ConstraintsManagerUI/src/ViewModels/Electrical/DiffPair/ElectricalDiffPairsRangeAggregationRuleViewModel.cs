/*
 * Presents three diff-pair rules stored separately for one scope as one flat set of bindable
 * properties: routing geometry (width, gap, uncoupled length, impedance profile) under
 * RuleType.MaxMinImpedance, minimum and maximum impedance under RuleType.ElectricalImpedance, and
 * length matching (tolerance, delay, phase) under RuleType.MatchedLengths. Most getters look up
 * the registered child rule view model and fall back to the not-available text or false when that
 * rule is absent. Text setters parse the input, open an undo transaction that describes the edit,
 * create the child rule on demand, write to it and raise change notifications. The document's
 * diff-pair constraint map, keyed by scope, is compared with the default diff-pair scope to decide
 * whether a rule is stored for this scope or inherited. UpdateView and RefreshViewForUndo re-raise
 * notifications for the projected properties so the view re-reads the child rules.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories.Common;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.Extensions;
using ConstraintsManager.UI.ViewModels.Common.Rules;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;
using ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;
using ConstraintsManager.UI.ViewModels.Common.Rules.Routing;
using ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;
using ConstraintsManager.UI.ViewModels.Common.Rules.SignalIntegrity;
using ConstraintsManager.UI.ViewModels.Common.ViewModels;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair
{
    /// <summary>
    /// Aggregates the routing, impedance and matched-length rules of one diff-pair scope into one
    /// editable row. It also reports validation state, taken only from the routing rule.
    /// </summary>
    internal class ElectricalDiffPairsRangeAggregationRuleViewModel : BaseRangeAggregationRuleViewModel, ISupportValidationViewModel
    {
        /// <summary>
        /// Holds the diff-pair constraints. It is queried by scope in AddRuleToConstraintData and
        /// IsNonDefaultRuleInheritedByType, and passed to the repository when entries or rules are
        /// created.
        /// </summary>
        private readonly IConstraintDocument document;
        /// <summary>
        /// The scope this row edits. It is the key into document.ElectricalDiffPairsConstraints and
        /// is compared with the default diff-pair scope to tell own rules from inherited ones.
        /// </summary>
        private readonly IScopeData scope;

        /// <summary>
        /// Shortcut to the electrical domain repository, used only to create a missing constraint
        /// entry for the scope and to add a rule to it.
        /// </summary>
        private IElectricalDomainRepository ElectricalRepository => Repository.ElectricalDomain;

        public ElectricalDiffPairsRangeAggregationRuleViewModel(IRuleInfoProvider ruleInfoProvider, IConstraintDocument document,
            IScopeData scope, UI.Models.IViewModelBaseServices baseServices, RuleType ruleType)
            : base(ruleInfoProvider, baseServices, ruleType)
        {
            this.document = document;
            this.scope = scope;

            // Registers the geometry, impedance, profile and matched-length property names with
            // the base class. PhaseMatching, PhaseTolerance and PhaseDistance are not in this
            // list.
            AddTrackableProperties(nameof(MinImpedance),
                nameof(MaxImpedance),
                nameof(MinimumWidth),
                nameof(PreferredWidth),
                nameof(MaximumWidth),
                nameof(MinimumGap),
                nameof(PreferredGap),
                nameof(MaximumGap),
                nameof(ImpedanceProfile),
                nameof(MaximumUncoupledLength),
                nameof(UseDelayUnits),
                nameof(Tolerance));

            // Each focus command records which child rule the focused cell belongs to, through
            // OnRulePropertyGotFocus, so the base class's CurrentRuleType follows the user's
            // position in the row.
            DiffPairsRoutingGotFocusCommand = new SimpleCommand(OnDiffPairsRoutingPropertyGotFocus);
            MatchedLengthsGotFocusCommand = new SimpleCommand(OnMatchedLengthsPropertyGotFocus);
            ImpedanceGotFocusCommand = new SimpleCommand(OnImpedancePropertyGotFocus);
        }

        /// <summary>
        /// Supplies the display names of the rule types aggregated in this row, taken from a shared
        /// dictionary.
        /// </summary>
        public override Dictionary<RuleType, string> RuleTypes => EnumToStringDictionaries.ElectricalDiffPairsAggregatedRuleTypes;

        public System.Windows.Input.ICommand DiffPairsRoutingGotFocusCommand { get; }

        public System.Windows.Input.ICommand ImpedanceGotFocusCommand { get; }

        public System.Windows.Input.ICommand MatchedLengthsGotFocusCommand { get; }

        /// <summary>
        /// Returns the class name itself as the rule type name, so it stays in step with any rename
        /// of the class.
        /// </summary>
        public override string RuleTypeName => nameof(ElectricalDiffPairsRangeAggregationRuleViewModel);

        public ImpedanceProfileViewModel ImpedanceProfile
        {
            // Returns null, not a placeholder text, when no routing rule is registered, because
            // the value is a profile object rather than text.
            get => TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.ImpedanceProfile;
            set
            {
                // The profile is written without parsing and without an undo transaction.
                // UpdateView then runs ForceUpdateValues on the routing rule and re-raises every
                // projected property, so the width and gap cells are re-read after the profile
                // changes.
                SetRuleViewModel(value);
                UpdateView();
            }
        }

        public string MaximumUncoupledLength
        {
            // Formats the routing rule's stored length with ToString; without a routing rule the
            // cell shows the not-available text.
            get => TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.MaximumUncoupledLength.ToString() ?? Resources.Data_NotAvailableValue;
            set => SetMaximumUncoupledLengthValue(value);
        }

        public string MinimumWidth
        {
            // The width and gap getters return the routing rule's own string values unchanged.
            // When the rule is missing they show the not-available text.
            get => TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.MinimumWidthValue ?? Resources.Data_NotAvailableValue;
            set => SetMinimumWidthValue(value);
        }

        public string PreferredWidth
        {
            get => TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.PreferredWidthValue ?? Resources.Data_NotAvailableValue;
            set => SetPreferredWidthValue(value);
        }

        public string MaximumWidth
        {
            get => TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.MaximumWidthValue ?? Resources.Data_NotAvailableValue;
            set => SetMaximumWidthValue(value);
        }

        public string MinimumGap
        {
            get => TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.MinimumGapValue ?? Resources.Data_NotAvailableValue;
            set => SetMinimumGapValue(value);
        }

        public string PreferredGap
        {
            get => TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.PreferredGapValue ?? Resources.Data_NotAvailableValue;
            set => SetPreferredGapValue(value);
        }

        public string MaximumGap
        {
            get => TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.MaximumGapValue ?? Resources.Data_NotAvailableValue;
            set => SetMaximumGapValue(value);
        }

        public string MinImpedance
        {
            // The impedance bounds come from the rule registered under ElectricalImpedance, not
            // from the routing rule registered under MaxMinImpedance.
            get => TryGetRegisteredRule<MaxMinImpedanceViewModel>(RuleType.ElectricalImpedance)?.Minimum.ToString() ?? Resources.Data_NotAvailableValue;
            set => SetMinMaxImpedanceValue(value, false);
        }

        public string MaxImpedance
        {
            get => TryGetRegisteredRule<MaxMinImpedanceViewModel>(RuleType.ElectricalImpedance)?.Maximum.ToString() ?? Resources.Data_NotAvailableValue;
            set => SetMinMaxImpedanceValue(value, true);
        }

        public bool UseDelayUnits
        {
            // Defaults to false when there is no matched-lengths rule, so Tolerance and
            // PhaseTolerance then take their length branch.
            get => TryGetRegisteredRule<MatchedLengthsViewModel>(RuleType.MatchedLengths)?.UseDelayUnits ?? false;
            set
            {
                // The undo description gets "ps" when switching to delay units and "mm" when
                // switching back to length units. The change and its notifications share one
                // transaction.
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_TotalLengthUnits, value ? "ps" : "mm"),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MatchedLengths,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    // Creates the matched-lengths rule if it is missing, so toggling the unit mode
                    // alone is enough to bring the rule into existence for this scope.
                    GetOrCreateRuleViewModel<MatchedLengthsViewModel>(RuleType.MatchedLengths).UseDelayUnits =
                        value;

                    // Tolerance and phase tolerance are raised too because their getters switch between
                    // length and delay when the unit mode changes.
                    OnPropertyChanged(nameof(UseDelayUnits));
                    OnPropertyChanged(nameof(Tolerance));
                    OnPropertyChanged(nameof(PhaseTolerance));
                }
            }
        }

        public string Tolerance
        {
            get
            {
                // The same text box shows one of two stored values. For example, with
                // UseDelayUnits true the cell shows Delay in picoseconds; with it false, or with
                // no matched-lengths rule, it shows Tolerance as a length.
                if (!UseDelayUnits)
                {
                    return TryGetRegisteredRule<MatchedLengthsViewModel>(RuleType.MatchedLengths)?.Tolerance.ToString() ?? Resources.Data_NotAvailableValue;
                }

                return TryGetRegisteredRule<MatchedLengthsViewModel>(RuleType.MatchedLengths)?.Delay.ToString() ?? Resources.Data_NotAvailableValue;
            }
            set
            {
                // Input is routed by the current unit mode, so text typed while in delay mode is
                // parsed as a time, never as a length.
                if (UseDelayUnits)
                {
                    SetDelay(value);
                    return;
                }

                SetTolerance(value);
            }
        }

        public bool PhaseMatching
        {
            get => TryGetRegisteredRule<MatchedLengthsViewModel>(RuleType.MatchedLengths)?.PhaseMatching ?? false;
            set
            {
                // The enable and disable actions use two separate undo descriptions chosen by the
                // new value, and the flag is written inside the transaction.
                var modificationContext =
                    RuleModificationContext.Create(
                        value ? Resources.UndoCmdDesc_Electrical_DynamicPhaseTolerance_Enable : Resources.UndoCmdDesc_Electrical_DynamicPhaseTolerance_Disable,
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MatchedLengths,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<MatchedLengthsViewModel>(RuleType.MatchedLengths).PhaseMatching =
                        value;
                    OnPropertyChanged(nameof(PhaseMatching));
                }
            }
        }

        public string PhaseTolerance
        {
            get
            {
                // Like Tolerance, this switches between a length value (PhaseTolerance) and a time
                // value (PhaseDelayTolerance) based on UseDelayUnits.
                if (!UseDelayUnits)
                {
                    return TryGetRegisteredRule<MatchedLengthsViewModel>(RuleType.MatchedLengths)?.PhaseTolerance.ToString() ?? Resources.Data_NotAvailableValue;
                }

                return TryGetRegisteredRule<MatchedLengthsViewModel>(RuleType.MatchedLengths)?.PhaseDelayTolerance.ToString() ?? Resources.Data_NotAvailableValue;
            }
            set
            {
                // Delay mode parses picoseconds and writes PhaseDelayTolerance; length mode parses
                // a length and writes PhaseTolerance.
                if (UseDelayUnits)
                {
                    SetPhaseDelayToleranceValue(value);
                    return;
                }

                SetPhaseToleranceValue(value);
            }
        }

        public string PhaseDistance
        {
            get => TryGetRegisteredRule<MatchedLengthsViewModel>(RuleType.MatchedLengths)?.PhaseDistance.ToString() ?? Resources.Data_NotAvailableValue;
            set => SetPhaseDistanceValue(value);
        }

        /// <summary>
        /// Read-only; false when no routing rule is registered.
        /// </summary>
        public bool UseImpedanceProfile => TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.UseImpedanceProfile ?? false;

        /// <summary>
        /// Without a routing rule a new empty collection is returned on each read, so callers
        /// always get a non-null list but the empty one is not shared.
        /// </summary>
        public ObservableCollection<ImpedanceProfileViewModel> ImpedanceProfiles => TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.AvailableImpedanceProfiles ?? new ObservableCollection<ImpedanceProfileViewModel>();

        /// <summary>
        /// The profile choice is offered only when there is more than one profile. Zero profiles,
        /// or a single one, gives false because there is nothing to switch between.
        /// </summary>
        public bool IsImpedanceProfilesAvailable => ImpedanceProfiles.Count > 1;

        /// <summary>
        /// Evaluated on every read through the platform helper; the result is not cached here.
        /// </summary>
        public bool SupportsPhaseMatching => DXPHelper.IsPCBRulesDiffpairPhaseMatchingAvailable();

        private void SetDelay(string value)
        {
            // Only text that parses as picoseconds changes the rule, and the parsed value, not the
            // raw text, goes into the undo description.
            if (TimePicosecondValue.TryParse(value, out TimePicosecondValue valuePs))
            {
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_Delay, valuePs),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MatchedLengths,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<MatchedLengthsViewModel>(RuleType.MatchedLengths).Delay = valuePs;
                }
            }

            // Raised whether or not parsing succeeded. After bad input the bound cell re-reads and
            // shows the stored value again instead of the rejected text.
            OnPropertyChanged(nameof(Tolerance));
        }

        private void SetTolerance(string value)
        {
            // Only text that parses as a length is written. The tolerance itself is stored as the
            // parsed LengthValue.
            if (LengthValue.TryParse(value, out var valueMm))
            {

                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_Tolerance, valueMm),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MatchedLengths,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<MatchedLengthsViewModel>(RuleType.MatchedLengths).Tolerance = valueMm;
                }
            }

            // Raised unconditionally for the same reason as in SetDelay: an unparsable entry is
            // replaced in the view by the current stored tolerance.
            OnPropertyChanged(nameof(Tolerance));
        }

        /// <summary>
        /// One method serves both bounds: isMaxValue selects the undo description and the property
        /// to write. The undo text uses the raw input string.
        /// </summary>
        private void SetMinMaxImpedanceValue(string value, bool isMaxValue)
        {
            var modificationContext =
                RuleModificationContext.Create(
                    string.Format(
                        isMaxValue
                            ? Resources.UndoCmdDesc_Electrical_MaxImpedance
                            : Resources.UndoCmdDesc_Electrical_MinImpedance,
                        value),
                    RuleInfoProvider?.GetRuleInfo(),
                    RuleType.ElectricalImpedance,
                    0);
            // The transaction is opened before parsing, so notifications for both bounds are
            // raised even when the text is not a valid resistance. Both are raised because either
            // bound may be displayed.
            using (UndoManager.StartTransaction(modificationContext))
            {
                // The impedance rule is created only after a successful parse, so unparsable text
                // never adds an empty rule to the scope.
                if (ElectricResistanceValue.TryParse(value, out var valueOhms))
                {
                    var rule = GetOrCreateRuleViewModel<MaxMinImpedanceViewModel>(RuleType.ElectricalImpedance);
                    if (isMaxValue)
                    {
                        rule.Maximum = valueOhms;
                    }
                    else
                    {
                        rule.Minimum = valueOhms;
                    }
                }

                OnPropertyChanged(nameof(MaxImpedance));
                OnPropertyChanged(nameof(MinImpedance));
            }
        }

        private void SetMaximumGapValue(string value)
        {
            // The parsed length only gates the write; the raw string is stored on the routing
            // rule, which holds width and gap as text. When parsing fails, nothing is written and
            // nothing is raised.
            if (LengthValue.TryParse(value, out var maximumGap))
            {
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_MaxGapValue, value),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MaxMinImpedance,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    // Creates the routing rule if it is missing, which later goes through
                    // AddRuleToConstraintData.
                    GetOrCreateRuleViewModel<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance).MaximumGapValue = value;

                    OnPropertyChanged(nameof(MaximumGap));
                }
            }
        }

        private void SetPreferredGapValue(string value)
        {
            // Same pattern as the maximum gap: parse as a gate, then store the raw text on the
            // routing rule inside one undo step.
            if (LengthValue.TryParse(value, out var preferredGap))
            {
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_PreferredGapValue, value),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MaxMinImpedance,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance).PreferredGapValue = value;
                    OnPropertyChanged(nameof(PreferredGap));
                }
            }
        }

        private void SetMinimumGapValue(string value)
        {
            // Gate on a valid length, then store the input text as the routing rule's minimum gap.
            if (LengthValue.TryParse(value, out var minimumGap))
            {
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_MinGapValue, value),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MaxMinImpedance,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance).MinimumGapValue
                        = value;
                    OnPropertyChanged(nameof(MinimumGap));
                }
            }
        }

        private void SetMaximumWidthValue(string value)
        {
            // Width setters follow the gap pattern. The raw string is both the stored value and
            // the undo description argument.
            if (LengthValue.TryParse(value, out var maximumWidth))
            {
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_MaxWidth, value),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MaxMinImpedance,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance).MaximumWidthValue
                        = value;
                    OnPropertyChanged(nameof(MaximumWidth));
                }
            }
        }

        private void SetPreferredWidthValue(string value)
        {
            if (LengthValue.TryParse(value, out var preferredWidth))
            {
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_PreferredWidth, value),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MaxMinImpedance,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance).PreferredWidthValue
                        = value;
                    OnPropertyChanged(nameof(PreferredWidth));
                }
            }
        }

        private void SetMinimumWidthValue(string value)
        {
            if (LengthValue.TryParse(value, out var minimumWidth))
            {
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_MinWidth, value),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MaxMinImpedance,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance).MinimumWidthValue
                        = value;
                    OnPropertyChanged(nameof(MinimumWidth));
                }
            }
        }

        private void SetPhaseToleranceValue(string value)
        {
            // The phase tolerance is stored as the parsed LengthValue, and that same value is
            // formatted into the undo description.
            if (LengthValue.TryParse(value, out var maximumWidth))
            {
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_DynamicTolerance, maximumWidth),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MatchedLengths,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<MatchedLengthsViewModel>(RuleType.MatchedLengths).PhaseTolerance = maximumWidth;
                    OnPropertyChanged(nameof(PhaseTolerance));
                }
            }
        }

        private void SetPhaseDelayToleranceValue(string value)
        {
            // Reuses the delay undo description, but writes PhaseDelayTolerance instead of Delay.
            if (TimePicosecondValue.TryParse(value, out var valuePs))
            {
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_Delay, valuePs),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MatchedLengths,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<MatchedLengthsViewModel>(RuleType.MatchedLengths).PhaseDelayTolerance = valuePs;
                    // Notifies PhaseTolerance because that one property shows either the length or
                    // the delay tolerance.
                    OnPropertyChanged(nameof(PhaseTolerance));
                }
            }
        }

        private void SetPhaseDistanceValue(string value)
        {
            // A valid length becomes the matched-lengths rule's phase distance. Invalid text
            // leaves the rule untouched.
            if (LengthValue.TryParse(value, out var maximumWidth))
            {
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_MatchingDistance, maximumWidth),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MatchedLengths,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<MatchedLengthsViewModel>(RuleType.MatchedLengths).PhaseDistance = maximumWidth;
                    OnPropertyChanged(nameof(PhaseDistance));
                }
            }
        }

        private void SetMaximumUncoupledLengthValue(string value)
        {
            // Unlike the width and gap setters, the uncoupled length is stored as the parsed
            // LengthValue rather than as the input text.
            if (LengthValue.TryParse(value, out var maximumUncoupledLength))
            {
                var modificationContext =
                    RuleModificationContext.Create(
                        string.Format(Resources.UndoCmdDesc_Electrical_MaxUncoupledLength, maximumUncoupledLength),
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType.MaxMinImpedance,
                        0);
                using (UndoManager.StartTransaction(modificationContext))
                {
                    GetOrCreateRuleViewModel<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance).MaximumUncoupledLength
                        = maximumUncoupledLength;
                    OnPropertyChanged(nameof(MaximumUncoupledLength));
                }
            }
        }

        private void SetRuleViewModel(ImpedanceProfileViewModel value)
        {
            // Creates the routing rule if it is missing before assigning the profile, so picking a
            // profile alone is enough to bring the rule into existence for this scope.
            GetOrCreateRuleViewModel<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance).ImpedanceProfile = value;
            OnPropertyChanged(nameof(ImpedanceProfile));
        }


        /// <summary>
        /// Maps a displayed property to the data object of the child rule that backs it, or null
        /// when that rule is not registered. Phase properties and any unlisted name fall to the
        /// default case and also yield null.
        /// </summary>
        public override IRuleData GetSourceObject(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(MinimumWidth):
                case nameof(MaximumWidth):
                case nameof(PreferredGap):
                case nameof(PreferredWidth):
                case nameof(MinimumGap):
                case nameof(MaximumGap):
                case nameof(MaximumUncoupledLength):
                case nameof(ImpedanceProfile):
                    return TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.GetSourceObject();
                case nameof(MinImpedance):
                case nameof(MaxImpedance):
                    return TryGetRegisteredRule<MaxMinImpedanceViewModel>(RuleType.ElectricalImpedance)?.GetSourceObject();
                case nameof(Tolerance):
                case nameof(UseDelayUnits):
                    return TryGetRegisteredRule<MatchedLengthsViewModel>(RuleType.MatchedLengths)?.GetSourceObject();
                default:
                    return default;
            }
        }

        protected override void AddRuleToConstraintData(BaseRuleViewModel ruleVm)
        {
            // A scope with no constraint entry gets one created only when it is not the default
            // diff-pair scope. For the default scope without an entry, scopeConstraintData stays
            // null and no rule is added.
            var defaultScope = BaseServices.Repository.Scopes.GetDefaultScope(ScopeType.DiffPair);
            if (!document.ElectricalDiffPairsConstraints.TryGetValue(scope, out IElectricalDiffPairsConstraintData scopeConstraintData) &&
                !Equals(scope, defaultScope))
            {
                scopeConstraintData = ElectricalRepository.CreateElectricalDiffPairsConstraint(document, scope);
            }

            // A rule type already present in the scope's map is not added a second time, so
            // repeated calls with the same rule type leave the constraint data unchanged.
            if (scopeConstraintData != null && !scopeConstraintData.RulesByTypeMap.ContainsKey(ruleVm.RuleType))
            {
                ElectricalRepository.AddElectricalDiffPairsRule(document, scopeConstraintData, ruleVm.GetSourceObject());
            }

            // These synchronization calls run whether or not a rule was added above. An impedance
            // rule may lead to a matching net rule, and a routing rule may lead to a physical
            // rule.
            if (ruleVm.RuleType == RuleType.ElectricalImpedance)
            {
                ElectricalRulesSynchronizationHelper.CreateElectricalNetRuleByDiffPairIfRequired(BaseServices, document, scope, ruleVm.GetSourceObject());
            }

            if (ruleVm.RuleType == RuleType.MaxMinImpedance)
            {
                ElectricalRulesSynchronizationHelper.CreatePhysicalRuleByDiffPairIfRequired(BaseServices, document, scope, ruleVm.GetSourceObject());
            }
        }

        public override void UpdateView()
        {
            // The routing rule recomputes its values first, so the notifications that follow make
            // the view read fresh width, gap and profile data.
            TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.ForceUpdateValues();
            OnPropertyChanged(nameof(MinimumWidth));
            OnPropertyChanged(nameof(PreferredWidth));
            OnPropertyChanged(nameof(MaximumWidth));
            OnPropertyChanged(nameof(MinimumGap));
            OnPropertyChanged(nameof(PreferredGap));
            OnPropertyChanged(nameof(MaximumGap));
            OnPropertyChanged(nameof(MaximumUncoupledLength));
            OnPropertyChanged(nameof(MinImpedance));
            OnPropertyChanged(nameof(MaxImpedance));
            OnPropertyChanged(nameof(Tolerance));
            OnPropertyChanged(nameof(UseDelayUnits));
            OnPropertyChanged(nameof(ImpedanceProfile));
            OnPropertyChanged(nameof(ImpedanceProfiles));
            base.UpdateView();
        }

        private void OnDiffPairsRoutingPropertyGotFocus()
        {
            OnRulePropertyGotFocus(RuleType.MaxMinImpedance);
        }

        private void OnMatchedLengthsPropertyGotFocus()
        {
            OnRulePropertyGotFocus(RuleType.MatchedLengths);
        }

        private void OnImpedancePropertyGotFocus()
        {
            OnRulePropertyGotFocus(RuleType.ElectricalImpedance);
        }

        /// <summary>
        /// Stores the rule type of the focused cell and notifies, so bindings on CurrentRuleType
        /// follow the focus.
        /// </summary>
        private void OnRulePropertyGotFocus(RuleType ruleType)
        {
            CurrentRuleType = ruleType;
            OnPropertyChanged(nameof(CurrentRuleType));
        }

        /// <summary>
        /// Decides whether a rule type shown here comes from the default scope rather than from
        /// this scope. For example, a non-default scope whose entry lacks MatchedLengths returns
        /// true, while the default scope itself always returns false.
        /// </summary>
        protected override bool IsNonDefaultRuleInheritedByType(RuleType ruleType)
        {
            var defaultScope = BaseServices.Repository.Scopes.GetDefaultScope(ScopeType.DiffPair);
            if (Equals(scope, defaultScope))
            {
                return false;
            }

            // A scope without any constraint entry inherits every rule type.
            if (!document.ElectricalDiffPairsConstraints.TryGetValue(scope, out IElectricalDiffPairsConstraintData ecdpc))
            {
                return true;
            }

            if (!ecdpc.RulesByTypeMap.ContainsKey(ruleType))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the routing rule's validation state is reported. Impedance and matched-length input
        /// is never flagged here, and a missing routing rule counts as valid.
        /// </summary>
        public bool HasValidationError => TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.HasValidationError ?? false;

        /// <summary>
        /// After an undo, the routing rule refreshes its own state first. Then every projected
        /// property, including the phase properties that UpdateView does not raise, is notified
        /// before the base view update runs.
        /// </summary>
        public override void RefreshViewForUndo()
        {
            TryGetRegisteredRule<DiffPairsRoutingViewModel>(RuleType.MaxMinImpedance)?.RefreshViewForUndo();
            OnPropertyChanged(nameof(MinimumWidth));
            OnPropertyChanged(nameof(PreferredWidth));
            OnPropertyChanged(nameof(MaximumWidth));
            OnPropertyChanged(nameof(MinimumGap));
            OnPropertyChanged(nameof(PreferredGap));
            OnPropertyChanged(nameof(MaximumGap));
            OnPropertyChanged(nameof(MaximumUncoupledLength));
            OnPropertyChanged(nameof(MinImpedance));
            OnPropertyChanged(nameof(MaxImpedance));
            OnPropertyChanged(nameof(Tolerance));
            OnPropertyChanged(nameof(UseDelayUnits));
            OnPropertyChanged(nameof(ImpedanceProfile));
            OnPropertyChanged(nameof(ImpedanceProfiles));
            OnPropertyChanged(nameof(PhaseMatching));
            OnPropertyChanged(nameof(PhaseTolerance));
            OnPropertyChanged(nameof(PhaseDistance));
            base.UpdateView();
        }
    }
}
