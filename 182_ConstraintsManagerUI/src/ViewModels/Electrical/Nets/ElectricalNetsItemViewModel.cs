/*
 * Presents one net, net class or differential-pair scope in the electrical nets grid as a row of
 * routing and signal rules. Each displayed value is resolved from this scope's own constraint,
 * from an inherited ancestor constraint, or from the document default. Rule view models are
 * created lazily and cached per rule type, together with the ancestor constraint each came from.
 * Both caches are dropped whenever data changes, so the next read rebuilds them. Setters and rule
 * view model edits first copy an inherited rule into the scope's own constraint inside an undo
 * transaction, then change it. Changes are broadcast through messenger messages to same-scope
 * items, descendants and grid rows, and row refreshes are coalesced onto one background dispatcher
 * call.
 */
namespace ConstraintsManager.UI.ViewModels.Electrical.Nets
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Threading;

    using ConstraintsManager.Contracts;
    using ConstraintsManager.Contracts.DataModels;
    using ConstraintsManager.Contracts.DataModels.Constraints;
    using ConstraintsManager.Contracts.DataModels.ConstraintSets;
    using ConstraintsManager.Contracts.DataModels.Rules;
    using ConstraintsManager.Contracts.DataModels.Rules.Routing;
    using ConstraintsManager.Contracts.DataModels.Scopes;
    using ConstraintsManager.Contracts.Helpers;
    using ConstraintsManager.Contracts.Messages.Document;
    using ConstraintsManager.Contracts.Undo.Context;
    using ConstraintsManager.Contracts.Undo.ModInfo;
    using ConstraintsManager.Contracts.Views;

    using ConstraintsManager.UI.Infrastructure.Comparators;
    using ConstraintsManager.UI.Models;
    using ConstraintsManager.UI.Undo;
    using ConstraintsManager.UI.ViewModels.Clearances.Messages;
    using ConstraintsManager.UI.ViewModels.Common.Extensions;
    using ConstraintsManager.UI.ViewModels.Common.GridSource;
    using ConstraintsManager.UI.ViewModels.Common.Messages;
    using ConstraintsManager.UI.ViewModels.Common.Rules;
    using ConstraintsManager.UI.ViewModels.Common.Rules.HighSpeed;
    using ConstraintsManager.UI.ViewModels.Common.Rules.Routing;
    using ConstraintsManager.UI.ViewModels.Common.Rules.SignalIntegrity;
    using ConstraintsManager.UI.ViewModels.Common.ViewModels;
    using ConstraintsManager.UI.ViewModels.Electrical.Nets.Messages;

    using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
    using ConstraintsManager.Contracts.Services.Clearances.Analytics;

    using ConstraintsManager.UI.Analytics;
    using ConstraintsManager.UI.Helpers;

    using ConstraintsManager.UI.ViewModels.Common.Services;

    using Melnotro.Data.Dimensional;

    /// <summary>
    /// Row view model for one electrical scope. It extends the generic constraint-set holder and
    /// also answers schematic-directive and rule-info queries for the grid.
    /// </summary>
    public class ElectricalNetsItemViewModel :
        ConstraintSetHolderHierarchyItemViewModel<ElectricalNetsConstraintSetViewModel>,
        ISchematicDirectivesViewModel,
        IRuleInfoProvider
    {
        /// <summary>
        /// Default net scope, looked up once in the constructor. Whenever Scope equals it, reads
        /// and writes go to the document's default electrical and physical constraints instead of
        /// the per-scope dictionaries.
        /// </summary>
        private readonly IScopeData defaultScope;

        private readonly IConstraintDocument document;

        private readonly IElectricalNetHierarchySourceViewModel electricalNetHierarchySource;

        /// <summary>
        /// These rule types are shown through one aggregation view model, cached under
        /// RuleType.NotSet rather than under their own keys. A request for any of the four returns
        /// that shared view model, and invalidating one of them also drops the NotSet entry.
        /// </summary>
        private readonly HashSet<RuleType> aggregatedRules = new HashSet<RuleType>(new RuleType[]
        {
            RuleType.MaximumNumberOfVias,
            RuleType.MaxMinTotalLength,
            RuleType.MaxMinImpedance,
            RuleType.MaximumStubLength
        });
        /// <summary>
        /// Cache of rule view models keyed by rule type, plus NotSet for the aggregation view
        /// model. Entries are removed on data changes and rebuilt on the next read.
        /// CreateRuleViewModelImpl adds with Dictionary.Add, so a key must be gone before its view
        /// model is rebuilt.
        /// </summary>
        private readonly Dictionary<RuleType, BaseRuleViewModel> rules = new Dictionary<RuleType, BaseRuleViewModel>();

        /// <summary>
        /// Cache of the closest ancestor constraint that supplies each rule type. A stored null
        /// records that the lookup found no ancestor, so the hierarchy source is not asked again
        /// until the entry is removed.
        /// </summary>
        private readonly Dictionary<RuleType, IElectricalNetsConstraintData> ruleToLogicalParent = new Dictionary<RuleType, IElectricalNetsConstraintData>();

        /// <summary>
        /// Backing fields for the Aggregated* properties. They mirror the inheritance display of
        /// whichever aggregated rule type was requested last.
        /// </summary>
        private string aggregatedProjectionSourceDescription;
        private string aggregatedProjectionSourceTypeDescription;

        /// <summary>
        /// True while an InvalidateElectricalNetItemRowsMessage is queued on the dispatcher, and
        /// the posted callback clears it. Several edits in one dispatcher turn therefore send a
        /// single row refresh.
        /// </summary>
        private bool constraintChangedInvocationPending;

        /// <summary>
        /// Clone of the assigned constraint set, taken when editing starts. It is non-null only
        /// during an edit, and CancelEditConstraintSet restores the scope's rules from it.
        /// </summary>
        private IElectricalNetsConstraintSetData constraintSetSnapshot;

        /// <summary>
        /// Last rule type passed to GetRuleWithHierarchyByType. The aggregation view model reports
        /// RuleType.NotSet, so this field tells it and NavigateToProjectionSource which aggregated
        /// type is active.
        /// </summary>
        private RuleType currentActiveRuleType;

        private string currentAggregationRuleName;
        private bool isAggregatedInheritedFromProjectionSource;

        /// <summary>
        /// True during UpdateView. Property changes raised by a view refresh are then not treated
        /// as edits and are not written back to the document.
        /// </summary>
        private bool isUpdating;
        private bool showAggregatedInheritanceDescription;

        public ElectricalNetsItemViewModel(
            IElectricalNetHierarchySourceViewModel electricalNetHierarchySource,
            IScopeData scope,
            ElectricalNetsItemViewModel visualParentViewModel,
            IConstraintDocument document,
            ElectricalScopeType electricalScopeType,
            IViewModelBaseServices modelBaseServices) : base(DataDomain.Electrical, scope, visualParentViewModel, modelBaseServices)
        {
            this.document = document;
            this.ElectricalScopeType = electricalScopeType;
            this.defaultScope = Repository.Scopes.GetDefaultScope(ScopeType.Net);
            // The field is set to Empty before Initialize, so InitializeConstraintSets reads no
            // assignment yet. UpdateCurrentConstraintSet then replaces it with the set the scope's
            // constraint actually holds.
            this.constraintSet = ElectricalNetsConstraintSetViewModel.Empty;

            this.electricalNetHierarchySource = electricalNetHierarchySource;
            // Initialize passes true, so the current set is resolved without raising property
            // change notifications during construction.
            this.Initialize();
        }

        public override string ScopeTypeName => this.ElectricalScopeType.ToString();

        public ElectricalScopeType ElectricalScopeType { get; }

        /// <summary>
        /// Any value other than the Empty placeholder counts as assigned; Empty is also the entry
        /// that detaches a set.
        /// </summary>
        public override bool IsConstraintSetAssigned => !Equals(this.ConstraintSet, ElectricalNetsConstraintSetViewModel.Empty);

        public string RoutingTopologyProjectionSourceDescription => this.GetProjectSourceDescriptionByType(RuleType.RoutingTopology);
        public string RoutingTopologyProjectionSourceTypeDescription => this.GetProjectionSourceTypeDescriptionByType(RuleType.RoutingTopology);
        public bool ShowRoutingTopologyInheritanceDescription => this.ShowInheritanceDescriptionByType(RuleType.RoutingTopology);
        /// <summary>
        /// Editing is blocked when the view is read-only, when a set is assigned but not in edit
        /// mode, or when the matching schematic directive rule was imported from a read-only
        /// document. The other Is*ReadOnly properties use the same formula for their own rule type.
        /// </summary>
        public bool IsRoutingTopologyReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && !this.IsEditingConstraintSet) || this.IsRuleImportedFromReadOnlyDocument(RuleType.RoutingTopology);
        public bool IsRoutingTopologyInheritedFromProjectionSource => this.GetIsRuleInheritedByType(RuleType.RoutingTopology);

        /// <summary>
        /// Description of the effective routing topology rule, or null when neither this scope, an
        /// ancestor nor the visual parent supplies one. Reading it can create and cache the rule
        /// view model.
        /// </summary>
        public string RoutingTopology => this.GetOrCreateRuleWithHierarchyByTypeInternal<RoutingTopologyViewModel>(RuleType.RoutingTopology)?.Description;

        public string ImpedanceProjectionSourceDescription => this.GetProjectSourceDescriptionByType(RuleType.MaxMinImpedance);
        public string ImpedanceProjectionSourceTypeDescription => this.GetProjectionSourceTypeDescriptionByType(RuleType.MaxMinImpedance);
        public bool ShowImpedanceInheritanceDescription => this.ShowInheritanceDescriptionByType(RuleType.MaxMinImpedance);
        public bool IsImpedanceReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && !this.IsEditingConstraintSet) || this.IsRuleImportedFromReadOnlyDocument(RuleType.MaxMinImpedance);
        public bool IsImpedanceInheritedFromProjectionSource => this.GetIsRuleInheritedByType(RuleType.MaxMinImpedance);

        /// <summary>
        /// False when no impedance rule can be resolved, so a missing rule never shows a validation
        /// error.
        /// </summary>
        public bool HasMaxMinImpedanceValidationError =>
            this.GetOrCreateRuleWithHierarchyByTypeInternal<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance)?.HasValidationError ?? false;

        public string Impedance
        {
            get => this.GetOrCreateRuleWithHierarchyByTypeInternal<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance)?.Description;
            set
            {
                // A batch entry with two or more values sets min from the first and max from the
                // second; extra values are ignored. A one-value batch passes the whole original
                // text to the single-value overload, and an empty batch changes nothing. Plain
                // text such as "50" sets both min and max to "50".
                if (RuleFormatterHelper.IsBatchValues(value))
                {
                    var values = RuleFormatterHelper.GetBatchValues(value);
                    if (values.Count >= 2)
                    {
                        this.SetMinMaxImpedanceValue(values[0], values[1]);
                    }

                    if (values.Count == 1)
                    {
                        this.SetMinMaxImpedanceValue(value);
                    }
                }
                else
                {
                    this.SetMinMaxImpedanceValue(value);
                }
            }
        }

        public string AllLayerSetsProjectionSourceDescription => this.GetProjectSourceDescriptionByType(RuleType.RoutingLayers);
        public string AllLayerSetsProjectionSourceTypeDescription => this.GetProjectionSourceTypeDescriptionByType(RuleType.RoutingLayers);
        public bool ShowAllLayerSetsInheritanceDescription => this.ShowInheritanceDescriptionByType(RuleType.RoutingLayers);
        public bool IsAllLayerSetsReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && !this.IsEditingConstraintSet) || this.IsRuleImportedFromReadOnlyDocument(RuleType.RoutingLayers);
        public bool IsAllLayerSetsInheritedFromProjectionSource => this.GetIsRuleInheritedByType(RuleType.RoutingLayers);

        /// <summary>
        /// Shows the routing layers view model's Layers text rather than a Description.
        /// </summary>
        public string AllLayerSets => this.GetOrCreateRuleWithHierarchyByTypeInternal<RoutingLayersViewModel>(RuleType.RoutingLayers)?.Layers;

        public string MaximumViaCountProjectionSourceDescription => this.GetProjectSourceDescriptionByType(RuleType.MaximumNumberOfVias);
        public string MaximumViaCountProjectionSourceTypeDescription => this.GetProjectionSourceTypeDescriptionByType(RuleType.MaximumNumberOfVias);
        public bool ShowMaximumViaCountInheritanceDescription => this.ShowInheritanceDescriptionByType(RuleType.MaximumNumberOfVias);
        public bool IsMaximumViaCountReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && !this.IsEditingConstraintSet) || this.IsRuleImportedFromReadOnlyDocument(RuleType.MaximumNumberOfVias);
        public bool IsMaximumViaCountInheritedFromProjectionSource => this.GetIsRuleInheritedByType(RuleType.MaximumNumberOfVias);

        public string MaximumViaCount
        {
            get => this.GetOrCreateRuleWithHierarchyByTypeInternal<MaximumViaCountViewModel>(RuleType.MaximumNumberOfVias)?.Description;
            set
            {
                this.SetMaximumViaCountValue(value);
            }
        }

        public string MaxMinLengthProjectionSourceDescription => this.GetProjectSourceDescriptionByType(RuleType.MaxMinTotalLength);
        public string MaxMinLengthProjectionSourceTypeDescription => this.GetProjectionSourceTypeDescriptionByType(RuleType.MaxMinTotalLength);
        public bool ShowMaxMinLengthInheritanceDescription => this.ShowInheritanceDescriptionByType(RuleType.MaxMinTotalLength);
        public bool IsMaxMinLengthReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && !this.IsEditingConstraintSet) || this.IsRuleImportedFromReadOnlyDocument(RuleType.MaxMinTotalLength);
        public bool IsMaxMinLengthInheritedFromProjectionSource => this.GetIsRuleInheritedByType(RuleType.MaxMinTotalLength);

        /// <summary>
        /// Decides whether SetMinMaxLengthValue writes the delay fields or the length fields. It is
        /// false when no length rule resolves.
        /// </summary>
        public bool MaxMinLengthUseDelayUnits =>
            this.GetOrCreateRuleWithHierarchyByTypeInternal<LengthViewModel>(RuleType.MaxMinTotalLength)?.UseDelayUnits ?? false;

        public bool HasMaxMinLengthValidationError => this.GetOrCreateRuleWithHierarchyByTypeInternal<LengthViewModel>(RuleType.MaxMinTotalLength)?.HasValidationError ?? false;

        public string MaxMinLength
        {
            get => this.GetOrCreateRuleWithHierarchyByTypeInternal<LengthViewModel>(RuleType.MaxMinTotalLength)?.Description;
            set
            {
                // Splits input the same way as Impedance. Two or more batch values set min and
                // max, while one value or plain text sets both bounds to the same text through
                // SetLengthValue.
                if (RuleFormatterHelper.IsBatchValues(value))
                {
                    var values = RuleFormatterHelper.GetBatchValues(value);
                    if (values.Count >= 2)
                    {
                        this.SetMinMaxLengthValue(values[0], values[1]);
                    }

                    if (values.Count == 1)
                    {
                        this.SetLengthValue(value);
                    }
                }
                else
                {
                    this.SetLengthValue(value);
                }
            }
        }

        /// <summary>
        /// The MaxViaStubLength group is backed by RuleType.BackDrilling, which is not aggregated.
        /// The MaxStubLength group below uses MaximumStubLength, one of the aggregated types.
        /// </summary>
        public string MaxViaStubLengthProjectionSourceDescription => this.GetProjectSourceDescriptionByType(RuleType.BackDrilling);
        public string MaxViaStubLengthProjectionSourceTypeDescription => this.GetProjectionSourceTypeDescriptionByType(RuleType.BackDrilling);
        public bool ShowMaxViaStubLengthInheritanceDescription => this.ShowInheritanceDescriptionByType(RuleType.BackDrilling);
        public bool IsMaxViaStubLengthReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && !this.IsEditingConstraintSet) || this.IsRuleImportedFromReadOnlyDocument(RuleType.BackDrilling);
        public bool IsMaxViaStubLengthInheritedFromProjectionSource => this.GetIsRuleInheritedByType(RuleType.BackDrilling);

        public string MaxViaStubLength
        {
            get => this.GetOrCreateRuleWithHierarchyByTypeInternal<BackDrillingViewModel>(RuleType.BackDrilling)?.Description;
            set
            {
                this.SetMaxViaStubLengthValue(value);
            }
        }

        public bool IsMaxStubLengthInheritedFromProjectionSource => this.GetIsRuleInheritedByType(RuleType.MaximumStubLength);

        public string MaxStubLengthProjectionSourceDescription => this.GetProjectSourceDescriptionByType(RuleType.MaximumStubLength);
        public string MaxStubLengthProjectionSourceTypeDescription => this.GetProjectionSourceTypeDescriptionByType(RuleType.MaximumStubLength);
        public bool IsMaxStubLengthReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && !this.IsEditingConstraintSet) || this.IsRuleImportedFromReadOnlyDocument(RuleType.MaximumStubLength);
        public bool ShowMaxStubLengthInheritanceDescription => this.ShowInheritanceDescriptionByType(RuleType.MaximumStubLength);

        /// <summary>
        /// UpdateAggregatedInheritanceByRuleType sets this and the Aggregated* properties below
        /// from the matching per-type property of the active aggregated rule. One aggregated editor
        /// can thus show the inheritance note of whichever type it displays.
        /// </summary>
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

        public string CurrentAggregationRuleName
        {
            get => this.currentAggregationRuleName;
            set => this.Set(ref this.currentAggregationRuleName, value);
        }

        public string MaxStubLength
        {
            get
            {
                // Returns the rule's Length value as text rather than its Description. The result
                // is null when no stub length rule resolves.
                var vm = this.GetOrCreateRuleWithHierarchyByTypeInternal<StubLengthViewModel>(RuleType.MaximumStubLength);
                return vm?.Length.ToString();
            }

            set
            {
                this.SetMaxStubLengthValue(value);
            }
        }

        /// <summary>
        /// Raised through OnRuleViewModelChanged after a rule edit or a removal of rules.
        /// </summary>
        public event EventHandler RuleViewModelChanged;

        /// <summary>
        /// Raised whenever a SchematicDirectivesChangedMessage reaches this item.
        /// </summary>
        public event EventHandler SchematicDirectivesChanged;

        private void Initialize()
        {
            // Passing true suppresses the property change notifications that later refreshes
            // raise.
            this.InitializeConstraintSets(true);
        }

        internal void OnResetConstraintRuleMessage(ResetConstraintRuleMessage message)
        {
            // Resets in other data domains are ignored.
            if (message.DataDomain != DataDomain.Electrical)
            {
                return;
            }

            // For impedance, the message is ignored only when both the predefined flag and the
            // scope differ. An impedance reset on one non-predefined scope therefore also reaches
            // every other non-predefined item. Other rule types react only to their own scope.
            if (message.RuleType == RuleType.MaxMinImpedance)
            {
                if (this.Scope.IsPredefined != message.Scope.IsPredefined && !Equals(message.Scope, this.Scope))
                {
                    return;
                }
            }
            else if (!Equals(message.Scope, this.Scope))
            {
                return;
            }

            // Removing both cache entries makes the next read rebuild the view model from current
            // document data.
            this.rules.Remove(message.RuleType);
            this.ruleToLogicalParent.Remove(message.RuleType);
            this.UpdateView();
            this.UpdateConstraintSets();
            // Children clear their own caches, so inherited values below this item are re-resolved
            // as well.
            foreach (var item in this.Children)
            {
                item.ResetChildRulesState();
            }

            // This item is the sender, so its own OnInvalidateElectricalNetItemMessage skips the
            // message. Other items bound to the same scope drop their caches.
            Messenger.Send(new InvalidateElectricalNetItemMessage(this, this.Scope, message.RuleType));
        }

        internal void OnInvalidateElectricalNetItemMessage(InvalidateElectricalNetItemMessage message)
        {
            // Messages this item sent, and those for other scopes, are ignored.
            if (message.Sender == this || !Equals(message.Scope, this.Scope))
            {
                return;
            }

            // A specific rule type drops only that entry. A null type means the whole scope
            // changed, so both caches are cleared.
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
            // Lets the grid re-read the cells of this item after the caches were dropped.
            Messenger.Send(new InvalidateElectricalNetConstraintCellsMessage(this));
        }

        internal void OnApplicationPreferencesChangedMessage(ApplicationPreferencesChangedMessage message)
        {
            // Raises the seven read-only properties again so bindings re-query them after a
            // preferences change. They are computed on each get, so no cached value needs
            // resetting.
            this.OnPropertyChanged("IsRoutingTopologyReadOnly");
            this.OnPropertyChanged("IsImpedanceReadOnly");
            this.OnPropertyChanged("IsAllLayerSetsReadOnly");
            this.OnPropertyChanged("IsMaximumViaCountReadOnly");
            this.OnPropertyChanged("IsMaxMinLengthReadOnly");
            this.OnPropertyChanged("IsMaxViaStubLengthReadOnly");
            this.OnPropertyChanged("IsMaxStubLengthReadOnly");
        }

        internal void OnSchematicDirectivesChangedMessage(SchematicDirectivesChangedMessage message)
        {
            this.SchematicDirectivesChanged?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeConstraintSets(bool isInitialization = false)
        {
            // AvailableConstraintSets always starts with Empty, followed by a new view model for
            // each document set. Because the view models are new each time, entries are matched by
            // set data reference, never by view model identity.
            this.AvailableConstraintSets.Clear();
            this.AvailableConstraintSets.Add(ElectricalNetsConstraintSetViewModel.Empty);
            foreach (var constraintSetData in this.document.ElectricalNetsConstraintSets)
            {
                var item = new ElectricalNetsConstraintSetViewModel(constraintSetData, this.BaseServices);
                this.AvailableConstraintSets.Add(item);
            }

            var currentBoard = this.Repository.BoardInformation.GetBoardId();
            this.VisibleConstraintSets.Clear();
            // A current set that is not valid for this board stays visible at the top, followed by
            // a separator, so the selection can still be displayed.
            if (this.ConstraintSet.ConstraintSet != null && !this.ConstraintSet.ConstraintSet.IsValidForBoard(currentBoard, this.Repository.FeatureSupportInfoProvider))
            {
                this.VisibleConstraintSets.Add(this.ConstraintSet);
                this.VisibleConstraintSets.Add(new System.Windows.Controls.Separator());
            }

            // Keeps entries with no set data, such as the detach entry, plus every set valid for
            // the current board.
            this.VisibleConstraintSets.AddRange(this.AvailableConstraintSets.Where(@set =>
                @set.ConstraintSet is null || @set.ConstraintSet.IsValidForBoard(currentBoard, this.Repository.FeatureSupportInfoProvider)));

            // Runs last because it searches the freshly rebuilt AvailableConstraintSets.
            this.UpdateCurrentConstraintSet(isInitialization);
        }

        public bool IsEnabled(RuleType ruleType)
        {
            // An inherited rule takes the ancestor rule's flag. The default scope counts as
            // overriding every type, so it skips this step.
            if (!this.IsRuleOverriden(ruleType))
            {
                IRuleData parentRule = this.GetParentRule(ruleType);
                if (parentRule != null)
                {
                    return parentRule.IsEnabled;
                }
            }

            if (this.rules.TryGetValue(ruleType, out var ruleVm))
            {
                // A cached view model whose enabled state is unknown counts as disabled.
                return ruleVm.IsEnabled ?? false;
            }

            IPhysicalConstraintData physicalConstraint;
            // The default scope reads the document's default physical constraint; other scopes
            // look up their own, which may be missing.
            if (Equals(this.Scope, this.defaultScope))
            {
                physicalConstraint = this.document.DefaultPhysicalConstraint;
            }
            else
            {
                this.document.PhysicalConstraints.TryGetValue(this.Scope, out physicalConstraint);
            }

            // Enabled is the fallback: a missing physical constraint or a missing rule of that
            // type yields true. Only a physical rule with IsEnabled false returns false.
            return physicalConstraint == null || !physicalConstraint.RulesByTypeMap.TryGetValue(ruleType, out var rule) || rule.IsEnabled;
        }

        private IRuleData GetParentRule(RuleType ruleType)
        {
            // Null when no ancestor constraint is known, or when the ancestor lacks this rule
            // type.
            IElectricalNetsConstraintData constraint = this.GetLogicalParentByRuleType(ruleType);

            if (constraint != null && constraint.RulesByTypeMap.TryGetValue(ruleType, out var rule))
            {
                return rule;
            }

            return null;
        }

        public override string GetIntersectionTooltip()
        {
            // Formats the resource text with this item's name.
            return string.Format(Properties.Resources.ViewModel_NetClass_Intersection, this.Name);
        }

        protected override void CancelEditConstraintSet()
        {
            // Without a snapshot no edit is in progress, so cancelling does nothing.
            if (this.constraintSetSnapshot == null)
            {
                return;
            }

            this.IsEditingConstraintSet = false;

            if (this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint))
            {
                // ToDictionary copies the map first, because removing rules while enumerating
                // RulesByTypeMap itself would change the collection being iterated.
                foreach (var item in constraint.RulesByTypeMap.ToDictionary(pair => pair.Key, x => x.Value))
                {
                    this.Repository.ElectricalDomain.RemoveElectricalNetsRule(this.document, constraint, item.Key);
                }
            }

            // Re-adds each snapshot rule to the scope's constraint, returning it to the state
            // before editing began.
            foreach (var item in this.constraintSetSnapshot.RulesByTypeMap)
            {
                this.Repository.ElectricalDomain.AddElectricalNetsRule(this.document, constraint, item.Value);
            }

            // Discards the compound undo transaction opened by StartEditConstraintSet, so the
            // cancelled edit leaves no undo entry.
            this.UndoManager.CancelCompoundTransaction();

            this.ResetChildRulesState();
            this.UpdateSetRelatedProperties();

            // Posts one background row refresh unless one is already queued. The callback clears
            // the flag, so later changes can post again.
            if (!this.constraintChangedInvocationPending)
            {
                Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                {
                    Messenger.Send(new InvalidateElectricalNetItemRowsMessage(this));
                    this.constraintChangedInvocationPending = false;
                }, DispatcherPriority.Background);
                this.constraintChangedInvocationPending = true;
            }

            this.OnConstraintSetChanged();
            // Cleared last, so a repeated cancel returns early until a new edit starts.
            this.constraintSetSnapshot = null;

            this.InvalidateHierarchyIfRequired(this.Scope);
        }

        protected override void StartEditConstraintSet()
        {
            // Opens a compound undo transaction that SaveConstraintSet finishes or
            // CancelEditConstraintSet cancels. Rule edits made in between join it as one undo
            // step.
            var context = ConstraintModificationContext.Create(
                string.Format(Properties.Resources.UndoCmdDesc_EditConstraintSet, this.ConstraintSet.Name), DataDomain.Electrical, this.Scope, true);
            this.UndoManager.BeginCompoundTransaction(context);

            this.IsEditingConstraintSet = true;

            // snapshot need for apply cancel
            this.constraintSetSnapshot = this.Repository.ElectricalDomain.CloneElectricalNetsConstraintSet(this.ConstraintSet.ConstraintSet);
            // Re-raises read-only and inheritance states, which depend on IsEditingConstraintSet.
            this.UpdateSetRelatedProperties();
        }

        protected override void SaveConstraintSet()
        {
            // Edit mode and snapshot are cleared before the save, so read-only states already
            // reflect the finished edit.
            this.IsEditingConstraintSet = false;
            this.constraintSetSnapshot = null;
            this.UpdateSetRelatedProperties();
            if (this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint))
            {
                // Routing topology pin pairs are regenerated before the set is updated from the
                // scope's rules, so the saved topology matches current data.
                this.GetOrCreateRuleWithHierarchyByTypeInternal<RoutingTopologyViewModel>(RuleType.RoutingTopology).RegeneratePinPairs();
                var modificationContext = ModificationContext.Create(
                    Properties.Resources.UndoCmdDesc_SaveConstraintSet,
                    DataDomain.Electrical);

                using (this.UndoManager.StartTransaction(modificationContext))
                {
                    // Writes the scope's edited rules back into the assigned set as its own
                    // transaction inside the compound one.
                    this.Repository.ElectricalDomain.UpdateElectricalNetsConstraintSetFromData(this.document, constraint, this.Repository);
                }
            }

            // Closes the compound transaction even when the scope has no constraint entry and
            // nothing was written.
            this.UndoManager.FinishCompoundTransaction();

            // Drops this item's caches and the children's cached rules so everything re-reads the
            // saved data.
            this.ResetChildRulesState();

            // refresh all docs with this constraintSetId
            Messenger.Send(new ConstraintSetChangedMessage(this, DataDomain.Electrical, this.ConstraintSet.ConstraintSet));
        }

        private bool ShowInheritanceDescriptionByType(RuleType ruleType)
        {
            // The default scope is the root of inheritance, so it never shows an inheritance note.
            if (Equals(this.Scope, this.defaultScope))
            {
                return false;
            }

            // Aggregated types show the note only when this scope doesn't own the rule and an
            // ancestor does. If no source has the rule, no note appears.
            if (this.aggregatedRules.Contains(ruleType))
            {
                // Check if any aggregated rule of current type is overriden on the board level
                if (this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint)
                    && constraint.RulesByTypeMap.ContainsKey(ruleType))
                {
                    return false;
                }

                var parentConstraint = this.GetLogicalParentByRuleType(ruleType);

                return parentConstraint != null && parentConstraint.RulesByTypeMap.ContainsKey(ruleType);
            }

            // For other types, an owned rule shows the note only while a set is assigned. An
            // unowned rule shows it, and so does a scope with no constraint entry.
            if (this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var netConstraint))
            {
                return !netConstraint.RulesByTypeMap.ContainsKey(ruleType) || this.IsConstraintSetAssigned;
            }

            return true;
        }

        private bool IsNonDefaultRuleInheritedByType(RuleType ruleType)
        {
            // The default scope never counts as inheriting; otherwise inherited means the scope's
            // constraint lacks the type.
            if (Equals(this.Scope, this.defaultScope))
            {
                return false;
            }

            return !this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var netConstraint) ||
                   !netConstraint.RulesByTypeMap.ContainsKey(ruleType);
        }

        protected override void NavigateToProjectionSource(BaseRuleViewModel ruleViewModel)
        {
            // For the aggregated rule View Model, navigate to the active one
            var ruleType = ruleViewModel.RuleType == RuleType.NotSet ? this.currentActiveRuleType : ruleViewModel.RuleType;
            // GetConstraintByRuleType falls back to the document default constraint when neither
            // this scope nor an ancestor owns the rule.
            var projectionSource = this.GetConstraintByRuleType(ruleType);
            this.Messenger.Send(new ElectricalNetsCellNavigationMessage(this, projectionSource.Scope, ruleType));
        }

        /// <summary>
        /// Every property raised here is computed on each get, so notifying bindings is all that is
        /// needed after an assignment or edit-mode change.
        /// </summary>
        private void UpdateSetRelatedProperties()
        {
            this.OnPropertyChanged("IsConstraintSetAssigned");
            this.OnPropertyChanged("ConstraintSet");

            this.UpdateInheritanceProperties();

            this.OnPropertyChanged("IsRoutingTopologyInheritedFromProjectionSource");
            this.OnPropertyChanged("IsImpedanceInheritedFromProjectionSource");
            this.OnPropertyChanged("IsAllLayerSetsInheritedFromProjectionSource");
            this.OnPropertyChanged("IsMaximumViaCountInheritedFromProjectionSource");
            this.OnPropertyChanged("IsMaxMinLengthInheritedFromProjectionSource");
            this.OnPropertyChanged("IsMaxViaStubLengthInheritedFromProjectionSource");
            this.OnPropertyChanged("IsMaxStubLengthInheritedFromProjectionSource");

            this.OnPropertyChanged("RoutingTopologyProjectionSourceDescription");
            this.OnPropertyChanged("ImpedanceProjectionSourceDescription");
            this.OnPropertyChanged("AllLayerSetsProjectionSourceDescription");
            this.OnPropertyChanged("MaximumViaCountProjectionSourceDescription");
            this.OnPropertyChanged("MaxMinLengthProjectionSourceDescription");
            this.OnPropertyChanged("MaxViaStubLengthProjectionSourceDescription");
            this.OnPropertyChanged("MaxStubLengthProjectionSourceDescription");

            this.OnPropertyChanged("RoutingTopologyProjectionSourceTypeDescription");
            this.OnPropertyChanged("ImpedanceProjectionSourceTypeDescription");
            this.OnPropertyChanged("AllLayerSetsProjectionSourceTypeDescription");
            this.OnPropertyChanged("MaximumViaCountProjectionSourceTypeDescription");
            this.OnPropertyChanged("MaxMinLengthProjectionSourceTypeDescription");
            this.OnPropertyChanged("MaxViaStubLengthProjectionSourceTypeDescription");
            this.OnPropertyChanged("MaxStubLengthProjectionSourceTypeDescription");

            this.OnPropertyChanged("IsRoutingTopologyReadOnly");
            this.OnPropertyChanged("IsImpedanceReadOnly");
            this.OnPropertyChanged("IsAllLayerSetsReadOnly");
            this.OnPropertyChanged("IsMaximumViaCountReadOnly");
            this.OnPropertyChanged("IsMaxMinLengthReadOnly");
            this.OnPropertyChanged("IsMaxViaStubLengthReadOnly");
            this.OnPropertyChanged("IsMaxStubLengthReadOnly");

            // Comment read-only states also depend on edit mode and set assignment.
            this.UpdateCommentProperties();
        }

        private void UpdateInheritanceProperties()
        {
            this.OnPropertyChanged("ShowRoutingTopologyInheritanceDescription");
            this.OnPropertyChanged("ShowImpedanceInheritanceDescription");
            this.OnPropertyChanged("ShowAllLayerSetsInheritanceDescription");
            this.OnPropertyChanged("ShowMaximumViaCountInheritanceDescription");
            this.OnPropertyChanged("ShowMaxMinLengthInheritanceDescription");
            this.OnPropertyChanged("ShowMaxViaStubLengthInheritanceDescription");
            this.OnPropertyChanged("ShowMaxStubLengthInheritanceDescription");
        }

        private void UpdateCommentProperties()
        {
            this.OnPropertyChanged("IsRoutingTopologyCommentReadOnly");
            this.OnPropertyChanged("IsRoutingLayersCommentReadOnly");
            this.OnPropertyChanged("IsMaxViaStubLengthCommentReadOnly");
        }

        protected override void OnConstraintSetChanged()
        {
            base.OnConstraintSetChanged();
            // Rebuilds the set lists after the base handling, so they reflect the new assignment.
            this.InitializeConstraintSets();
        }

        protected override void UpdateConstraintSet(ElectricalNetsConstraintSetViewModel setData)
        {
            // Individual rule edits made while applying the selection are kept out of the
            // "EditRules" analytics.
            using (this.BaseServices.AnalyticsService?.Suppress("EditRules"))
            {
                // The undo description depends on IsConstraintSetAssigned at call time. An
                // assignment names the set, and anything else uses the detach text.
                var context = ConstraintModificationContext.Create(
                    this.IsConstraintSetAssigned ? string.Format(Properties.Resources.UndoCmdDesc_AssignElectricalNetsConstraintSet, this.constraintSet.Name) : Properties.Resources.UndoCmdDesc_DetachElectricalNetsConstraintSet,
                    DataDomain.Electrical,
                    this.Scope,
                    false);

                using (this.UndoManager.StartTransaction(context))
                {
                    IElectricalNetsConstraintData constraint;
                    // The default scope uses the document default constraint. Other scopes use
                    // their own entry, which is created on first assignment.
                    if (Equals(this.Scope, this.defaultScope))
                    {
                        constraint = this.document.DefaultElectricalNetsConstraint;
                    }
                    else if (!this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out constraint))
                    {
                        constraint = this.Repository.ElectricalDomain.CreateElectricalNetsConstraint(this.document, this.Scope);
                    }

                    if (this.IsConstraintSetAssigned)
                    {
                        this.Repository.ElectricalDomain.AssignConstraintSet(setData.ConstraintSet, constraint);
                        // After linking, each rule of the set is cloned into the constraint, so
                        // the scope's rules match the set and the set's own rule objects stay
                        // separate.
                        this.UpdateRulesFromConstraintSet(setData.ConstraintSet, constraint);
                    }
                    else
                    {
                        this.Repository.ElectricalDomain.DetachConstraintSet(constraint);
                    }
                }

                // After the undo transaction closes, the set lists, set-related properties and the
                // current cell are refreshed, and one row refresh is posted.
                this.OnConstraintSetChanged();
                this.UpdateSetRelatedProperties();
                Messenger.Send(new InvalidateCurrentCellMessage(this));

                if (!this.constraintChangedInvocationPending)
                {
                    Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                    {
                        Messenger.Send(new InvalidateElectricalNetItemRowsMessage(this));
                        this.constraintChangedInvocationPending = false;
                    }, DispatcherPriority.Background);
                    this.constraintChangedInvocationPending = true;
                }

                this.InvalidateHierarchyIfRequired(this.Scope);
                // Re-matches ConstraintSet against the rebuilt list, whose view models are new
                // instances.
                this.UpdateCurrentConstraintSet();
            }
        }

        // What this does: Gets rule for specified type with settings propagation hierarchy.
        // Returns settings from a proper data source, does not set settings to the rule - it's mostly a read method.
        public override BaseRuleViewModel GetRuleWithHierarchyByType(RuleType ruleType)
        {
            // Recorded on every request, not only aggregated ones, so the field always holds the
            // last type asked for.
            this.currentActiveRuleType = ruleType;
            var originalRuleType = ruleType;
            // Aggregated types are looked up under NotSet. A request for MaxMinImpedance returns
            // the same view model as one for MaximumNumberOfVias.
            if (this.aggregatedRules.Contains(ruleType))
            {
                ruleType = RuleType.NotSet;
            }

            // If custom rule view exists
            if (this.rules.TryGetValue(ruleType, out var customRuleView))
            {
                if (this.aggregatedRules.Contains(originalRuleType))
                {
                    // Refreshes the shared Aggregated* properties for the requested type, even
                    // when the cached view model is reused.
                    this.UpdateAggregatedInheritanceByRuleType(originalRuleType);
                }

                if (customRuleView is BaseRangeAggregationRuleViewModel xSignalsAggregationRuleViewModel)
                {
                    // Tells the aggregation view model which member type it currently represents.
                    xSignalsAggregationRuleViewModel.CurrentRuleType = this.currentActiveRuleType;
                }

                return customRuleView;
            }

            // If creating Aggregation Rule
            if (ruleType == RuleType.NotSet)
            {
                // Building the aggregation view model creates or reuses the four member view
                // models, and each is cached under its own key. The aggregation itself is cached
                // under NotSet, and its edits go through OnRuleViewModelPropertyChanged like any
                // other rule.
                var aggregationRule = new ElectricalNetsRangeAggregationRuleViewModel(this, this.document, this.Scope, this.BaseServices,
                    this.currentActiveRuleType);

                aggregationRule.RegisterRule(this.GetOrCreateRuleWithHierarchyByTypeInternal<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance));
                aggregationRule.RegisterRule(this.GetOrCreateRuleWithHierarchyByTypeInternal<LengthViewModel>(RuleType.MaxMinTotalLength));
                aggregationRule.RegisterRule(this.GetOrCreateRuleWithHierarchyByTypeInternal<MaximumViaCountViewModel>(RuleType.MaximumNumberOfVias));
                aggregationRule.RegisterRule(this.GetOrCreateRuleWithHierarchyByTypeInternal<StubLengthViewModel>(RuleType.MaximumStubLength));

                aggregationRule.PropertyChanged += this.OnRuleViewModelPropertyChanged;

                this.rules.Add(ruleType, aggregationRule);
                this.UpdateAggregatedInheritanceByRuleType(originalRuleType);

                return aggregationRule;
            }

            // if creating usual rule
            return this.CreateRuleWithHierarchyByType<BaseRuleViewModel>(ruleType);
        }

        private void UpdateAggregatedInheritanceByRuleType(RuleType ruleType)
        {
            // Builds the aggregated editor's title from the localized name of the requested type.
            this.CurrentAggregationRuleName = string.Format(
                Properties.Resources.ViewModel_Rule_AggregationRuleNameFormat,
                LocalizationHelper.GetLocalizedString(ruleType));

            // Types other than the four aggregated ones leave the Aggregated* properties
            // unchanged.
            switch (ruleType)
            {
                case RuleType.MaxMinTotalLength:
                    this.ShowAggregatedInheritanceDescription = this.ShowMaxMinLengthInheritanceDescription;
                    this.IsAggregatedInheritedFromProjectionSource = this.IsMaxMinLengthInheritedFromProjectionSource;
                    this.AggregatedProjectionSourceDescription = this.MaxMinLengthProjectionSourceDescription;
                    this.AggregatedProjectionSourceTypeDescription = this.MaxMinLengthProjectionSourceTypeDescription;
                    break;
                case RuleType.MaxMinImpedance:
                    this.ShowAggregatedInheritanceDescription = this.ShowImpedanceInheritanceDescription;
                    this.IsAggregatedInheritedFromProjectionSource = this.IsImpedanceInheritedFromProjectionSource;
                    this.AggregatedProjectionSourceDescription = this.ImpedanceProjectionSourceDescription;
                    this.AggregatedProjectionSourceTypeDescription = this.ImpedanceProjectionSourceTypeDescription;

                    break;
                case RuleType.MaximumNumberOfVias:
                    this.ShowAggregatedInheritanceDescription = this.ShowMaximumViaCountInheritanceDescription;
                    this.IsAggregatedInheritedFromProjectionSource = this.IsMaximumViaCountInheritedFromProjectionSource;
                    this.AggregatedProjectionSourceDescription = this.MaximumViaCountProjectionSourceDescription;
                    this.AggregatedProjectionSourceTypeDescription = this.MaximumViaCountProjectionSourceTypeDescription;
                    break;
                case RuleType.MaximumStubLength:
                    this.ShowAggregatedInheritanceDescription = this.ShowMaxStubLengthInheritanceDescription;
                    this.IsAggregatedInheritedFromProjectionSource = this.IsMaxStubLengthInheritedFromProjectionSource;
                    this.AggregatedProjectionSourceDescription = this.MaxStubLengthProjectionSourceDescription;
                    this.AggregatedProjectionSourceTypeDescription = this.MaxStubLengthProjectionSourceTypeDescription;
                    break;
            }
        }

        private void UpdateRulesFromConstraintSet(IElectricalNetsConstraintSetData setData, IElectricalNetsConstraintData constraint)
        {
            // Each set rule is cloned before it is added, so later edits to the scope don't change
            // the set. The type's cache entries here and in every child are dropped so they
            // rebuild over the new data.
            foreach (var item in setData.RulesByTypeMap)
            {
                var rule = this.Repository.Rules.CloneRule(item.Value, false);
                this.Repository.ElectricalDomain.AddElectricalNetsRule(this.document, constraint, rule);
                this.ruleToLogicalParent.Remove(item.Key);
                this.rules.Remove(item.Key);

                // A routing topology rule also pushes its topology data into the view model, and
                // down to children for a class.
                this.UpdateRoutingTopologyFromRuleData(rule);

                foreach (var child in this.Children)
                {
                    child.TryUpdateRuleState(item.Key);
                }
            }
        }

        private void UpdateRoutingTopologyFromRuleData(IRuleData ruleData)
        {
            // Other rule types are ignored.
            if (ruleData is not IRoutingTopologyData routingTopologyData)
            {
                return;
            }

            var customData = new RoutingTopologyCustomData(routingTopologyData.TopologyData);
            this.GetOrCreateRuleWithHierarchyByTypeInternal<RoutingTopologyViewModel>(RuleType.RoutingTopology).UpdateFromTopologyData(customData);

            // A net class passes the same topology down to each child item, recursing through
            // nested classes. A single net stops here.
            if (!this.IsClass)
            {
                return;
            }

            foreach (var child in this.Children.OfType<ElectricalNetsItemViewModel>())
            {
                child.UpdateRoutingTopologyFromRuleData(ruleData);
            }
        }

        private TRule GetExistingRuleWithHierarchyByType<TRule>(RuleType ruleType)
            where TRule : BaseRuleViewModel
        {
            // Try to get rule VM from cache
            if (this.rules.TryGetValue(ruleType, out var rule))
            {
                return rule as TRule;
            }

            return null;
        }

        private TRule GetOrCreateRuleWithHierarchyByTypeInternal<TRule>(RuleType ruleType)
            where TRule : BaseRuleViewModel
        {
            // Try to get rule VM from cache
            if (this.rules.TryGetValue(ruleType, out var rule))
            {
                return (TRule)rule;
            }

            return this.CreateRuleWithHierarchyByType<TRule>(ruleType);
        }

        private TRule CreateRuleWithHierarchyByType<TRule>(RuleType ruleType)
            where TRule : BaseRuleViewModel
        {
            // Sources are tried in order: the default constraint for the default scope, this
            // scope's own constraint when it has the rule, the closest logical ancestor, then the
            // visual parent's effective constraint. The default constraint may still lack the
            // type, which gives null.
            if (Equals(this.Scope, this.defaultScope))
            {
                return this.CreateRuleViewModel<TRule>(this.document.DefaultElectricalNetsConstraint, ruleType, false);
            }

            if (this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraintData)
                && constraintData.RulesByTypeMap.ContainsKey(ruleType))
            {
                return this.CreateRuleViewModel<TRule>(constraintData, ruleType, false);
            }

            var parentConstraint = this.GetLogicalParentByRuleType(ruleType)
                                   ?? (this.VisualParent as ElectricalNetsItemViewModel)?.GetConstraintByRuleType(ruleType);

            // With no source anywhere, there is nothing to show and nothing is cached.
            if (parentConstraint == null)
            {
                return null;
            }

            // Inherited rules are built with isProjection true. The view model then edits a clone,
            // and the ancestor's data changes only through the Add* methods.
            return this.CreateRuleViewModel<TRule>(parentConstraint, ruleType, true);
        }

        private string GetProjectionSourceTypeDescriptionByType(RuleType ruleType)
        {
            // An assigned set labels every value as coming from the constraint set.
            if (this.IsConstraintSetAssigned)
            {
                return Properties.Resources.ViewModel_Rule_ConstraintSet;
            }

            if (this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint)
                && constraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                // An owned rule has no source label.
                return string.Empty;
            }

            var scope = this.GetLogicalParentByRuleType(ruleType)?.Scope;
            if (scope != null)
            {
                // Only class ancestors get a label: net class or differential pair class. Other
                // scope kinds give an empty string.
                return scope.ScopeType switch
                {
                    ScopeType.Net when scope.IsClass => Properties.Resources.ViewModel_Clearances_NetClass,
                    ScopeType.DifferentialPair when scope.IsClass => Properties.Resources.ViewModel_Clearances_DiffPairClass,
                    _ => string.Empty
                };
            }

            return string.Empty;
        }

        private string GetProjectSourceDescriptionByType(RuleType ruleType)
        {
            // With a set assigned, the source is the set's name.
            if (this.IsConstraintSetAssigned)
            {
                return this.ConstraintSet?.Name;
            }

            if (!this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint)
                || !constraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                // An unowned rule names the ancestor scope, or gives null when there is no
                // ancestor.
                return this.GetLogicalParentByRuleType(ruleType)?.Scope.Name;
            }

            return string.Empty;
        }

        private bool GetIsRuleInheritedByType(RuleType ruleType)
        {
            // Inherited means not owned. The result is true when the scope has no constraint entry
            // or its entry lacks the type, and the setters use it to decide whether to copy the
            // rule into the scope first.
            if (this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint))
            {
                return !constraint.RulesByTypeMap.ContainsKey(ruleType);
            }

            return true;
        }

        // Apply changes from ViewModel
        private void OnRuleViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Changes raised during UpdateView are ignored, so refreshes never become overrides.
            if (!(sender is BaseRuleViewModel ruleVm) || this.isUpdating)
            {
                return;
            }

            // Any property the view model doesn't mark as internal turns an inherited rule into an
            // owned one before the rest of the handling runs.
            if (!ruleVm.IsInternalProperty(e.PropertyName))
            {
                if (Equals(this.Scope, this.defaultScope))
                {
                    this.AddRuleToDefaultElectricalConstraint(ruleVm, e);
                }
                else
                {
                    this.AddRuleToElectricalConstraint(ruleVm, e);
                }
            }

            // Trackable properties also make children drop their cached view model for this type,
            // so they pick up the new inherited value.
            if (sender is ITrackableViewModel trackableSender && trackableSender.IsSupportTracking(e.PropertyName))
            {
                foreach (var child in this.Children)
                {
                    child.TryUpdateRuleState(ruleVm.RuleType);
                }
            }

            // Local properties skip the row refresh. Other properties post one background refresh,
            // coalesced by the pending flag.
            if (!this.constraintChangedInvocationPending && !ruleVm.IsLocalProperty(e.PropertyName))
            {
                Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                {
                    Messenger.Send(new InvalidateElectricalNetItemRowsMessage(this));
                    this.constraintChangedInvocationPending = false;
                }, DispatcherPriority.Background);
                this.constraintChangedInvocationPending = true;
            }

            // Rebuilds the view models that the Add* methods just dropped from the cache.
            this.UpdateRulesStates();
            this.UpdateInheritanceProperties();
            this.UpdateCommentProperties();

            if (!ruleVm.IsLocalProperty(e.PropertyName))
            {
                // Only non-local properties tell other same-scope items and the hierarchy to
                // re-resolve this rule type.
                this.InvalidateHierarchyIfRequired(this.Scope, ruleVm.RuleType);
            }

            this.OnRuleViewModelChanged();
        }

        private void AddRuleToDefaultElectricalConstraint(BaseRuleViewModel ruleVm, System.ComponentModel.PropertyChangedEventArgs propertyChangedArgs)
        {
            var constraint = this.document.DefaultElectricalNetsConstraint;
            // Runs only while the default constraint lacks a rule of the view model's type. After
            // the rule is added, later edits of that type change the owned rule directly.
            if (constraint != null && !constraint.RulesByTypeMap.ContainsKey(ruleVm.RuleType))
            {
                // Doing this with checking from every property
                if (ruleVm.RuleType == RuleType.NotSet)
                {
                    // The aggregation view model reports NotSet, so the rule added is the member
                    // behind the changed property. The member's and the aggregation's cache
                    // entries are both dropped, so each rebuilds over the owned data.
                    var xSignalsAggregationRuleViewModel = (ElectricalNetsRangeAggregationRuleViewModel)ruleVm;
                    var rule = xSignalsAggregationRuleViewModel.GetSourceObject(propertyChangedArgs.PropertyName);
                    if (rule != null)
                    {
                        this.Repository.ElectricalDomain.AddDefaultElectricalNetsRule(this.document, rule);
                        this.ruleToLogicalParent.Remove(rule.RuleType);
                        this.rules.Remove(rule.RuleType);
                        ElectricalRulesSynchronizationHelper.CreateElectricalDiffPairRuleByDifferentDomainIfRequired(this.BaseServices, this.document, this.Scope, rule);
                    }

                    this.ruleToLogicalParent.Remove(ruleVm.RuleType);
                    this.rules.Remove(ruleVm.RuleType);
                    return;
                }

                // A regular rule adds its own source object. A differential-pair counterpart in
                // another domain may be created from it.
                this.Repository.ElectricalDomain.AddDefaultElectricalNetsRule(this.document, ruleVm.GetSourceObject());
                this.ruleToLogicalParent.Remove(ruleVm.RuleType);
                this.rules.Remove(ruleVm.RuleType);
                ElectricalRulesSynchronizationHelper.CreateElectricalDiffPairRuleByDifferentDomainIfRequired(this.BaseServices, this.document, this.Scope, ruleVm.GetSourceObject());
            }
        }

        private void AddRuleToElectricalConstraint(BaseRuleViewModel ruleVm, System.ComponentModel.PropertyChangedEventArgs propertyChangedArgs)
        {
            // A non-default scope without an entry gets a new constraint here on its first
            // override.
            if (!this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint)
                && !Equals(this.Scope, this.defaultScope))
            {
                constraint = this.Repository.ElectricalDomain.CreateElectricalNetsConstraint(this.document, this.Scope);
            }

            // Same flow as the default-constraint version, but against this scope's own
            // constraint. Once the rule type is owned, nothing is added again.
            if (constraint != null && !constraint.RulesByTypeMap.ContainsKey(ruleVm.RuleType))
            {
                // Doing this with checking from every property
                if (ruleVm.RuleType == RuleType.NotSet)
                {
                    var xSignalsAggregationRuleViewModel = (ElectricalNetsRangeAggregationRuleViewModel)ruleVm;
                    var rule = xSignalsAggregationRuleViewModel.GetSourceObject(propertyChangedArgs.PropertyName);
                    if (rule != null)
                    {
                        this.Repository.ElectricalDomain.AddElectricalNetsRule(this.document, constraint, rule);
                        this.ruleToLogicalParent.Remove(rule.RuleType);
                        this.rules.Remove(rule.RuleType);
                        ElectricalRulesSynchronizationHelper.CreateElectricalDiffPairRuleByDifferentDomainIfRequired(this.BaseServices, this.document, this.Scope, rule);
                    }

                    this.ruleToLogicalParent.Remove(ruleVm.RuleType);
                    this.rules.Remove(ruleVm.RuleType);
                    return;
                }

                this.Repository.ElectricalDomain.AddElectricalNetsRule(this.document, constraint, ruleVm.GetSourceObject());
                this.ruleToLogicalParent.Remove(ruleVm.RuleType);
                this.rules.Remove(ruleVm.RuleType);
                ElectricalRulesSynchronizationHelper.CreateElectricalDiffPairRuleByDifferentDomainIfRequired(this.BaseServices, this.document, this.Scope, ruleVm.GetSourceObject());
            }
        }

        private void UpdateRulesStates()
        {
            // Forces six rule view models back into the cache after edits removed them. Each call
            // creates a view model only when the cache lacks that type.
            this.GetOrCreateRuleWithHierarchyByTypeInternal<RoutingTopologyViewModel>(RuleType.RoutingTopology);
            this.GetOrCreateRuleWithHierarchyByTypeInternal<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance);
            this.GetOrCreateRuleWithHierarchyByTypeInternal<RoutingLayersViewModel>(RuleType.RoutingLayers);
            this.GetOrCreateRuleWithHierarchyByTypeInternal<MaximumViaCountViewModel>(RuleType.MaximumNumberOfVias);
            this.GetOrCreateRuleWithHierarchyByTypeInternal<LengthViewModel>(RuleType.MaxMinTotalLength);
            this.GetOrCreateRuleWithHierarchyByTypeInternal<BackDrillingViewModel>(RuleType.BackDrilling);
        }

        public override void TryUpdateRuleState(RuleType ruleType)
        {
            // Drops this item's entries for the type, then repeats the drop for every descendant.
            this.ruleToLogicalParent.Remove(ruleType);
            this.rules.Remove(ruleType);

            // NotSet stands for the aggregation view model, so all four member types are dropped
            // too. An aggregated member type also drops NotSet. For example, MaxMinImpedance
            // removes MaxMinImpedance and NotSet here and in each descendant.
            if (ruleType == RuleType.NotSet)
            {
                foreach (var aggregatedRuleType in this.aggregatedRules)
                {
                    this.ruleToLogicalParent.Remove(aggregatedRuleType);
                    this.rules.Remove(aggregatedRuleType);
                }
            }
            else if (this.aggregatedRules.Contains(ruleType))
            {
                this.ruleToLogicalParent.Remove(RuleType.NotSet);
                this.rules.Remove(RuleType.NotSet);
            }

            foreach (var child in this.Children)
            {
                child.TryUpdateRuleState(ruleType);
            }
        }

        private TRule CreateRuleViewModel<TRule>(IElectricalNetsConstraintData constraintData, RuleType ruleType, bool isProjection)
            where TRule : BaseRuleViewModel
        {
            // Null when the chosen constraint has no rule of this type.
            if (!constraintData.RulesByTypeMap.TryGetValue(ruleType, out var ruleData))
            {
                return null;
            }

            // Projections clone the ancestor's rule data, so the view model never edits the
            // ancestor's rule object.
            if (isProjection)
            {
                ruleData = this.Repository.Rules.CloneRule(ruleData, false);
            }

            return this.CreateRuleViewModelImpl<TRule>(ruleData);
        }

        private TRule CreateRuleViewModelImpl<TRule>(IRuleData ruleData)
            where TRule : BaseRuleViewModel
        {
            // The factory's result is cast to TRule, so the factory must build the matching view
            // model class for this rule data.
            var ruleViewModel = (TRule)this.BaseServices.RuleFactory.Construct(ruleData, this);
            this.SetupViewModel(ruleViewModel);
            // Add throws if the type is already cached, so callers check or clear the entry first.
            this.rules.Add(ruleData.RuleType, ruleViewModel);
            return ruleViewModel;
        }

        private void SetupViewModel(BaseRuleViewModel ruleViewModel)
        {
            // Subscribing here routes every rule edit through OnRuleViewModelPropertyChanged.
            ruleViewModel.PropertyChanged += this.OnRuleViewModelPropertyChanged;

            if (ruleViewModel is RoutingTopologyViewModel routingTopologyViewModel)
            {
                // Routing topology view models also need the scope, document and services.
                routingTopologyViewModel.Setup(this.Scope, this.document, this.BaseServices);
            }
        }

        private IElectricalNetsConstraintData GetConstraintByRuleType(RuleType ruleType)
        {
            // The effective source constraint is this scope's own when it has the rule, then the
            // ancestor's, then the document default.
            if (this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint)
                && constraint.RulesByTypeMap.ContainsKey(ruleType))
            {
                return constraint;
            }

            return this.GetLogicalParentByRuleType(ruleType) ?? this.document.DefaultElectricalNetsConstraint;
        }

        public bool IsRuleOverriden(RuleType ruleType)
        {
            // The default scope is the root, so it counts as overriding every rule type.
            if (Equals(this.Scope, this.defaultScope))
            {
                return true;
            }

            return this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint)
                   && constraint.RulesByTypeMap.ContainsKey(ruleType);
        }

        public override bool HasOverridenRules()
        {
            // The default scope always counts as having overrides. Other scopes need at least one
            // owned rule.
            if (Equals(this.Scope, this.defaultScope))
            {
                return true;
            }

            return this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint)
                   && constraint.RulesByTypeMap.Count > 0;
        }

        public void RemoveRules()
        {
            // A scope without a constraint entry owns nothing, so there is nothing to remove.
            if (!this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint))
            {
                return;
            }

            this.Repository.ElectricalDomain.RemoveElectricalNetsRules(this.document, constraint);
            this.ruleToLogicalParent.Clear();
            this.rules.Clear();
            // Removes a differential-pair impedance counterpart in another domain, if one is
            // required.
            ElectricalRulesSynchronizationHelper.RemoveElectricalDiffPairRuleByDifferentDomainIfRequired(this.BaseServices, this.document, this.Scope, RuleType.MaxMinImpedance);

            foreach (var child in this.Children)
            {
                child.ResetChildRulesState();
            }

            // Once the rules are gone, the scope is also detached from its set.
            this.ConstraintSet = ElectricalNetsConstraintSetViewModel.Empty;
            this.Messenger.Send(new InvalidateElectricalNetItemRowsMessage(this));
            this.InvalidateHierarchyIfRequired(this.Scope);
            this.OnRuleViewModelChanged();
        }

        public void RemoveRule(RuleType ruleType)
        {
            // The default scope removes the rule only when present and keeps its set assignment.
            if (Equals(this.Scope, this.defaultScope))
            {
                if (this.document.DefaultElectricalNetsConstraint.RulesByTypeMap.ContainsKey(ruleType))
                {
                    this.Repository.ElectricalDomain.RemoveElectricalNetsRule(this.document, this.document.DefaultElectricalNetsConstraint, ruleType);
                    this.ruleToLogicalParent.Remove(ruleType);
                    this.rules.Remove(ruleType);
                    this.InvalidateItemAfterRemovingItem(ruleType);
                }

                return;
            }

            if (!this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint))
            {
                return;
            }

            // Removing the last owned rule goes through RemoveElectricalNetsRules for the whole
            // constraint and clears both caches. Otherwise only that type is removed.
            if (constraint.RulesByTypeMap.ContainsKey(ruleType) && constraint.RulesByTypeMap.Count == 1)
            {
                this.Repository.ElectricalDomain.RemoveElectricalNetsRules(this.document, constraint);
                this.ruleToLogicalParent.Clear();
                this.rules.Clear();
            }
            else
            {
                this.Repository.ElectricalDomain.RemoveElectricalNetsRule(this.document, constraint, ruleType);
                this.ruleToLogicalParent.Remove(ruleType);
                this.rules.Remove(ruleType);
            }

            // Any removal from a non-default scope also sets ConstraintSet to Empty.
            this.ConstraintSet = ElectricalNetsConstraintSetViewModel.Empty;
            this.InvalidateItemAfterRemovingItem(ruleType);
            this.OnRuleViewModelChanged();
        }

        private void InvalidateItemAfterRemovingItem(RuleType ruleType)
        {
            // Removes a differential-pair counterpart in another domain when required, then resets
            // child caches and refreshes rows and hierarchy.
            ElectricalRulesSynchronizationHelper.RemoveElectricalDiffPairRuleByDifferentDomainIfRequired(this.BaseServices, this.document, this.Scope, ruleType);

            foreach (var child in this.Children)
            {
                child.ResetChildRulesState();
            }

            this.Messenger.Send(new InvalidateElectricalNetItemRowsMessage(this));
            this.InvalidateHierarchyIfRequired(this.Scope, ruleType);

            // Re-raises the seven value properties, so the grid shows the inherited values that
            // now apply.
            this.OnPropertyChanged("RoutingTopology");
            this.OnPropertyChanged("Impedance");
            this.OnPropertyChanged("AllLayerSets");
            this.OnPropertyChanged("MaximumViaCount");
            this.OnPropertyChanged("MaxMinLength");
            this.OnPropertyChanged("MaxStubLength");
            this.OnPropertyChanged("MaxViaStubLength");
        }

        public string GetDirectiveRuleDescription(RuleType ruleType)
        {

            // Needs a directive constraint for this scope, a directive rule of the type, and its
            // additional info; anything missing gives null.
            if (this.document.DirectiveElectricalNetsConstraints.TryGetValue(this.Scope, out var constraintData) &&
                constraintData.RulesByTypeMap.TryGetValue(ruleType, out var directiveData) &&
                this.Repository.SchematicDirectiveRules.GetRuleAdditionalInfo(directiveData, out var info))
            {
                return info.Description;
            }

            return null;
        }

        // Set value
        private void SetMinMaxImpedanceValue(string minValue, string maxValue)
        {
            // The whole edit forms one undo step, named with both values.
            var context = RuleModificationContext.Create(
                string.Format(Properties.Resources.UndoCmdDesc_Electrical_MinMaxImpedance2, minValue, maxValue),
                this.GetRuleInfo(),
                RuleType.MaxMinImpedance);

            // An inherited rule is first copied into the scope by CreateElectricalRule, while an
            // owned rule is read from the scope's constraint. Either way the values are written
            // through the aggregation view model, whose change handler records them.
            using (this.UndoManager.StartTransaction(context))
            {
                // Electrical net scope, create constraint if needed
                var ruleData = this.IsImpedanceInheritedFromProjectionSource
                    ? this.CreateElectricalRule<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance)
                    : this.GetRuleDataFromConstraint(RuleType.MaxMinImpedance);

                // Null means no rule could be created or the scope doesn't own one; the edit
                // stops.
                if (ruleData == null)
                {
                    return;
                }

                // Impedance is aggregated, so this returns the shared aggregation view model. Any
                // other result ends the edit.
                var maxMinImpedanceViewModel = this.GetRuleWithHierarchyByType(ruleData.RuleType) as ElectricalNetsRangeAggregationRuleViewModel;

                if (maxMinImpedanceViewModel == null)
                {
                    return;
                }

                maxMinImpedanceViewModel.MinImpedance = minValue;
                maxMinImpedanceViewModel.MaxImpedance = maxValue;

                // After both bounds are set, a differential-pair counterpart is created from the
                // member rule behind MinImpedance, when required.
                ElectricalRulesSynchronizationHelper.CreateElectricalDiffPairRuleByDifferentDomainIfRequired(this.BaseServices, this.document, this.Scope,
                    maxMinImpedanceViewModel.GetSourceObject("MinImpedance"));
            }
        }

        private T GetRuleViewModel<T>(RuleType ruleType)
            where T : BaseRuleViewModel
        {
            // Cache-only lookup; the direct cast throws if the entry is a different view model
            // type.
            if (this.rules.TryGetValue(ruleType, out var value))
            {
                return (T)value;
            }

            return default;
        }

        private IRuleData CreateElectricalRule<T>(RuleType ruleType)
            where T : BaseRuleViewModel
        {
            // Starts from the currently effective view model, which is owned or a projection
            // clone, so the new owned rule copies the value the user saw.
            var rule = this.GetOrCreateRuleWithHierarchyByTypeInternal<T>(ruleType);

            IRuleData ruleData;
            if (rule == null)
            {
                // When no source supplies the rule, a fresh rule of the type is created.
                ruleData = this.Repository.Rules.CreateRule(ruleType);
            }
            else
            {
                var ruleDataSrc = rule.GetSourceObject();
                ruleData = this.Repository.Rules.CloneRule(ruleDataSrc, false);
            }

            if (Equals(this.Scope, this.defaultScope))
            {
                this.Repository.ElectricalDomain.AddDefaultElectricalNetsRule(this.document, ruleData);
            }
            else
            {
                if (!this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint))
                {
                    constraint = this.Repository.ElectricalDomain.CreateElectricalNetsConstraint(this.document, this.Scope);
                }

                // Null only if the scope's constraint could not be created.
                if (constraint == null)
                {
                    return null;
                }

                this.Repository.ElectricalDomain.AddElectricalNetsRule(this.document, constraint, ruleData);
            }

            // not cool, but...
            if (this.aggregatedRules.Contains(ruleType) &&
                this.rules.TryGetValue(RuleType.NotSet, out var ruleVM))
            {
                // A cached aggregation view model has its member for this type unregistered, then
                // registered again with the view model the cache returns for the type.
                var aggregationVM = (ElectricalNetsRangeAggregationRuleViewModel)ruleVM;
                aggregationVM.UnregisterRule(ruleType);
                aggregationVM.RegisterRule(this.GetOrCreateRuleWithHierarchyByTypeInternal<T>(ruleType));
            }

            // The cache entries are dropped so the next read builds the view model over the newly
            // owned rule data.
            this.ruleToLogicalParent.Remove(ruleType);
            this.rules.Remove(ruleType);

            return ruleData;
        }

        private IRuleData GetRuleDataFromConstraint(RuleType ruleType)
        {
            // Null when the scope has no entry or the entry lacks the type; ancestors are not
            // consulted.
            if (this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint))
            {
                if (constraint.RulesByTypeMap.TryGetValue(ruleType, out var rule))
                {
                    return rule;
                }
            }

            return null;
        }

        private void SetMinMaxImpedanceValue(string value)
        {
            // A single value becomes both bounds: "50" sets min and max to "50".
            this.SetMinMaxImpedanceValue(value, value);
        }

        private void SetMaximumViaCountValue(string value)
        {
            // Follows the impedance pattern: copy the rule into the scope if inherited, then set
            // MaxViaCount on the aggregation view model in one undo step.
            var context = RuleModificationContext.Create(
                string.Format(Properties.Resources.UndoCmdDesc_Electrical_MaxViaCount, value),
                this.GetRuleInfo(),
                RuleType.MaximumNumberOfVias);

            using (this.UndoManager.StartTransaction(context))
            {
                var ruleData = this.IsMaximumViaCountInheritedFromProjectionSource
                    ? this.CreateElectricalRule<MaximumViaCountViewModel>(RuleType.MaximumNumberOfVias)
                    : this.GetRuleDataFromConstraint(RuleType.MaximumNumberOfVias);

                if (ruleData == null)
                {
                    return;
                }

                // A result that isn't the aggregation view model drops the value silently.
                var vm = this.GetRuleWithHierarchyByType(ruleData.RuleType) as ElectricalNetsRangeAggregationRuleViewModel;
                if (vm != null)
                {
                    vm.MaxViaCount = value;
                }
            }
        }

        private void SetMinMaxLengthValue(string minValue, string maxValue)
        {
            var context = RuleModificationContext.Create(
                string.Format(Properties.Resources.UndoCmdDesc_Electrical_MinMaxTotalLength, minValue, maxValue),
                this.GetRuleInfo(),
                RuleType.MaxMinTotalLength);

            using (this.UndoManager.StartTransaction(context))
            {
                var ruleData = this.IsMaxMinLengthInheritedFromProjectionSource
                    ? this.CreateElectricalRule<LengthViewModel>(RuleType.MaxMinTotalLength)
                    : this.GetRuleDataFromConstraint(RuleType.MaxMinTotalLength);

                if (ruleData == null)
                {
                    return;
                }

                var vm = this.GetRuleWithHierarchyByType(ruleData.RuleType) as ElectricalNetsRangeAggregationRuleViewModel;

                if (vm == null)
                {
                    return;
                }

                // The same min and max texts go to the delay fields or the length fields, chosen
                // by the rule's UseDelayUnits.
                if (this.MaxMinLengthUseDelayUnits)
                {
                    vm.MinTotalDelay = minValue;
                    vm.MaxTotalDelay = maxValue;
                }
                else
                {
                    vm.MinTotalLength = minValue;
                    vm.MaxTotalLength = maxValue;
                }
            }
        }

        private void SetLengthValue(string value)
        {
            // A single value becomes both bounds of the length range.
            this.SetMinMaxLengthValue(value, value);
        }

        private void SetMaxViaStubLengthValue(string value)
        {
            // Parsing happens before the transaction opens, so unparseable text changes neither
            // the document nor the undo history.
            if (!LengthValue.TryParse(value, out var length))
            {
                return;
            }

            var context = RuleModificationContext.Create(
                string.Format(Properties.Resources.UndoCmdDesc_Electrical_MaxViaStubLength, value),
                this.GetRuleInfo(),
                RuleType.BackDrilling);

            using (this.UndoManager.StartTransaction(context))
            {
                var ruleData = this.IsMaxViaStubLengthInheritedFromProjectionSource
                    ? this.CreateElectricalRule<BackDrillingViewModel>(RuleType.BackDrilling)
                    : this.GetRuleDataFromConstraint(RuleType.BackDrilling);

                if (ruleData == null)
                {
                    return;
                }

                // BackDrilling isn't aggregated, so its own view model is used: the cached one, or
                // one built straight from the rule data, which also caches it.
                var vm = this.GetRuleViewModel<BackDrillingViewModel>(RuleType.BackDrilling) ?? this.CreateRuleViewModelImpl<BackDrillingViewModel>(ruleData);
                vm.StubLength = length;
            }
        }

        private void SetMaxStubLengthValue(string value)
        {
            // Same pattern as the via count, writing MaxStubLength as text on the aggregation view
            // model; the text is not parsed here.
            var context = RuleModificationContext.Create(
                string.Format(Properties.Resources.UndoCmdDesc_Electrical_MaxStubLength, value),
                this.GetRuleInfo(),
                RuleType.MaximumStubLength);

            using (this.UndoManager.StartTransaction(context))
            {
                var ruleData = this.IsMaxStubLengthInheritedFromProjectionSource
                    ? this.CreateElectricalRule<StubLengthViewModel>(RuleType.MaximumStubLength)
                    : this.GetRuleDataFromConstraint(RuleType.MaximumStubLength);

                if (ruleData == null)
                {
                    return;
                }

                var vm = this.GetRuleWithHierarchyByType(ruleData.RuleType) as ElectricalNetsRangeAggregationRuleViewModel;
                if (vm != null)
                {
                    vm.MaxStubLength = value;
                }
            }
        }

        private void InvalidateHierarchyIfRequired(IScopeData currentScope, RuleType? ruleType = null)
        {
            // Other same-scope items always drop their caches for the type, or for all types when
            // ruleType is null.
            this.Messenger.Send(new InvalidateElectricalNetItemMessage(this, currentScope, ruleType));

            // The hierarchy message is sent only when this item has children.
            if (this.Children.Count > 0)
            {
                this.Messenger.Send(new InvalidateElectricalNetHierarchyMessage(this, this));
            }
        }

        private IElectricalNetsConstraintData GetLogicalParentByRuleType(RuleType ruleType)
        {
            // Only the first lookup per type asks the hierarchy source. Stored results, including
            // null, are reused until the entry is removed.
            if (!this.ruleToLogicalParent.TryGetValue(ruleType, out var constraint))
            {
                var closestParent = this.electricalNetHierarchySource.GetClosestParent(this, ruleType);

                if (closestParent != null)
                {
                    // A default-scope ancestor maps to the document default constraint.
                    if (Equals(closestParent.Scope, this.defaultScope))
                    {
                        constraint = this.document.DefaultElectricalNetsConstraint;
                        this.ruleToLogicalParent[ruleType] = constraint;
                    }
                    else if (this.document.ElectricalNetsConstraints.TryGetValue(closestParent.Scope, out var closestParentConstraint))
                    {
                        constraint = closestParentConstraint;
                        this.ruleToLogicalParent[ruleType] = constraint;
                    }
                }

                // No ancestor, or one without an entry, caches null.
                if (constraint == null)
                {
                    this.ruleToLogicalParent[ruleType] = null;
                }
            }

            return constraint;
        }

        private void OnRuleViewModelChanged()
        {
            this.RuleViewModelChanged?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateViewForRuleType(IEnumerable<RuleType> ruleTypes)
        {
            var shouldInvalidateItemRows = false;
            // Each type is dropped and rebuilt, then RefreshViewForUndo is called on the rebuilt
            // view model.
            foreach (var ruleType in ruleTypes)
            {
                this.ruleToLogicalParent.Remove(ruleType);
                this.rules.Remove(ruleType);
                // For an aggregated type the rebuilt view model sits under NotSet. A member type
                // is cached under its own key only when the aggregation view model is newly built.
                this.GetRuleWithHierarchyByType(ruleType);
                // A type that ends up uncached has no view model to refresh, so the loop moves on
                // and one row refresh is sent after it ends.
                if (!this.rules.TryGetValue(ruleType, out var ruleViewModel))
                {
                    shouldInvalidateItemRows = true;
                    continue;
                }

                ruleViewModel.RefreshViewForUndo();
            }

            if (shouldInvalidateItemRows)
            {
                this.Messenger.Send(new InvalidateElectricalNetItemRowsMessage(this));
            }
        }

        public void UpdateViewAfterConstraintSetChanged(bool refreshRelatedItems)
        {
            // Clears both caches here and drops every child's cached rules before the set is
            // re-resolved.
            this.ruleToLogicalParent.Clear();
            this.rules.Clear();
            foreach (var child in this.Children)
            {
                child.ResetChildRulesState();
            }

            // Resets the field without notifications. InitializeConstraintSets(true) then
            // re-resolves it silently, and UpdateSetRelatedProperties raises the notifications
            // once afterwards.
            this.constraintSet = ElectricalNetsConstraintSetViewModel.Empty;
            this.InitializeConstraintSets(true);
            this.OnConstraintSetChanged();
            this.UpdateSetRelatedProperties();

            // Optionally tells other documents using this set to refresh as well.
            if (refreshRelatedItems)
            {
                this.Messenger.Send(new ConstraintSetChangedMessage(this, DataDomain.Electrical, this.ConstraintSet.ConstraintSet));
            }

            this.Messenger.Send(new InvalidateElectricalNetItemRowsMessage(this));
        }

        public IRuleModificationInfoBase GetRuleInfo()
        {
            // Undo contexts identify rule edits by electrical domain and this scope.
            return new RuleByScopeModificationInfo(DataDomain.Electrical, this.Scope);
        }

        /// <summary>
        /// Comments lock when the view is read-only or while an assigned set is being edited. Each
        /// public property adds the inherited-rule condition for non-default scopes.
        /// </summary>
        private bool IsCommentReadOnly => this.IsReadOnly || (this.IsConstraintSetAssigned && this.IsEditingConstraintSet);

        public bool IsRoutingTopologyCommentReadOnly => this.IsCommentReadOnly || this.IsNonDefaultRuleInheritedByType(RuleType.RoutingTopology);

        public bool IsRoutingLayersCommentReadOnly => this.IsCommentReadOnly || this.IsNonDefaultRuleInheritedByType(RuleType.RoutingLayers);

        public bool IsMaxViaStubLengthCommentReadOnly => this.IsCommentReadOnly || this.IsNonDefaultRuleInheritedByType(RuleType.BackDrilling);

        public override bool CanChangeConstraintSet
        {
            get
            {
                // Also requires a current entry whose set data is valid for the board.
                return base.CanChangeConstraintSet
                       && this.ConstraintSet != null
                       && ConstraintSetHelpers.IsValidForBoard(this.ConstraintSet.ConstraintSet, this.Repository.BoardInformation, this.Repository.FeatureSupportInfoProvider);
            }
        }

        public void UpdateConstraintSets()
        {
            // Rebuilds the set lists and re-resolves the current set, raising change
            // notifications.
            this.InitializeConstraintSets();
        }

        private void UpdateCurrentConstraintSet(bool isInitialization = false)
        {
            if (Equals(this.Scope, this.defaultScope))
            {
                var currentConstraintSet = this.document.DefaultElectricalNetsConstraint.AssignedConstraint;
                // The matching view model is found by reference to the set data. Set data not in
                // the list gives Empty.
                this.constraintSet = this.AvailableConstraintSets.FirstOrDefault(x => x.ConstraintSet == currentConstraintSet) ?? ElectricalNetsConstraintSetViewModel.Empty;
            }
            else if (this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint))
            {
                var currentConstraintSet = constraint.AssignedConstraint;
                this.constraintSet = this.AvailableConstraintSets.FirstOrDefault(x => x.ConstraintSet == currentConstraintSet) ?? ElectricalNetsConstraintSetViewModel.Empty;
            }

            // Notifications are skipped during initialization; callers raise them later when
            // needed.
            if (!isInitialization)
            {
                this.OnPropertyChanged(nameof(this.IsConstraintSetAssigned));
                this.OnPropertyChanged(nameof(this.ConstraintSet));
                this.UpdateSetRelatedProperties();
            }
        }

        public IReadOnlyDictionary<RuleType, IRuleData> GetSourceRules()
        {
            // Collects the effective rule data for six types, whether owned or projected clones.
            // Types that resolve to no view model are left out.
            var rules = new Dictionary<RuleType, IRuleData>();

            var routingTopologyRuleVm = this.GetOrCreateRuleWithHierarchyByTypeInternal<RoutingTopologyViewModel>(RuleType.RoutingTopology);
            if (routingTopologyRuleVm != null)
            {
                // Flushes the topology view model's data into its rule before the rule is
                // returned.
                routingTopologyRuleVm.UpdateTopologyData();
                rules.Add(RuleType.RoutingTopology, routingTopologyRuleVm.RuleData);
            }

            var maxMinImpedanceRuleVm = this.GetOrCreateRuleWithHierarchyByTypeInternal<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance);
            if (maxMinImpedanceRuleVm != null)
            {
                rules.Add(RuleType.MaxMinImpedance, maxMinImpedanceRuleVm.RuleData);
            }

            var routingLayersRuleVm = this.GetOrCreateRuleWithHierarchyByTypeInternal<RoutingLayersViewModel>(RuleType.RoutingLayers);
            if (routingLayersRuleVm != null)
            {
                rules.Add(RuleType.RoutingLayers, routingLayersRuleVm.RuleData);
            }

            var maximumViaCountRuleVm = this.GetOrCreateRuleWithHierarchyByTypeInternal<MaximumViaCountViewModel>(RuleType.MaximumNumberOfVias);
            if (maximumViaCountRuleVm != null)
            {
                rules.Add(RuleType.MaximumNumberOfVias, maximumViaCountRuleVm.RuleData);
            }

            var lengthRuleVm = this.GetOrCreateRuleWithHierarchyByTypeInternal<LengthViewModel>(RuleType.MaxMinTotalLength);
            if (lengthRuleVm != null)
            {
                rules.Add(RuleType.MaxMinTotalLength, lengthRuleVm.RuleData);
            }

            var backDrillingRuleVm = this.GetOrCreateRuleWithHierarchyByTypeInternal<BackDrillingViewModel>(RuleType.BackDrilling);
            if (backDrillingRuleVm != null)
            {
                rules.Add(RuleType.BackDrilling, backDrillingRuleVm.RuleData);
            }

            return rules;
        }

        public void AssignConstraintSet(IElectricalNetsConstraintSetData setData, bool assignRulesOnly = false, bool refresh = true)
        {
            // Null only detaches in this view model and invalidates the hierarchy; the document
            // constraint is left as is.
            if (setData is null)
            {
                this.ConstraintSet = ElectricalNetsConstraintSetViewModel.Empty;
                this.InvalidateHierarchyIfRequired(this.Scope);
                return;
            }

            bool isConstraintSetAssignedPreviously = this.IsConstraintSetAssigned;

            IElectricalNetsConstraintData constraint;
            if (Equals(this.Scope, this.defaultScope))
            {
                constraint = this.document.DefaultElectricalNetsConstraint;
            }
            else if (!this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out constraint))
            {
                if (Equals(this.Scope, this.defaultScope))
                {
                    constraint = this.document.DefaultElectricalNetsConstraint;
                }
                else
                {
                    constraint = this.Repository.ElectricalDomain.CreateElectricalNetsConstraint(this.document, this.Scope);
                }
            }

            // Each set rule is cloned into the scope's constraint, and its cache entries here and
            // in the children are dropped.
            foreach (var item in setData.RulesByTypeMap)
            {
                var clonedRule = this.Repository.Rules.CloneRule(item.Value, false);
                this.Repository.ElectricalDomain.AddElectricalNetsRule(this.document, constraint, clonedRule);
                this.ruleToLogicalParent.Remove(item.Key);
                this.rules.Remove(item.Key);
                foreach (var child in this.Children)
                {
                    child.TryUpdateRuleState(item.Key);
                }
            }

            // With assignRulesOnly the rules are copied without linking the set, so the scope
            // keeps its current assignment.
            if (!assignRulesOnly)
            {
                this.Repository.ElectricalDomain.AssignConstraintSet(setData, constraint);

                // Reuses the list's view model for this set data, or adds a new one when the set
                // isn't listed yet.
                this.constraintSet = this.AvailableConstraintSets.FirstOrDefault(@set => @set.ConstraintSet == setData);

                if (this.constraintSet == null)
                {
                    this.constraintSet = new ElectricalNetsConstraintSetViewModel(setData, this.BaseServices);
                    this.AvailableConstraintSets.Add(this.constraintSet);
                }

                this.OnConstraintSetChanged();

                // With refresh false, the row, current-cell and hierarchy refreshes are skipped,
                // but property notifications and the forced refresh still run.
                if (!this.constraintChangedInvocationPending && refresh)
                {
                    Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                    {
                        Messenger.Send(new InvalidateElectricalNetItemRowsMessage(this));
                        this.constraintChangedInvocationPending = false;
                    }, DispatcherPriority.Background);
                    this.constraintChangedInvocationPending = true;
                }
            }

            // The current cell is refreshed when the assigned state flipped or when only rules
            // were copied.
            if (refresh && (isConstraintSetAssignedPreviously != this.IsConstraintSetAssigned || assignRulesOnly))
            {
                this.Messenger.Send(new InvalidateCurrentCellMessage(this));
            }

            this.UpdateSetRelatedProperties();

            if (refresh)
            {
                this.InvalidateHierarchyIfRequired(this.Scope);
            }

            // Drops caches again and pushes the set's routing topology when it is the current set.
            this.ForceRefreshConstraintSets(setData);

            // When a set was assigned before, its impedance rule may create a differential-pair
            // counterpart.
            if (isConstraintSetAssignedPreviously && this.constraintSet.ConstraintSet.RulesByTypeMap.TryGetValue(RuleType.MaxMinImpedance, out var rule))
            {
                ElectricalRulesSynchronizationHelper.CreateElectricalDiffPairRuleByDifferentDomainIfRequired(this.BaseServices, this.document, this.Scope, rule);
            }
        }

        public void TryRemoveConstraintSet(IElectricalNetsConstraintSetData setToRemove)
        {
            // Detaches only when the removed set is the current one; other assignments are left
            // alone.
            if (!Equals(this.ConstraintSet, ElectricalNetsConstraintSetViewModel.Empty)
                && this.ConstraintSet.ConstraintSet == setToRemove)
            {
                this.ConstraintSet = ElectricalNetsConstraintSetViewModel.Empty;
            }
        }

        public override void UpdateView()
        {
            // The flag stops refresh-driven property changes from being written back. The finally
            // block clears it even if a refresh throws.
            this.isUpdating = true;
            try
            {
                // Only cached view models are refreshed; none are created here.
                this.GetExistingRuleWithHierarchyByType<RoutingTopologyViewModel>(RuleType.RoutingTopology)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<MaxMinImpedanceViewModel>(RuleType.MaxMinImpedance)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<RoutingLayersViewModel>(RuleType.RoutingLayers)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<MaximumViaCountViewModel>(RuleType.MaximumNumberOfVias)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<LengthViewModel>(RuleType.MaxMinTotalLength)?.UpdateView();
                this.GetExistingRuleWithHierarchyByType<BackDrillingViewModel>(RuleType.BackDrilling)?.UpdateView();
                var aggregationRule = this.GetExistingRuleWithHierarchyByType<BaseRuleViewModel>(RuleType.NotSet);
                aggregationRule?.UpdateView();
            }
            finally
            {
                this.isUpdating = false;
            }
        }

        public override void ForceRefreshConstraintSets(object set)
        {
            // Anything other than electrical nets set data is ignored.
            if (!(set is IElectricalNetsConstraintSetData setData) || this.ConstraintSet is null)
            {
                return;
            }

            // Acts only when the passed set is the current one: caches are dropped and its routing
            // topology is pushed down again.
            if (this.ConstraintSet?.ConstraintSet == set)
            {
                this.ResetChildRulesState();

                if (setData.RulesByTypeMap.TryGetValue(RuleType.RoutingTopology, out var routingTopologyRuleData))
                {
                    this.UpdateRoutingTopologyFromRuleData(routingTopologyRuleData);
                }
            }
        }

        public override void ResetChildRulesState()
        {
            this.ruleToLogicalParent.Clear();
            this.rules.Clear();
            // Each child drops six types and recurses. The aggregated ones among them also drop
            // the child's NotSet entry through TryUpdateRuleState.
            foreach (var child in this.Children)
            {
                child.TryUpdateRuleState(RuleType.RoutingTopology);
                child.TryUpdateRuleState(RuleType.MaxMinImpedance);
                child.TryUpdateRuleState(RuleType.RoutingLayers);
                child.TryUpdateRuleState(RuleType.MaximumNumberOfVias);
                child.TryUpdateRuleState(RuleType.MaxMinTotalLength);
                child.TryUpdateRuleState(RuleType.BackDrilling);
            }
        }

        public bool? IsScopeInSyncWithDirective()
        {
            // Null means the scope has no directive content to compare.
            if (!this.document.ScopesToDirectiveContent.TryGetValue(this.Scope, out var directiveContent))
            {
                return null;
            }

            var viewModelContent = this.Children.Select(c => c.Name);

            // Compares in order: directive ["A","B"] against children named ["B","A"] returns
            // false.
            return directiveContent.SequenceEqual(viewModelContent);
        }

        public bool? IsRuleInSyncWithDirective(RuleType ruleType)
        {
            // Null when no directive rule exists. False when the scope doesn't own a rule of the
            // type. Otherwise the rule comparer decides.
            if (!this.document.DirectiveElectricalNetsConstraints.TryGetValue(this.Scope, out var directiveConstraint) ||
                !directiveConstraint.RulesByTypeMap.TryGetValue(ruleType, out var directiveRule))
            {
                return null;
            }

            if (!this.document.ElectricalNetsConstraints.TryGetValue(this.Scope, out var constraint) ||
                !constraint.RulesByTypeMap.TryGetValue(ruleType, out var rule))
            {
                return false;
            }

            return RuleDataComparer.Instance.Equals(rule, directiveRule);
        }

        public bool IsRuleImportedFromReadOnlyDocument(RuleType ruleType)
        {
            // True only when the directive rule's additional info marks it as imported from a
            // read-only document; missing data returns false.
            if (this.document.DirectiveElectricalNetsConstraints.TryGetValue(this.Scope, out var constraintData) &&
                constraintData.RulesByTypeMap.TryGetValue(ruleType, out var rule) &&
                this.Repository.SchematicDirectiveRules.GetRuleAdditionalInfo(rule, out var additionalInfo))
            {
                return additionalInfo.IsImportedFromReadOnlyDocument;
            }

            return false;
        }
    }
}
