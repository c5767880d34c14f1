/*
 * Turns one row of the physical-constraint hierarchy (the default net, a net, a net class or a
 * diff pair class) into bindable rule values, undoable edits and constraint-set assignment. Each
 * rule type resolves lazily to a rule view model. The source is the scope's own constraint, the
 * document default constraint for the default scope, or a cloned projection of the closest
 * parent's rule. Results are cached in rules and ruleToLogicalParent until a message or edit drops
 * them. Editing an inherited value copies the projection into the scope's own constraint, then
 * notifies children and other rows and keeps the clearance and electrical diff-pair domains in
 * step. The isUpdating flag mutes rule change handling during bulk refreshes. The
 * constraintChangedInvocationPending flag merges row invalidations into one background dispatcher
 * call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.ElectricalGraph;
using ConstraintsManager.Contracts.DataModels.Helpers;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Helpers;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Undo.ModInfo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.Comparators;
using ConstraintsManager.UI.Model.WidthByLayer;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.Undo;
using ConstraintsManager.UI.ViewModels.Clearances.Messages;
using ConstraintsManager.UI.ViewModels.Common.ColumnInfo;
using ConstraintsManager.UI.ViewModels.Common.Extensions;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Messages;
using ConstraintsManager.UI.ViewModels.Common.Rules;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;
using ConstraintsManager.UI.ViewModels.Common.Rules.Plane;
using ConstraintsManager.UI.ViewModels.Common.Rules.Routing;
using ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;
using ConstraintsManager.UI.ViewModels.Common.ViewModels;
using ConstraintsManager.UI.ViewModels.Physical.CellsPresenters;
using ConstraintsManager.UI.ViewModels.Physical.Messages;
using ConstraintsManager.UI.ViewModels.Physical.Rules;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace ConstraintsManager.UI.ViewModels.Physical
{
    /// <summary>
    /// One hierarchy row whose constraint-set selection is typed as PhysicalConstraintSetViewModel.
    /// Besides the grid columns, it answers schematic-directive questions (sync state, read-only
    /// import, description) and gives the undo layer a domain-and-scope key through GetRuleInfo.
    /// </summary>
    public class PhysicalItemViewModel :
        ConstraintSetHolderHierarchyItemViewModel<PhysicalConstraintSetViewModel>, ISchematicDirectivesViewModel, IRuleInfoProvider
    {
        /// <summary>
        /// Default scope of the NetClass scope type. Clearance messages addressed to this scope are
        /// also accepted by the default net row, and it is the key under which a clearance
        /// constraint records an assigned clearance set.
        /// </summary>
        private readonly IScopeData defaultClearanceScope;
        /// <summary>
        /// Default scope of the Net scope type. When this row's Scope equals it, the row reads and
        /// writes document.DefaultPhysicalConstraint rather than an entry of the
        /// PhysicalConstraints map, and it counts every rule as overridden.
        /// </summary>
        private readonly IScopeData defaultScope;
        private readonly IConstraintDocument document;
        private readonly IPhysicalHierarchySourceViewModel physicalHierarchySource;
        /// <summary>
        /// True from the moment a background InvalidatePhysicalRowsMessage is queued until that
        /// queued call runs. Edits made in between do not queue another one, so a burst of changes
        /// redraws the rows once.
        /// </summary>
        private bool constraintChangedInvocationPending;
        /// <summary>
        /// Clone of the edited set taken by StartEditConstraintSet. A non-null value marks an edit
        /// in progress, and CancelEditConstraintSet does nothing without it. Save and cancel set it
        /// back to null.
        /// </summary>
        private IPhysicalConstraintSetData constraintSetSnapshot;
        /// <summary>
        /// While true, OnRuleViewModelPropertyChanged ignores rule view model events. Refreshes and
        /// grouped value assignments therefore do not re-enter the edit path, which could create
        /// constraints or add rules.
        /// </summary>
        private bool isUpdating;

        /// <summary>
        /// Cache of rule view models by rule type. A null value means the lookup already found no
        /// rule anywhere in the hierarchy. CompleteRuleRemove and CompleteRuleClear remove null
        /// entries as well.
        /// </summary>
        private readonly Dictionary<RuleType, BaseRuleViewModel> rules = new Dictionary<RuleType, BaseRuleViewModel>();
        /// <summary>
        /// Per rule type, the constraint of the closest parent that supplies inherited values. A
        /// stored null records that no parent constraint was found, so the hierarchy source is not
        /// queried again until CompleteRuleRemove or CompleteRuleClear drops the entry.
        /// </summary>
        private readonly Dictionary<RuleType, IPhysicalConstraintData> ruleToLogicalParent = new Dictionary<RuleType, IPhysicalConstraintData>();

        /// <summary>
        /// The default scopes are resolved before Initialize runs, because
        /// UpdateCurrentConstraintSet compares Scope with defaultScope. The field is seeded with
        /// the Empty sentinel so the set lists have a valid selection while they are first built.
        /// </summary>
        public PhysicalItemViewModel(IPhysicalHierarchySourceViewModel physicalHierarchySource,
            IScopeData scope, PhysicalItemViewModel visualParentViewModel, IConstraintDocument document,
            PhysicalScopeType physicalScopeType, IViewModelBaseServices modelBaseServices)
            : base(DataDomain.Physical, scope, visualParentViewModel, modelBaseServices)
        {
            this.document = document;
            this.PhysicalScopeType = physicalScopeType;

            this.physicalHierarchySource = physicalHierarchySource;
            // The default scope is read through the base Repository property here and through
            // modelBaseServices on the next statement. Both lookups run after the base
            // constructor, so either path can be used.
            this.defaultScope = this.Repository.Scopes.GetDefaultScope(ScopeType.Net);
            this.defaultClearanceScope =
                modelBaseServices.Repository.Scopes.GetDefaultScope(ScopeType.NetClass);
            this.constraintSet = PhysicalConstraintSetViewModel.Empty;

            // Initialize passes true, so the first list build does not raise property
            // notifications from inside the constructor.
            Initialize();
        }

        private IPhysicalDomainRepository PhysicalRepository => this.Repository.PhysicalDomain;

        /// <summary>
        /// The scope kind shown to the user is the enum member name, for example "DiffPairClass".
        /// </summary>
        public override string ScopeTypeName => this.PhysicalScopeType.ToString();
        public PhysicalScopeType PhysicalScopeType { get; }

        /// <summary>
        /// Counts as assigned only for a real selection. Both the Empty sentinel and the null that
        /// UpdateCurrentConstraintSet stores for a set missing from the available list read as not
        /// assigned.
        /// </summary>
        public override bool IsConstraintSetAssigned
            => this.ConstraintSet != null && !Equals(this.ConstraintSet, PhysicalConstraintSetViewModel.Empty);

        public event EventHandler RuleViewModelChanged;
        public event EventHandler SchematicDirectivesChanged;

        private void Initialize()
        {
            InitializeConstraintSets(true);
        }

        /// <summary>
        /// Handles physical-domain resets for this scope, or clearance resets that IsMatchingScope
        /// maps onto the default net row. It drops the cached rule, re-raises bindings, rebuilds
        /// the set lists and lets each child discard cached rules, then asks the grid to redraw
        /// this row's cells.
        /// </summary>
        internal void OnResetConstraintRuleMessage(ResetConstraintRuleMessage message)
        {
            if (!(message.DataDomain == DataDomain.Physical &&
                  this.IsMatchingScope(message.Scope, message.RuleType)))
            {
                return;
            }

            CompleteRuleRemove(message.RuleType);
            UpdateSetRelatedProperties();
            UpdateConstraintSets();
            foreach (BaseHierarchicalConstraintItemViewModel item in this.Children)
            {
                item.ResetChildRulesState();
            }

            this.Messenger.Send(new InvalidatePhysicalConstraintCellsMessage(this));
        }

        /// <summary>
        /// Reacts to invalidations sent by other rows through InvalidateHierarchyIfRequired. Its
        /// own messages are skipped so that a row does not discard the cache it has just rebuilt.
        /// </summary>
        internal void OnInvalidatePhysicalItemMessage(InvalidatePhysicalItemMessage message)
        {
            if (message.Sender == this)
            {
                return;
            }

            if (!IsMatchingScope(message.Scope, message.RuleType))
            {
                return;
            }

            // A message with a rule type invalidates that one rule. A message without one, as sent
            // after constraint-set changes, clears the whole cache.
            if (message.RuleType.HasValue)
            {
                CompleteRuleRemove(message.RuleType.Value);
            }
            else
            {
                CompleteRuleClear();
            }

            UpdateConstraintSets();
            this.Messenger.Send(new InvalidatePhysicalConstraintCellsMessage(this));
        }

        /// <summary>
        /// Read-only state can depend on preferences through the base IsReadOnly, so every
        /// read-only flag is raised again. The width rule is resolved, and created and cached if
        /// needed, so that its per-layer view redraws.
        /// </summary>
        internal void OnApplicationPreferencesChangedMessage(ApplicationPreferencesChangedMessage message)
        {
            OnPropertyChanged(nameof(IsWidthReadOnly));
            OnPropertyChanged(nameof(IsDiffPairReadOnly));
            OnPropertyChanged(nameof(IsPolygonConnectReadOnly));
            OnPropertyChanged(nameof(IsRoutedViaReadOnly));
            OnPropertyChanged(nameof(IsPhysicalClearanceReadOnly));
            OnPropertyChanged(nameof(IsSameNetClearanceReadOnly));
            this.GetRuleWithHierarchyByTypeImpl<WidthViewModel>(RuleType.Width)?.WidthByLayersViewModel.RefreshView();
        }

        internal void OnSchematicDirectivesChangedMessage(SchematicDirectivesChangedMessage message)
        {
            SchematicDirectivesChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Decides whether a rule is enabled in three steps. First, if this row does not override
        /// the rule and the logical parent has it, the parent's flag wins. Next comes the cached
        /// view model. Last, the raw rule data of this row's own or default constraint is read. For
        /// example, a net class without its own Width under a parent whose Width is disabled
        /// returns false. A rule found nowhere counts as enabled.
        /// </summary>
        public bool IsEnabled(RuleType ruleType)
        {
            if (!IsRuleOverriden(ruleType))
            {
                IRuleData parentRule = this.GetParentRule(ruleType);

                if (parentRule != null)
                {
                    return parentRule.IsEnabled;
                }
            }

            // The type is mapped only after the parent check, so a Width query on a diff pair
            // class reads the cached Differential view model.
            ruleType = this.GetRuleTypeForMinMaxPreferredBaseOnScope(ruleType);

            // A cached null marker means resolution already found nothing, so the lookup moves on
            // to the raw constraint data.
            if (this.rules.TryGetValue(ruleType, out BaseRuleViewModel ruleVm) && ruleVm != null)
            {
                return ruleVm.IsEnabled.GetValueOrDefault();
            }

            IPhysicalConstraintData constraint = null;

            if (Equals(this.Scope, this.defaultScope))
            {
                constraint = this.document.DefaultPhysicalConstraint;
            }
            else
            {
                this.document.PhysicalConstraints.TryGetValue(this.Scope, out constraint);
            }

            // A missing constraint or a missing rule yields true, so unconstrained rows show rules
            // as enabled.
            return constraint == null || !constraint.RulesByTypeMap.TryGetValue(ruleType, out IRuleData ruleData) ||
                   ruleData.IsEnabled;
        }

        /// <summary>
        /// Exact scope match, plus one cross-domain case: the default net row also accepts
        /// PhysicalClearance messages aimed at the default net-class scope, because clearance data
        /// for the default row is kept under that key. A null ruleType is compared as the enum's
        /// default value.
        /// </summary>
        private bool IsMatchingScope(IScopeData expectedScope, RuleType? ruleType)
        {
            return Equals(this.Scope, expectedScope) ||
                   ((ruleType.GetValueOrDefault() == RuleType.PhysicalClearance) && Equals(this.Scope, this.defaultScope) &&
                    Equals(expectedScope, this.defaultClearanceScope));
        }

        /// <summary>
        /// Besides the base condition, the selected set must be valid for the current board and its
        /// feature support.
        /// </summary>
        public override bool CanChangeConstraintSet =>
            base.CanChangeConstraintSet &&
            ConstraintSet.ConstraintSet.IsValidForBoard(this.Repository.BoardInformation, this.Repository.FeatureSupportInfoProvider);

        /// <summary>
        /// Rebuilds the selectable sets. Empty comes first, then a new view model for each document
        /// set, so selections are later matched on the wrapped data rather than on view model
        /// identity. If the current set is not valid for the board, it is pinned at the top of the
        /// visible list above a separator so the selection stays displayed. Below that come the
        /// entries whose data is null or valid for the board.
        /// </summary>
        private void InitializeConstraintSets(bool isInitialization = false)
        {
            AvailableConstraintSets.Clear();
            AvailableConstraintSets.Add(PhysicalConstraintSetViewModel.Empty);

            foreach (var constraintSet in this.document.PhysicalConstraintSets)
            {
                var viewModel = new PhysicalConstraintSetViewModel(constraintSet, this.BaseServices);
                AvailableConstraintSets.Add(viewModel);
            }

            string currentBoard = Repository.BoardInformation.GetBoardId();
            this.VisibleConstraintSets.Clear();
            if (this.ConstraintSet?.ConstraintSet != null 
                && !this.ConstraintSet.ConstraintSet.IsValidForBoard(currentBoard, Repository.FeatureSupportInfoProvider))
            {
                this.VisibleConstraintSets.Add(this.ConstraintSet);
                this.VisibleConstraintSets.Add(new System.Windows.Controls.Separator());
            }
            this.VisibleConstraintSets.AddRange(this.AvailableConstraintSets.Where(
                set =>
                    set.ConstraintSet == null ||
                    set.ConstraintSet.IsValidForBoard(currentBoard, this.Repository.FeatureSupportInfoProvider)));

            // The current selection is re-resolved only after the lists are rebuilt, so it points
            // at the new view model instances.
            UpdateCurrentConstraintSet(isInitialization);
        }

        /// <summary>
        /// The resource format is chosen by the row kind and receives the row name as its single
        /// argument.
        /// </summary>
        public override string GetIntersectionTooltip()
        {
            return string.Format(this.PhysicalScopeType == PhysicalScopeType.DiffPairClass ? Resources.ViewModel_DiffPairClass_Intersection
                : Resources.ViewModel_NetClass_Intersection, this.Name);
        }

        /// <summary>
        /// Looks only at this scope's entry in the PhysicalConstraints map, not at the default
        /// constraint or at parents. Setters use a null result to mean that the value shown is a
        /// projection that must be copied before editing.
        /// </summary>
        private IRuleData GetRuleDataFromConstraint(RuleType ruleType)
        {
            if (this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint)
                && constraint.RulesByTypeMap.TryGetValue(ruleType, out IRuleData ruleData))
            {
                return ruleData;
            }

            return null;
        }

        /// <summary>
        /// Gives this row a rule of its own before an inherited value is edited. The visible
        /// inherited rule is cloned if one resolves, otherwise a fresh rule is created. It is
        /// stored in the default constraint or in this scope's constraint, which is created on
        /// demand. A clearance rule is mirrored into the clearance domain as well. Returns null
        /// only if no constraint could be obtained.
        /// </summary>
        private IRuleData CreatePhysicalRule<T>(RuleType ruleType)
            where T : BaseRuleViewModel
        {
            T ruleVm = this.GetOrCreateRuleWithHierarchyByTypeInternal<T>(ruleType);
            IRuleData newRule;
            if (ruleVm == null)
            {
                newRule = this.Repository.Rules.CreateRule(ruleType);
            }
            else
            {
                IRuleData sourceRule = ruleVm.GetSourceObject();
                newRule = this.Repository.Rules.CloneRule(sourceRule, true);
            }

            // The default row has no map entry of its own, so new rules go straight into the
            // document default constraint.
            if (Equals(this.Scope, this.defaultScope))
            {
                this.Repository.PhysicalDomain.AddDefaultPhysicalRule(this.document, newRule);
            }
            else
            {
                if (!this.document.PhysicalConstraints.TryGetValue(this.Scope,
                    out IPhysicalConstraintData constraint))
                {
                    constraint = this.Repository.PhysicalDomain.CreatePhysicalConstraint(this.document, this.Scope);
                }

                if (constraint == null)
                {
                    return null;
                }

                Repository.PhysicalDomain.AddPhysicalRule(this.document, constraint, newRule);
                // A physical clearance must have a matching clearance-domain constraint, so the
                // helper creates one from the new rule.
                if (ruleType == RuleType.PhysicalClearance)
                {
                    PhysicalClearanceSynchronizationHelper.CreateClearanceConstraintByPhysical(BaseServices,
                        this.document, constraint, (IPhysicalClearanceData) newRule);
                }
            }

            // Drops the cached projection view model so that the next lookup builds a
            // non-projection view model over the rule just stored.
            CompleteRuleRemove(ruleType);
            return newRule;
        }

        /// <summary>
        /// Returns a cached view model when one exists, and otherwise runs the full hierarchical
        /// resolution, which may cache a new view model or a null marker.
        /// </summary>
        private TRule GetOrCreateRuleWithHierarchyByTypeInternal<TRule>(RuleType ruleType)
            where TRule : BaseRuleViewModel
        {
            TRule viewModel = this.GetRuleViewModel<TRule>(ruleType);
            if (viewModel != null)
            {
                return viewModel;
            }

            return this.GetRuleWithHierarchyByTypeImpl<TRule>(ruleType);
        }

        /// <summary>
        /// Cache-only lookup that returns null for a missing key or a null marker. The direct cast
        /// requires the caller to request the type that was cached for ruleType, otherwise it
        /// throws InvalidCastException.
        /// </summary>
        private T GetRuleViewModel<T>(RuleType ruleType)
            where T : BaseRuleViewModel
        {
            return this.rules.TryGetValue(ruleType, out BaseRuleViewModel viewModel) ? (T) viewModel : null;
        }

        /// <summary>
        /// Restores the rule state saved when editing began, then cancels the compound undo
        /// transaction. The scope's current rules are removed and the snapshot's rules are added
        /// back. Afterwards the caches are cleared, bindings raised, rows invalidated once on the
        /// dispatcher, and the set lists and hierarchy refreshed.
        /// </summary>
        protected override void CancelEditConstraintSet()
        {
            if (this.constraintSetSnapshot == null)
            {
                return;
            }

            this.IsEditingConstraintSet = false;

            IPhysicalConstraintData constraint = null;
            if (Equals(this.Scope, this.defaultScope))
            {
                constraint = this.document.DefaultPhysicalConstraint;
            }

            // Existing rules are stripped only when the constraint comes from the
            // PhysicalConstraints map. The default row keeps its default constraint and only
            // receives the snapshot rules.
            if (constraint == null && this.document.PhysicalConstraints.TryGetValue(this.Scope, out constraint))
            {
                // The loop runs over a copy of the map, so RemovePhysicalRule can change the real
                // map without breaking the enumeration.
                foreach (KeyValuePair<RuleType, IRuleData> rule in constraint.RulesByTypeMap.ToDictionary(
                    pair => pair.Key,
                    x => x.Value))
                {
                    this.PhysicalRepository.RemovePhysicalRule(this.document, constraint, rule.Key);
                }
            }

            foreach (KeyValuePair<RuleType, IRuleData> rule in this.constraintSetSnapshot.RulesByTypeMap)
            {
                this.PhysicalRepository.AddPhysicalRule(this.document, constraint, rule.Value);
            }

            this.UndoManager.CancelCompoundTransaction();
            ResetChildRulesState();
            UpdateSetRelatedProperties();
            // Merged invalidation: the first caller queues one background-priority send and sets
            // the flag, and later callers skip until it runs. The queued delegate runs later on
            // this same dispatcher, so setting the flag after InvokeAsync still blocks duplicates.
            if (!this.constraintChangedInvocationPending)
            {
                Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                {
                    this.Messenger.Send(new InvalidatePhysicalRowsMessage(this));
                    this.constraintChangedInvocationPending = false;
                }, DispatcherPriority.Background);
                this.constraintChangedInvocationPending = true;
            }
            OnConstraintSetChanged();
            // Clearing the snapshot ends the edit session, so a second cancel returns at the guard
            // above.
            this.constraintSetSnapshot = null;

            InvalidateHierarchyIfRequired(this.Scope);
        }

        /// <summary>
        /// Opens a compound undo transaction that spans the whole set-editing session. Individual
        /// rule edits then nest inside it until SaveConstraintSet finishes it or
        /// CancelEditConstraintSet cancels it. The set is cloned so a cancel can restore its rules.
        /// </summary>
        protected override void StartEditConstraintSet()
        {
            var context = ConstraintModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_EditConstraintSet, ConstraintSet.Name),
                DataDomain.Physical,
                Scope, true);

            UndoManager.BeginCompoundTransaction(context);
            IsEditingConstraintSet = true;

            this.constraintSetSnapshot =
                this.PhysicalRepository.ClonePhysicalConstraintSet(this.constraintSet.ConstraintSet);
            UpdateSetRelatedProperties();
        }

        /// <summary>
        /// Ends the edit session. The set data is updated from this scope's constraint in its own
        /// transaction nested in the compound one. The compound transaction is then finished, and
        /// every row using the set is told through ConstraintSetChangedMessage to refresh.
        /// </summary>
        protected override void SaveConstraintSet()
        {
            IsEditingConstraintSet = false;
            this.constraintSetSnapshot = null;
            UpdateSetRelatedProperties();
            // The default row writes back from DefaultPhysicalConstraint, and other rows from
            // their map entry. With neither, no update runs, but the compound transaction is still
            // finished.
            IPhysicalConstraintData constraint = Equals(this.Scope, this.defaultScope) ? this.document.DefaultPhysicalConstraint : null;
            if (constraint != null || this.document.PhysicalConstraints.TryGetValue(this.Scope, out constraint))
            {
                var context = ModificationContext.Create(
                    Resources.UndoCmdDesc_SaveConstraintSet,
                    DataDomain.Physical, false);
                using (this.UndoManager.StartTransaction(context))
                {
                    this.PhysicalRepository.UpdatePhysicalConstraintSetFromData(this.document, constraint,
                        this.Repository);
                }
            }

            UndoManager.FinishCompoundTransaction();
            this.ResetChildRulesState();
            this.Messenger.Send(new ConstraintSetChangedMessage(this, DataDomain.Physical,
                this.ConstraintSet.ConstraintSet));
        }

        /// <summary>
        /// Decides whether to show the "inherited from" text for a rule. It is shown when the rule
        /// comes from a clearance or diff-pair set. It is never shown on the default row. Otherwise
        /// it is shown when the scope has no own rule, or has one that comes from an assigned set.
        /// </summary>
        private bool ShowInheritanceDescriptionByType(RuleType ruleType)
        {
            if (IsPhysicalRuleUseClearanceConstraintSet(ruleType) || IsPhysicalRuleUseDiffPairConstraintSet(ruleType))
            {
                return true;
            }

            if (Equals(this.Scope, this.defaultScope))
            {
                return false;
            }

            if (!this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint))
            {
                return true;
            }

            return !constraint.RulesByTypeMap.ContainsKey(ruleType) || this.IsConstraintSetAssigned;
        }

        /// <summary>
        /// True when a non-default row shows a value it does not store itself. The comment
        /// properties use this to lock comments on inherited rules.
        /// </summary>
        private bool IsNonDefaultRuleInheritedByType(RuleType ruleType)
        {
            if (Equals(this.Scope, this.defaultScope))
            {
                return false;
            }

            return !this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint) ||
                   !constraint.RulesByTypeMap.ContainsKey(ruleType);
        }

        /// <summary>
        /// The Differential rule is owned by a diff-pair constraint set when the electrical
        /// diff-pair constraint for this row, default or per scope, has an assigned set that
        /// contains Differential. Every other rule type gives false.
        /// </summary>
        private bool IsPhysicalRuleUseDiffPairConstraintSet(RuleType ruleType)
        {
            if (ruleType != RuleType.Differential)
            {
                return false;
            }

            IElectricalDiffPairsConstraintData constraint = null;
            if (Equals(this.Scope, this.defaultScope))
            {
                constraint = this.document.DefaultElectricalDiffPairsConstraint;
            }
            else
            {
                this.document.ElectricalDiffPairsConstraints.TryGetValue(this.Scope, out constraint);
            }

            if (constraint == null)
            {
                return false;
            }

            return constraint.AssignedConstraint != null && constraint.AssignedConstraint.RulesByTypeMap.ContainsKey(ruleType);
        }

        /// <summary>
        /// Only PhysicalClearance can come from a clearance set. That happens when the clearance
        /// constraint of this scope has a set assigned under the default net-class key.
        /// </summary>
        private bool IsPhysicalRuleUseClearanceConstraintSet(RuleType ruleType)
        {
            return ruleType == RuleType.PhysicalClearance &&
                   this.document.ClearanceConstraints.TryGetValue(this.Scope, out var physicalClearanceConstraint) &&
                   physicalClearanceConstraint.AssignedConstraintsSets.ContainsKey(this.defaultClearanceScope);
        }

        /// <summary>
        /// Navigates to the row whose constraint supplies the rule: this scope if it stores the
        /// rule, otherwise the logical parent or the document default.
        /// </summary>
        protected override void NavigateToProjectionSource(BaseRuleViewModel ruleViewModel)
        {
            this.Messenger.Send(new PhysicalCellNavigationMessage(this,
                this.GetConstraintByRuleType(ruleViewModel.RuleType).Scope, ruleViewModel.RuleType));
        }

        /// <summary>
        /// Raises every set-related and rule-related binding after a selection or edit-state
        /// change. isUpdating stays raised so that getters which build or refresh rule view models
        /// do not feed their change events back into the edit path. The finally block lowers it
        /// even if a handler throws.
        /// </summary>
        private void UpdateSetRelatedProperties()
        {
            this.isUpdating = true;
            try
            {
                OnPropertyChanged(nameof(this.IsEditingConstraintSet));
                OnPropertyChanged(nameof(this.IsConstraintSetAssigned));
                OnPropertyChanged(nameof(this.ConstraintSet));

                // Some inheritance properties are raised here and again below. Raising a name
                // twice only makes the binding read it twice.
                UpdateInheritanceProperties();

                OnPropertyChanged(nameof(this.IsWidthInheritedFromProjectionSource));
                OnPropertyChanged(nameof(this.IsDiffPairInheritedFromProjectionSource));
                OnPropertyChanged(nameof(this.IsViaStyleInheritedFromProjectionSource));
                OnPropertyChanged(nameof(this.IsPolygonConnectInheritedFromProjectionSource));
                OnPropertyChanged(nameof(this.IsPhysicalClearanceInheritedFromProjectionSource));
                OnPropertyChanged(nameof(this.IsSameNetClearanceInheritedFromProjectionSource));

                OnPropertyChanged(nameof(this.WidthProjectionSourceDescription));
                OnPropertyChanged(nameof(this.DiffPairProjectionSourceDescription));
                OnPropertyChanged(nameof(this.RoutedViaProjectionSourceDescription));
                OnPropertyChanged(nameof(this.PolygonConnectProjectionSourceDescription));
                OnPropertyChanged(nameof(this.PhysicalClearanceProjectionSourceDescription));
                OnPropertyChanged(nameof(this.SameNetClearanceProjectionSourceDescription));

                OnPropertyChanged(nameof(this.WidthProjectionSourceTypeDescription));
                OnPropertyChanged(nameof(this.DiffPairProjectionSourceTypeDescription));
                OnPropertyChanged(nameof(this.RoutedViaProjectionSourceTypeDescription));
                OnPropertyChanged(nameof(this.PolygonConnectProjectionSourceTypeDescription));
                OnPropertyChanged(nameof(this.PhysicalClearanceProjectionSourceTypeDescription));
                OnPropertyChanged(nameof(this.SameNetClearanceProjectionSourceTypeDescription));

                OnPropertyChanged(nameof(this.IsWidthReadOnly));
                OnPropertyChanged(nameof(this.IsDiffPairReadOnly));
                OnPropertyChanged(nameof(this.IsPolygonConnectReadOnly));
                OnPropertyChanged(nameof(this.IsRoutedViaReadOnly));
                OnPropertyChanged(nameof(this.IsPhysicalClearanceReadOnly));
                OnPropertyChanged(nameof(this.IsSameNetClearanceReadOnly));

                OnPropertyChanged(nameof(this.IsCommentReadOnly));
                UpdateCommentProperties();

                // Only these three rule view models are told to redraw here. Each is resolved and
                // cached first if needed.
                this.GetRuleWithHierarchyByTypeImpl<SameNetClearanceViewModel>(RuleType.SameNetSpacing)?.UpdateView();
                this.GetRuleWithHierarchyByTypeImpl<PhysicalClearanceViewModel>(RuleType.PhysicalClearance)
                    ?.UpdateView();
                this.GetRuleWithHierarchyByTypeImpl<RoutingViasViewModel>(RuleType.RoutingVias)?.UpdateView();
            }
            finally
            {
                this.isUpdating = false;
            }
        }

        /// <summary>
        /// Group of inheritance-related notifications that is also reused after single rule edits,
        /// where a rule can change from inherited to own.
        /// </summary>
        private void UpdateInheritanceProperties()
        {
            OnPropertyChanged(nameof(this.ShowWidthInheritanceDescription));
            OnPropertyChanged(nameof(this.ShowDiffPairInheritanceDescription));
            OnPropertyChanged(nameof(this.ShowRoutedViaInheritanceDescription));
            OnPropertyChanged(nameof(this.ShowPolygonConnectInheritanceDescription));
            OnPropertyChanged(nameof(this.ShowPhysicalClearanceInheritanceDescription));
            OnPropertyChanged(nameof(this.ShowSameNetClearanceInheritanceDescription));
            OnPropertyChanged(nameof(this.IsWidthInheritedFromProjectionSource));
            OnPropertyChanged(nameof(this.IsDiffPairInheritedFromProjectionSource));
            OnPropertyChanged(nameof(this.IsViaStyleInheritedFromProjectionSource));
            OnPropertyChanged(nameof(this.IsPolygonConnectInheritedFromProjectionSource));
            OnPropertyChanged(nameof(this.IsPhysicalClearanceInheritedFromProjectionSource));
            OnPropertyChanged(nameof(this.IsSameNetClearanceInheritedFromProjectionSource));
            OnPropertyChanged(nameof(this.IsRoutingNeckDownInheritedFromProjectionSource));
        }

        /// <summary>
        /// Comment read-only flags depend on set assignment, editing state and inheritance, so they
        /// are refreshed together.
        /// </summary>
        private void UpdateCommentProperties()
        {
            OnPropertyChanged(nameof(this.IsPolygonConnectCommentReadOnly));
            OnPropertyChanged(nameof(this.IsViaStyleCommentReadOnly));
            OnPropertyChanged(nameof(this.IsDiffPairCommentReadOnly));
            OnPropertyChanged(nameof(this.IsWidthCommentReadOnly));
            OnPropertyChanged(nameof(this.IsSameNetClearanceCommentReadOnly));
            OnPropertyChanged(nameof(this.IsPhysicalClearanceCommentReadOnly));
            OnPropertyChanged(nameof(this.IsRoutingNeckDownCommentReadOnly));
        }

        /// <summary>
        /// After the base handling, the lists are rebuilt without the initialization flag, so the
        /// re-resolved selection raises its notifications.
        /// </summary>
        protected override void OnConstraintSetChanged()
        {
            base.OnConstraintSetChanged();
            InitializeConstraintSets();
        }

        /// <summary>
        /// Applies the selected set inside one undo transaction whose description says assign or
        /// detach, based on whether a real set is now selected. Assigning links the set, copies its
        /// rules into this scope's constraint and mirrors clearance. Detaching only unlinks.
        /// Afterwards lists, bindings, the current cell, the rows (merged) and the hierarchy are
        /// refreshed.
        /// </summary>
        protected override void UpdateConstraintSet(PhysicalConstraintSetViewModel setData)
        {
            // When AnalyticsService is null, the using statement receives null and disposes
            // nothing. Otherwise rule-edit analytics are suppressed for the whole assignment.
            using (this.BaseServices.AnalyticsService?.Suppress("EditRules"))
            {
                IPhysicalConstraintData constraint;
                if (Equals(this.Scope, this.defaultScope))
                {
                    constraint = this.document.DefaultPhysicalConstraint;
                }
                else if (!this.document.PhysicalConstraints.TryGetValue(this.Scope,
                    out constraint))
                {
                    // A non-default scope without a constraint gets one created before the set can
                    // be attached to it.
                    constraint = this.PhysicalRepository.CreatePhysicalConstraint(this.document, this.Scope);
                }

                var context = ConstraintModificationContext.Create(this.IsConstraintSetAssigned
                        ? string.Format(Resources.UndoCmdDesc_AssignPhysicalConstraintSet, this.constraintSet.Name)
                        : Resources.UndoCmdDesc_DetachPhysicalConstraintSet,
                    DataDomain.Physical,
                    this.Scope, false);

                using (this.UndoManager.StartTransaction(context))
                {
                    if (this.IsConstraintSetAssigned)
                    {
                        this.PhysicalRepository.AssignConstraintSet(setData.ConstraintSet, constraint);
                        this.UpdateRulesFromConstraintSet(setData.ConstraintSet, constraint);
                        // Only a set that contains PhysicalClearance needs the clearance-domain
                        // counterpart created.
                        if (setData.ConstraintSet.RulesByTypeMap.TryGetValue(RuleType.PhysicalClearance, out var clearance))
                        {
                            PhysicalClearanceSynchronizationHelper.CreateClearanceConstraintByPhysical(BaseServices, document, constraint, (IPhysicalClearanceData)clearance);
                        }
                    }
                    else
                    {
                        this.PhysicalRepository.DetachConstraintSet(constraint);
                    }
                }

                OnConstraintSetChanged();
                UpdateSetRelatedProperties();
                this.Messenger.Send(new InvalidateCurrentCellMessage(this));

                if (!this.constraintChangedInvocationPending)
                {
                    Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                    {
                        this.Messenger.Send(new InvalidatePhysicalRowsMessage(this));
                        this.constraintChangedInvocationPending = false;
                    }, DispatcherPriority.Background);
                    this.constraintChangedInvocationPending = true;
                }

                InvalidateHierarchyIfRequired(this.Scope);
            }
        }

        /// <summary>
        /// Public lookup. Width and Differential are first mapped to the type that this row kind
        /// actually stores, then resolved through the hierarchy.
        /// </summary>
        public TRule GetRuleWithHierarchyByType<TRule>(RuleType originalRuleType) where TRule : BaseRuleViewModel
        {
            RuleType ruleType = this.GetRuleTypeForMinMaxPreferredBaseOnScope(originalRuleType);

            return this.GetRuleWithHierarchyByTypeImpl<TRule>(ruleType);
        }

        /// <summary>
        /// Resolution order: the cache, including null markers; the default constraint for the
        /// default row; this scope's own rule; then the logical parent, falling back to the visual
        /// parent's supplying constraint. Parent rules are cloned as projections, so edits do not
        /// reach the parent until they are copied into this row.
        /// </summary>
        private TRule GetRuleWithHierarchyByTypeImpl<TRule>(RuleType ruleType) where TRule : BaseRuleViewModel
        {
            if (this.rules.TryGetValue(ruleType, out BaseRuleViewModel viewModel))
            {
                return (TRule) viewModel;
            }

            if (Equals(this.Scope, this.defaultScope))
            {
                // The default row edits the document default rule directly, not a clone. If that
                // constraint lacks the type, null is returned without caching.
                return this.CreateRuleViewModel<TRule>(this.document.DefaultPhysicalConstraint, ruleType, false);
            }

            if (this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData physicalConstraint) &&
                physicalConstraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                return this.CreateRuleViewModel<TRule>(physicalConstraint, ruleType, false);
            }

            // If there is no constraint on the current scope or the constraint does not have the required rule,
            // searching in the parent item view model.
            IPhysicalConstraintData logicalParent = this.GetLogicalParentByRuleType(ruleType) ??
                                                    (this.VisualParent as PhysicalItemViewModel)
                                                    ?.GetConstraintByRuleType(ruleType);

            IPhysicalConstraintData constraint = logicalParent;
            // Logical parent always stored in cache
            if (constraint == null)
            {
                // Initializing the cache to prevent default searching on each IsEnabled call
                this.rules.Add(ruleType, null);

                return null;
            }

            // The projection flag makes CreateRuleViewModel clone the parent's rule. If the parent
            // constraint lacks the type, null comes back uncached and the next call searches
            // again.
            return this.CreateRuleViewModel<TRule>(constraint, ruleType, true);
        }

        /// <summary>
        /// Cache-only lookup that never resolves or creates. The as-cast returns null for a view
        /// model of another type. UpdateView uses it so that refreshing does not build view models
        /// nobody displays.
        /// </summary>
        private TRule GetExistingRuleWithHierarchyByType<TRule>(RuleType ruleType)
            where TRule : BaseRuleViewModel
        {
            if (this.rules.TryGetValue(ruleType, out BaseRuleViewModel viewModel))
            {
                return viewModel as TRule;
            }

            return null;
        }

        /// <summary>
        /// Label for where a rule's value comes from, checked in priority order: this row's
        /// assigned set, a clearance set, a diff-pair set, an own rule (empty label), then the
        /// parent's class kind. For a row locked by its parent the visual parent is used, otherwise
        /// the logical parent. Example: a net without its own Width whose logical parent is a
        /// net-class scope gets the net-class label.
        /// </summary>
        private string GetProjectionSourceTypeDescriptionByType(RuleType ruleType)
        {
            if (this.IsConstraintSetAssigned)
            {
                return Resources.ViewModel_Rule_ConstraintSet;
            }

            if (IsPhysicalRuleUseClearanceConstraintSet(ruleType))
            {
                return Resources.ViewModel_Rule_Clearance_ConstraintSet;
            }

            if (IsPhysicalRuleUseDiffPairConstraintSet(ruleType))
            {
                return Resources.ViewModel_Rule_DiffPairs_ConstraintSet;
            }

            if (this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint)
                && constraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                return string.Empty;
            }

            IScopeData parent = this.IsRuleLockedByParent()
                ? this.VisualParent?.Scope
                : this.GetLogicalParentByRuleType(ruleType)?.Scope;
            if (parent != null)
            {
                switch (parent.ScopeType)
                {
                    // Net and net-class-net parents produce the net-class label only when the
                    // scope is a class. A plain net parent gives no type label.
                    case ScopeType.Net:
                    case ScopeType.NetClassNet:
                        if (!parent.IsClass)
                        {
                            return string.Empty;
                        }

                        return Resources.ViewModel_Clearances_NetClass;
                    case ScopeType.DiffPairClass:
                        if (!parent.IsClass)
                        {
                            return string.Empty;
                        }

                        return Resources.ViewModel_Clearances_DiffPairClass;
                    default:
                        return string.Empty;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Width and Differential share one column. The default row and Clearance scopes keep the
        /// requested type. Inside a diff-pair class, as the class itself or as a direct child of
        /// one, the type becomes Differential, otherwise Width. Example: a net under a diff pair
        /// class asking for Width gets Differential, and a net class asking for Differential gets
        /// Width.
        /// </summary>
        private RuleType GetRuleTypeForMinMaxPreferredBaseOnScope(RuleType originalRuleType)
        {
            if (Equals(this.Scope, this.defaultScope)
                || this.Scope.ScopeType == ScopeType.Clearance)
            {
                return originalRuleType;
            }

            if (originalRuleType == RuleType.Differential || originalRuleType == RuleType.Width)
            {
                if (this.VisualParent != null && this.VisualParent.ScopeType == ScopeType.DiffPairClass)
                {
                    return RuleType.Differential;
                }

                if (!this.ScopeType.Equals(ScopeType.DiffPairClass))
                {
                    return RuleType.Width;
                }

                return RuleType.Differential;
            }

            return originalRuleType;
        }

        /// <summary>
        /// Name of the source behind a rule: the assigned set's name, the clearance or diff-pair
        /// set's name, the visual parent's name when locked, empty for an own rule, otherwise the
        /// logical parent's scope name (null when there is none). Unlike the type label, the locked
        /// check comes before the own-rule check.
        /// </summary>
        private string GetProjectSourceDescriptionByType(RuleType ruleType)
        {
            if (this.IsConstraintSetAssigned)
            {
                return this.ConstraintSet?.Name;
            }

            if (IsPhysicalRuleUseClearanceConstraintSet(ruleType))
            {
                // These indexers do not fail: IsPhysicalRuleUseClearanceConstraintSet has just
                // found this scope's clearance constraint and the default net-class key in it.
                return this.document.ClearanceConstraints[this.Scope].AssignedConstraintsSets[this.defaultClearanceScope].Name;
            }
            if (IsPhysicalRuleUseDiffPairConstraintSet(ruleType))
            {
                // The lookup mirrors IsPhysicalRuleUseDiffPairConstraintSet, which has just
                // confirmed that the constraint exists for the default or the current scope.
                return (Equals(this.Scope, this.defaultScope)
                    ? this.document.DefaultElectricalDiffPairsConstraint
                    : this.document.ElectricalDiffPairsConstraints[this.Scope]).AssignedConstraint?.Name;
            }
            if (this.IsRuleLockedByParent())
            {
                return this.VisualParent?.Name ?? string.Empty;
            }

            if (this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint)
                && constraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                return string.Empty;
            }

            return this.GetLogicalParentByRuleType(ruleType)?.Scope.Name;
        }

        /// <summary>
        /// True unless this scope's map entry stores the rule. DefaultPhysicalConstraint is not
        /// consulted. The Clearance, SameNetClearance and NeckDown setters use this to decide
        /// whether a rule must be created before the value is written.
        /// </summary>
        private bool GetIsRuleInheritedByType(RuleType ruleType)
        {
            if (this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint) &&
                constraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Entry point for change events from rule view models. It ignores non-rule senders, view
        /// models that suspend updates, any event during isUpdating, and via-mode selections that
        /// are internal to the vias view model. Whether the property is tracked for child
        /// synchronization is worked out before the handler runs.
        /// </summary>
        private void OnRuleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is BaseRuleViewModel ruleVm) || ruleVm.IsUpdateSuspended || this.isUpdating)
            {
                return;
            }
            
            bool isTrackableProperty = sender is ITrackableViewModel trackableVm && trackableVm.IsSupportTracking(e.PropertyName);
            if (sender is RoutingViasViewModel viasVm && viasVm.IsInternalModeSelection)
            {
                return;
            }

            OnRuleViewModelPropertyChangedImpl(ruleVm, ruleVm.IsInternalProperty(e.PropertyName), isTrackableProperty);
        }

        /// <summary>
        /// Runs after a rule value changes. For a value that belongs to the document, it makes sure
        /// this scope owns the rule, copying a projection into its constraint. For a tracked
        /// property it re-syncs the children. It then invalidates rows (merged), re-resolves all
        /// rules, raises inheritance and comment bindings, invalidates the hierarchy and raises
        /// RuleViewModelChanged.
        /// </summary>
        private void OnRuleViewModelPropertyChangedImpl(BaseRuleViewModel ruleVm, bool isInternalProperty,
            bool isTrackableProperty)
        {
            if (!isInternalProperty)
            {
                // A non-default scope without a constraint gets one here. A clearance edit also
                // creates the clearance-domain counterpart from the edited rule.
                if (!this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint) &&
                    !Equals(this.Scope, this.defaultScope))
                {
                    constraint = this.PhysicalRepository.CreatePhysicalConstraint(this.document, this.Scope);
                    if (ruleVm.RuleType == RuleType.PhysicalClearance)
                    {
                        PhysicalClearanceSynchronizationHelper.CreateClearanceConstraintByPhysical(BaseServices,
                            this.document, constraint, (IPhysicalClearanceData)ruleVm.GetSourceObject());
                    }
                }
                else if (ruleVm.RuleType == RuleType.PhysicalClearance && (constraint != null 
                    || Equals(this.Scope, this.defaultScope) && this.document.PhysicalConstraints.TryGetValue(this.defaultClearanceScope, out constraint)))
                {
                    PhysicalClearanceSynchronizationHelper.CreateClearanceConstraintByPhysical(BaseServices, this.document, constraint, (IPhysicalClearanceData)ruleVm.GetSourceObject());
                }

                // A rule that is missing from the constraint means the edited view model was a
                // projection clone. Storing its source makes the edit this row's own. The cache is
                // then dropped so the next lookup builds a normal view model, and children
                // re-resolve because their parent value changed. Example: a net class edits an
                // inherited Width minimum, and the clone with the new value becomes the net
                // class's own Width.
                if (constraint != null && !constraint.RulesByTypeMap.ContainsKey(ruleVm.RuleType))
                {
                    this.PhysicalRepository.AddPhysicalRule(this.document, constraint, ruleVm.GetSourceObject());
                    CompleteRuleRemove(ruleVm.RuleType);
                    foreach (BaseHierarchicalConstraintItemViewModel item in this.Children)
                    {
                        item.TryUpdateRuleState(ruleVm.RuleType);
                    }
                }
            }

            if (isTrackableProperty)
            {
                //Synchronize child items (if constraint set contains the same rule as constraint they connects, the rules should have the same values)
                foreach (BaseHierarchicalConstraintItemViewModel item in this.Children)
                {
                    item.TryUpdateRuleState(ruleVm.RuleType);
                }
            }

            if (!this.constraintChangedInvocationPending)
            {
                Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                {
                    this.Messenger.Send(new InvalidatePhysicalRowsMessage(this));
                    this.constraintChangedInvocationPending = false;
                }, DispatcherPriority.Background);
                this.constraintChangedInvocationPending = true;
            }

            // Dropping a cache entry above leaves gaps, so all seven rule types are resolved again
            // right away to restore view models and event subscriptions.
            UpdateRulesStates();
            UpdateInheritanceProperties();
            UpdateCommentProperties();

            InvalidateHierarchyIfRequired(this.Scope, ruleVm.RuleType);
            OnRuleViewModelChanged();
        }

        /// <summary>
        /// Resolves each rule type this row displays, only to fill the cache and hook cross-domain
        /// events. The results are discarded.
        /// </summary>
        private void UpdateRulesStates()
        {
            this.GetRuleWithHierarchyByTypeImpl<WidthViewModel>(RuleType.Width);
            this.GetRuleWithHierarchyByTypeImpl<DiffPairsRoutingViewModel>(RuleType.Differential);
            this.GetRuleWithHierarchyByTypeImpl<RoutingViasViewModel>(RuleType.RoutingVias);
            this.GetRuleWithHierarchyByTypeImpl<PolygonConnectStyleViewModel>(RuleType.PolygonConnectStyle);
            this.GetRuleWithHierarchyByTypeImpl<SameNetClearanceViewModel>(RuleType.SameNetSpacing);
            this.GetRuleWithHierarchyByTypeImpl<PhysicalClearanceViewModel>(RuleType.PhysicalClearance);
            this.GetRuleWithHierarchyByTypeImpl<RoutingNeckDownViewModel>(RuleType.RoutingNeckDown);
        }

        /// <summary>
        /// Drops this row's cache entry for the type and recurses into the children. Every
        /// descendant that inherits through this row therefore re-resolves on its next access.
        /// </summary>
        public override void TryUpdateRuleState(RuleType ruleType)
        {
            CompleteRuleRemove(ruleType);
            foreach (BaseHierarchicalConstraintItemViewModel child in this.Children)
            {
                child.TryUpdateRuleState(ruleType);
            }
        }

        /// <summary>
        /// Only physical clearance and diff-pair routing view models need handlers, because their
        /// changes must reach the clearance and electrical domains. Other types and null markers
        /// fall through. Each subscription is undone in CompleteRuleRemove or CompleteRuleClear.
        /// </summary>
        private void SubscribeItemEvents(BaseRuleViewModel viewModel)
        {
            if (viewModel is PhysicalClearanceViewModel physicalClearance)
            {
                physicalClearance.ValueChanged += OnPhysicalClearanceValueChanged;
                return;
            }

            if (viewModel is DiffPairsRoutingViewModel diffPairs)
            {
                diffPairs.PropertyChanged += OnDiffPairsRoutingValueChanged;
            }
        }

        private void UnSubscribeItemEvents(BaseRuleViewModel viewModel)
        {
            if (viewModel is PhysicalClearanceViewModel physicalClearance)
            {
                physicalClearance.ValueChanged -= OnPhysicalClearanceValueChanged;
                return;
            }

            if (viewModel is DiffPairsRoutingViewModel diffPairs)
            {
                diffPairs.PropertyChanged -= OnDiffPairsRoutingValueChanged;
            }
        }

        /// <summary>
        /// Removes a cached view model, or a cached null marker for "no rule found", and its
        /// parent link.
        /// </summary>
        private void CompleteRuleRemove(RuleType ruleType)
        {
            // Unsubscribing before the entry is removed keeps a dropped view model from calling
            // the sync handlers later. The parent link is dropped with it, so the next resolution
            // queries the hierarchy again.
            if (this.rules.TryGetValue(ruleType, out BaseRuleViewModel viewModel))
            {
                UnSubscribeItemEvents(viewModel);
                this.rules.Remove(ruleType);
                this.ruleToLogicalParent.Remove(ruleType);
            }
        }

        private void CompleteRuleClear()
        {
            // Every cached entry, null markers included, is unsubscribed before both caches are
            // emptied.
            this.rules.ForEach(x => UnSubscribeItemEvents(x.Value));
            this.rules.Clear();
            this.ruleToLogicalParent.Clear();
        }

        /// <summary>
        /// Builds and caches a view model for the rule a constraint stores. Without that rule it
        /// returns null and caches nothing. Projections are cloned so edits stay off the parent's
        /// data. Context-dependent view models also receive this document and scope, and the
        /// cross-domain handlers are attached.
        /// </summary>
        private TRule CreateRuleViewModel<TRule>(IPhysicalConstraintData constraintData, RuleType ruleType,
            bool isProjection)
            where TRule : BaseRuleViewModel
        {
            if (!constraintData.RulesByTypeMap.ContainsKey(ruleType))
            {
                return null;
            }

            IRuleData ruleData = constraintData.RulesByTypeMap[ruleType];
            if (isProjection)
            {
                ruleData = this.BaseServices.Repository.Rules.CloneRule(ruleData, false);
            }

            TRule viewModel = this.CreateRuleViewModelImpl<TRule>(ruleData);

            if (viewModel is IContextDependent contextDependent)
            {
                contextDependent.SetContext(this.document, this.Scope);
            }

            SubscribeItemEvents(viewModel);

            return viewModel;
        }

        /// <summary>
        /// Keeps the electrical diff-pair domain in step with this row's Differential routing rule.
        /// The default row with a default Differential rule sends a reset to the electrical domain.
        /// A row with its own rule creates the electrical rule when the electrical side lacks it,
        /// or otherwise sends a reset so that side redraws. Any property change of the diff-pair
        /// view model triggers this.
        /// </summary>
        private void OnDiffPairsRoutingValueChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Equals(Scope, defaultScope) && document.DefaultPhysicalConstraint.RulesByTypeMap.ContainsKey(RuleType.Differential))
            {
                this.Messenger.Send(new ResetConstraintRuleMessage(this, Scope, RuleType.Differential,
                    DataDomain.ElectricalDiffPairs));
            }
            if (document.PhysicalConstraints.TryGetValue(Scope, out IPhysicalConstraintData constraint) &&
                    constraint.RulesByTypeMap.TryGetValue(RuleType.Differential, out IRuleData routingRule))
            {
                if (!document.ElectricalDiffPairsConstraints.TryGetValue(Scope, out IElectricalDiffPairsConstraintData electricalDiffPairsConstraint) || !electricalDiffPairsConstraint.RulesByTypeMap.ContainsKey(RuleType.Differential))
                {
                    BaseServices.CreateElectricalDiffPairRuleByDifferentDomainIfRequired(document, Scope, routingRule);
                }
                else
                {
                    this.Messenger.Send(new ResetConstraintRuleMessage(this, Scope, RuleType.Differential,
                        DataDomain.ElectricalDiffPairs));
                }
            }
        }

        /// <summary>
        /// Keeps the clearance domain in step with this row's own physical clearance rule. A scope
        /// without a clearance constraint gets one built from the rule, otherwise clearance rows
        /// are reset. Rows that only inherit clearance do nothing here.
        /// </summary>
        private void OnPhysicalClearanceValueChanged(object sender, EventArgs e)
        {
            if (document.PhysicalConstraints.TryGetValue(Scope, out var constraint) &&
                constraint.RulesByTypeMap.TryGetValue(RuleType.PhysicalClearance, out var clearanceRule))
            {
                if (!document.ClearanceConstraints.ContainsKey(Scope))
                {
                    PhysicalClearanceSynchronizationHelper.CreateClearanceConstraintByPhysical(BaseServices, document, constraint, (IPhysicalClearanceData) clearanceRule);
                }
                else
                {
                    this.Messenger.Send(new ResetConstraintRuleMessage(Scope, Scope, RuleType.Clearance, DataDomain.Clearance));
                }
            }
        }

        /// <summary>
        /// The rule factory builds the typed view model with this row as its owner. The view model
        /// is hooked to the edit handler and cached under the rule's own type. Dictionary.Add
        /// throws if that type already has an entry, including a null marker, so callers must first
        /// drop or check the entry. The cross-domain handlers are not attached here.
        /// </summary>
        private TRule CreateRuleViewModelImpl<TRule>(IRuleData ruleData) where TRule : BaseRuleViewModel
        {
            var viewModel =
                (TRule) this.BaseServices.RuleFactory.Construct(ruleData, this);

            viewModel.PropertyChanged += OnRuleViewModelPropertyChanged;

            this.rules.Add(ruleData.RuleType, viewModel);

            return viewModel;
        }

        /// <summary>
        /// Returns the constraint that supplies the rule: this scope's if it stores the rule,
        /// otherwise the logical parent's, otherwise the document default. The result can still
        /// lack the rule when the default constraint lacks it.
        /// </summary>
        private IPhysicalConstraintData GetConstraintByRuleType(RuleType ruleType)
        {
            if (this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint) &&
                constraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                return constraint;
            }

            return GetLogicalParentByRuleType(ruleType) ?? this.document.DefaultPhysicalConstraint;
        }

        /// <summary>
        /// Looks only at the logical parent's constraint after mapping Width or Differential for
        /// this row kind. Returns null when there is no parent or the parent does not store the
        /// rule.
        /// </summary>
        public IRuleData GetParentRule(RuleType originalRuleType)
        {
            RuleType ruleType = this.GetRuleTypeForMinMaxPreferredBaseOnScope(originalRuleType);
            IPhysicalConstraintData constraint = this.GetLogicalParentByRuleType(ruleType);
            if (constraint != null && constraint.RulesByTypeMap.TryGetValue(ruleType, out IRuleData ruleData))
            {
                return ruleData;
            }

            return null;
        }

        /// <summary>
        /// The default row counts as overriding every rule. Other rows override only the types
        /// their own map entry stores, after the Width/Differential mapping.
        /// </summary>
        public bool IsRuleOverriden(RuleType originalRuleType)
        {
            RuleType ruleType = this.GetRuleTypeForMinMaxPreferredBaseOnScope(originalRuleType);

            if (Equals(this.Scope, this.defaultScope))
            {
                return true;
            }

            return this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint) &&
                   constraint.RulesByTypeMap.ContainsKey(ruleType);
        }

        /// <summary>
        /// The default row always reports overrides. Other rows report overrides when their map
        /// entry holds at least one rule, and a row without an entry reports none.
        /// </summary>
        public override bool HasOverridenRules()
        {
            if (Equals(Scope, defaultScope))
                return true;

            if (this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint))
            {
                return constraint.RulesByTypeMap.Count > 0;
            }

            return false;
        }

        /// <summary>
        /// Null means no schematic directive covers this scope. Otherwise the directive's list must
        /// match the child row names in the same order. For example, directive ["A","B"] against
        /// children B, A gives false.
        /// </summary>
        public bool? IsScopeInSyncWithDirective()
        {
            if (!this.document.ScopesToDirectiveContent.TryGetValue(this.Scope,
                out IReadOnlyList<string> directiveContent))
            {
                return null;
            }

            IEnumerable<string> ourChilds = this.Children.Select(c => c.Name);
            return directiveContent.SequenceEqual(ourChilds);
        }

        /// <summary>
        /// Compares this row's own rule with the directive rule for the column's lead type. Null
        /// when the column has no rule here (lead type None) or the directive lacks the rule. False
        /// when this scope stores no constraint or no such rule. Otherwise the rule comparer
        /// decides.
        /// </summary>
        public bool? IsRuleInSyncWithDirective(RuleType ruleType)
        {
            RuleType leadRuleType = this.GetRuleTypeBasedOnScope(ruleType);

            if (leadRuleType != RuleType.None
                && this.document.DirectivePhysicalConstraints.TryGetValue(this.Scope,
                    out IPhysicalConstraintData directiveConstraint)
                && directiveConstraint.RulesByTypeMap.TryGetValue(leadRuleType, out IRuleData directiveRule))
            {
                if (!this.document.PhysicalConstraints.TryGetValue(this.Scope,
                    out IPhysicalConstraintData constraint))
                {
                    return false;
                }

                if (constraint.RulesByTypeMap.TryGetValue(leadRuleType, out IRuleData rule))
                {
                    return RuleDataComparer.Instance.Equals(rule, directiveRule);
                }

                return false;
            }

            return null;
        }

        /// <summary>
        /// True only when the directive supplies a rule for the lead type, extra information exists
        /// for it, and that information marks it as imported from a read-only document.
        /// IsWidthReadOnly and the other read-only flags use this.
        /// </summary>
        public bool IsRuleImportedFromReadOnlyDocument(RuleType ruleType)
        {
            RuleType leadRuleType = this.GetRuleTypeBasedOnScope(ruleType);

            return leadRuleType != RuleType.None
                && this.document.DirectivePhysicalConstraints.TryGetValue(this.Scope,
                    out IPhysicalConstraintData directiveConstraint)
                && directiveConstraint.RulesByTypeMap.TryGetValue(leadRuleType, out IRuleData directiveRule)
                && this.Repository.SchematicDirectiveRules.GetRuleAdditionalInfo(directiveRule,
                    out ISchematicRuleAdditionalInfo ruleInfo)
                && ruleInfo.IsImportedFromReadOnlyDocument;
        }

        /// <summary>
        /// Returns the directive rule's description, or null when there is no lead type, no
        /// directive rule or no extra information.
        /// </summary>
        public string GetDirectiveRuleDescription(RuleType ruleType)
        {
            RuleType leadRuleType = this.GetRuleTypeBasedOnScope(ruleType);

            if (leadRuleType != RuleType.None
                && this.document.DirectivePhysicalConstraints.TryGetValue(this.Scope,
                    out IPhysicalConstraintData directiveConstraint)
                && directiveConstraint.RulesByTypeMap.TryGetValue(leadRuleType, out IRuleData directiveRule)
                && this.Repository.SchematicDirectiveRules.GetRuleAdditionalInfo(directiveRule,
                    out ISchematicRuleAdditionalInfo ruleInfo))
            {
                return ruleInfo.Description;
            }

            return null;
        }

        /// <summary>
        /// Maps a column to the rule type behind it for this row kind. Width and Differential
        /// depend on the scope, and every other type maps to itself.
        /// </summary>
        private RuleType GetRuleTypeBasedOnScope(RuleType ruleType)
        {
            return ruleType switch
            {
                RuleType.Width => GetWidthColumnRuleTypeBasedOnScope(),
                RuleType.Differential => GetDiffPairColumnRuleTypeBasedOnScope(),
                _ => ruleType
            };
        }

        /// <summary>
        /// Deletes every rule this scope stores. Children are notified for each cached type before
        /// the cache is cleared, because clearing first would leave nothing to enumerate. The
        /// selection is then reset to Empty and rows, hierarchy and listeners refreshed. A scope
        /// without a map entry, which includes the default row, is left untouched.
        /// </summary>
        public void RemoveRules()
        {
            if (this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint))
            {
                this.PhysicalRepository.RemovePhysicalRules(this.document, constraint);
                foreach (BaseRuleViewModel ruleVm in rules.Values.Where(r => r != null))
                {
                    foreach (BaseHierarchicalConstraintItemViewModel item in this.Children)
                    {
                        item.TryUpdateRuleState(ruleVm.RuleType);
                    }
                }

                CompleteRuleClear();
                this.ConstraintSet = PhysicalConstraintSetViewModel.Empty;
                this.Messenger.Send(new InvalidatePhysicalRowsMessage(this));
                InvalidateHierarchyIfRequired(this.Scope);
                OnRuleViewModelChanged();
            }
        }

        /// <summary>
        /// Deletes one rule from this scope, with the default row falling back to the default
        /// constraint. Children, rows, hierarchy and listeners are refreshed. Removing
        /// PhysicalClearance or Differential also removes the matching clearance or electrical
        /// diff-pair data.
        /// </summary>
        public void RemoveRule(RuleType ruleType)
        {
            if (!this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint) &&
                this.Scope.Equals(this.document.DefaultPhysicalConstraint.Scope))
            {
                constraint = this.document.DefaultPhysicalConstraint;
            }

            if (constraint == null)
            {
                return;
            }

            // When the rule is the constraint's only one, every rule is removed and the whole
            // cache cleared. Example: a constraint holding only Width, RemoveRule(Width), goes
            // through RemovePhysicalRules.
            if (constraint.RulesByTypeMap.ContainsKey(ruleType) &&
                constraint.RulesByTypeMap.Count == 1)
            {
                this.PhysicalRepository.RemovePhysicalRules(this.document, constraint);
                CompleteRuleClear();
            }
            else
            {
                this.PhysicalRepository.RemovePhysicalRule(this.document, constraint, ruleType);
                CompleteRuleRemove(ruleType);
            }

            foreach (BaseHierarchicalConstraintItemViewModel item in this.Children)
            {
                item.TryUpdateRuleState(ruleType);
            }

            this.ConstraintSet = PhysicalConstraintSetViewModel.Empty;
            this.Messenger.Send(new InvalidatePhysicalRowsMessage(this));
            InvalidateHierarchyIfRequired(this.Scope, ruleType);
            OnRuleViewModelChanged();

            if (ruleType == RuleType.PhysicalClearance)
            {
                PhysicalClearanceSynchronizationHelper.RemoveClearanceConstraintByPhysical(this.BaseServices, this.document, constraint);
            }

            if (ruleType == RuleType.Differential)
            {
                this.BaseServices.RemoveElectricalDiffPairRuleByDifferentDomainIfRequired(this.document, this.Scope,
                    RuleType.Differential);
            }
        }

        /// <summary>
        /// Public rebuild of the set lists that, unlike the constructor path, raises the selection
        /// and binding notifications.
        /// </summary>
        public void UpdateConstraintSets()
        {
            InitializeConstraintSets();
        }

        /// <summary>
        /// Matches the document's assigned set, by reference, against the available view models.
        /// The default row gets the match or Empty. A mapped scope gets the match, Empty when
        /// nothing is assigned, or null when the assigned set is not in the list. A scope without a
        /// constraint keeps its current field value. Notifications are skipped during construction.
        /// </summary>
        private void UpdateCurrentConstraintSet(bool isInitialization)
        {
            if (Equals(this.Scope, this.defaultScope))
            {
                IPhysicalConstraintSetData currentConstraintSet = this.document.DefaultPhysicalConstraint.AssignedConstraint;
                this.constraintSet = this.AvailableConstraintSets.FirstOrDefault(x => x.ConstraintSet == currentConstraintSet)
                                     ?? PhysicalConstraintSetViewModel.Empty;
            }
            else if (this.document.PhysicalConstraints.TryGetValue(this.Scope, out IPhysicalConstraintData constraint))
            {
                IPhysicalConstraintSetData currentConstraintSet = constraint.AssignedConstraint;
                this.constraintSet = this.AvailableConstraintSets.FirstOrDefault(x => x.ConstraintSet == currentConstraintSet)
                                     ?? PhysicalConstraintSetViewModel.Empty;

                // The All check can only be true when FirstOrDefault found nothing, so an assigned
                // but unlisted set ends as null rather than Empty.
                if (currentConstraintSet != null && this.AvailableConstraintSets.All(
                    x => x.ConstraintSet != currentConstraintSet))
                {
                    this.constraintSet = null;
                }
            }

            if (!isInitialization)
            {
                UpdateSetRelatedProperties();
                OnPropertyChanged(nameof(this.IsConstraintSetAssigned));
                OnPropertyChanged(nameof(this.ConstraintSet));
            }
        }

        /// <summary>
        /// Collects the effective rule data behind the seven displayed types, resolving through the
        /// hierarchy so inherited values appear as their projection clones. Types that resolve to
        /// nothing are left out. The resolutions also fill the cache.
        /// </summary>
        public IReadOnlyDictionary<RuleType, IRuleData> GetSourceRules()
        {
            var rules = new Dictionary<RuleType, IRuleData>();
            WidthViewModel widthRuleVm = this.GetRuleWithHierarchyByTypeImpl<WidthViewModel>(RuleType.Width);
            if (widthRuleVm != null)
            {
                rules.Add(RuleType.Width, widthRuleVm.RuleData);
            }

            RoutingViasViewModel routingViasVm = this.GetRuleWithHierarchyByTypeImpl<RoutingViasViewModel>(RuleType.RoutingVias);
            if (routingViasVm != null)
            {
                rules.Add(RuleType.RoutingVias, routingViasVm.RuleData);
            }

            PolygonConnectStyleViewModel polygonConnectVm =
                this.GetRuleWithHierarchyByTypeImpl<PolygonConnectStyleViewModel>(RuleType.PolygonConnectStyle);
            if (polygonConnectVm != null)
            {
                rules.Add(RuleType.PolygonConnectStyle, polygonConnectVm.RuleData);
            }

            DiffPairsRoutingViewModel diffPairsVm =
                this.GetRuleWithHierarchyByTypeImpl<DiffPairsRoutingViewModel>(RuleType.Differential);
            if (diffPairsVm != null)
            {
                rules.Add(RuleType.Differential, diffPairsVm.RuleData);
            }

            SameNetClearanceViewModel sameNetClearanceVm =
                this.GetRuleWithHierarchyByTypeImpl<SameNetClearanceViewModel>(RuleType.SameNetSpacing);
            if (sameNetClearanceVm != null)
            {
                rules.Add(RuleType.SameNetSpacing, sameNetClearanceVm.RuleData);
            }

            PhysicalClearanceViewModel physicalClearanceVm =
                this.GetRuleWithHierarchyByTypeImpl<PhysicalClearanceViewModel>(RuleType.PhysicalClearance);
            if (physicalClearanceVm != null)
            {
                rules.Add(RuleType.PhysicalClearance, physicalClearanceVm.RuleData);
            }

            RoutingNeckDownViewModel neckDownVm =
                this.GetRuleWithHierarchyByTypeImpl<RoutingNeckDownViewModel>(RuleType.RoutingNeckDown);
            if (neckDownVm != null)
            {
                rules.Add(RuleType.RoutingNeckDown, neckDownVm.RuleData);
            }

            return rules;
        }

        /// <summary>
        /// Assigns a set, or with null resets the selection to Empty. Conflicts with clearance or
        /// diff-pair sets are resolved first and may abort. The set's rules are copied into this
        /// scope's constraint. Unless assignRulesOnly is set, the set is also linked and selected,
        /// and added to the list if absent. Clearance and electrical data are then synchronized,
        /// resets are sent to both domains, and bindings and the hierarchy are refreshed.
        /// </summary>
        public void AssignConstraintSet(IPhysicalConstraintSetData setData, bool assignRulesOnly = false)
        {
            if (setData == null)
            {
                this.ConstraintSet = PhysicalConstraintSetViewModel.Empty;
                InvalidateHierarchyIfRequired(this.Scope);
                return;
            }

            if (CancelUseSetAsPartFromDiffDomain())
            {
                return;
            }

            bool isAssignedBefore = IsConstraintSetAssigned;

            IPhysicalConstraintData constraint;
            // The default row uses the default constraint. Any other scope without a map entry
            // gets one created so the copied rules have somewhere to go.
            if (Equals(this.Scope, this.defaultScope))
            {
                constraint = document.DefaultPhysicalConstraint;
            }
            else if (!document.PhysicalConstraints.TryGetValue(this.Scope,
                         out constraint) && !Equals(Scope, defaultScope))
            {
                constraint = this.PhysicalRepository.CreatePhysicalConstraint(this.document, this.Scope);
            }

            UpdateRulesFromConstraintSet(setData, constraint);

            if (!assignRulesOnly)
            {
                this.PhysicalRepository.AssignConstraintSet(setData, constraint);

                PhysicalConstraintSetViewModel constraintSetVm =
                    AvailableConstraintSets.FirstOrDefault(set => set.ConstraintSet == setData);
                if (constraintSetVm == null)
                {
                    constraintSetVm = new PhysicalConstraintSetViewModel(setData, BaseServices);
                    AvailableConstraintSets.Add(constraintSetVm);
                }

                this.constraintSet = constraintSetVm;
                OnConstraintSetChanged();
                if (!this.constraintChangedInvocationPending)
                {
                    Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                    {
                        this.Messenger.Send(new InvalidatePhysicalRowsMessage(this));
                        this.constraintChangedInvocationPending = false;
                    }, DispatcherPriority.Background);
                    this.constraintChangedInvocationPending = true;
                }
            }

            // The current cell redraws when the assigned state flips, for example Empty to a real
            // set, or on a rules-only copy, where the values change while the selection stays.
            if (isAssignedBefore != IsConstraintSetAssigned || assignRulesOnly)
            {
                this.Messenger.Send(new InvalidateCurrentCellMessage(this));
            }

            // A clearance counterpart is created only if this scope has none yet and the set
            // carries a physical clearance.
            if (!document.ClearanceConstraints.ContainsKey(Scope) &&
                setData.RulesByTypeMap.TryGetValue(RuleType.PhysicalClearance, out var rule))
            {
                PhysicalClearanceSynchronizationHelper.CreateClearanceConstraintByPhysical(BaseServices, document, constraint, (IPhysicalClearanceData) rule);
            }

            // The electrical diff-pair rule is created from the selected set's Differential rule
            // only when a set was already assigned before this call.
            if (isAssignedBefore && constraintSet.ConstraintSet.RulesByTypeMap.TryGetValue(RuleType.Differential, out IRuleData routingRule))
            {
                BaseServices.CreateElectricalDiffPairRuleByDifferentDomainIfRequired(document, Scope, routingRule);
            }

            this.Messenger.Send(new ResetConstraintRuleMessage(this, this.Scope, RuleType.PhysicalClearance,
                DataDomain.Clearance));
            this.Messenger.Send(new ResetConstraintRuleMessage(this, this.Scope, RuleType.Differential,
                DataDomain.ElectricalDiffPairs));
            UpdateSetRelatedProperties();

            InvalidateHierarchyIfRequired(this.Scope);
        }

        /// <summary>
        /// Runs only when no physical set is assigned. For each foreign set, first clearance and
        /// then diff pair, that already supplies the rule, the user confirms. Yes detaches the
        /// foreign set and resets its rows. No invalidates the hierarchy and returns true to abort.
        /// Both prompts can appear in one call.
        /// </summary>
        private bool CancelUseSetAsPartFromDiffDomain()
        {
            if (!this.IsConstraintSetAssigned)
            {
                if (IsPhysicalRuleUseClearanceConstraintSet(RuleType.PhysicalClearance))
                {
                    if (MessageBox.Show(
                            string.Format(Resources.ViewModel_ConstraintSet_Intersections_Description,
                                Resources.ViewModel_Physical_Title, Resources.ViewModel_Clearances_Title,
                                Resources.ViewModel_Clearances_Title),
                            Resources.ViewModel_ConstraintSet_Intersections_Title, MessageBoxButton.YesNo,
                            MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        // Detach the constraint set from the clearance constraint to avoid conflicts
                        var clearanceConstraint = document.ClearanceConstraints[Scope];
                        Repository.ClearanceDomain.DetachConstraintSet(document, clearanceConstraint, defaultClearanceScope, Repository);
                        Messenger.Send(new ResetConstraintRuleMessage(Scope, Scope, RuleType.Clearance, DataDomain.Clearance));
                    }
                    else
                    {
                        InvalidateHierarchyIfRequired(this.Scope);
                        return true;
                    }
                }

                if (IsPhysicalRuleUseDiffPairConstraintSet(RuleType.Differential))
                {
                    if (MessageBox.Show(
                            string.Format(Resources.ViewModel_ConstraintSet_Intersections_Description,
                                Resources.ViewModel_Physical_Title, Resources.ViewModel_Electrical_DiffPairs_Title,
                                Resources.ViewModel_Electrical_DiffPairs_Title),
                            Resources.ViewModel_ConstraintSet_Intersections_Title, MessageBoxButton.YesNo,
                            MessageBoxImage.Warning) == MessageBoxResult.Yes)
                    {
                        // Detach the constraint set from the diff pairs constraint to avoid conflicts
                        var electricalDiffPairsConstraint = Equals(Scope, defaultScope)
                            ? document.DefaultElectricalDiffPairsConstraint
                            : document.ElectricalDiffPairsConstraints[Scope];
                        Repository.ElectricalDomain.DetachConstraintSet(electricalDiffPairsConstraint);
                        BaseServices.Messenger.Send(new ResetConstraintRuleMessage(this, Scope, RuleType.Differential, DataDomain.ElectricalDiffPairs));
                    }
                    else
                    {
                        InvalidateHierarchyIfRequired(this.Scope);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Copies each rule of the set into the constraint as a clone, so later edits do not change
        /// the set, then drops the cached view model and refreshes the children for that type. Rule
        /// types absent from the set are not removed here.
        /// </summary>
        private void UpdateRulesFromConstraintSet(IPhysicalConstraintSetData setData, IPhysicalConstraintData constraint)
        {
            foreach (KeyValuePair<RuleType, IRuleData> rule in setData.RulesByTypeMap)
            {
                IRuleData ruleData = this.Repository.Rules.CloneRule(rule.Value, false);
                this.PhysicalRepository.AddPhysicalRule(this.document, constraint, ruleData);
                CompleteRuleRemove(rule.Key);
                foreach (BaseHierarchicalConstraintItemViewModel item in this.Children)
                {
                    item.TryUpdateRuleState(rule.Key);
                }
            }
        }

        /// <summary>
        /// Clears the selection only when the set being deleted is the one currently selected,
        /// compared by reference. Other rows' selections are handled by their own calls.
        /// </summary>
        public void TryRemoveConstraintSet(IPhysicalConstraintSetData setToRemove)
        {
            if (!Equals(this.ConstraintSet, PhysicalConstraintSetViewModel.Empty)
                && this.ConstraintSet.ConstraintSet == setToRemove)
            {
                this.ConstraintSet = PhysicalConstraintSetViewModel.Empty;
            }
        }

        /// <summary>
        /// Redraws only view models already in the cache, so nothing new is resolved or created.
        /// isUpdating keeps the redraw's change events out of the edit path.
        /// </summary>
        public override void UpdateView()
        {
            this.isUpdating = true;
            try
            {
                this.GetExistingRuleWithHierarchyByType<WidthViewModel>(RuleType.Width)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<RoutingViasViewModel>(RuleType.RoutingVias)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<PolygonConnectStyleViewModel>(RuleType.PolygonConnectStyle)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<DiffPairsRoutingViewModel>(RuleType.Differential)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<SameNetClearanceViewModel>(RuleType.SameNetSpacing)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<RoutingNeckDownViewModel>(RuleType.RoutingNeckDown)?.UpdateView();
            }
            finally
            {
                this.isUpdating = false;
            }
        }

        /// <summary>
        /// A set that is not physical becomes null. Cached rules are reset only when the refreshed
        /// set is this row's current one.
        /// </summary>
        public override void ForceRefreshConstraintSets(object set)
        {
            IPhysicalConstraintSetData setData = set as IPhysicalConstraintSetData;

            if (this.constraintSet == null || set == null)
            {
                return;
            }

            if (this.constraintSet?.ConstraintSet == setData)
            {
                ResetChildRulesState();
            }
        }

        /// <summary>
        /// Empties this row's whole cache, but tells children to re-resolve only the four routing
        /// types, not the clearance or neck-down types.
        /// </summary>
        public override void ResetChildRulesState()
        {
            CompleteRuleClear();
            foreach (BaseHierarchicalConstraintItemViewModel child in this.Children)
            {
                child.TryUpdateRuleState(RuleType.Width);
                child.TryUpdateRuleState(RuleType.RoutingVias);
                child.TryUpdateRuleState(RuleType.PolygonConnectStyle);
                child.TryUpdateRuleState(RuleType.Differential);
            }
        }

        /// <summary>
        /// The untyped override goes through the public path, so Width/Differential mapping applies
        /// before resolution.
        /// </summary>
        public override BaseRuleViewModel GetRuleWithHierarchyByType(RuleType ruleType)
        {
            return GetRuleWithHierarchyByType<BaseRuleViewModel>(ruleType);
        }

        /// <summary>
        /// Every call broadcasts an item invalidation for this scope, so other rows sharing the
        /// scope, or the default row for clearance, drop their cache. The sender itself ignores it.
        /// The hierarchy message is added only when there are children to refresh.
        /// </summary>
        private void InvalidateHierarchyIfRequired(IScopeData currentScope, RuleType? ruleType = null)
        {
            this.Messenger.Send(new InvalidatePhysicalItemMessage(this, currentScope, ruleType));
            if (this.Children.Count > 0)
            {
                this.Messenger.Send(new InvalidatePhysicalHierarchyMessage(this, this));
            }
        }

        /// <summary>
        /// Finds the constraint that a rule type inherits from. The hierarchy source's closest
        /// parent is mapped to the default constraint if it is the default row, or to its map
        /// entry. The result is cached per type, and a parent without a constraint, or no parent at
        /// all, is cached as null so later calls skip the search.
        /// </summary>
        private IPhysicalConstraintData GetLogicalParentByRuleType(RuleType ruleType)
        {
            if (!this.ruleToLogicalParent.TryGetValue(ruleType, out IPhysicalConstraintData constraint))
            {
                PhysicalItemViewModel closestParent = this.physicalHierarchySource.GetClosestParent(this, ruleType);

                if (closestParent != null)
                {
                    if (Equals(closestParent.Scope, this.defaultScope))
                    {
                        constraint = this.document.DefaultPhysicalConstraint;
                        this.ruleToLogicalParent[ruleType] = constraint;
                    }
                    else if (this.document.PhysicalConstraints.TryGetValue(closestParent.Scope,
                        out IPhysicalConstraintData constraintData))
                    {
                        constraint = constraintData;
                        this.ruleToLogicalParent[ruleType] = constraint;
                    }
                }

                if (constraint == null)
                {
                    // Add to cache to avoid default searching, because parent == null
                    this.ruleToLogicalParent[ruleType] = null;
                }
            }

            return constraint;
        }

        /// <summary>
        /// A net's Width/Differential values are dictated by an enclosing diff pair class, either
        /// as its direct child or through a net-class-net in between. Example: DiffPairClass, then
        /// NetClassNet, then Net is locked. Non-net rows are never locked.
        /// </summary>
        public bool IsRuleLockedByParent()
        {
            if (this.ScopeType.IsNet() && this.VisualParent != null)
            {
                if (this.VisualParent.ScopeType == ScopeType.DiffPairClass)
                {
                    return true;
                }

                return this.VisualParent.ScopeType == ScopeType.NetClassNet && this.VisualParent.VisualParent?.ScopeType == ScopeType.DiffPairClass;
            }

            return false;
        }

        /// <summary>
        /// Chooses which rule view model's validation state backs a column for this row kind. Vias
        /// and top-level nets use the requested type. Nested nets outside a diff pair class use
        /// Width. Diff pair classes and their children use Differential. Everything else uses
        /// Width. A null result means no validation error.
        /// </summary>
        private ISupportValidationViewModel GetRuleWithHierarchyForValidation(RuleType ruleType)
        {
            if (ruleType == RuleType.RoutingVias ||
                this.ScopeType == ScopeType.Net && !this.HasParent)
            {
                return (ISupportValidationViewModel)this.GetRuleWithHierarchyByTypeImpl<BaseRuleViewModel>(ruleType);
            }

            if (this.ScopeType == ScopeType.Net && this.HasParent &&
                this.VisualParent.ScopeType != ScopeType.DiffPairClass)
            {
                return this.GetRuleWithHierarchyByTypeImpl<WidthViewModel>(RuleType.Width);
            }

            if (this.ScopeType == ScopeType.DiffPairClass ||
                this.HasParent && this.VisualParent.ScopeType == ScopeType.DiffPairClass)
            {
                return this.GetRuleWithHierarchyByTypeImpl<DiffPairsRoutingViewModel>(RuleType.Differential);
            }

            return this.GetRuleWithHierarchyByTypeImpl<WidthViewModel>(RuleType.Width);
        }

        /// <summary>
        /// Re-syncs rules after an undo or redo changed them. For each type the cache entry is
        /// dropped and the type re-resolved through the mapped public lookup, then the view model
        /// redraws and the edit path reruns as a non-internal, tracked change. When the cached key
        /// differs from the requested one or nothing resolves, the whole rows are invalidated
        /// instead. Example: Width on a diff pair class caches under Differential, so the Width
        /// lookup misses.
        /// </summary>
        public void UpdateViewForRuleType(IEnumerable<RuleType> ruleTypes)
        {
            bool invalidateRows = false;
            foreach (RuleType ruleType in ruleTypes)
            {
                this.CompleteRuleRemove(ruleType);
                this.GetRuleWithHierarchyByType(ruleType);
                if (!rules.TryGetValue(ruleType, out BaseRuleViewModel ruleVm) || ruleVm == null)
                {
                    invalidateRows = true;
                    continue;
                }

                ruleVm.RefreshViewForUndo();
                OnRuleViewModelPropertyChangedImpl(ruleVm, false, true);
            }

            //Refresh all cells in column
            if(invalidateRows)
                this.Messenger.Send(new InvalidatePhysicalRowsMessage(this));
        }

        /// <summary>
        /// Full reset after a set's content changed elsewhere. Children re-resolve each cached
        /// type, the cache is cleared, the selection is re-derived from the document, and bindings
        /// are raised. With refreshRelatedItems the change is broadcast to other rows. Rows are
        /// invalidated right away rather than merged.
        /// </summary>
        public void UpdateViewAfterConstraintSetChanged(bool refreshRelatedItems)
        {
            foreach (BaseRuleViewModel ruleVm in this.rules.Values.Where(r => r != null))
            {
                foreach (BaseHierarchicalConstraintItemViewModel item in this.Children)
                {
                    item.TryUpdateRuleState(ruleVm.RuleType);
                }
            }

            this.CompleteRuleClear();
            this.constraintSet = PhysicalConstraintSetViewModel.Empty;
            this.InitializeConstraintSets(true);
            this.OnConstraintSetChanged();
            this.UpdateSetRelatedProperties();

            if (refreshRelatedItems)
            {
                this.Messenger.Send(new ConstraintSetChangedMessage(this,
                    DataDomain.Physical, this.ConstraintSet.ConstraintSet));
            }

            this.Messenger.Send(new InvalidatePhysicalRowsMessage(this));
        }

        /// <summary>
        /// Undo records for this row are keyed by the physical domain and this row's scope.
        /// </summary>
        public IRuleModificationInfoBase GetRuleInfo()
        {
            return new RuleByScopeModificationInfo(DataDomain.Physical, this.Scope);
        }

        #region Routing -> Width

        #region WidthProjectionSourceDescription

        /// <summary>
        /// Name of the set or parent that supplies the Width value shown in this row.
        /// </summary>
        public string WidthProjectionSourceDescription => GetProjectSourceDescriptionByType(RuleType.Width);

        #endregion

        #region WidthProjectionSourceTypeDescription

        public string WidthProjectionSourceTypeDescription => GetProjectionSourceTypeDescriptionByType(RuleType.Width);

        #endregion

        #region ShowWidthInheritanceDescription

        public bool ShowWidthInheritanceDescription => ShowInheritanceDescriptionByType(RuleType.Width);

        #endregion

        #region IsRuleInheritedFromProjectionSource

        public bool IsWidthInheritedFromProjectionSource => GetIsRuleInheritedByType(RuleType.Width);

        #endregion

        #region IsWidthReadOnly

        /// <summary>
        /// Width is read-only when rules are locked for this row or when the directive rule was
        /// imported from a read-only document.
        /// </summary>
        public bool IsWidthReadOnly => IsRuleReadOnly() || IsRuleImportedFromReadOnlyDocument(RuleType.Width);
        #endregion

        #region WidthHasValidationError

        /// <summary>
        /// Validation comes from whichever rule backs the width column for this row kind, and no
        /// resolved rule means no error.
        /// </summary>
        public bool HasWidthValidationError => GetRuleWithHierarchyForValidation(RuleType.Width)?.HasValidationError ?? false;

        #endregion

        #region MinWidth

        /// <summary>
        /// The getter reads the diff-pair minimum width when the width column maps to Differential,
        /// otherwise the Width minimum. The setter branches on the row's own scope type and writes
        /// inside one undo transaction. An inherited rule is edited as a projection.
        /// </summary>
        public string MinWidth
        {
            get
            {
                if (GetWidthColumnRuleTypeBasedOnScope() == RuleType.Differential)
                {
                    return GetRuleWithHierarchyByTypeImpl<DiffPairsRoutingViewModel>(RuleType.Differential)?.MinimumWidthValue;
                }
                return GetRuleWithHierarchyByTypeImpl<WidthViewModel>(RuleType.Width)?.MinimumValue;
            }
            set
            {
                string undoDescription = string.Format(Resources.UndoCmdDesc_Physical_MinimumWidth, value);
                if (this.ScopeType == ScopeType.DiffPairClass)
                {
                    ModificationContext context = RuleModificationContext.Create(undoDescription,
                        GetRuleInfo(), RuleType.Differential, 0u, false);
                    using (this.UndoManager.StartTransaction(context))
                    {
                        bool isProjectionRule = GetRuleDataFromConstraint(RuleType.Differential) == null;
                        DiffPairsRoutingViewModel viewModel
                            = this.GetRuleWithHierarchyByTypeImpl<DiffPairsRoutingViewModel>(RuleType.Differential);
                        // The arguments give max and preferred the new value along with minimum.
                        // For an inherited diff-pair rule with widths 5/8/10, setting "4" leaves
                        // 4/4/4 before the copy.
                        SetDiffPairValue(
                            (model, minValue) =>
                            {
                                model.MinimumWidthValue = minValue;
                            },
                            viewModel, value, isProjectionRule, false, null, value, value);
                    }
                }
                else
                {
                    ModificationContext context = RuleModificationContext.Create(undoDescription,
                        GetRuleInfo(), RuleType.Width, 0u, false);
                    using (this.UndoManager.StartTransaction(context))
                    {
                        bool isProjectionRule = GetRuleDataFromConstraint(RuleType.Width) == null;

                        WidthViewModel viewModel = this.GetRuleWithHierarchyByTypeImpl<WidthViewModel>(RuleType.Width);
                        // Same convention for Width. An inherited Width with min 5, preferred 8,
                        // max 10 becomes 4, 4, 4 when MinWidth is set to "4" on a row without its
                        // own Width. An own rule changes only the minimum.
                        SetWidthValue(
                            (model, minValue) =>
                            {
                                model.MinimumValue = minValue;
                            },
                            viewModel, value, isProjectionRule, null, value, value);
                    }
                }
            }
        }

        #endregion

        #region PrefferedWidth

        /// <summary>
        /// Mirror of MinWidth for the preferred value. On an inherited rule, minimum and maximum
        /// are set to the new value as well, and on an own rule only preferred changes.
        /// </summary>
        public string PreferredWidth
        {
            get
            {
                if (GetWidthColumnRuleTypeBasedOnScope() == RuleType.Differential)
                {
                    return GetRuleWithHierarchyByTypeImpl<DiffPairsRoutingViewModel>(RuleType.Differential)?.PreferredWidthValue;
                }

                return GetRuleWithHierarchyByTypeImpl<WidthViewModel>(RuleType.Width)?.PreferredValue;
            }
            set
            {
                string description = string.Format(Resources.UndoCmdDesc_Physical_PreferredWidth, value);
                if (this.ScopeType == ScopeType.DiffPairClass)
                {
                    ModificationContext context = RuleModificationContext.Create(description, GetRuleInfo(),
                        RuleType.Differential, 0u, false);
                    using (this.UndoManager.StartTransaction(context))
                    {
                        bool isProjectionRule = GetRuleDataFromConstraint(RuleType.Differential) == null;
                        DiffPairsRoutingViewModel viewModel =
                            GetRuleWithHierarchyByTypeImpl<DiffPairsRoutingViewModel>(RuleType.Differential);
                        SetDiffPairValue((model, minValue) =>
                        {
                            model.PreferredWidthValue = minValue;
                        }, viewModel, value, isProjectionRule, false, value, value, null);
                    }
                }
                else
                {
                    ModificationContext context = RuleModificationContext.Create(description, GetRuleInfo(),
                        RuleType.Width, 0u, false);
                    using (this.UndoManager.StartTransaction(context))
                    {
                        bool isProjectionRule = GetRuleDataFromConstraint(RuleType.Width) == null;

                        WidthViewModel viewModel = GetRuleWithHierarchyByTypeImpl<WidthViewModel>(RuleType.Width);
                        SetWidthValue((model, prefValue) =>
                        {
                            model.PreferredValue = prefValue;
                        }, viewModel, value, isProjectionRule, value, value, null);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The width column shows Width except on a diff pair class, a direct child of one, or a
        /// child of a net-class-net inside one, which show the diff-pair width fields.
        /// </summary>
        private RuleType GetWidthColumnRuleTypeBasedOnScope()
        {
            if (this.ScopeType != ScopeType.DiffPairClass &&
                (this.VisualParent == null || this.VisualParent.ScopeType != ScopeType.DiffPairClass) &&
                (this.VisualParent?.ScopeType == ScopeType.NetClassNet &&
                 this.VisualParent.VisualParent?.ScopeType == ScopeType.DiffPairClass) == false)
            {
                return RuleType.Width;
            }

            return RuleType.Differential;
        }

        /// <summary>
        /// False when no Width rule resolves for this row.
        /// </summary>
        public bool GetUseImpedanceForWidth()
        {
            return GetRuleWithHierarchyByTypeImpl<WidthViewModel>(RuleType.Width)?.UseImpedanceProfile ?? false;
        }

        /// <summary>
        /// Writes a Width value. With no view model nothing happens. For a projection, isUpdating
        /// hides the several assignments from the edit handler, and the finally block then raises a
        /// single change so the projection is copied into this scope once. For an own rule only the
        /// setter runs, and the view model's own change event drives the handler.
        /// </summary>
        private void SetWidthValue(Action<WidthViewModel, string> setter, WidthViewModel viewModel, string value,
            bool isProjectionRule,
            string min = null, string max = null, string pref = null)
        {
            if (viewModel == null)
            {
                return;
            }

            if (isProjectionRule)
            {
                this.isUpdating = true;
                try
                {
                    setter(viewModel, value);
                    if (min != null)
                    {
                        viewModel.MinimumValue = min;
                    }

                    if (max != null)
                    {
                        viewModel.MaximumValue = max;
                    }

                    if (pref != null)
                    {
                        viewModel.PreferredValue = pref;
                    }
                }
                finally
                {
                    this.isUpdating = false;
                    OnRuleViewModelPropertyChanged(viewModel, new PropertyChangedEventArgs(nameof(viewModel.MinimumValue)));
                }
            }
            else
            {
                setter(viewModel, value);
            }
        }

        #endregion

        #region Routing -> Diff pair

        #region DiffPairProjectionSourceDescription

        /// <summary>
        /// Same source and label logic as the width column, applied to the Differential rule.
        /// </summary>
        public string DiffPairProjectionSourceDescription => GetProjectSourceDescriptionByType(RuleType.Differential);

        #endregion

        #region DiffPairProjectionSourceTypeDescription

        public string DiffPairProjectionSourceTypeDescription =>
            GetProjectionSourceTypeDescriptionByType(RuleType.Differential);

        #endregion

        #region ShowDiffPairInheritanceDescription

        public bool ShowDiffPairInheritanceDescription => ShowInheritanceDescriptionByType(RuleType.Differential);

        #endregion

        #region IsRuleInheritedFromProjectionSource

        public bool IsDiffPairInheritedFromProjectionSource => GetIsRuleInheritedByType(RuleType.Differential);

        #endregion

        /// <summary>
        /// The diff-pair and via-style columns use the same row-kind mapping as the width column to
        /// pick their validation source.
        /// </summary>
        public bool HasDiffPairValidationError => GetRuleWithHierarchyForValidation(RuleType.Differential)?.HasValidationError ?? false;
        public bool HasViaStyleValidationError => GetRuleWithHierarchyForValidation(RuleType.RoutingVias)?.HasValidationError ?? false;

        #region PreferredDiffPairGap

        /// <summary>
        /// The getter shows nothing when the column has no rule for this row, the Width preferred
        /// value on rows that hold widths only, and otherwise the diff-pair preferred gap. The
        /// setter is ignored for nets with a parent, and otherwise edits the Differential gap
        /// inside one undo transaction.
        /// </summary>
        public string PreferredDiffPairGap
        {
            get
            {
                switch (GetDiffPairColumnRuleTypeBasedOnScope())
                {
                    case RuleType.None:
                        return string.Empty;
                    case RuleType.Width:
                        return GetRuleWithHierarchyByTypeImpl<WidthViewModel>(RuleType.Width)?.PreferredValue;
                    default:
                        return GetRuleWithHierarchyByTypeImpl<DiffPairsRoutingViewModel>(RuleType.Differential)?.PreferredGapValue;
                }
            }
            set
            {
                if (this.ScopeType.IsNet() && this.HasParent)
                {
                    return;
                }

                var context = RuleModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Physical_PreferredDiffPairGap, value), GetRuleInfo(),
                    RuleType.Differential, 0u, false);

                using (this.UndoManager.StartTransaction(context))
                {
                    bool isProjectionRule = GetRuleDataFromConstraint(RuleType.Differential) == null;

                    DiffPairsRoutingViewModel viewModel
                        = this.GetRuleWithHierarchyByTypeImpl<DiffPairsRoutingViewModel>(RuleType.Differential);
                    // isGap routes the extra values to the gap fields. On an inherited rule,
                    // minimum and maximum gap become the new value along with the preferred gap.
                    SetDiffPairValue(
                        (model, minValue) =>
                        {
                            model.PreferredGapValue = minValue;
                        },
                        viewModel, value, isProjectionRule, true, value, value, null);
                }
            }
        }

        #endregion

        /// <summary>
        /// Rule type behind the diff-pair column. Top-level nets and Clearance scopes show
        /// Differential, and nested nets outside a diff pair class show nothing (None). Other rows
        /// outside a diff pair class show Width, and diff pair classes and their children show
        /// Differential.
        /// </summary>
        private RuleType GetDiffPairColumnRuleTypeBasedOnScope()
        {
            if (this.ScopeType.IsNet() && !this.HasParent || this.ScopeType == ScopeType.Clearance)
            {
                return RuleType.Differential;
            }

            if (this.ScopeType.IsNet() && this.HasParent
                                       && this.VisualParent.ScopeType != ScopeType.DiffPairClass)
            {
                return RuleType.None;
            }

            if (this.ScopeType != ScopeType.DiffPairClass &&
                (!this.HasParent || this.VisualParent.ScopeType != ScopeType.DiffPairClass))
            {
                return RuleType.Width;
            }

            return RuleType.Differential;
        }

        #region IsDiffPairReadOnly

        /// <summary>
        /// Read-only when rules are locked for this row or the directive Differential rule was
        /// imported from a read-only document.
        /// </summary>
        public bool IsDiffPairReadOnly => IsRuleReadOnly() || IsRuleImportedFromReadOnlyDocument(RuleType.Differential);

        #endregion

        /// <summary>
        /// False when no Differential rule resolves for this row.
        /// </summary>
        public bool GetUseImpedanceForDiffPair()
        {
            return this.GetRuleWithHierarchyByTypeImpl<DiffPairsRoutingViewModel>(RuleType.Differential)
                ?.UseImpedanceProfile ?? false;
        }

        /// <summary>
        /// Same write pattern as SetWidthValue for the diff-pair rule. isGap picks the gap fields
        /// or the width fields for the extra values. For a projection, the electrical diff-pair
        /// rule is created from the edited source while updates are still muted, and one synthetic
        /// change then runs the edit path.
        /// </summary>
        private void SetDiffPairValue(Action<DiffPairsRoutingViewModel, string> setter, DiffPairsRoutingViewModel viewModel,
            string value, bool isProjectionRule,
            bool isGap,
            string min = null, string max = null, string pref = null)
        {
            if (viewModel == null)
            {
                return;
            }
            if (isProjectionRule)
            {
                this.isUpdating = true;
                try
                {
                    setter(viewModel, value);
                    if (isGap)
                    {
                        if (min != null)
                        {
                            viewModel.MinimumGapValue = min;
                        }

                        if (max != null)
                        {
                            viewModel.MaximumGapValue = max;
                        }

                        if (pref != null)
                        {
                            viewModel.PreferredGapValue = pref;
                        }
                    }
                    else
                    {
                        if (min != null)
                        {
                            viewModel.MinimumWidthValue = min;
                        }

                        if (max != null)
                        {
                            viewModel.MaximumWidthValue = max;
                        }

                        if (pref != null)
                        {
                            viewModel.PreferredWidthValue = pref;
                        }
                    }

                    this.BaseServices.CreateElectricalDiffPairRuleByDifferentDomainIfRequired(this.document, this.Scope, viewModel.GetSourceObject());
                }
                finally
                {
                    this.isUpdating = false;
                    OnRuleViewModelPropertyChanged(viewModel, new PropertyChangedEventArgs(nameof(PreferredWidth)));
                }
            }
            else
            {
                setter(viewModel, value);
            }
        }

        #endregion

        #region Routing -> Via style

        #region RoutedViaProjectionSourceDescription

        /// <summary>
        /// Source description for the via style column, produced by the shared helper.
        /// </summary>
        public string RoutedViaProjectionSourceDescription => GetProjectSourceDescriptionByType(RuleType.RoutingVias);

        #endregion

        #region RoutedViaProjectionSourceTypeDescription

        public string RoutedViaProjectionSourceTypeDescription =>
            GetProjectionSourceTypeDescriptionByType(RuleType.RoutingVias);

        #endregion

        #region ShowRoutedViaInheritanceDescription

        public bool ShowRoutedViaInheritanceDescription =>ShowInheritanceDescriptionByType(RuleType.RoutingVias);

        #endregion

        /// <summary>
        /// Read-only when rules are locked for this row or the directive RoutingVias rule was
        /// imported from a read-only document.
        /// </summary>
        public bool IsRoutedViaReadOnly => IsRuleReadOnly() || IsRuleImportedFromReadOnlyDocument(RuleType.RoutingVias);

        #region IsViaStyleInheritedFromProjectionSource

        public bool IsViaStyleInheritedFromProjectionSource => GetIsRuleInheritedByType(RuleType.RoutingVias);

        #endregion

        #region ViaStyle

        /// <summary>
        /// Display text of the effective via style, or null when no RoutingVias rule resolves.
        /// </summary>
        public string ViaStyle => this.GetRuleWithHierarchyByTypeImpl<RoutingViasViewModel>(RuleType.RoutingVias)
            ?.ViaStyleDescription;

        #endregion

        #endregion

        #region Routing -> Polygon connect

        #region PolygonConnectProjectionSourceDescription

        /// <summary>
        /// Source description for the polygon connect column, produced by the shared helper.
        /// </summary>
        public string PolygonConnectProjectionSourceDescription =>
            GetProjectSourceDescriptionByType(RuleType.PolygonConnectStyle);

        #endregion

        #region PolygonConnectProjectionSourceTypeDescription

        public string PolygonConnectProjectionSourceTypeDescription =>
            GetProjectionSourceTypeDescriptionByType(RuleType.PolygonConnectStyle);

        #endregion

        #region IsPolygonConnectInheritedFromProjectionSource

        public bool IsPolygonConnectInheritedFromProjectionSource => GetIsRuleInheritedByType(RuleType.PolygonConnectStyle);

        #endregion

        #region ShowPolygonConnectInheritanceDescription

        public bool ShowPolygonConnectInheritanceDescription =>ShowInheritanceDescriptionByType(RuleType.PolygonConnectStyle);

        #endregion

        #region IsPolygonConnectReadOnly

        /// <summary>
        /// Read-only when rules are locked for this row or the directive PolygonConnectStyle rule
        /// was imported from a read-only document.
        /// </summary>
        public bool IsPolygonConnectReadOnly =>IsRuleReadOnly() || IsRuleImportedFromReadOnlyDocument(RuleType.PolygonConnectStyle);

        #endregion

        /// <summary>
        /// Display text of the effective polygon connect style, or null when none resolves.
        /// </summary>
        public string PolygonConnect
            => this.GetRuleWithHierarchyByTypeImpl<PolygonConnectStyleViewModel>(RuleType.PolygonConnectStyle)
                   ?.ConnectStyleDescription;

        #endregion

        #region Physical constraints -> Allowable physical clearance

        #region PhysicalClearanceProjectionSourceDescription

        public string PhysicalClearanceProjectionSourceDescription =>
            GetProjectSourceDescriptionByType(RuleType.PhysicalClearance);
        #endregion

        #region PhysicalClearanceProjectionSourceTypeDescription

        public string PhysicalClearanceProjectionSourceTypeDescription =>
            GetProjectionSourceTypeDescriptionByType(RuleType.PhysicalClearance);

        #endregion

        #region ShowPhysicalClearanceInheritanceDescription

        public bool ShowPhysicalClearanceInheritanceDescription =>ShowInheritanceDescriptionByType(RuleType.PhysicalClearance);

        #endregion

        #region IsPhysicalClearanceInheritedFromProjectionSource

        public bool IsPhysicalClearanceInheritedFromProjectionSource => GetIsRuleInheritedByType(RuleType.PhysicalClearance);

        #endregion

        #region PhysicalClearanceHasValidationError

        /// <summary>
        /// No resolved rule, or a rule view model that is not a ClearanceViewModel, reports no
        /// error.
        /// </summary>
        public bool HasPhysicalClearanceValidationError => GetRuleWithHierarchyByTypeImpl<ClearanceViewModel>(RuleType.PhysicalClearance)?.HasValidationError ?? false;

        #endregion

        #region IsPhysicalClearanceReadOnly

        /// <summary>
        /// Read-only when rules are locked for this row or the directive PhysicalClearance rule was
        /// imported from a read-only document.
        /// </summary>
        public bool IsPhysicalClearanceReadOnly =>IsRuleReadOnly() || IsRuleImportedFromReadOnlyDocument(RuleType.PhysicalClearance);

        #endregion

        /// <summary>
        /// The getter shows the effective minimum clearance. The setter works inside one undo
        /// transaction. An inherited clearance is first turned into an own rule through
        /// CreatePhysicalRule, which also mirrors it to the clearance domain and drops the cached
        /// projection. The value is then written through the cached or newly built view model, and
        /// that write runs the edit handler.
        /// </summary>
        public string Clearance
        {
            get => this.GetRuleWithHierarchyByTypeImpl<PhysicalClearanceViewModel>(RuleType.PhysicalClearance)
                       ?.MinimumDescription;

            set
            {
                var context = RuleModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_PhysicalClearance, value), GetRuleInfo(),
                    RuleType.PhysicalClearance, 0u, false);


                using (this.UndoManager.StartTransaction(context))
                {
                    IRuleData ruleData;
                    if (this.IsPhysicalClearanceInheritedFromProjectionSource)
                    {
                        ruleData = this.CreatePhysicalRule<PhysicalClearanceViewModel>(RuleType.PhysicalClearance);
                    }
                    else
                    {
                        ruleData = this.GetRuleDataFromConstraint(RuleType.PhysicalClearance);
                    }

                    // If no own rule could be obtained, the transaction closes without changes.
                    if (ruleData == null)
                    {
                        return;
                    }

                    // The view model built here goes through CreateRuleViewModelImpl, so it gets
                    // the edit handler but not the clearance sync handler until the next full
                    // resolution.
                    PhysicalClearanceViewModel viewModel
                        = this.GetRuleViewModel<PhysicalClearanceViewModel>(RuleType.PhysicalClearance) ??
                          this.CreateRuleViewModelImpl<PhysicalClearanceViewModel>(ruleData);
                    if (viewModel is IContextDependent contextDependent)
                    {
                        contextDependent.SetContext(this.document, this.Scope);
                    }

                    viewModel.MinimumValue = value;
                }
            }
        }

        #endregion

        #region Physical constraints -> Same net

        #region SameNetClearanceProjectionSourceDescription

        public string SameNetClearanceProjectionSourceDescription =>
            GetProjectSourceDescriptionByType(RuleType.SameNetSpacing);

        #endregion

        #region SameNetClearanceProjectionSourceTypeDescription

        public string SameNetClearanceProjectionSourceTypeDescription =>
            GetProjectionSourceTypeDescriptionByType(RuleType.SameNetSpacing);

        #endregion

        #region ShowSameNetClearanceInheritanceDescription

        public bool ShowSameNetClearanceInheritanceDescription =>ShowInheritanceDescriptionByType(RuleType.SameNetSpacing);

        #endregion

        #region IsSameNetClearanceInheritedFromProjectionSource

        public bool IsSameNetClearanceInheritedFromProjectionSource => GetIsRuleInheritedByType(RuleType.SameNetSpacing);

        #endregion

        #region SameNetClearanceHaveValidationError

        public bool HasSameNetClearanceValidationError => GetRuleWithHierarchyByTypeImpl<ClearanceViewModel>(RuleType.SameNetSpacing)?.HasValidationError ?? false;

        #endregion

        /// <summary>
        /// Same flow as Clearance for the same-net spacing rule: materialize if inherited, then
        /// write the minimum through a view model with document context.
        /// </summary>
        public string SameNetClearance
        {
            get => this.GetRuleWithHierarchyByTypeImpl<SameNetClearanceViewModel>(RuleType.SameNetSpacing)
                       ?.MinimumDescription;

            set
            {
                var context = RuleModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_PhysicalSameNetClearance, value), GetRuleInfo(),
                    RuleType.SameNetSpacing, 0u, false);

                using (this.UndoManager.StartTransaction(context))
                {
                    IRuleData ruleData;
                    if (this.IsSameNetClearanceInheritedFromProjectionSource)
                    {
                        ruleData = this.CreatePhysicalRule<SameNetClearanceViewModel>(RuleType.SameNetSpacing);
                    }
                    else
                    {
                        ruleData = this.GetRuleDataFromConstraint(RuleType.SameNetSpacing);
                    }

                    if (ruleData == null)
                    {
                        return;
                    }

                    SameNetClearanceViewModel viewModel
                        = this.GetRuleViewModel<SameNetClearanceViewModel>(RuleType.SameNetSpacing) ??
                          this.CreateRuleViewModelImpl<SameNetClearanceViewModel>(ruleData);
                    
                    if (viewModel is IContextDependent contextDependent)
                    {
                        contextDependent.SetContext(this.document, this.Scope);
                    }

                    viewModel.MinimumValue = value;
                }
            }
        }

        #region IsSameNetClearanceReadOnly

        /// <summary>
        /// Read-only when rules are locked for this row or the directive SameNetSpacing rule was
        /// imported from a read-only document.
        /// </summary>
        public bool IsSameNetClearanceReadOnly => IsRuleReadOnly() || IsRuleImportedFromReadOnlyDocument(RuleType.SameNetSpacing);

        #endregion

        #endregion

        #region Routing neck down

        #region RoutingNeckDownProjectionSourceDescription

        public string RoutingNeckDownProjectionSourceDescription =>
            GetProjectSourceDescriptionByType(RuleType.RoutingNeckDown);

        #endregion

        #region RoutingNeckDownProjectionSourceTypeDescription

        public string RoutingNeckDownProjectionSourceTypeDescription =>
            GetProjectionSourceTypeDescriptionByType(RuleType.RoutingNeckDown);

        #endregion

        #region ShowRoutingNeckDownInheritanceDescription

        public bool ShowRoutingNeckDownInheritanceDescription => ShowInheritanceDescriptionByType(RuleType.RoutingNeckDown);

        #endregion

        #region IsRoutingNeckDownInheritedFromProjectionSource

        public bool IsRoutingNeckDownInheritedFromProjectionSource =>
            GetIsRuleInheritedByType(RuleType.RoutingNeckDown);

        #endregion

        /// <summary>
        /// Same flow as Clearance for the neck-down length, without setting a document context on
        /// the view model.
        /// </summary>
        public string NeckDown
        {
            get => this.GetRuleWithHierarchyByTypeImpl<RoutingNeckDownViewModel>(RuleType.RoutingNeckDown)?.LengthValue;
            set
            {
                var context = RuleModificationContext.Create(
                    string.Format(Resources.UndoCmdDesc_Physical_RoutingNeckDown, value), GetRuleInfo(),
                    RuleType.RoutingNeckDown, 0u, false);

                using (this.UndoManager.StartTransaction(context))
                {
                    IRuleData ruleData;
                    if (this.IsRoutingNeckDownInheritedFromProjectionSource)
                    {
                        ruleData = this.CreatePhysicalRule<RoutingNeckDownViewModel>(RuleType.RoutingNeckDown);
                    }
                    else
                    {
                        ruleData = this.GetRuleDataFromConstraint(RuleType.RoutingNeckDown);
                    }

                    if (ruleData == null)
                    {
                        return;
                    }

                    (this.GetRuleViewModel<RoutingNeckDownViewModel>(RuleType.RoutingNeckDown) ??
                    this.CreateRuleViewModelImpl<RoutingNeckDownViewModel>(ruleData))
                        .LengthValue = value;
                }
            }
        }

        /// <summary>
        /// Unlike the other columns, neck-down ignores schematic directives and uses only the
        /// general rule lock.
        /// </summary>
        public bool IsRoutingNeckDownReadOnly => IsRuleReadOnly();

        #endregion

        /// <summary>
        /// Values are locked when a set is assigned, a diff pair class dictates them, or the row is
        /// read-only, and unlocked while a set is being edited. Example: a row with an assigned set
        /// is read-only until StartEditConstraintSet raises IsEditingConstraintSet.
        /// </summary>
        private bool IsRuleReadOnly()
        {
            return (this.IsConstraintSetAssigned ||
                    this.IsRuleLockedByParent() ||
                    this.IsReadOnly) && !this.IsEditingConstraintSet;
        }

        /// <summary>
        /// Tells listeners that a rule of this row was added, removed or edited.
        /// </summary>
        private void OnRuleViewModelChanged() =>
            this.RuleViewModelChanged?.Invoke(this, EventArgs.Empty);

        #region Comment

        /// <summary>
        /// Comments follow the rule lock and stay locked during a set edit on a row with an
        /// assigned set, even though rule values unlock then.
        /// </summary>
        private bool IsCommentReadOnly => IsRuleReadOnly() || (this.IsConstraintSetAssigned && this.IsEditingConstraintSet);

        #region IsPolygonConnectCommentReadOnly

        /// <summary>
        /// A non-default row cannot edit the comment of a rule it only inherits, because the
        /// comment belongs to the supplying rule.
        /// </summary>
        public bool IsPolygonConnectCommentReadOnly =>
            IsCommentReadOnly || IsNonDefaultRuleInheritedByType(RuleType.PolygonConnectStyle);

        #endregion

        #region IsViaStyleCommentReadOnly

        /// <summary>
        /// Same comment lock for the via style rule.
        /// </summary>
        public bool IsViaStyleCommentReadOnly => IsCommentReadOnly ||
                                                 IsNonDefaultRuleInheritedByType(RuleType.RoutingVias);

        #endregion

        #region IsDiffPairCommentReadOnly

        /// <summary>
        /// Same comment lock for the Differential rule.
        /// </summary>
        public bool IsDiffPairCommentReadOnly => IsCommentReadOnly ||
                                                 IsNonDefaultRuleInheritedByType(RuleType.Differential);

        #endregion

        #region IsWidthCommentReadOnly

        /// <summary>
        /// Same comment lock for the Width rule.
        /// </summary>
        public bool IsWidthCommentReadOnly => IsCommentReadOnly ||
                                              IsNonDefaultRuleInheritedByType(RuleType.Width);

        #endregion

        #region IsSameNetClearanceCommentReadOnly

        /// <summary>
        /// Same comment lock for the same-net spacing rule.
        /// </summary>
        public bool IsSameNetClearanceCommentReadOnly => IsCommentReadOnly ||
                                                         IsNonDefaultRuleInheritedByType(RuleType.SameNetSpacing);

        #endregion

        #region IsPhysicalClearanceCommentReadOnly

        /// <summary>
        /// Same comment lock for the physical clearance rule.
        /// </summary>
        public bool IsPhysicalClearanceCommentReadOnly => IsCommentReadOnly ||
                                                          IsNonDefaultRuleInheritedByType(RuleType.PhysicalClearance);

        #endregion

        #region IsRoutingNeckDownCommentReadOnly
        /// <summary>
        /// Same comment lock for the neck-down rule.
        /// </summary>
        public bool IsRoutingNeckDownCommentReadOnly => this.IsCommentReadOnly ||
                                                   this.IsNonDefaultRuleInheritedByType(RuleType.RoutingNeckDown);
        #endregion

        #endregion
    }
}
