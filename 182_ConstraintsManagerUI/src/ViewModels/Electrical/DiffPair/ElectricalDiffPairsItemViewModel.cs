/*
 * View model for one row of the electrical diff-pair constraint grid, bound to a single scope: the
 * document default, a class, or a member. It reads rules through two lazy caches, the rule view
 * models in `rules` and the resolved parent constraints in `ruleToLogicalParent`. A rule comes
 * from this scope's own constraint when it has one; otherwise it is a cloned projection of the
 * closest parent's rule. Almost every data change drops cache entries so the next read rebuilds
 * them from the document, and a rule becomes owned on the first edit of a projection. Routing,
 * impedance and matched-length rules are shown through one range-aggregation view model; routing
 * and impedance edits are mirrored into the physical and net domains. Constraint-set assignment,
 * edit, cancel and save go through the undo manager, and grid-row refreshes are deferred to the
 * dispatcher and coalesced behind a pending flag.
 */
#nullable disable
namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using global::ConstraintsManager.Contracts.DataModels;
    using global::ConstraintsManager.Contracts.DataModels.ConstraintSets;
    using global::ConstraintsManager.Contracts.DataModels.Constraints;
    using global::ConstraintsManager.Contracts.DataModels.Rules;
    using global::ConstraintsManager.Contracts.DataModels.Scopes;
    using global::ConstraintsManager.Contracts.Enums;
    using global::ConstraintsManager.Contracts.Helpers;
    using global::ConstraintsManager.Contracts.Messages.Document;
    using global::ConstraintsManager.Contracts.Undo;
    using global::ConstraintsManager.Contracts.Undo.Context;
    using global::ConstraintsManager.Contracts.Undo.ModInfo;
    using global::ConstraintsManager.Contracts.Views;
    using global::ConstraintsManager.UI.Helpers;
    using global::ConstraintsManager.UI.Infrastructure.Comparators;
    using global::ConstraintsManager.UI.Models;
    using global::ConstraintsManager.UI.Models.Repositories.Abstractions.Electrical;
    using global::ConstraintsManager.UI.Properties;
    using global::ConstraintsManager.UI.ViewModels.Clearances.Messages;
    using global::ConstraintsManager.UI.ViewModels.Common.Extensions;
    using global::ConstraintsManager.UI.ViewModels.Common.GridSource;
    using global::ConstraintsManager.UI.ViewModels.Common.Messages;
    using global::ConstraintsManager.UI.ViewModels.Common.Rules;
    using global::ConstraintsManager.UI.ViewModels.Common.Rules.Common;
    using global::ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;
    using global::ConstraintsManager.UI.ViewModels.Common.Rules.Routing;
    using global::ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;
    using global::ConstraintsManager.UI.ViewModels.Common.Rules.SignalIntegrity;
    using global::ConstraintsManager.UI.ViewModels.Common.ViewModels;
    using global::ConstraintsManager.UI.ViewModels.Electrical.DiffPair.Messages;
    using global::ConstraintsManager.UI.Undo;

    /// <summary>
    /// Rule info for undo contexts comes from GetRuleInfo, and the directive-sync queries near the
    /// end compare this scope's rules against the schematic directive constraints.
    /// </summary>
    public sealed class ElectricalDiffPairsItemViewModel : ConstraintSetHolderHierarchyItemViewModel<ElectricalDiffPairsConstraintSetViewModel>, IRuleInfoProvider, ISchematicDirectivesViewModel
    {
        /// <summary>
        /// The document's default Net scope, looked up once in the constructor. Every branch that
        /// tests Equals(this.Scope, this.defaultScope) switches from the per-scope
        /// ElectricalDiffPairsConstraints dictionary to the document's
        /// DefaultElectricalDiffPairsConstraint.
        /// </summary>
        private readonly IScopeData defaultScope;
        private readonly IConstraintDocument document;
        /// <summary>
        /// When true, the row reports itself invisible and expanded and ignores expansion changes,
        /// so only its children appear in the grid.
        /// </summary>
        private readonly bool alwaysHidden;
        /// <summary>
        /// Asked by GetLogicalParentByRuleType for the closest ancestor row of a given rule type;
        /// the answer is cached per rule type in ruleToLogicalParent.
        /// </summary>
        private readonly IElectricalDiffPairHierarchySourceViewModel electricalDiffPairHierarchySource;
        /// <summary>
        /// The three rule types that share one DiffPairsRangeAggregation view model. A request for
        /// any of them is redirected to that key, and invalidating one of them also drops the
        /// aggregate, and the other way round (see TryUpdateRuleState).
        /// </summary>
        private readonly HashSet<RuleType> aggregatedRules = new HashSet<RuleType>()
        {
            RuleType.DiffPairsRouting,
            RuleType.MaxMinImpedance,
            RuleType.MatchedLengths
        };

        /// <summary>
        /// Cache of rule view models keyed by RuleType, including the aggregation key. Entries are
        /// created on first read and removed whenever the underlying data may have changed. Adding
        /// a key that is already present throws, so every creation path first confirms the key is
        /// absent.
        /// </summary>
        private readonly Dictionary<RuleType, BaseRuleViewModel> rules = new Dictionary<RuleType, BaseRuleViewModel>();
        /// <summary>
        /// Memo of the parent constraint that supplies each rule type. A null value is stored on
        /// purpose: a lookup that found no parent is not repeated until the entry is removed.
        /// </summary>
        private readonly Dictionary<RuleType, IElectricalDiffPairsConstraintData> ruleToLogicalParent = new Dictionary<RuleType, IElectricalDiffPairsConstraintData>();
        private string aggregatedProjectionSourceDescription;
        private string aggregatedProjectionSourceTypeDescription;
        /// <summary>
        /// True while a Background-priority dispatcher callback that invalidates the grid rows is
        /// queued. Later changes skip queuing another, so a burst of edits produces one
        /// row-invalidation message.
        /// </summary>
        private bool constraintChangedInvocationPending;
        /// <summary>
        /// Clone of the assigned constraint set, taken when editing starts. CancelEditConstraintSet
        /// rebuilds the scope's rules from it, and a null value means no edit is in progress.
        /// </summary>
        private IElectricalDiffPairsConstraintSetData constraintSetSnapshot;
        /// <summary>
        /// The rule type most recently requested through GetRuleWithHierarchyByType, which may be
        /// one of the aggregated types. It tells aggregator edits, cross-domain sync and navigation
        /// which underlying rule is meant.
        /// </summary>
        private RuleType currentActiveRuleType;
        private string currentAggregationRuleName;
        private bool isAggregatedInheritedFromProjectionSource;
        /// <summary>
        /// Set for the duration of UpdateView so that property changes raised while rule view
        /// models refresh are not treated as user edits by OnRuleViewModelPropertyChanged.
        /// </summary>
        private bool isUpdating;
        private bool showAggregatedInheritanceDescription;

        public ElectricalDiffPairsItemViewModel(
            IElectricalDiffPairHierarchySourceViewModel electricalDiffPairsHierarchySource,
            IScopeData scope,
            ElectricalDiffPairsItemViewModel visualParentViewModel,
            IConstraintDocument document,
            ElectricalScopeType electricalScopeType,
            IViewModelBaseServices modelBaseServices,
            bool alwaysHidden)
            : base(DataDomain.Electrical, scope, visualParentViewModel, modelBaseServices)
        {
            // Repository is read only after the base constructor has run, so the default scope
            // lookup comes after base initialization.
            this.document = document;
            this.ElectricalScopeType = electricalScopeType;
            this.defaultScope = this.Repository.Scopes.GetDefaultScope(ScopeType.Net);
            // The backing field starts at the Empty sentinel, so the first list build treats the
            // row as unassigned. UpdateCurrentConstraintSet then selects the set the document
            // actually assigns.
            this.constraintSet = ElectricalDiffPairsConstraintSetViewModel.Empty;
            this.electricalDiffPairHierarchySource = electricalDiffPairsHierarchySource;
            this.alwaysHidden = alwaysHidden;
            // Initialize builds the constraint-set lists with notifications suppressed, because
            // bindings do not exist yet.
            this.Initialize();
        }

        /// <summary>
        /// Raised after a rule edit, a removal, or a set removal changes what this row shows.
        /// </summary>
        public event System.EventHandler RuleViewModelChanged;

        /// <summary>
        /// Raised only in response to SchematicDirectivesChangedMessage.
        /// </summary>
        public event System.EventHandler SchematicDirectivesChanged;

        /// <summary>
        /// Reports one level less than the base class, clamped at zero: a base level of 2 is
        /// reported as 1, while a base level of 0 stays 0.
        /// </summary>
        public override int Level => base.Level == 0 ? 0 : base.Level - 1;

        public override bool IsVisible => !this.alwaysHidden && base.IsVisible;

        /// <summary>
        /// A hidden row always reads as expanded and drops writes, so its children stay reachable
        /// in the tree.
        /// </summary>
        public override bool IsExpanded
        {
            get => this.alwaysHidden || base.IsExpanded;
            set
            {
                if (!this.alwaysHidden)
                {
                    base.IsExpanded = value;
                }
            }
        }

        public ElectricalScopeType ElectricalScopeType { get; }

        public override string ScopeTypeName => this.ElectricalScopeType.ToString();

        /// <summary>
        /// Assignment means "the selected set is not the Empty sentinel"; Equals is used rather
        /// than a null check because Empty stands for "no set".
        /// </summary>
        public override bool IsConstraintSetAssigned => !Equals(this.ConstraintSet, ElectricalDiffPairsConstraintSetViewModel.Empty);

        public string CurrentAggregationRuleName
        {
            get => this.currentAggregationRuleName;
            set => this.Set(ref this.currentAggregationRuleName, value);
        }

        public bool ShowAggregatedInheritanceDescription
        {
            get => this.showAggregatedInheritanceDescription;
            set => this.Set(ref this.showAggregatedInheritanceDescription, value);
        }

        public bool IsAggregatedInheritedFromProjectionSource
        {
            get => this.isAggregatedInheritedFromProjectionSource;
            set => this.Set(ref this.isAggregatedInheritedFromProjectionSource, value);
        }

        public string AggregatedProjectionSourceDescription
        {
            get => this.aggregatedProjectionSourceDescription;
            set => this.Set(ref this.aggregatedProjectionSourceDescription, value);
        }

        public string AggregatedProjectionSourceTypeDescription
        {
            get => this.aggregatedProjectionSourceTypeDescription;
            set => this.Set(ref this.aggregatedProjectionSourceTypeDescription, value);
        }

        /// <summary>
        /// Each group of four properties below forwards to a shared helper with a fixed RuleType.
        /// UpdateSetRelatedProperties raises change notifications for them, and
        /// UpdateAggregatedInheritanceByRuleType copies one group into the Aggregated* properties.
        /// </summary>
        public bool ShowDiffPairRoutingInheritanceDescription => this.ShowInheritanceDescriptionByType(RuleType.DiffPairsRouting);

        public bool IsDiffPairRoutingInheritedFromProjectionSource => this.GetIsRuleInheritedByType(RuleType.DiffPairsRouting);

        public string DiffPairRoutingProjectionSourceDescription => this.GetProjectSourceDescriptionByType(RuleType.DiffPairsRouting);

        public string DiffPairRoutingProjectionSourceTypeDescription => this.GetProjectionSourceTypeDescriptionByType(RuleType.DiffPairsRouting);

        public bool ShowMaxMinImpedanceInheritanceDescription => this.ShowInheritanceDescriptionByType(RuleType.MaxMinImpedance);

        public bool IsMaxMinImpedanceInheritedFromProjectionSource => this.GetIsRuleInheritedByType(RuleType.MaxMinImpedance);

        public string MaxMinImpedanceProjectionSourceDescription => this.GetProjectSourceDescriptionByType(RuleType.MaxMinImpedance);

        public string MaxMinImpedanceProjectionSourceTypeDescription => this.GetProjectionSourceTypeDescriptionByType(RuleType.MaxMinImpedance);

        public bool ShowMatchedLengthsInheritanceDescription => this.ShowInheritanceDescriptionByType(RuleType.MatchedLengths);

        public bool IsMatchedLengthsInheritedFromProjectionSource => this.GetIsRuleInheritedByType(RuleType.MatchedLengths);

        public string MatchedLengthsProjectionSourceDescription => this.GetProjectSourceDescriptionByType(RuleType.MatchedLengths);

        public string MatchedLengthsProjectionSourceTypeDescription => this.GetProjectionSourceTypeDescriptionByType(RuleType.MatchedLengths);

        /// <summary>
        /// A rule column is read-only when the whole row is, when a set is assigned but not being
        /// edited, or when the directive rule for this scope was imported from a read-only
        /// document. For example, with a set assigned and IsEditingConstraintSet false, the result
        /// is true.
        /// </summary>
        public bool IsDiffPairRoutingReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && !this.IsEditingConstraintSet) || this.IsRuleImportedFromReadOnlyDocument(RuleType.DiffPairsRouting);

        public bool IsMaxMinImpedanceReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && !this.IsEditingConstraintSet) || this.IsRuleImportedFromReadOnlyDocument(RuleType.MaxMinImpedance);

        public bool IsMatchedLengthsReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && !this.IsEditingConstraintSet) || this.IsRuleImportedFromReadOnlyDocument(RuleType.MatchedLengths);

        /// <summary>
        /// The aggregate column uses the same test without the per-rule directive check.
        /// </summary>
        private bool IsAggregatedRuleReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && !this.IsEditingConstraintSet);

        /// <summary>
        /// Goes through GetRuleWithHierarchyByType, which redirects DiffPairsRouting to the
        /// aggregation view model and may create it as a side effect; a missing rule or a
        /// non-validating view model reads as false.
        /// </summary>
        public bool HasValidationError => (this.GetRuleWithHierarchyByType(RuleType.DiffPairsRouting) as ISupportValidationViewModel)?.HasValidationError ?? false;

        public ImpedanceProfileViewModel ImpedanceProfile
        {
            // May create and cache the routing view model from this scope's rule or a parent's;
            // null when no constraint in the hierarchy has a routing rule.
            get => this.GetOrCreateRuleWithHierarchyByTypeInternal<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting)?.ImpedanceProfile;
            set
            {
                // When the rule is inherited, CreateElectricalRule first copies it (or a fresh
                // default) into this scope's constraint; otherwise the scope's own rule is used. A
                // null result means there is nowhere to write, so the value is dropped.
                if ((this.IsDiffPairRoutingInheritedFromProjectionSource ? this.CreateElectricalRule<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting) : this.GetRuleDataFromConstraint(RuleType.DiffPairsRouting)) == null)
                {
                    return;
                }

                // The value is written only through the aggregation view model, and only when it
                // is already cached; the physical-domain counterpart is then created from the
                // aggregate's source rule for ImpedanceProfile if needed.
                if (this.rules.TryGetValue(RuleType.DiffPairsRangeAggregation, out BaseRuleViewModel aggregatedRule)
                    && aggregatedRule is ElectricalDiffPairsRangeAggregationRuleViewModel aggregatedDiffPairsRule)
                {
                    aggregatedDiffPairsRule.ImpedanceProfile = value;
                    ElectricalRulesSynchronizationHelper.CreatePhysicalRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, aggregatedDiffPairsRule.GetSourceObject(nameof(ElectricalDiffPairsRangeAggregationRuleViewModel.ImpedanceProfile)));
                }
            }
        }

        public string Impedance
        {
            get => this.GetOrCreateRuleWithHierarchyByTypeInternal<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance)?.Description;
            set
            {
                // The transaction wraps both the copy of an inherited rule and the value change,
                // so one undo step reverts both.
                ModificationContext modificationContext = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Electrical_MinMaxImpedance, value), this.GetRuleInfo(), RuleType.MaxMinImpedance);
                using (this.UndoManager.StartTransaction(modificationContext))
                {
                    // Same ownership step as ImpedanceProfile: copy the inherited rule into this
                    // scope, or use the rule the scope already owns, and stop when neither is
                    // available.
                    if ((this.IsMaxMinImpedanceInheritedFromProjectionSource ? this.CreateElectricalRule<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance) : this.GetRuleDataFromConstraint(RuleType.MaxMinImpedance)) == null)
                    {
                        return;
                    }

                    if (this.rules.TryGetValue(RuleType.DiffPairsRangeAggregation, out BaseRuleViewModel aggregatedRule)
                    && aggregatedRule is ElectricalDiffPairsRangeAggregationRuleViewModel aggregatedDiffPairsRule)
                    {
                        // One entered impedance sets both bounds, so min and max become equal; the
                        // getter shows the rule's Description rather than either bound.
                        aggregatedDiffPairsRule.MinImpedance = value;
                        aggregatedDiffPairsRule.MaxImpedance = value;
                        // After the change, a matching rule in the electrical net domain is
                        // created from the aggregate's MinImpedance source rule if one is needed.
                        ElectricalRulesSynchronizationHelper.CreateElectricalNetRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, aggregatedDiffPairsRule.GetSourceObject(nameof(ElectricalDiffPairsRangeAggregationRuleViewModel.MinImpedance)));
                    }
                }
            }
        }

        public string PreferredGap
        {
            get => this.GetOrCreateRuleWithHierarchyByTypeInternal<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting)?.PreferredGapValue;
            set
            {
                ModificationContext modificationContext = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Electrical_PreferredGapValue, value), this.GetRuleInfo(), RuleType.DiffPairsRouting);
                using (this.UndoManager.StartTransaction(modificationContext))
                {
                    // Captured before CreateElectricalRule runs, because that call adds the rule
                    // to this scope and the property would then read false.
                    bool isDiffPairRoutingInheritedFromProjectionSource = this.IsDiffPairRoutingInheritedFromProjectionSource;
                    if ((isDiffPairRoutingInheritedFromProjectionSource ? this.CreateElectricalRule<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting) : this.GetRuleDataFromConstraint(RuleType.DiffPairsRouting)) == null)
                    {
                        return;
                    }

                    if (this.rules.TryGetValue(RuleType.DiffPairsRangeAggregation, out BaseRuleViewModel aggregatedRule)
                        && aggregatedRule is ElectricalDiffPairsRangeAggregationRuleViewModel aggregatedDiffPairsRule)
                    {
                        aggregatedDiffPairsRule.PreferredGap = value;
                        // Only when the rule was just copied from a parent are the minimum and
                        // maximum gap set to the new preferred value as well; an already owned
                        // rule keeps its own bounds.
                        if (isDiffPairRoutingInheritedFromProjectionSource)
                        {
                            aggregatedDiffPairsRule.MinimumGap = value;
                            aggregatedDiffPairsRule.MaximumGap = value;
                        }

                        ElectricalRulesSynchronizationHelper.CreatePhysicalRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, aggregatedDiffPairsRule.GetSourceObject(nameof(ElectricalDiffPairsRangeAggregationRuleViewModel.PreferredGap)));
                    }
                }
            }
        }

        public string PreferredWidth
        {
            get => this.GetOrCreateRuleWithHierarchyByTypeInternal<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting)?.PreferredWidthValue;
            set
            {
                ModificationContext modificationContext = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Electrical_PreferredWidth, value), this.GetRuleInfo(), RuleType.DiffPairsRouting);
                using (this.UndoManager.StartTransaction(modificationContext))
                {
                    // Captured before the copy for the same reason as in PreferredGap; the width
                    // bounds follow the preferred width only for a freshly copied rule.
                    bool isDiffPairRoutingInheritedFromProjectionSource = this.IsDiffPairRoutingInheritedFromProjectionSource;
                    if ((isDiffPairRoutingInheritedFromProjectionSource ? this.CreateElectricalRule<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting) : this.GetRuleDataFromConstraint(RuleType.DiffPairsRouting)) == null)
                    {
                        return;
                    }

                    if (this.rules.TryGetValue(RuleType.DiffPairsRangeAggregation, out BaseRuleViewModel aggregatedRule)
                        && aggregatedRule is ElectricalDiffPairsRangeAggregationRuleViewModel aggregatedDiffPairsRule)
                    {
                        aggregatedDiffPairsRule.PreferredWidth = value;
                        if (isDiffPairRoutingInheritedFromProjectionSource)
                        {
                            aggregatedDiffPairsRule.MinimumWidth = value;
                            aggregatedDiffPairsRule.MaximumWidth = value;
                        }

                        ElectricalRulesSynchronizationHelper.CreatePhysicalRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, aggregatedDiffPairsRule.GetSourceObject(nameof(ElectricalDiffPairsRangeAggregationRuleViewModel.PreferredWidth)));
                    }
                }
            }
        }

        public string MaxUncoupledLength
        {
            // A missing routing rule gives null through the null-conditional operator; otherwise
            // the length value is formatted with ToString.
            get => this.GetOrCreateRuleWithHierarchyByTypeInternal<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting)?.MaximumUncoupledLength.ToString();
            set
            {
                ModificationContext modificationContext = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Electrical_MaxUncoupledLength, value), this.GetRuleInfo(), RuleType.DiffPairsRouting);
                using (this.UndoManager.StartTransaction(modificationContext))
                {
                    // Same ownership step as the other routing setters before writing through the
                    // aggregate.
                    if ((this.IsDiffPairRoutingInheritedFromProjectionSource ? this.CreateElectricalRule<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting) : this.GetRuleDataFromConstraint(RuleType.DiffPairsRouting)) == null)
                    {
                        return;
                    }

                    if (this.rules.TryGetValue(RuleType.DiffPairsRangeAggregation, out BaseRuleViewModel aggregatedRule)
                        && aggregatedRule is ElectricalDiffPairsRangeAggregationRuleViewModel aggregatedDiffPairsRule)
                    {
                        aggregatedDiffPairsRule.MaximumUncoupledLength = value;
                        ElectricalRulesSynchronizationHelper.CreatePhysicalRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, aggregatedDiffPairsRule.GetSourceObject(nameof(ElectricalDiffPairsRangeAggregationRuleViewModel.MaximumUncoupledLength)));
                    }
                }
            }
        }

        public string Tolerance
        {
            get
            {
                // Matched-length getters return an empty string, or false for PhaseMatching, when
                // no matched-lengths rule exists anywhere in the hierarchy.
                MatchedLengthsViewModel viewModel = this.GetOrCreateRuleWithHierarchyByTypeInternal<MatchedLengthsViewModel>(RuleType.MatchedLengths);
                if (viewModel == null)
                {
                    return string.Empty;
                }

                // Shows the delay value when the rule uses delay units, and the length tolerance
                // otherwise.
                return !viewModel.UseDelayUnits ? viewModel.Tolerance.ToString() : viewModel.Delay.ToString();
            }

            set
            {
                ModificationContext modificationContext = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Electrical_Tolerance, value), this.GetRuleInfo(), RuleType.MatchedLengths);
                using (this.UndoManager.StartTransaction(modificationContext))
                {
                    // Ownership step for matched lengths: copy the inherited rule into this scope,
                    // or use the scope's own rule.
                    if ((this.IsMatchedLengthsInheritedFromProjectionSource ? this.CreateElectricalRule<MatchedLengthsViewModel>(RuleType.MatchedLengths) : this.GetRuleDataFromConstraint(RuleType.MatchedLengths)) == null)
                    {
                        return;
                    }

                    if (this.rules.TryGetValue(RuleType.DiffPairsRangeAggregation, out BaseRuleViewModel aggregatedRule)
                        && aggregatedRule is ElectricalDiffPairsRangeAggregationRuleViewModel aggregatedDiffPairsRule)
                    {
                        // Only the aggregation view model is updated here; unlike the routing and
                        // impedance setters, no cross-domain helper is called.
                        aggregatedDiffPairsRule.Tolerance = value;
                    }
                }
            }
        }

        public bool PhaseMatching
        {
            get
            {
                MatchedLengthsViewModel viewModel = this.GetOrCreateRuleWithHierarchyByTypeInternal<MatchedLengthsViewModel>(RuleType.MatchedLengths);
                if (viewModel == null)
                {
                    return false;
                }

                return viewModel.PhaseMatching;
            }

            set
            {
                // The undo description is the enable text or the disable text, chosen by the new
                // value.
                ModificationContext modificationContext = RuleModificationContext.Create(value ? Resources.UndoCmdDesc_Electrical_DynamicPhaseTolerance_Enable : Resources.UndoCmdDesc_Electrical_DynamicPhaseTolerance_Disable, this.GetRuleInfo(), RuleType.MatchedLengths);
                using (this.UndoManager.StartTransaction(modificationContext))
                {
                    if ((this.IsMatchedLengthsInheritedFromProjectionSource ? this.CreateElectricalRule<MatchedLengthsViewModel>(RuleType.MatchedLengths) : this.GetRuleDataFromConstraint(RuleType.MatchedLengths)) == null)
                    {
                        return;
                    }

                    if (this.rules.TryGetValue(RuleType.DiffPairsRangeAggregation, out BaseRuleViewModel aggregatedRule)
                        && aggregatedRule is ElectricalDiffPairsRangeAggregationRuleViewModel aggregatedDiffPairsRule)
                    {
                        aggregatedDiffPairsRule.PhaseMatching = value;
                    }
                }
            }
        }

        public string PhaseTolerance
        {
            get
            {
                MatchedLengthsViewModel viewModel = this.GetOrCreateRuleWithHierarchyByTypeInternal<MatchedLengthsViewModel>(RuleType.MatchedLengths);
                if (viewModel == null)
                {
                    return string.Empty;
                }

                // Like Tolerance, the delay-based phase tolerance is shown when the rule uses
                // delay units.
                return !viewModel.UseDelayUnits ? viewModel.PhaseTolerance.ToString() : viewModel.PhaseDelayTolerance.ToString();
            }

            set
            {
                ModificationContext modificationContext = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Electrical_DynamicTolerance, value), this.GetRuleInfo(), RuleType.MatchedLengths);
                using (this.UndoManager.StartTransaction(modificationContext))
                {
                    if ((this.IsMatchedLengthsInheritedFromProjectionSource ? this.CreateElectricalRule<MatchedLengthsViewModel>(RuleType.MatchedLengths) : this.GetRuleDataFromConstraint(RuleType.MatchedLengths)) == null)
                    {
                        return;
                    }

                    if (this.rules.TryGetValue(RuleType.DiffPairsRangeAggregation, out BaseRuleViewModel aggregatedRule)
                        && aggregatedRule is ElectricalDiffPairsRangeAggregationRuleViewModel aggregatedDiffPairsRule)
                    {
                        aggregatedDiffPairsRule.PhaseTolerance = value;
                    }
                }
            }
        }

        public string PhaseDistance
        {
            get
            {
                MatchedLengthsViewModel viewModel = this.GetOrCreateRuleWithHierarchyByTypeInternal<MatchedLengthsViewModel>(RuleType.MatchedLengths);
                if (viewModel == null)
                {
                    return string.Empty;
                }

                return viewModel.PhaseDistance.ToString();
            }

            set
            {
                ModificationContext modificationContext = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Electrical_MatchingDistance, value), this.GetRuleInfo(), RuleType.MatchedLengths);
                using (this.UndoManager.StartTransaction(modificationContext))
                {
                    if ((this.IsMatchedLengthsInheritedFromProjectionSource ? this.CreateElectricalRule<MatchedLengthsViewModel>(RuleType.MatchedLengths) : this.GetRuleDataFromConstraint(RuleType.MatchedLengths)) == null)
                    {
                        return;
                    }

                    if (this.rules.TryGetValue(RuleType.DiffPairsRangeAggregation, out BaseRuleViewModel aggregatedRule)
                        && aggregatedRule is ElectricalDiffPairsRangeAggregationRuleViewModel aggregatedDiffPairsRule)
                    {
                        aggregatedDiffPairsRule.PhaseDistance = value;
                    }
                }
            }
        }

        private void Initialize()
        {
            this.InitializeConstraintSets(true);
        }

        /// <summary>
        /// Rebuilds both lists from the document. AvailableConstraintSets gets Empty first, then a
        /// new view model for every document set, so earlier set view model instances are replaced
        /// on each call. VisibleConstraintSets holds only the sets that are valid for the current
        /// board.
        /// </summary>
        private void InitializeConstraintSets(bool isInitialization = false)
        {
            this.AvailableConstraintSets.Clear();

            // Add empty constraintSet
            this.AvailableConstraintSets.Add(ElectricalDiffPairsConstraintSetViewModel.Empty);

            foreach (IElectricalDiffPairsConstraintSetData setData in this.document.ElectricalDiffPairsConstraintSets)
            {
                ElectricalDiffPairsConstraintSetViewModel setViewModel = new ElectricalDiffPairsConstraintSetViewModel(setData, this.BaseServices);
                this.AvailableConstraintSets.Add(setViewModel);
            }

            string currentBoard = this.Repository.BoardInformation.GetBoardId();

            this.VisibleConstraintSets.Clear();

            // If the currently selected set is not valid for this board, it is shown first,
            // followed by a separator, so the selection stays visible even though the filter below
            // leaves it out.
            if (this.ConstraintSet.ConstraintSet != null && !ConstraintSetHelpers.IsValidForBoard(this.ConstraintSet.ConstraintSet, currentBoard, this.Repository.FeatureSupportInfoProvider))
            {
                this.VisibleConstraintSets.Add(this.ConstraintSet);
                this.VisibleConstraintSets.Add(new Separator());
            }

            // Entries whose ConstraintSet is null pass without a board check; all others must be
            // valid for the current board id.
            this.VisibleConstraintSets.AddRange(this.AvailableConstraintSets.Where(@set => @set.ConstraintSet == null || ConstraintSetHelpers.IsValidForBoard(@set.ConstraintSet, currentBoard, this.Repository.FeatureSupportInfoProvider)));

            // The selection is re-matched after the rebuild because the list now holds new view
            // model instances.
            this.UpdateCurrentConstraintSet(isInitialization);
        }

        /// <summary>
        /// Raises changes for the three Show* flags only. This is the small refresh used after each
        /// rule edit, while UpdateSetRelatedProperties raises the full set.
        /// </summary>
        private void UpdateInheritanceProperties()
        {
            this.OnPropertyChanged(nameof(this.ShowDiffPairRoutingInheritanceDescription));
            this.OnPropertyChanged(nameof(this.ShowMaxMinImpedanceInheritanceDescription));
            this.OnPropertyChanged(nameof(this.ShowMatchedLengthsInheritanceDescription));
        }

        /// <summary>
        /// Raises every property that depends on set assignment or edit mode: assignment, the
        /// per-rule inheritance texts, and the read-only flags.
        /// </summary>
        private void UpdateSetRelatedProperties()
        {
            this.OnPropertyChanged(nameof(this.IsConstraintSetAssigned));
            this.OnPropertyChanged(nameof(this.ConstraintSet));

            this.UpdateInheritanceProperties();
            this.OnPropertyChanged(nameof(this.IsDiffPairRoutingInheritedFromProjectionSource));
            this.OnPropertyChanged(nameof(this.IsMaxMinImpedanceInheritedFromProjectionSource));
            this.OnPropertyChanged(nameof(this.IsMatchedLengthsInheritedFromProjectionSource));
            this.OnPropertyChanged(nameof(this.DiffPairRoutingProjectionSourceDescription));
            this.OnPropertyChanged(nameof(this.MaxMinImpedanceProjectionSourceDescription));
            this.OnPropertyChanged(nameof(this.MatchedLengthsProjectionSourceDescription));
            this.OnPropertyChanged(nameof(this.DiffPairRoutingProjectionSourceTypeDescription));
            this.OnPropertyChanged(nameof(this.MaxMinImpedanceProjectionSourceTypeDescription));
            this.OnPropertyChanged(nameof(this.MatchedLengthsProjectionSourceTypeDescription));

            this.OnPropertyChanged(nameof(this.IsDiffPairRoutingReadOnly));
            this.OnPropertyChanged(nameof(this.IsMaxMinImpedanceReadOnly));
            this.OnPropertyChanged(nameof(this.IsMatchedLengthsReadOnly));

            this.OnPropertyChanged(nameof(this.IsAggregatedRuleReadOnly));
        }

        /// <summary>
        /// Handles a reset requested by another domain's sync code and drops the cached state for
        /// that rule type.
        /// </summary>
        internal void OnResetConstraintRuleMessage(ResetConstraintRuleMessage message)
        {
            // Skip reset if the domain does not match
            if (message.DataDomain != DataDomain.Electrical)
            {
                return;
            }

            if (message.RuleType == RuleType.MaxMinImpedance)
            {
                // For MaxMinImpedance the scope filter is looser: the reset goes ahead when the
                // scopes are equal or when both have the same IsPredefined flag. For example, a
                // predefined message scope and a predefined row scope match even if they are
                // different scopes.
                if (this.Scope.IsPredefined != message.Scope.IsPredefined && !Equals(message.Scope, this.Scope))
                {
                    return;
                }
            }
            else
            {
                // Ignore if the scope doesn't match
                if (!Equals(message.Scope, this.Scope))
                {
                    return;
                }
            }

            // After the cache entries are removed, UpdateView refreshes the view models still
            // cached, the set lists are rebuilt, and children reset their caches because they may
            // inherit this rule.
            this.rules.Remove(message.RuleType);
            this.ruleToLogicalParent.Remove(message.RuleType);
            this.UpdateView();
            this.UpdateConstraintSets();
            foreach (BaseHierarchicalConstraintItemViewModel childViewModel in this.Children)
            {
                childViewModel.ResetChildRulesState();
            }

            // This row is the sender, so the handler below ignores its own message while other
            // rows for the same scope drop their caches.
            this.Messenger.Send(new InvalidateElectricalDiffPairItemMessage(this, this.Scope, message.RuleType));
        }

        /// <summary>
        /// Keeps other row instances bound to the same scope consistent after one of them changed
        /// data.
        /// </summary>
        internal void OnInvalidateElectricalDiffPairItemMessage(InvalidateElectricalDiffPairItemMessage message)
        {
            if (ReferenceEquals(message.Sender, this) || !Equals(message.Scope, this.Scope))
            {
                return;
            }

            // A specific rule type drops just that entry; a null rule type means everything may
            // have changed, so both caches are cleared.
            if (message.RuleType.HasValue)
            {
                this.ruleToLogicalParent.Remove(message.RuleType.Value);
                this.rules.Remove(message.RuleType.Value);
            }
            else
            {
                this.ruleToLogicalParent.Clear();
                this.rules.Clear();
            }

            this.UpdateConstraintSets();

            // Asks the grid to re-read this row's constraint cells after the caches were dropped.
            this.Messenger.Send(new InvalidateElectricalDiffPairConstraintCellsMessage(this));
        }

        /// <summary>
        /// A preference change can change IsReadOnly, so all read-only flags are re-announced.
        /// </summary>
        internal void OnApplicationPreferencesChangedMessage(ApplicationPreferencesChangedMessage message)
        {
            this.OnPropertyChanged(nameof(this.IsDiffPairRoutingReadOnly));
            this.OnPropertyChanged(nameof(this.IsMaxMinImpedanceReadOnly));
            this.OnPropertyChanged(nameof(this.IsMatchedLengthsReadOnly));

            this.OnPropertyChanged(nameof(this.IsAggregatedRuleReadOnly));
        }

        internal void OnSchematicDirectivesChangedMessage(SchematicDirectivesChangedMessage message)
        {
            this.SchematicDirectivesChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Decides in order. A rule this scope does not override takes the parent rule's flag.
        /// Otherwise the cached view model's flag is used, with null read as false. Failing both,
        /// the physical constraint for the scope is checked, and the rule counts as enabled unless
        /// that constraint holds the rule type disabled.
        /// </summary>
        public bool IsEnabled(RuleType ruleType)
        {
            // The default scope always counts as overriding, so it never reaches the parent
            // lookup.
            if (!this.IsRuleOverriden(ruleType))
            {
                IRuleData parentRule = this.GetParentRule(ruleType);
                if (parentRule != null)
                {
                    return parentRule.IsEnabled;
                }
            }

            if (this.rules.TryGetValue(ruleType, out BaseRuleViewModel rule))
            {
                return rule.IsEnabled.GetValueOrDefault();
            }

            IPhysicalConstraintData physicalConstraint;
            if (Equals(this.Scope, this.defaultScope))
            {
                physicalConstraint = this.document.DefaultPhysicalConstraint;
            }
            else
            {
                this.document.PhysicalConstraints.TryGetValue(this.Scope, out physicalConstraint);
            }

            // Example: no physical constraint, or one without this rule type, returns true; only a
            // present and disabled rule returns false.
            return physicalConstraint == null || !physicalConstraint.RulesByTypeMap.TryGetValue(ruleType, out IRuleData ruleInConstraint) || ruleInConstraint.IsEnabled;
        }

        /// <summary>
        /// Returns the parent constraint's rule of this type, or null when there is no parent or
        /// the parent lacks the rule.
        /// </summary>
        private IRuleData GetParentRule(RuleType ruleType)
        {
            IElectricalDiffPairsConstraintData logicalParentByRuleType = this.GetLogicalParentByRuleType(ruleType);
            if (logicalParentByRuleType != null)
            {
                if (logicalParentByRuleType.RulesByTypeMap.TryGetValue(ruleType, out IRuleData ruleData))
                {
                    return ruleData;
                }
            }

            return null;
        }

        /// <summary>
        /// The default scope counts as overriding every rule type; other scopes override only the
        /// rule types their own constraint holds.
        /// </summary>
        public bool IsRuleOverriden(RuleType ruleType)
        {
            if (Equals(this.Scope, this.defaultScope))
            {
                return true;
            }

            if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraint))
            {
                return constraint.RulesByTypeMap.ContainsKey(ruleType);
            }

            return false;
        }

        /// <summary>
        /// Does nothing when the scope has no own constraint entry. Otherwise, in one undo
        /// transaction, it removes all diff-pair rules, clears both caches, removes the synced net
        /// impedance rule and physical routing rule, resets children and deselects the set.
        /// </summary>
        public void RemoveRules()
        {
            if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData diffPairsConstraint))
            {
                ConstraintModificationContext context = ConstraintModificationContext.Create(string.Format(Resources.UndoCmdDesc_RemoveRulesFromScope1, this.Scope.Name), DataDomain.Electrical, this.Scope);
                using (this.UndoManager.StartTransaction(context))
                {
                    this.Repository.ElectricalDomain.RemoveElectricalDiffPairsRules(this.document, diffPairsConstraint);
                    this.ruleToLogicalParent.Clear();
                    this.rules.Clear();

                    ElectricalRulesSynchronizationHelper.RemoveElectricalNetsRuleByDiffPairsIfRequired(this.BaseServices, this.document, this.Scope, RuleType.MaxMinImpedance);
                    ElectricalRulesSynchronizationHelper.RemovePhysicalRuleByDiffPairsIfRequired(this.BaseServices, this.document, this.Scope, RuleType.DiffPairsRouting);

                    foreach (BaseHierarchicalConstraintItemViewModel childViewModel in this.Children)
                    {
                        childViewModel.ResetChildRulesState();
                    }

                    this.ConstraintSet = ElectricalDiffPairsConstraintSetViewModel.Empty;
                    this.Messenger.Send(new InvalidateElectricalDiffPairItemRowsMessage(this));
                    this.InvalidateHierarchyIfRequired(this.Scope, null);
                    this.OnRuleViewModelChanged();
                }
            }
        }

        /// <summary>
        /// Removes one rule type from this scope. The default scope acts only when its constraint
        /// holds the type; other scopes act when they have an own constraint entry.
        /// </summary>
        public void RemoveRule(RuleType ruleType)
        {
            if (Equals(this.Scope, this.defaultScope))
            {
                if (this.document.DefaultElectricalDiffPairsConstraint.RulesByTypeMap.ContainsKey(ruleType))
                {
                    ConstraintModificationContext context = ConstraintModificationContext.Create(string.Format(Resources.UndoCmdDesc_RemoveRuleFromScope1, LocalizationHelper.GetLocalizedString(ruleType), this.Scope.Name), DataDomain.Electrical, this.Scope);
                    using (this.UndoManager.StartTransaction(context))
                    {
                        this.Repository.ElectricalDomain.RemoveElectricalDiffPairsRule(this.document, this.document.DefaultElectricalDiffPairsConstraint, ruleType);
                        this.ruleToLogicalParent.Remove(ruleType);
                        this.rules.Remove(ruleType);
                        this.InvalidateItemAfterRemovingItem(ruleType);
                    }
                }
            }
            else if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData diffPairsConstraint))
            {
                ConstraintModificationContext context = ConstraintModificationContext.Create(string.Format(Resources.UndoCmdDesc_RemoveRuleFromScope1, LocalizationHelper.GetLocalizedString(ruleType), this.Scope.Name), DataDomain.Electrical, this.Scope);
                using (this.UndoManager.StartTransaction(context))
                {
                    // Removing the last remaining rule removes the scope's rules as a whole. For
                    // example, a constraint holding only MatchedLengths, asked to remove
                    // MatchedLengths, takes this branch and clears both caches.
                    if (diffPairsConstraint.RulesByTypeMap.ContainsKey(ruleType) && diffPairsConstraint.RulesByTypeMap.Count == 1)
                    {
                        this.Repository.ElectricalDomain.RemoveElectricalDiffPairsRules(this.document, diffPairsConstraint);
                        this.ruleToLogicalParent.Clear();
                        this.rules.Clear();
                    }
                    else
                    {
                        this.Repository.ElectricalDomain.RemoveElectricalDiffPairsRule(this.document, diffPairsConstraint, ruleType);
                        this.ruleToLogicalParent.Remove(ruleType);
                        this.rules.Remove(ruleType);
                    }
                }

                // For non-default scopes the deselection and invalidation run after the
                // transaction has closed.
                this.ConstraintSet = ElectricalDiffPairsConstraintSetViewModel.Empty;
                this.InvalidateItemAfterRemovingItem(ruleType);
                this.OnRuleViewModelChanged();
            }
        }

        /// <summary>
        /// Common follow-up after a rule removal. The cross-domain counterparts are removed only
        /// for the two synced types, impedance in the net domain and routing in the physical
        /// domain; then children reset, rows and the hierarchy are invalidated, and the listed
        /// value properties are re-announced.
        /// </summary>
        private void InvalidateItemAfterRemovingItem(RuleType ruleType)
        {
            if (ruleType == RuleType.MaxMinImpedance)
            {
                ElectricalRulesSynchronizationHelper.RemoveElectricalNetsRuleByDiffPairsIfRequired(this.BaseServices, this.document, this.Scope, ruleType);
            }

            if (ruleType == RuleType.DiffPairsRouting)
            {
                ElectricalRulesSynchronizationHelper.RemovePhysicalRuleByDiffPairsIfRequired(this.BaseServices, this.document, this.Scope, ruleType);
            }

            foreach (BaseHierarchicalConstraintItemViewModel childViewModel in this.Children)
            {
                childViewModel.ResetChildRulesState();
            }

            this.Messenger.Send(new InvalidateElectricalDiffPairItemRowsMessage(this));
            this.InvalidateHierarchyIfRequired(this.Scope, ruleType);

            this.OnPropertyChanged(nameof(this.Impedance));
            this.OnPropertyChanged(nameof(this.PreferredGap));
            this.OnPropertyChanged(nameof(this.PreferredWidth));
            this.OnPropertyChanged(nameof(this.MaxUncoupledLength));
            this.OnPropertyChanged(nameof(this.Tolerance));
        }

        /// <summary>
        /// Besides the base condition, changing the set requires a non-null current selection whose
        /// set is valid for this board.
        /// </summary>
        public override bool CanChangeConstraintSet => base.CanChangeConstraintSet &&
                                                       this.ConstraintSet is { } constraintSet &&
                                                       ConstraintSetHelpers.IsValidForBoard(constraintSet.ConstraintSet, this.Repository.BoardInformation, this.Repository.FeatureSupportInfoProvider);

        /// <summary>
        /// Public entry point for rebuilding the set lists with change notifications.
        /// </summary>
        public void UpdateConstraintSets()
        {
            this.InitializeConstraintSets(false);
        }

        /// <summary>
        /// The default scope always reports overridden rules; any other scope needs an own
        /// constraint holding at least one rule.
        /// </summary>
        public override bool HasOverridenRules()
        {
            if (Equals(this.Scope, this.defaultScope))
            {
                return true;
            }

            if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraint))
            {
                return constraint.RulesByTypeMap.Count > 0;
            }

            return false;
        }

        public override string GetIntersectionTooltip()
        {
            return string.Format(Resources.ViewModel_DiffPairClass_Intersection, this.Name);
        }

        /// <summary>
        /// The base reaction runs first; then the lists are rebuilt with notifications, because the
        /// assigned set may have changed.
        /// </summary>
        protected override void OnConstraintSetChanged()
        {
            base.OnConstraintSetChanged();
            this.InitializeConstraintSets();
        }

        /// <summary>
        /// Applies a set choice to the document. Which branch runs depends on
        /// IsConstraintSetAssigned, that is on whether ConstraintSet is now something other than
        /// Empty, while the rules come from setData. The target constraint is the default one, the
        /// scope's own one, or a newly created one.
        /// </summary>
        protected override void UpdateConstraintSet(ElectricalDiffPairsConstraintSetViewModel setData)
        {
            // Analytics recording of "EditRules" is suppressed for the whole change; a null
            // service makes the using block a no-op, which C# allows.
            using (this.BaseServices.AnalyticsService?.Suppress("EditRules"))
            {
                ConstraintModificationContext context = ConstraintModificationContext.Create(this.IsConstraintSetAssigned ? string.Format(Resources.UndoCmdDesc_AssignElectricalDiffPairsConstraintSet, this.constraintSet.Name) : Resources.UndoCmdDesc_DetachElectricalDiffPairsConstraintSet, DataDomain.Electrical, this.Scope);
                using (this.UndoManager.StartTransaction(context))
                {
                    if (Equals(this.Scope, this.defaultScope))
                    {
                        IElectricalDiffPairsConstraintData diffPairsConstraint = this.document.DefaultElectricalDiffPairsConstraint;
                        if (this.IsConstraintSetAssigned)
                        {
                            // Assigning links the set and also copies its rules into the
                            // constraint; detaching only calls DetachConstraintSet.
                            this.Repository.ElectricalDomain.AssignConstraintSet(setData.ConstraintSet, diffPairsConstraint);
                            this.UpdateRulesFromConstraintSet(setData.ConstraintSet, diffPairsConstraint);
                        }
                        else
                        {
                            this.Repository.ElectricalDomain.DetachConstraintSet(diffPairsConstraint);
                        }
                    }
                    else if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData diffPairsConstraint))
                    {
                        if (this.IsConstraintSetAssigned)
                        {
                            this.Repository.ElectricalDomain.AssignConstraintSet(setData.ConstraintSet, diffPairsConstraint);
                            this.UpdateRulesFromConstraintSet(setData.ConstraintSet, diffPairsConstraint);
                        }
                        else
                        {
                            this.Repository.ElectricalDomain.DetachConstraintSet(diffPairsConstraint);
                        }
                    }
                    else
                    {
                        diffPairsConstraint = this.Repository.ElectricalDomain.CreateElectricalDiffPairsConstraint(this.document, this.Scope);
                        if (this.IsConstraintSetAssigned)
                        {
                            this.Repository.ElectricalDomain.AssignConstraintSet(setData.ConstraintSet, diffPairsConstraint);
                            this.UpdateRulesFromConstraintSet(setData.ConstraintSet, diffPairsConstraint);
                        }
                        else
                        {
                            this.Repository.ElectricalDomain.DetachConstraintSet(diffPairsConstraint);
                        }
                    }
                }

                // The set lists and dependent properties are refreshed after the transaction has
                // closed.
                this.OnConstraintSetChanged();
                this.UpdateSetRelatedProperties();

                // Clear the value cache in GridSource when the set is changed because its rules' AllowEdit property value may have changed and should be reevaluated.
                this.Messenger.Send(new InvalidateCurrentCellMessage(this));

                // The flag is set right after queuing. The callback runs later on this thread's
                // dispatcher at Background priority, so it cannot clear the flag before this
                // method returns.
                if (!this.constraintChangedInvocationPending)
                {
                    // Invalidate all the grid rows to reflect possible data changes in the effective constraint.
                    _ = System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                                              {
                                                  this.Messenger.Send(new InvalidateElectricalDiffPairItemRowsMessage(this));
                                                  this.constraintChangedInvocationPending = false;
                                              }, System.Windows.Threading.DispatcherPriority.Background);
                    this.constraintChangedInvocationPending = true;
                }

                // Scopes that are not impacted by this constraint set assigned might change, too.
                this.InvalidateHierarchyIfRequired(this.Scope, null);

                // Re-matches the selection against the rebuilt list, because
                // OnConstraintSetChanged replaced the set view model instances.
                this.UpdateCurrentConstraintSet();
            }
        }

        /// <summary>
        /// Main rule accessor for the grid. It records the requested type, redirects any aggregated
        /// type to the DiffPairsRangeAggregation key, and returns the cached view model or builds
        /// one. For example, a request for MatchedLengths returns the aggregate with its
        /// CurrentRuleType set to MatchedLengths.
        /// </summary>
        public override BaseRuleViewModel GetRuleWithHierarchyByType(RuleType ruleType)
        {
            this.currentActiveRuleType = ruleType;
            RuleType requestedRuleType = ruleType;

            if (this.aggregatedRules.Contains(ruleType))
            {
                ruleType = RuleType.DiffPairsRangeAggregation;
            }

            if (this.rules.TryGetValue(ruleType, out BaseRuleViewModel rule))
            {
                // On a cache hit the aggregate's inheritance texts and current rule type are
                // switched to the newly requested type.
                if (this.aggregatedRules.Contains(requestedRuleType))
                {
                    this.UpdateAggregatedInheritanceByRuleType(requestedRuleType);
                }

                if (rule is BaseRangeAggregationRuleViewModel aggregationRule)
                {
                    aggregationRule.CurrentRuleType = this.currentActiveRuleType;
                }

                return rule;
            }

            if (ruleType == RuleType.DiffPairsRangeAggregation)
            {
                // The aggregate is built on first request and registers the three underlying view
                // models, each fetched or created from this scope or its parent.
                ElectricalDiffPairsRangeAggregationRuleViewModel rangeAggregationRuleViewModel = new ElectricalDiffPairsRangeAggregationRuleViewModel(
                    this,
                    this.document,
                    this.Scope,
                    this.BaseServices,
                    this.currentActiveRuleType);
                rangeAggregationRuleViewModel.RegisterRule(this.GetOrCreateRuleWithHierarchyByTypeInternal<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting));
                rangeAggregationRuleViewModel.RegisterRule(this.GetOrCreateRuleWithHierarchyByTypeInternal<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance));
                rangeAggregationRuleViewModel.RegisterRule(this.GetOrCreateRuleWithHierarchyByTypeInternal<MatchedLengthsViewModel>(RuleType.MatchedLengths));
                rangeAggregationRuleViewModel.PropertyChanged += this.OnRuleViewModelPropertyChanged;
                // Add cannot hit an existing key here, because the lookup above just failed.
                this.rules.Add(ruleType, rangeAggregationRuleViewModel);
                this.UpdateAggregatedInheritanceByRuleType(requestedRuleType);
                return rangeAggregationRuleViewModel;
            }

            // Non-aggregated types take the ordinary path, which returns null when no constraint
            // in the hierarchy has the rule.
            return this.CreateRuleWithHierarchyByType<BaseRuleViewModel>(ruleType);
        }

        /// <summary>
        /// Copies the inheritance flags and texts of one underlying rule into the Aggregated*
        /// properties, so the single aggregate column describes the rule the user is looking at.
        /// Types outside the three cases change only the name.
        /// </summary>
        private void UpdateAggregatedInheritanceByRuleType(RuleType ruleType)
        {
            this.CurrentAggregationRuleName =
                string.Format(Properties.Resources.ViewModel_Rule_AggregationRuleNameFormat, LocalizationHelper.GetLocalizedString(ruleType));

            switch (ruleType)
            {
                case RuleType.MaxMinImpedance:
                    this.ShowAggregatedInheritanceDescription = this.ShowMaxMinImpedanceInheritanceDescription;
                    this.IsAggregatedInheritedFromProjectionSource = this.IsMaxMinImpedanceInheritedFromProjectionSource;
                    this.AggregatedProjectionSourceDescription = this.MaxMinImpedanceProjectionSourceDescription;
                    this.AggregatedProjectionSourceTypeDescription = this.MaxMinImpedanceProjectionSourceTypeDescription;
                    break;
                case RuleType.MatchedLengths:
                    this.ShowAggregatedInheritanceDescription = this.ShowMatchedLengthsInheritanceDescription;
                    this.IsAggregatedInheritedFromProjectionSource = this.IsMatchedLengthsInheritedFromProjectionSource;
                    this.AggregatedProjectionSourceDescription = this.MatchedLengthsProjectionSourceDescription;
                    this.AggregatedProjectionSourceTypeDescription = this.MatchedLengthsProjectionSourceTypeDescription;
                    break;
                case RuleType.DiffPairsRouting:
                    this.ShowAggregatedInheritanceDescription = this.ShowDiffPairRoutingInheritanceDescription;
                    this.IsAggregatedInheritedFromProjectionSource = this.IsDiffPairRoutingInheritedFromProjectionSource;
                    this.AggregatedProjectionSourceDescription = this.DiffPairRoutingProjectionSourceDescription;
                    this.AggregatedProjectionSourceTypeDescription = this.DiffPairRoutingProjectionSourceTypeDescription;
                    break;
            }
        }

        /// <summary>
        /// Each rule of the set is cloned, so the scope's constraint owns its own copy. The cache
        /// entries for that type are dropped here and in every child, so views rebuild from the
        /// copied data.
        /// </summary>
        private void UpdateRulesFromConstraintSet(IElectricalDiffPairsConstraintSetData setData, IElectricalDiffPairsConstraintData constraint)
        {
            foreach (KeyValuePair<RuleType, IRuleData> ruleDataKeyValuePair in setData.RulesByTypeMap)
            {
                IRuleData clonedRule = this.Repository.Rules.CloneRule(ruleDataKeyValuePair.Value);
                this.Repository.ElectricalDomain.AddElectricalDiffPairsRule(this.document, constraint, clonedRule);
                this.ruleToLogicalParent.Remove(ruleDataKeyValuePair.Key);
                this.rules.Remove(ruleDataKeyValuePair.Key);

                foreach (BaseHierarchicalConstraintItemViewModel child in this.Children)
                {
                    child.TryUpdateRuleState(ruleDataKeyValuePair.Key);
                }
            }
        }

        /// <summary>
        /// Assigns the backing field rather than the ConstraintSet property, matching view models
        /// by reference to the constraint's AssignedConstraint. A null AssignedConstraint matches
        /// the first entry whose ConstraintSet is null, and Empty is listed first. A non-default
        /// scope with no own constraint keeps its current field value.
        /// </summary>
        private void UpdateCurrentConstraintSet(bool isInitialization = false)
        {
            if (Equals(this.Scope, this.defaultScope))
            {
                IElectricalDiffPairsConstraintSetData currentConstraintSet = this.document.DefaultElectricalDiffPairsConstraint.AssignedConstraint;
                this.constraintSet = this.AvailableConstraintSets.FirstOrDefault(x => x.ConstraintSet == currentConstraintSet) ?? ElectricalDiffPairsConstraintSetViewModel.Empty;
            }
            else if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraint))
            {
                IElectricalDiffPairsConstraintSetData currentConstraintSet = constraint.AssignedConstraint;
                this.constraintSet = this.AvailableConstraintSets.FirstOrDefault(x => x.ConstraintSet == currentConstraintSet) ?? ElectricalDiffPairsConstraintSetViewModel.Empty;
            }

            // During initialization no bindings exist yet, so notifications are skipped.
            if (!isInitialization)
            {
                this.OnPropertyChanged(nameof(this.IsConstraintSetAssigned));
                this.OnPropertyChanged(nameof(this.ConstraintSet));
                this.UpdateSetRelatedProperties();
            }
        }

        /// <summary>
        /// Decides whether a rule column shows "inherited from" text. A rule that comes from a nets
        /// or physical set always shows it, and the default scope shows nothing otherwise. For
        /// aggregated types, a rule the scope owns hides the text, and an inherited one shows it
        /// only if a parent constraint actually holds the rule.
        /// </summary>
        private bool ShowInheritanceDescriptionByType(RuleType ruleType)
        {
            if (this.IsRuleUseNetsConstraintSet(ruleType) || this.IsRuleUsePhysicalConstraintSet(ruleType))
            {
                return true;
            }

            if (Equals(this.Scope, this.defaultScope))
            {
                return false;
            }

            if (this.aggregatedRules.Contains(ruleType))
            {
                if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData currentScopeConstraint) && currentScopeConstraint.RulesByTypeMap.ContainsKey(ruleType))
                {
                    return false;
                }

                IElectricalDiffPairsConstraintData logicalParentByRuleType = this.GetLogicalParentByRuleType(ruleType);
                return logicalParentByRuleType != null && logicalParentByRuleType.RulesByTypeMap.ContainsKey(ruleType);
            }

            if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraint))
            {
                // The remaining path shows the text when the scope does not own the rule or when a
                // set is assigned; a scope without an own constraint shows it.
                return !constraint.RulesByTypeMap.ContainsKey(ruleType) || this.IsConstraintSetAssigned;
            }

            return true;
        }

        /// <summary>
        /// True only for DiffPairsRouting, when this exact scope has a physical constraint whose
        /// assigned set contains the routing rule.
        /// </summary>
        private bool IsRuleUsePhysicalConstraintSet(RuleType ruleType)
        {
            return ruleType == RuleType.DiffPairsRouting && this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData physicalConstraint) && physicalConstraint.AssignedConstraint != null && physicalConstraint.AssignedConstraint.RulesByTypeMap.ContainsKey(ruleType);
        }

        /// <summary>
        /// True only on the default scope for MaxMinImpedance, when the default nets constraint's
        /// assigned set contains that rule.
        /// </summary>
        private bool IsRuleUseNetsConstraintSet(RuleType ruleType)
        {
            if (!Equals(this.Scope, this.defaultScope))
            {
                return false;
            }

            return ruleType == RuleType.MaxMinImpedance && this.document.DefaultElectricalNetsConstraint.AssignedConstraint != null && this.document.DefaultElectricalNetsConstraint.AssignedConstraint.RulesByTypeMap.ContainsKey(ruleType);
        }

        protected override void NavigateToProjectionSource(BaseRuleViewModel ruleViewModel)
        {
            // For an aggregator view model the active rule type is used, so navigation goes to the
            // constraint supplying the rule the user selected.
            RuleType ruleType = ruleViewModel.RuleType == RuleType.Aggregator ? this.currentActiveRuleType : ruleViewModel.RuleType;

            // GetConstraintByRuleType resolves the supplying scope: this scope when it owns the
            // rule, else the logical parent, else the document default.
            this.Messenger.Send(new ElectricalDiffPairsCellNavigationMessage(this, this.GetConstraintByRuleType(ruleType).Scope, ruleType));
        }

        /// <summary>
        /// Starts editing the assigned set. A compound undo transaction opens first, so every rule
        /// change made during editing becomes one undo step. The snapshot is a clone of the set
        /// itself, and CancelEditConstraintSet restores from it.
        /// </summary>
        protected override void StartEditConstraintSet()
        {
            ConstraintModificationContext transactionContext =
                ConstraintModificationContext.Create(
                    string.Format(
                        Resources.UndoCmdDesc_EditConstraintSet,
                        this.ConstraintSet.Name),
                        DataDomain.Electrical,
                        this.Scope,
                        isCompoundContext: true);

            this.UndoManager.BeginCompoundTransaction(transactionContext);
            this.IsEditingConstraintSet = true;
            this.constraintSetSnapshot = this.Repository.ElectricalDomain.CloneElectricalDiffPairsConstraintSet(this.constraintSet.ConstraintSet);

            this.UpdateSetRelatedProperties();
        }

        /// <summary>
        /// Without a snapshot there is no edit to undo, so the method returns before touching any
        /// state.
        /// </summary>
        protected override void CancelEditConstraintSet()
        {
            // Get rid of the mirror structure if exit edit mode without saving.
            if (this.constraintSetSnapshot == null)
            {
                return;
            }

            this.IsEditingConstraintSet = false;

            if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData currentConstraints))
            {
                // The keys are copied into a new dictionary first, so removing rules in the loop
                // does not modify the map being enumerated.
                System.Collections.Generic.IEnumerable<RuleType> modifiedRules = currentConstraints.RulesByTypeMap.ToDictionary(pair => pair.Key, pair => pair.Value).Keys;
                foreach (RuleType rule in modifiedRules)
                {
                    this.Repository.ElectricalDomain.RemoveElectricalDiffPairsRule(this.document, currentConstraints, rule);
                }
            }

            // Every rule of the scope's constraint has been removed; the snapshot's rules are then
            // added back, returning the scope to the set's content from when editing began.
            foreach (KeyValuePair<RuleType, IRuleData> ruleKeyValue in this.constraintSetSnapshot.RulesByTypeMap)
            {
                this.Repository.ElectricalDomain.AddElectricalDiffPairsRule(this.document, currentConstraints, ruleKeyValue.Value);
            }

            // The compound transaction is cancelled after the data restore, and the caches then
            // rebuild from the restored rules.
            this.UndoManager.CancelCompoundTransaction();
            this.ResetChildRulesState();

            this.UpdateSetRelatedProperties();

            // UpdateConstraintSet driven by child rule changes, so need to update the grid to its presented state.
            // Delayed for the case when ViewModel is single instance for many scopes.
            if (!this.constraintChangedInvocationPending)
            {
                _ = System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                                          {
                                              this.Messenger.Send(new InvalidateElectricalDiffPairItemRowsMessage(this));
                                              this.constraintChangedInvocationPending = false;
                                          }, System.Windows.Threading.DispatcherPriority.Background);
                this.constraintChangedInvocationPending = true;
            }

            // The snapshot is cleared only after the set-change handling has run.
            this.OnConstraintSetChanged();
            this.constraintSetSnapshot = null;

            this.InvalidateHierarchyIfRequired(this.Scope, null);
        }

        /// <summary>
        /// Ends edit mode, writes the scope's edited rules back into the assigned set, and closes
        /// the compound transaction opened in StartEditConstraintSet.
        /// </summary>
        protected override void SaveConstraintSet()
        {
            this.IsEditingConstraintSet = false;
            this.constraintSetSnapshot = null;

            this.UpdateSetRelatedProperties();

            if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraintToUpdate))
            {
                ModificationContext context = ModificationContext.Create(Resources.UndoCmdDesc_SaveConstraintSet, DataDomain.Electrical);
                using (this.UndoManager.StartTransaction(context))
                {
                    // The save runs in its own transaction, inside the still-open compound
                    // transaction, which FinishCompoundTransaction then closes.
                    this.Repository.ElectricalDomain.UpdateElectricalDiffPairConstraintSetFromData(this.document, constraintToUpdate, this.Repository);
                }
            }

            this.UndoManager.FinishCompoundTransaction();
            this.ResetChildRulesState();
            // Other rows using the same set are told it changed so they can refresh.
            this.Messenger.Send(new ConstraintSetChangedMessage(this, DataDomain.Electrical, this.ConstraintSet.ConstraintSet));
        }

        /// <summary>
        /// Re-populates the cache for the three rule types after an edit dropped entries; the
        /// results are discarded because only the caching side effect is needed.
        /// </summary>
        private void UpdateRulesStates()
        {
            this.GetOrCreateRuleWithHierarchyByTypeInternal<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting);
            this.GetOrCreateRuleWithHierarchyByTypeInternal<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance);
            this.GetOrCreateRuleWithHierarchyByTypeInternal<MatchedLengthsViewModel>(RuleType.MatchedLengths);
        }

        /// <summary>
        /// Clears this row's caches and tells every child to drop the three aggregated types; in a
        /// child, each of those calls also drops the aggregate.
        /// </summary>
        public override void ResetChildRulesState()
        {
            this.ruleToLogicalParent.Clear();
            this.rules.Clear();

            foreach (BaseHierarchicalConstraintItemViewModel childViewModel in this.Children)
            {
                childViewModel.TryUpdateRuleState(RuleType.DiffPairsRouting);
                childViewModel.TryUpdateRuleState(RuleType.MaxMinImpedance);
                childViewModel.TryUpdateRuleState(RuleType.MatchedLengths);
            }
        }

        /// <summary>
        /// Cache-only lookup: it never creates a view model, and `as` gives null when the cached
        /// entry is not a TRule.
        /// </summary>
        private TRule GetExistingRuleWithHierarchyByType<TRule>(RuleType ruleType)
            where TRule : BaseRuleViewModel
        {
            if (this.rules.TryGetValue(ruleType, out BaseRuleViewModel rule))
            {
                return rule as TRule;
            }

            return null;
        }

        /// <summary>
        /// On a cache hit the direct cast throws if the cached entry is not a TRule; on a miss the
        /// view model is created and cached.
        /// </summary>
        private TRule GetOrCreateRuleWithHierarchyByTypeInternal<TRule>(RuleType ruleType)
            where TRule : BaseRuleViewModel
        {
            if (this.rules.TryGetValue(ruleType, out BaseRuleViewModel rule))
            {
                return (TRule)rule;
            }

            return this.CreateRuleWithHierarchyByType<TRule>(ruleType);
        }

        /// <summary>
        /// Resolves where a rule view model's data comes from. The default scope uses its own
        /// constraint directly, and a scope owning the rule uses its own; otherwise the logical
        /// parent's rule is cloned as a projection, so edits never change the parent's data until
        /// they are copied into this scope.
        /// </summary>
        private TRule CreateRuleWithHierarchyByType<TRule>(RuleType ruleType)
            where TRule : BaseRuleViewModel
        {
            if (Equals(this.Scope, this.defaultScope))
            {
                return this.CreateRuleViewModel<TRule>(this.document.DefaultElectricalDiffPairsConstraint, ruleType, false);
            }

            if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraintForScope))
            {
                if (constraintForScope.RulesByTypeMap.ContainsKey(ruleType))
                {
                    return this.CreateRuleViewModel<TRule>(constraintForScope, ruleType, false);
                }
            }

            // If the hierarchy source finds no parent, the visual parent row's effective
            // constraint is used, which falls back to the document default constraint.
            IElectricalDiffPairsConstraintData logicalParent = this.GetLogicalParentByRuleType(ruleType) ?? (this.VisualParent as ElectricalDiffPairsItemViewModel)?.GetConstraintByRuleType(ruleType);
            if (logicalParent == null)
            {
                return null;
            }

            return this.CreateRuleViewModel<TRule>(logicalParent, ruleType, true);
        }

        /// <summary>
        /// Returns null when the chosen constraint lacks the rule type. Projections are cloned
        /// before wrapping.
        /// </summary>
        private TRule CreateRuleViewModel<TRule>(IElectricalDiffPairsConstraintData constraintData, RuleType ruleType, bool isProjection)
            where TRule : BaseRuleViewModel
        {
            if (!constraintData.RulesByTypeMap.ContainsKey(ruleType))
            {
                return null;
            }

            IRuleData ruleData = constraintData.RulesByTypeMap[ruleType];
            if (isProjection)
            {
                ruleData = this.Repository.Rules.CloneRule(ruleData);
            }

            return this.CreateRuleViewModelImpl<TRule>(ruleData);
        }

        /// <summary>
        /// The factory builds the view model around the rule data. Its PropertyChanged drives
        /// OnRuleViewModelPropertyChanged, and it is cached under the data's own RuleType.
        /// </summary>
        private TRule CreateRuleViewModelImpl<TRule>(IRuleData ruleData)
            where TRule : BaseRuleViewModel
        {
            TRule ruleViewModel = (TRule)this.BaseServices.RuleFactory.Construct(ruleData, this);
            ruleViewModel.PropertyChanged += this.OnRuleViewModelPropertyChanged;
            this.rules.Add(ruleData.RuleType, ruleViewModel);
            return ruleViewModel;
        }

        /// <summary>
        /// Chooses the source-type label in priority order: this row's set, the default nets set,
        /// the scope's physical set, then nothing if the scope owns the rule, and finally a label
        /// for the parent scope's kind. A parent that is a net class or a diff-pair class gets its
        /// own label; any other parent gets an empty string.
        /// </summary>
        private string GetProjectionSourceTypeDescriptionByType(RuleType ruleType)
        {
            if (this.IsConstraintSetAssigned)
            {
                return Resources.ViewModel_Rule_ConstraintSet;
            }

            if (this.IsRuleUseNetsConstraintSet(ruleType))
            {
                return Resources.ViewModel_Rule_Nets_ConstraintSet;
            }

            if (this.IsRuleUsePhysicalConstraintSet(ruleType))
            {
                return Resources.ViewModel_Rule_DiffPairs_ConstraintSet;
            }

            if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraint))
            {
                if (constraint.RulesByTypeMap.ContainsKey(ruleType))
                {
                    return string.Empty;
                }
            }

            IScopeData logicalParentScope = this.GetLogicalParentByRuleType(ruleType)?.Scope;
            if (logicalParentScope == null)
            {
                return string.Empty;
            }

            switch (logicalParentScope.ScopeType)
            {
                case ScopeType.Net when logicalParentScope.IsClass:
                    return Resources.ViewModel_Clearances_NetClass;
                case ScopeType.DiffPair when logicalParentScope.IsClass:
                    return Resources.ViewModel_Clearances_DiffPairClass;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Mirrors the type-label order but returns a name: the set name, the nets or physical set
        /// name, empty for an owned rule, or the supplying parent scope's name, which is null when
        /// there is no parent.
        /// </summary>
        private string GetProjectSourceDescriptionByType(RuleType ruleType)
        {
            if (this.IsConstraintSetAssigned)
            {
                return this.ConstraintSet?.Name;
            }

            if (this.IsRuleUseNetsConstraintSet(ruleType))
            {
                return this.document.DefaultElectricalNetsConstraint.AssignedConstraint?.Name;
            }

            if (this.IsRuleUsePhysicalConstraintSet(ruleType))
            {
                // Indexing directly is fine because IsRuleUsePhysicalConstraintSet just confirmed
                // the scope has a physical constraint.
                return this.document.PhysicalConstraints[this.Scope].AssignedConstraint?.Name;
            }

            if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraint))
            {
                if (constraint.RulesByTypeMap.ContainsKey(ruleType))
                {
                    return string.Empty;
                }
            }

            return this.GetLogicalParentByRuleType(ruleType)?.Scope.Name;
        }

        private bool GetIsRuleInheritedByType(RuleType ruleType)
        {
            // A rule counts as inherited unless this scope's entry in
            // ElectricalDiffPairsConstraints holds it; a scope with no entry counts every rule as
            // inherited.
            return !this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraint) || !constraint.RulesByTypeMap.ContainsKey(ruleType);
        }

        /// <summary>
        /// Drops one rule type from the caches here and in all descendants. The aggregate and its
        /// members invalidate each other: MaxMinImpedance also drops DiffPairsRangeAggregation, and
        /// DiffPairsRangeAggregation drops all three members.
        /// </summary>
        public override void TryUpdateRuleState(RuleType ruleType)
        {
            this.ruleToLogicalParent.Remove(ruleType);
            this.rules.Remove(ruleType);

            if (ruleType == RuleType.DiffPairsRangeAggregation)
            {
                foreach (RuleType aggregatedRuleType in this.aggregatedRules)
                {
                    this.ruleToLogicalParent.Remove(aggregatedRuleType);
                    this.rules.Remove(aggregatedRuleType);
                }
            }
            else if (this.aggregatedRules.Contains(ruleType))
            {
                this.ruleToLogicalParent.Remove(RuleType.DiffPairsRangeAggregation);
                this.rules.Remove(RuleType.DiffPairsRangeAggregation);
            }

            foreach (BaseHierarchicalConstraintItemViewModel childViewModel in this.Children)
            {
                childViewModel.TryUpdateRuleState(ruleType);
            }
        }

        /// <summary>
        /// The item message always goes out; the hierarchy message is sent only when there are
        /// children that may inherit from this row.
        /// </summary>
        private void InvalidateHierarchyIfRequired(IScopeData currentScope, RuleType? ruleType)
        {
            this.Messenger.Send(new InvalidateElectricalDiffPairItemMessage(this, currentScope, ruleType));

            if (this.Children.Count > 0)
            {
                this.Messenger.Send(new InvalidateElectricalDiffPairHierarchyMessage(this, this));
            }
        }

        /// <summary>
        /// Deselects the set only when the current selection wraps the exact set instance being
        /// removed.
        /// </summary>
        public void TryRemoveConstraintSet(IElectricalDiffPairsConstraintSetData setToRemove)
        {
            if (!Equals(this.ConstraintSet, ElectricalDiffPairsConstraintSetViewModel.Empty) && ReferenceEquals(this.ConstraintSet.ConstraintSet, setToRemove))
            {
                this.ConstraintSet = ElectricalDiffPairsConstraintSetViewModel.Empty;
            }
        }

        /// <summary>
        /// Returns the constraint that effectively supplies a rule type. It never returns null as
        /// long as the document default constraint exists.
        /// </summary>
        private IElectricalDiffPairsConstraintData GetConstraintByRuleType(RuleType ruleType)
        {
            if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraint))
            {
                if (constraint.RulesByTypeMap.ContainsKey(ruleType))
                {
                    return constraint;
                }
            }

            return this.GetLogicalParentByRuleType(ruleType) ?? this.document.DefaultElectricalDiffPairsConstraint;
        }

        /// <summary>
        /// Looks up and memoizes the constraint of the closest ancestor that defines the rule type.
        /// An ancestor on the default scope maps to the document default constraint; any other
        /// ancestor maps to its own constraint entry. An ancestor without an entry, or no ancestor
        /// at all, is memoized as null.
        /// </summary>
        private IElectricalDiffPairsConstraintData GetLogicalParentByRuleType(RuleType ruleType)
        {
            if (!this.ruleToLogicalParent.TryGetValue(ruleType, out IElectricalDiffPairsConstraintData logicalParent))
            {
                ElectricalDiffPairsItemViewModel closestParent = this.electricalDiffPairHierarchySource.GetClosestParent(this, ruleType);
                if (closestParent != null)
                {
                    if (Equals(closestParent.Scope, this.defaultScope))
                    {
                        logicalParent = this.document.DefaultElectricalDiffPairsConstraint;
                        this.ruleToLogicalParent[ruleType] = logicalParent;
                        return logicalParent;
                    }

                    if (this.document.ElectricalDiffPairsConstraints.TryGetValue(closestParent.Scope, out IElectricalDiffPairsConstraintData documentRuleConstraint))
                    {
                        logicalParent = documentRuleConstraint;
                        this.ruleToLogicalParent[ruleType] = logicalParent;
                    }
                }

                if (logicalParent == null)
                {
                    this.ruleToLogicalParent[ruleType] = null;
                }
            }

            return logicalParent;
        }

        /// <summary>
        /// Central edit pipeline for all rule view models this row subscribes to. A first edit of a
        /// projection copies the rule into this scope's constraint. Then descendants are updated
        /// for tracked properties, other domains are synced, row and hierarchy refreshes are queued
        /// unless the property is local, and the caches are rebuilt.
        /// </summary>
        private void OnRuleViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes raised while UpdateView runs are refresh echoes, not user edits, so they are
            // ignored.
            if (sender is not BaseRuleViewModel ruleViewModel || this.isUpdating)
            {
                return;
            }

            // The Add* helpers act only when the target constraint lacks the rule. They store the
            // projection's clone as the scope's own rule and drop its cache entries, so
            // UpdateRulesStates later rebuilds a non-projection view model over the owned data.
            if (!ruleViewModel.IsInternalProperty(e.PropertyName))
            {
                if (Equals(this.Scope, this.defaultScope))
                {
                    this.AddRuleToDefaultElectricalConstraint(ruleViewModel, e);
                }
                else
                {
                    this.AddRuleToElectricalConstraint(ruleViewModel, e);
                }
            }

            // Update tracking rules.
            if (sender is ITrackableViewModel trackableRuleViewModel && trackableRuleViewModel.IsSupportTracking(e.PropertyName))
            {
                foreach (BaseHierarchicalConstraintItemViewModel childViewModel in this.Children)
                {
                    childViewModel.TryUpdateRuleState(ruleViewModel.RuleType);
                }
            }

            this.RunSyncProcessBetweenDomainsIfRequired(ruleViewModel.RuleType);

            if (!this.constraintChangedInvocationPending && !ruleViewModel.IsLocalProperty(e.PropertyName))
            {
                _ = System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                                          {
                                              this.Messenger.Send(new InvalidateElectricalDiffPairItemRowsMessage(this));
                                              this.constraintChangedInvocationPending = false;
                                          }, System.Windows.Threading.DispatcherPriority.Background);
                this.constraintChangedInvocationPending = true;
            }

            // Rebuilds the view models dropped above, so the row keeps serving the three rule
            // types without waiting for the next read.
            this.UpdateRulesStates();
            this.UpdateInheritanceProperties();
            if (!ruleViewModel.IsLocalProperty(e.PropertyName))
            {
                this.InvalidateHierarchyIfRequired(this.Scope, ruleViewModel.RuleType);
            }

            this.OnRuleViewModelChanged();
        }

        /// <summary>
        /// Maps an aggregate change to the active rule type, then asks the other domain to reset
        /// its copy. Impedance on the default scope resets the Net domain rule, and routing on a
        /// scope with its own constraint resets the Physical domain rule; other types are not
        /// synced.
        /// </summary>
        private void RunSyncProcessBetweenDomainsIfRequired(RuleType currentRuleType)
        {
            RuleType actualRuleType = currentRuleType == RuleType.DiffPairsRangeAggregation ? this.currentActiveRuleType : currentRuleType;
            if (actualRuleType == RuleType.MaxMinImpedance && Equals(this.Scope, this.defaultScope))
            {
                this.BaseServices.Messenger.Send(new ResetConstraintRuleMessage(this, this.Scope, RuleType.MaxMinImpedance, DataDomain.Net));
                return;
            }

            if (actualRuleType == RuleType.DiffPairsRouting && this.TryGetCurrentScopeConstraint() != null)
            {
                this.BaseServices.Messenger.Send(new ResetConstraintRuleMessage(this, this.Scope, RuleType.DiffPairsRouting, DataDomain.Physical));
                return;
            }
        }

        /// <summary>
        /// Returns the default constraint for the default scope, the scope's own entry otherwise,
        /// or null when it has none.
        /// </summary>
        private IElectricalDiffPairsConstraintData TryGetCurrentScopeConstraint()
        {
            IElectricalDiffPairsConstraintData constraint;
            if (Equals(this.Scope, this.defaultScope))
            {
                constraint = this.document.DefaultElectricalDiffPairsConstraint;
            }
            else
            {
                this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out constraint);
            }

            return constraint;
        }

        /// <summary>
        /// Makes the default constraint own a rule on its first edit. For the aggregate, the
        /// changed property name selects which underlying rule is added; both that type's and the
        /// aggregate's cache entries are dropped. The synced net and physical rules are then
        /// created if required.
        /// </summary>
        private void AddRuleToDefaultElectricalConstraint(BaseRuleViewModel ruleVm, System.ComponentModel.PropertyChangedEventArgs propertyChangedArgs)
        {
            IElectricalDiffPairsConstraintData defaultDiffPairsConstraint = this.document.DefaultElectricalDiffPairsConstraint;
            if (defaultDiffPairsConstraint != null && !defaultDiffPairsConstraint.RulesByTypeMap.ContainsKey(ruleVm.RuleType))
            {
                if (ruleVm.RuleType == RuleType.Aggregator)
                {
                    IRuleData ruleData = ((ElectricalDiffPairsRangeAggregationRuleViewModel)ruleVm).GetSourceObject(propertyChangedArgs.PropertyName);
                    if (ruleData is not null)
                    {
                        this.Repository.ElectricalDomain.AddDefaultElectricalDiffPairsRule(this.document, ruleData);
                        this.ruleToLogicalParent.Remove(ruleData.RuleType);
                        this.rules.Remove(ruleData.RuleType);
                        ElectricalRulesSynchronizationHelper.CreateElectricalNetRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, ruleData);
                        ElectricalRulesSynchronizationHelper.CreatePhysicalRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, ruleData);
                    }

                    this.ruleToLogicalParent.Remove(ruleVm.RuleType);
                    this.rules.Remove(ruleVm.RuleType);
                }
                else
                {
                    this.Repository.ElectricalDomain.AddDefaultElectricalDiffPairsRule(this.document, ruleVm.GetSourceObject());
                    this.ruleToLogicalParent.Remove(ruleVm.RuleType);
                    this.rules.Remove(ruleVm.RuleType);
                    ElectricalRulesSynchronizationHelper.CreateElectricalNetRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, ruleVm.GetSourceObject());
                    ElectricalRulesSynchronizationHelper.CreatePhysicalRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, ruleVm.GetSourceObject());
                }
            }
        }

        /// <summary>
        /// Same as the default variant, but creates the scope's constraint on first use. In the
        /// aggregate branch a successful add returns at once, while a null source rule adds
        /// nothing.
        /// </summary>
        private void AddRuleToElectricalConstraint(BaseRuleViewModel ruleVm, System.ComponentModel.PropertyChangedEventArgs propertyChangedArgs)
        {
            if (!this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraint) && !Equals(this.Scope, this.defaultScope))
            {
                constraint = this.Repository.ElectricalDomain.CreateElectricalDiffPairsConstraint(this.document, this.Scope);
            }

            if (constraint != null && !constraint.RulesByTypeMap.ContainsKey(ruleVm.RuleType))
            {
                if (ruleVm.RuleType == RuleType.Aggregator)
                {
                    IRuleData ruleData = ((ElectricalDiffPairsRangeAggregationRuleViewModel)ruleVm).GetSourceObject(propertyChangedArgs.PropertyName);
                    if (ruleData is not null)
                    {
                        this.Repository.ElectricalDomain.AddElectricalDiffPairsRule(this.document, constraint, ruleData);
                        this.ruleToLogicalParent.Remove(ruleData.RuleType);
                        this.rules.Remove(ruleData.RuleType);
                        ElectricalRulesSynchronizationHelper.CreateElectricalNetRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, ruleData);
                        ElectricalRulesSynchronizationHelper.CreatePhysicalRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, ruleData);
                        return;
                    }
                }
                else
                {
                    this.Repository.ElectricalDomain.AddElectricalDiffPairsRule(this.document, constraint, ruleVm.GetSourceObject());
                    this.ruleToLogicalParent.Remove(ruleVm.RuleType);
                    this.rules.Remove(ruleVm.RuleType);
                    ElectricalRulesSynchronizationHelper.CreateElectricalNetRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, ruleVm.GetSourceObject());
                    ElectricalRulesSynchronizationHelper.CreatePhysicalRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, ruleVm.GetSourceObject());
                }
            }
        }

        /// <summary>
        /// Collects the effective rule data of the three rule types, whether owned or a projected
        /// clone, and leaves out any type the hierarchy does not define.
        /// </summary>
        public IReadOnlyDictionary<RuleType, IRuleData> GetSourceRules()
        {
            Dictionary<RuleType, IRuleData> sourceRules = new Dictionary<RuleType, IRuleData>();

            DiffPairsRoutingViewModel diffPairsRulesViewModel = this.GetOrCreateRuleWithHierarchyByTypeInternal<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting);
            if (diffPairsRulesViewModel != null)
            {
                sourceRules.Add(RuleType.DiffPairsRouting, diffPairsRulesViewModel.RuleData);
            }

            MaxMinImpedanceViewModel maxMinImpedanceViewModel = this.GetOrCreateRuleWithHierarchyByTypeInternal<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance);
            if (maxMinImpedanceViewModel != null)
            {
                sourceRules.Add(RuleType.MaxMinImpedance, maxMinImpedanceViewModel.RuleData);
            }

            MatchedLengthsViewModel matchedLengthsViewModel = this.GetOrCreateRuleWithHierarchyByTypeInternal<MatchedLengthsViewModel>(RuleType.MatchedLengths);
            if (matchedLengthsViewModel != null)
            {
                sourceRules.Add(RuleType.MatchedLengths, matchedLengthsViewModel.RuleData);
            }

            return sourceRules;
        }

        /// <summary>
        /// Assigns a set from outside the selection list. A null set deselects; a conflict with a
        /// nets or physical set may be cancelled by the user. Otherwise the set's rules are cloned
        /// into the scope's constraint, created if needed, and unless assignRulesOnly is set the
        /// set is linked and selected. The refresh argument gates the grid invalidations.
        /// </summary>
        public void AssignConstraintSet(IElectricalDiffPairsConstraintSetData setData, bool assignRulesOnly = false, bool refresh = true)
        {
            if (setData == null)
            {
                this.ConstraintSet = ElectricalDiffPairsConstraintSetViewModel.Empty;
                this.InvalidateHierarchyIfRequired(this.Scope, null);
                return;
            }

            if (CancelUseSetAsPartFromDiffDomain(setData))
            {
                return;
            }

            // Captured before anything changes; it is compared afterwards to detect an
            // assignment-state flip and gates the cross-domain block at the end.
            bool wasSetAssigned = this.IsConstraintSetAssigned;

            IElectricalDiffPairsConstraintData constraint;
            if (Equals(this.Scope, this.defaultScope))
            {
                constraint = this.document.DefaultElectricalDiffPairsConstraint;
            }
            else if (!this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out constraint) && !Equals(this.Scope, this.defaultScope))
            {
                constraint = this.Repository.ElectricalDomain.CreateElectricalDiffPairsConstraint(this.document, this.Scope);
            }

            foreach (KeyValuePair<RuleType, IRuleData> ruleDataKeyValuePair in setData.RulesByTypeMap)
            {
                IRuleData clonedRule = this.Repository.Rules.CloneRule(ruleDataKeyValuePair.Value);
                this.Repository.ElectricalDomain.AddElectricalDiffPairsRule(this.document, constraint, clonedRule);
                this.ruleToLogicalParent.Remove(ruleDataKeyValuePair.Key);
                this.rules.Remove(ruleDataKeyValuePair.Key);

                foreach (BaseHierarchicalConstraintItemViewModel child in this.Children)
                {
                    child.TryUpdateRuleState(ruleDataKeyValuePair.Key);
                }
            }

            if (!assignRulesOnly)
            {
                this.Repository.ElectricalDomain.AssignConstraintSet(setData, constraint);

                // The selection is matched by set instance; a set missing from the list gets a
                // view model appended, so the field never points outside AvailableConstraintSets.
                ElectricalDiffPairsConstraintSetViewModel setViewModel = this.AvailableConstraintSets.FirstOrDefault(@set => ReferenceEquals(@set.ConstraintSet, setData));

                if (setViewModel == null)
                {
                    setViewModel = new ElectricalDiffPairsConstraintSetViewModel(setData, this.BaseServices);
                    this.AvailableConstraintSets.Add(setViewModel);
                }

                this.constraintSet = setViewModel;
                this.OnConstraintSetChanged();

                if (!this.constraintChangedInvocationPending && refresh)
                {
                    // Invalidate all the grid rows to reflect possible data changes in the effective constraint.
                    _ = System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                                              {
                                                  this.Messenger.Send(new InvalidateElectricalDiffPairItemRowsMessage(this));
                                                  this.constraintChangedInvocationPending = false;
                                              }, System.Windows.Threading.DispatcherPriority.Background);
                    this.constraintChangedInvocationPending = true;
                }
            }

            // Example: refresh true, nothing assigned before and a set assigned now gives false !=
            // true, so the current cell is invalidated; assignRulesOnly always invalidates when
            // refresh is true.
            if (refresh && (wasSetAssigned != this.IsConstraintSetAssigned || assignRulesOnly))
            {
                this.Messenger.Send(new InvalidateCurrentCellMessage(this));
            }

            this.UpdateSetRelatedProperties();

            if (refresh)
            {
                this.InvalidateHierarchyIfRequired(this.Scope, null);
            }

            // Resets child rule caches when the now-current set is the one just applied.
            this.ForceRefreshConstraintSets(setData);

            // Update sync constraint sets if diff pairs domain rules use together with nets domain constraint sets.
            if (wasSetAssigned)
            {
                if (this.constraintSet.ConstraintSet.RulesByTypeMap.TryGetValue(RuleType.MaxMinImpedance, out IRuleData electricalDiffPairsRuleData))
                {
                    ElectricalRulesSynchronizationHelper.CreateElectricalNetRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, electricalDiffPairsRuleData);
                }

                if (this.constraintSet.ConstraintSet.RulesByTypeMap.TryGetValue(RuleType.DiffPairsRouting, out IRuleData physicalRuleData))
                {
                    ElectricalRulesSynchronizationHelper.CreatePhysicalRuleByDiffPairIfRequired(this.BaseServices, this.document, this.Scope, physicalRuleData);
                }
            }
        }

        /// <summary>
        /// Returns true to abort an assignment. It checks only while no diff-pair set is assigned,
        /// and only where the incoming set would take over a rule that a nets set (impedance,
        /// default scope) or this scope's physical set (routing) supplies. Yes detaches the other
        /// domain's set and resets its rule; No invalidates the hierarchy and cancels.
        /// </summary>
        private bool CancelUseSetAsPartFromDiffDomain(IElectricalDiffPairsConstraintSetData setData)
        {
            if (!this.IsConstraintSetAssigned)
            {
                if (setData.RulesByTypeMap.ContainsKey(RuleType.MaxMinImpedance) && this.IsRuleUseNetsConstraintSet(RuleType.MaxMinImpedance))
                {
                    // Yes/No warning dialog naming the two domains whose sets overlap.
                    MessageBoxResult result = Melnotro.Controls.Wpf.MessageBox.Show(string.Format(Resources.ViewModel_ConstraintSet_Intersections_Description, Resources.ViewModel_Electrical_Nets_Title, Resources.ViewModel_Electrical_DiffPairs_Title, Resources.ViewModel_Electrical_Nets_Title), Resources.ViewModel_ConstraintSet_Intersections_Title, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (result == MessageBoxResult.Yes)
                    {
                        IElectricalNetsConstraintData locationConstraint = this.document.DefaultElectricalNetsConstraint;
                        this.Repository.ElectricalDomain.DetachConstraintSet(locationConstraint);
                        this.BaseServices.Messenger.Send(new ResetConstraintRuleMessage(this, this.Scope, RuleType.MaxMinImpedance, DataDomain.Net));
                    }
                    else
                    {
                        this.InvalidateHierarchyIfRequired(this.Scope, null);
                        return true;
                    }
                }

                if (setData.RulesByTypeMap.ContainsKey(RuleType.DiffPairsRouting) && this.IsRuleUsePhysicalConstraintSet(RuleType.DiffPairsRouting))
                {
                    MessageBoxResult result = Melnotro.Controls.Wpf.MessageBox.Show(string.Format(Resources.ViewModel_ConstraintSet_Intersections_Description, Resources.ViewModel_Physical_Title, Resources.ViewModel_Electrical_DiffPairs_Title, Resources.ViewModel_Physical_Title), Resources.ViewModel_ConstraintSet_Intersections_Title, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                    if (result == MessageBoxResult.Yes)
                    {
                        IPhysicalConstraintData locationConstraint = this.document.PhysicalConstraints[this.Scope];
                        this.Repository.PhysicalDomain.DetachConstraintSet(locationConstraint);
                        this.BaseServices.Messenger.Send(new ResetConstraintRuleMessage(this, this.Scope, RuleType.DiffPairsRouting, DataDomain.Physical));
                    }
                    else
                    {
                        this.InvalidateHierarchyIfRequired(this.Scope, null);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Refreshes only the view models already cached, so nothing is created, and suppresses
        /// edit handling meanwhile; finally restores the flag even if a refresh throws.
        /// </summary>
        public override void UpdateView()
        {
            this.isUpdating = true;

            try
            {
                // detect rule containers that actually are in use and only update them
                this.GetExistingRuleWithHierarchyByType<DiffPairsRoutingViewModel>(RuleType.DiffPairsRouting)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<MatchedLengthsViewModel>(RuleType.MatchedLengths)?.UpdateView();
                BaseRuleViewModel aggregatedRule = this.GetExistingRuleWithHierarchyByType<BaseRuleViewModel>(RuleType.DiffPairsRangeAggregation);
                aggregatedRule?.UpdateView();
            }
            finally
            {
                this.isUpdating = false;
            }
        }

        /// <summary>
        /// Resets children only when the given object is the set this row currently has selected,
        /// compared by reference; a null argument or a non-diff-pair set leaves everything as it
        /// is.
        /// </summary>
        public override void ForceRefreshConstraintSets(object set)
        {
            IElectricalDiffPairsConstraintSetData physicalConstraintSetData = set as IElectricalDiffPairsConstraintSetData;

            if (this.constraintSet == null || set == null)
            {
                return;
            }

            if (this.constraintSet?.ConstraintSet == physicalConstraintSetData)
            {
                this.ResetChildRulesState();
            }
        }

        /// <summary>
        /// Null when the scope is not a class or the document has no directive content for it.
        /// Otherwise the directive member names are compared with the child row names in order, so
        /// ["A","B"] against ["B","A"] gives false.
        /// </summary>
        public bool? IsScopeInSyncWithDirective()
        {
            if (!this.Scope.IsClass || !this.document.ScopesToDirectiveContent.TryGetValue(this.Scope, out System.Collections.Generic.IReadOnlyList<string> scopeMemebers))
            {
                return null;
            }

            System.Collections.Generic.IEnumerable<string> viewModelsMembers = this.Children.Select(c => c.Name);
            return scopeMemebers.SequenceEqual(viewModelsMembers);
        }

        /// <summary>
        /// Null when the directive defines no such rule for this scope, false when the scope has no
        /// own rule of that type, and otherwise the comparer's verdict on the two rule data
        /// objects.
        /// </summary>
        public bool? IsRuleInSyncWithDirective(RuleType ruleType)
        {
            if (!this.document.DirectiveElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData diffPairsConstraintFromDirectiveScope) ||
                !diffPairsConstraintFromDirectiveScope.RulesByTypeMap.TryGetValue(ruleType, out IRuleData ruleInDirective))
            {
                return null;
            }

            if (!this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData diffPairsConstraint) ||
                !diffPairsConstraint.RulesByTypeMap.TryGetValue(ruleType, out IRuleData ruleData))
            {
                return false;
            }

            return RuleDataComparer.Instance.Equals(ruleData, ruleInDirective);
        }

        /// <summary>
        /// True only when a directive rule of this type exists for the scope and its additional
        /// info marks it as imported from a read-only document.
        /// </summary>
        public bool IsRuleImportedFromReadOnlyDocument(RuleType ruleType)
        {
            return this.document.DirectiveElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData diffPairsConstraintFromDirectiveScope) &&
                   diffPairsConstraintFromDirectiveScope.RulesByTypeMap.TryGetValue(ruleType, out IRuleData rule) &&
                   this.Repository.SchematicDirectiveRules.GetRuleAdditionalInfo(rule, out ISchematicRuleAdditionalInfo additionalInfo) && additionalInfo.IsImportedFromReadOnlyDocument;
        }

        /// <summary>
        /// Null unless the scope's directive constraint has the rule and additional info for it.
        /// </summary>
        public string GetDirectiveRuleDescription(RuleType ruleType)
        {
            if (this.document.DirectiveElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData scopedElectricalDiffPairsConstraint) &&
                scopedElectricalDiffPairsConstraint.RulesByTypeMap.TryGetValue(ruleType, out IRuleData rule) &&
                this.Repository.SchematicDirectiveRules.GetRuleAdditionalInfo(rule, out ISchematicRuleAdditionalInfo additionalInfo))
            {
                return additionalInfo.Description;
            }

            return null;
        }

        /// <summary>
        /// Gives this scope its own rule of a type: a clone of the effective rule (own or
        /// projected), or a freshly created rule when none exists, added to the default or scope
        /// constraint. Returns null when no scope constraint could be created, and callers then
        /// stop.
        /// </summary>
        private IRuleData CreateElectricalRule<T>(RuleType ruleType)
            where T : BaseRuleViewModel
        {
            T ruleViewModel = this.GetOrCreateRuleWithHierarchyByTypeInternal<T>(ruleType);
            IRuleData ruleData = ruleViewModel == null ? this.Repository.Rules.CreateRule(ruleType) : this.Repository.Rules.CloneRule(ruleViewModel.GetSourceObject());
            if (Equals(this.Scope, this.defaultScope))
            {
                this.Repository.ElectricalDomain.AddDefaultElectricalDiffPairsRule(this.document, ruleData);
            }
            else
            {
                if (!this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraintData))
                {
                    constraintData = this.Repository.ElectricalDomain.CreateElectricalDiffPairsConstraint(this.document, this.Scope);
                }

                if (constraintData == null)
                {
                    return null;
                }

                this.Repository.ElectricalDomain.AddElectricalDiffPairsRule(this.document, constraintData, ruleData);
            }

            // If the aggregate is cached, its registration for this type is replaced with the view
            // model currently cached for the type before the cache entry is dropped.
            if (this.aggregatedRules.Contains(ruleType) && this.rules.TryGetValue(RuleType.DiffPairsRangeAggregation, out BaseRuleViewModel aggregatedRule))
            {
                ElectricalDiffPairsRangeAggregationRuleViewModel aggregatedDiffPairsRule = (ElectricalDiffPairsRangeAggregationRuleViewModel)aggregatedRule;
                aggregatedDiffPairsRule.UnregisterRule(ruleType);
                aggregatedDiffPairsRule.RegisterRule(this.GetOrCreateRuleWithHierarchyByTypeInternal<T>(ruleType));
            }

            // Dropping the entries makes the next read build the view model over the newly added
            // rule.
            this.ruleToLogicalParent.Remove(ruleType);
            this.rules.Remove(ruleType);

            return ruleData;
        }

        /// <summary>
        /// Returns only a rule owned by this scope's entry; no parent lookup is made.
        /// </summary>
        private IRuleData GetRuleDataFromConstraint(RuleType ruleType)
        {
            if (this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out IElectricalDiffPairsConstraintData constraintData))
            {
                if (constraintData.RulesByTypeMap.TryGetValue(ruleType, out IRuleData ruleData))
                {
                    return ruleData;
                }
            }

            return null;
        }

        private void OnRuleViewModelChanged()
        {
            this.RuleViewModelChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Used after undo or redo. For each type the cache is dropped and the view model
        /// re-fetched; aggregated types resolve to the cached aggregate, which also gets
        /// RefreshViewForUndo.
        /// </summary>
        public void UpdateViewForRuleType(System.Collections.Generic.IEnumerable<RuleType> ruleTypes)
        {
            foreach (RuleType ruleType in ruleTypes)
            {
                this.ruleToLogicalParent.Remove(ruleType);
                this.rules.Remove(ruleType);
                BaseRuleViewModel ruleViewModel = this.GetRuleWithHierarchyByType(ruleType);
                if (ruleViewModel != null)
                {
                    ruleViewModel.RefreshViewForUndo();

                    if (this.rules.TryGetValue(RuleType.DiffPairsRangeAggregation, out BaseRuleViewModel aggregatedRule))
                    {
                        aggregatedRule.RefreshViewForUndo();
                    }
                }
            }
        }

        /// <summary>
        /// Full reset after a set change elsewhere. The field is set to Empty first, so a scope
        /// without an own constraint does not keep a stale selection once
        /// UpdateCurrentConstraintSet leaves it unchanged. The lists are then rebuilt silently,
        /// set-changed handling rebuilds them again with notifications, and the rows are
        /// invalidated at once rather than deferred.
        /// </summary>
        public void UpdateViewAfterConstraintSetChanged(bool refreshRelatedItems)
        {
            this.ruleToLogicalParent.Clear();
            this.rules.Clear();
            foreach (BaseHierarchicalConstraintItemViewModel childViewModel in this.Children)
            {
                childViewModel.ResetChildRulesState();
            }

            this.constraintSet = ElectricalDiffPairsConstraintSetViewModel.Empty;
            this.InitializeConstraintSets(true);
            this.OnConstraintSetChanged();

            this.UpdateSetRelatedProperties();

            if (refreshRelatedItems)
            {
                this.Messenger.Send(new ConstraintSetChangedMessage(this, DataDomain.Electrical, this.ConstraintSet.ConstraintSet));
            }

            this.Messenger.Send(new InvalidateElectricalDiffPairItemRowsMessage(this));
        }

        /// <summary>
        /// Undo info scoped to the electrical domain and this row's scope; every setter passes it
        /// into its RuleModificationContext.
        /// </summary>
        public IRuleModificationInfoBase GetRuleInfo()
        {
            return new RuleByScopeModificationInfo(DataDomain.Electrical, this.Scope);
        }
    }
}
