/*
 * Wraps one clearance constraint, the row owned by one scope, and lazily builds a rule view model
 * for each column scope. Each view model is kept in one of two caches. Scopes that the constraint
 * has explicit clearance rules for get an aggregated entry built from its own layer, creepage and
 * Z-axis rules. Other scopes get a projection built from rules inherited through
 * LocateParentRulesForCell. GetRuleByScope is the entry point, while the remove, refresh and
 * invalidate methods move entries between caches or drop them so that the next lookup rebuilds
 * them. projectionToLayerScope carries a chosen layer across those rebuilds.
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Messages.Document;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;

namespace ConstraintsManager.UI.ViewModels.Clearances
{
    /// <summary>
    ///     Represents view model object to work with IClearanceConstraint instances.
    /// </summary>
    public sealed class ClearanceItemViewModel : ViewModelBase, INamedViewModel, IRowSourceViewModel
    {
        /// <summary>
        /// Starts true, so an item counts as matching until something sets it otherwise.
        /// </summary>
        public bool MatchesFilterExpression = true;

        private readonly IClearanceConstraintData constraint;

        private bool hasIntersection;

        public ClearanceItemViewModel(IClearanceConstraintData constraint, IConstraintDocument document,
            IViewModelBaseServices modelBaseServices) : base(modelBaseServices.Messenger, modelBaseServices.UndoManager)
        {
            this.constraint = constraint;
            this.document = document;
            this.modelBaseServices = modelBaseServices;
        }

        public string Name
        {
            get
            {
                // Net-type scopes show the shared resource label rather than their own name; every
                // other scope type shows its scope name.
                if (constraint.Scope.ScopeType != ScopeType.Net)
                {
                    return constraint.Scope.Name;
                }

                return Resources.ViewModel_Rule_AllNet;
            }
        }

        public ScopeType ScopeType => constraint.Scope.ScopeType;

        public IScopeData Scope => constraint.Scope;

        public bool IsClass => constraint.Scope.IsClass;

        public bool IsMissing => constraint.Scope.IsMissing;

        public bool IsDeleted => constraint.Scope.IsDeleted;

        public bool IsPredefined => constraint.Scope.IsPredefined;

        public bool IsNew => constraint.Scope.IsNew;

        /// <summary>
        /// Read from the repository settings on every access; nothing is cached here.
        /// </summary>
        public bool ShowDefaultValues => modelBaseServices.Repository.Settings.GetShowDefaultValues();

        public bool HasIntersection
        {
            get => hasIntersection;
            set => Set(ref hasIntersection, value);
        }

        private IClearanceDomainRepository ClearanceRepository => modelBaseServices.Repository.ClearanceDomain;

        /// <summary>
        /// Creates a bare rule view model and stores it under the scope, replacing any cached one.
        /// Unlike CreateAggregatedRule, it registers no address and loads no rules.
        /// </summary>
        public ClearanceRuleItemViewModel CreateAggregationRule(IScopeData scope)
        {
            var ruleVm = new ClearanceRuleItemViewModel(document, scope, this, modelBaseServices);
            rulesViewModelsMap[scope] = ruleVm;
            return ruleVm;
        }

        public IReadOnlyCollection<ClearanceRuleItemViewModel> GetRules()
        {
            return rulesViewModelsMap.Values.ToList();
        }

        /// <summary>
        /// Resolves the view model for the cell (this row, scope). A null scope gives null. If the
        /// constraint holds explicit clearance rules for the scope, the aggregated cache is used;
        /// otherwise the projection cache is used, and either one builds and caches an entry on a
        /// miss. Example: a scope missing from ScopesToClearanceRulesMap always takes the
        /// projection path, even if it once had an aggregated view model.
        /// </summary>
        public ClearanceRuleItemViewModel GetRuleByScope(IScopeData scope)
        {
            if (scope == null)
            {
                return null;
            }

            if (constraint.ScopesToClearanceRulesMap.ContainsKey(scope))
            {
                return rulesViewModelsMap.TryGetValue(scope, out var ruleViewModel)
                    ? ruleViewModel
                    : CreateAggregatedRule(scope);
            }

            if (!projectionRulesViewModelsMap.TryGetValue(scope, out var ruleVm))
            {
                return CreateProjectionRule(scope);
            }

            return ruleVm;
        }

        /// <summary>
        /// The address is row = this constraint's scope and column = the cell scope. This is only
        /// reached after ContainsKey succeeded, which InitializeAggregatedRule needs because it
        /// indexes ScopesToClearanceRulesMap directly.
        /// </summary>
        private ClearanceRuleItemViewModel CreateAggregatedRule(IScopeData scope)
        {
            var ruleVm = new ClearanceRuleItemViewModel(document, scope, this, modelBaseServices);
            ruleVm.RegisterRuleAddress(constraint.Scope, scope);
            InitializeAggregatedRule(scope, ruleVm);
            rulesViewModelsMap[scope] = ruleVm;
            return ruleVm;
        }

        /// <summary>
        /// Returns null when the factory builds something other than a ClearanceViewModel. Scope is
        /// set to the row owner and RuleScope to the cell's column scope.
        /// </summary>
        private ClearanceViewModel CreateClearanceViewModel(IRuleData ruleData, IScopeData scope,
            IScopeData ruleScope)
        {
            if (modelBaseServices.RuleFactory.Construct(ruleData, null) is ClearanceViewModel clearanceViewModel)
            {
                clearanceViewModel.Scope = scope;
                clearanceViewModel.RuleScope = ruleScope;
                return clearanceViewModel;
            }

            return null;
        }

        /// <summary>
        /// Requires the constraint to hold clearance rules for the scope, because the indexer below
        /// has no fallback. Each layer entry becomes a LayerViewModel paired with its clearance
        /// view model. Creepage and Z-axis rules are optional and registered only when present; the
        /// as casts pass null on if the factory returns another type.
        /// </summary>
        private void InitializeAggregatedRule(IScopeData scope, ClearanceRuleItemViewModel ruleVm)
        {
            foreach (var ruleInfo in constraint.ScopesToClearanceRulesMap[scope])
            {
                var ruleVmCreated = CreateClearanceViewModel(ruleInfo.Value, constraint.Scope, scope);
                var layerVm = new LayerViewModel(ruleInfo.Key, Messenger, UndoManager);

                ruleVm.RegisterClearanceRule(layerVm, ruleVmCreated);
            }

            if (constraint.ScopesToCreepageRulesMap.TryGetValue(scope, out var creepageRuleData))
            {
                var creepageRule = modelBaseServices.RuleFactory.Construct(creepageRuleData, null);
                ruleVm.RegisterCreepageRule(creepageRule as CreepageViewModel);
            }

            if (constraint.ScopesToZAxisClearanceRulesMap.TryGetValue(scope, out var zAxisRuleData))
            {
                var zAxisRule = modelBaseServices.RuleFactory.Construct(zAxisRuleData, null);
                ruleVm.RegisterZAxisClearanceRule(zAxisRule as ZAxisClearanceViewModel);
            }

            // Runs after every rule is registered, so the sub-scope and value are worked out
            // from the full rule set.
            ruleVm.InvalidateCurrentSubScope();
            ruleVm.InvalidateRule();

            // Reselects a layer saved by RemoveProjectionRule. If no available layer wraps it,
            // FirstOrDefault leaves CurrentSubScope null.
            if (projectionToLayerScope.TryGetValue(scope, out var layer) && layer != null)
            {
                ruleVm.CurrentSubScope = ruleVm.AvailableLayers.FirstOrDefault(x => x.GetSourceObject() == layer);
            }
        }

        /// <summary>
        /// Finds the constraint whose rules a cell without an explicit rule inherits, and returns
        /// that constraint plus its clearance, creepage and Z-axis rules through the out values.
        /// Sources are tried in a fixed order and the first one holding clearance rules wins.
        /// Creepage and Z-axis values come from that same source and may be null. Example: for
        /// ungrouped row A and column B where both constraints have a default-net entry, the check
        /// at 276 picks B's, so the column's default outranks the row's.
        /// </summary>
        private IClearanceConstraintData LocateParentRulesForCell(IScopeData rowScope, IScopeData columnScope,
            out IReadOnlyDictionary<ILayerData, IRuleData> clearanceRules, out IRuleData creepageRule,
            out IRuleData zAxisClearanceRule)
        {
            var defaultNetScope = modelBaseServices.Repository.Scopes.GetDefaultScope(ScopeType.Net);
            document.ClearanceConstraints.TryGetValue(rowScope, out var rowConstraint);
            document.ClearanceConstraints.TryGetValue(columnScope, out var columnConstraint);
            var rowParentConstraint = rowScope.IsPartOfGroup
                ? modelBaseServices.Repository.Groups.FindParentConstraint(document, rowScope)
                : null;
            var columnParentConstraint = columnScope.IsPartOfGroup
                ? modelBaseServices.Repository.Groups.FindParentConstraint(document, columnScope)
                : null;
            // Diagonal cell of a grouped scope: use the rules that the group's constraint keeps
            // under its own scope.
            if (columnScope == rowScope && rowScope.IsPartOfGroup && rowParentConstraint != null)
            {
                if (rowParentConstraint.ScopesToClearanceRulesMap.TryGetValue(rowParentConstraint.Scope,
                        out clearanceRules))
                {
                    rowParentConstraint.ScopesToCreepageRulesMap.TryGetValue(rowParentConstraint.Scope,
                        out creepageRule);
                    rowParentConstraint.ScopesToZAxisClearanceRulesMap.TryGetValue(rowParentConstraint.Scope,
                        out zAxisClearanceRule);
                    return rowParentConstraint;
                }
            }

            // The row's group constraint has an explicit rule against the column scope.
            if (rowParentConstraint != null && rowParentConstraint.ScopesToClearanceRulesMap.TryGetValue(columnScope,
                    out clearanceRules))
            {
                rowParentConstraint.ScopesToCreepageRulesMap.TryGetValue(columnScope,
                    out creepageRule);
                rowParentConstraint.ScopesToZAxisClearanceRulesMap.TryGetValue(columnScope,
                    out zAxisClearanceRule);
                return rowParentConstraint;
            }

            // Mirror case: the column's group constraint has an explicit rule against the row
            // scope.
            if (columnParentConstraint != null && columnParentConstraint.ScopesToClearanceRulesMap.TryGetValue(
                    rowScope,
                    out clearanceRules))
            {
                columnParentConstraint.ScopesToCreepageRulesMap.TryGetValue(rowScope,
                    out creepageRule);
                columnParentConstraint.ScopesToZAxisClearanceRulesMap.TryGetValue(rowScope,
                    out zAxisClearanceRule);
                return columnParentConstraint;
            }

            // From here on only default-net entries are checked, column before row and each
            // constraint before its group.
            if (columnConstraint != null && columnConstraint.ScopesToClearanceRulesMap.TryGetValue(defaultNetScope,
                    out clearanceRules))
            {
                columnConstraint.ScopesToCreepageRulesMap.TryGetValue(defaultNetScope, out creepageRule);
                columnConstraint.ScopesToZAxisClearanceRulesMap.TryGetValue(defaultNetScope, out zAxisClearanceRule);
                return columnConstraint;
            }

            if (columnParentConstraint != null && columnParentConstraint.ScopesToClearanceRulesMap.TryGetValue(
                    defaultNetScope,
                    out clearanceRules))
            {
                columnParentConstraint.ScopesToCreepageRulesMap.TryGetValue(defaultNetScope, out creepageRule);
                columnParentConstraint.ScopesToZAxisClearanceRulesMap.TryGetValue(defaultNetScope,
                    out zAxisClearanceRule);
                return columnParentConstraint;
            }

            if (rowConstraint != null && rowConstraint.ScopesToClearanceRulesMap.TryGetValue(defaultNetScope,
                    out clearanceRules))
            {
                rowConstraint.ScopesToCreepageRulesMap.TryGetValue(defaultNetScope, out creepageRule);
                rowConstraint.ScopesToZAxisClearanceRulesMap.TryGetValue(defaultNetScope, out zAxisClearanceRule);
                return rowConstraint;
            }

            if (rowParentConstraint != null && rowParentConstraint.ScopesToClearanceRulesMap.TryGetValue(defaultNetScope,
                    out clearanceRules))
            {
                rowParentConstraint.ScopesToCreepageRulesMap.TryGetValue(defaultNetScope, out creepageRule);
                rowParentConstraint.ScopesToZAxisClearanceRulesMap.TryGetValue(defaultNetScope, out zAxisClearanceRule);
                return rowParentConstraint;
            }

            // Last resort is the document's default-net constraint, read by indexer, so this
            // assumes the document holds a constraint for the default net scope.
            var defaultParent = document.ClearanceConstraints[defaultNetScope];
            defaultParent.ScopesToClearanceRulesMap.TryGetValue(defaultNetScope, out clearanceRules);
            defaultParent.ScopesToCreepageRulesMap.TryGetValue(defaultNetScope, out creepageRule);
            defaultParent.ScopesToZAxisClearanceRulesMap.TryGetValue(defaultNetScope, out zAxisClearanceRule);
            return defaultParent;
        }

        /// <summary>
        /// Returns the cached projection when present. A new one is marked as a projection, given
        /// its row/column address, filled from inherited rules and cached, and only then gets
        /// SetOverriddenState(false, false).
        /// </summary>
        private ClearanceRuleItemViewModel CreateProjectionRule(IScopeData scope)
        {
            if (projectionRulesViewModelsMap.TryGetValue(scope, out var ruleVm))
            {
                return ruleVm;
            }

            ruleVm = new ClearanceRuleItemViewModel(document, scope, this, modelBaseServices) { IsProjection = true };
            ruleVm.RegisterRuleAddress(constraint.Scope, scope);
            InitializeProjectionRule(scope, ruleVm);
            projectionRulesViewModelsMap[scope] = ruleVm;
            ruleVm.SetOverriddenState(false, false);
            return ruleVm;
        }

        /// <summary>
        /// Builds view models from CloneRule results rather than handing the inherited rule data
        /// straight to the factory. The creepage and Z-axis results are cast directly here, so a
        /// factory result of another type throws InvalidCastException instead of becoming null as
        /// in the aggregated path. A null clearance map leaves only creepage and Z-axis rules
        /// registered.
        /// </summary>
        private void InitializeProjectionRule(IScopeData scope, ClearanceRuleItemViewModel ruleVm)
        {
            var parent = LocateParentRulesForCell(constraint.Scope, scope, out var clearanceRules,
                out var creepageRule, out var zAxisRule);
            if (clearanceRules != null)
            {
                foreach (var ruleInfo in clearanceRules)
                {
                    var copy = modelBaseServices.Repository.Rules.CloneRule(ruleInfo.Value, false);
                    var ruleVmCreated = CreateClearanceViewModel(copy, constraint.Scope, scope);
                    ruleVm.RegisterClearanceRule(new LayerViewModel(ruleInfo.Key, modelBaseServices.Messenger,
                        UndoManager), ruleVmCreated);
                }
            }

            if (creepageRule != null)
            {
                var copy = modelBaseServices.Repository.Rules.CloneRule(creepageRule, false);
                if (copy != null)
                {
                    var copyVm = (CreepageViewModel)modelBaseServices.RuleFactory.Construct(copy, null);
                    ruleVm.RegisterCreepageRule(copyVm);
                }
            }

            if (zAxisRule != null)
            {
                var copy = modelBaseServices.Repository.Rules.CloneRule(zAxisRule, false);
                if (copy != null)
                {
                    var copyVm = (ZAxisClearanceViewModel)modelBaseServices.RuleFactory.Construct(copy, null);
                    ruleVm.RegisterZAxisClearanceRule(copyVm);
                }
            }

            ruleVm.InvalidateCurrentSubScope();
            ruleVm.InvalidateRule();
            // Records which constraint supplied the values, as picked by LocateParentRulesForCell.
            ruleVm.SetProjectionSource(parent);
        }

        /// <summary>
        /// Drops cached projections only; the next GetRuleByScope rebuilds them from the current
        /// parent values.
        /// </summary>
        public void ClearProjection()
        {
            projectionRulesViewModelsMap.Clear();
        }

        public IClearanceConstraintData GetSourceObject()
        {
            return constraint;
        }

        /// <summary>
        /// Acts only on a scope that has an aggregated view model. The projection is built after
        /// the cached entry is dropped but before the repository removes the scope from the
        /// constraint, so the cell already has a replacement in the projection cache.
        /// </summary>
        public void RemoveRule(IScopeData scope)
        {
            if (rulesViewModelsMap.ContainsKey(scope))
            {
                RemoveScope(scope);
                CreateProjectionRule(scope);
                ClearanceRepository.RemoveScopeFromClearanceConstraint(document, constraint, scope);
            }
        }

        public void RemoveRule(ClearanceRuleItemViewModel currentRule)
        {
            // ToList snapshots the matches because RemoveScope edits rulesViewModelsMap, and
            // changing a Dictionary while enumerating it throws InvalidOperationException. Every
            // scope mapped to this view model is removed.
            foreach (var kv in rulesViewModelsMap.Where(x => x.Value == currentRule).ToList())
            {
                RemoveScope(kv.Key);
                CreateProjectionRule(kv.Key);
                ClearanceRepository.RemoveScopeFromClearanceConstraint(document, constraint, kv.Key);
            }
        }

        /// <summary>
        /// Also forgets any saved layer for the scope, so a later aggregated rule starts without a
        /// restored selection.
        /// </summary>
        public void RemoveScope(IScopeData scope)
        {
            rulesViewModelsMap.Remove(scope);
            projectionToLayerScope.Remove(scope);
        }

        /// <summary>
        /// Drops the projection and saves its selected layer, or null if there is none, so that
        /// InitializeAggregatedRule can reselect that layer once the scope gets an explicit rule.
        /// </summary>
        public void RemoveProjectionRule(ClearanceRuleItemViewModel ruleItem)
        {
            if (projectionRulesViewModelsMap.TryGetValue(ruleItem.RuleScope, out var currentView))
            {
                projectionRulesViewModelsMap.Remove(ruleItem.RuleScope);
                projectionToLayerScope[ruleItem.RuleScope] = currentView?.CurrentSubScope?.GetSourceObject();
            }
        }

        public void UpdateConstraintSets()
        {
            foreach (var ruleViewModel in rulesViewModelsMap.Values)
            {
                ruleViewModel.UpdateConstraintSets();
            }

            foreach (var ruleViewModel in projectionRulesViewModelsMap.Values)
            {
                ruleViewModel.UpdateConstraintSets();
            }
        }

        /// <summary>
        /// Projection view models are not touched; only aggregated ones with an assigned set are
        /// asked to drop it.
        /// </summary>
        public void TryRemoveConstraintSet(IClearanceConstraintSetData constraintSet)
        {
            foreach (var ruleViewModel in rulesViewModelsMap.Values)
            {
                if (ruleViewModel.IsConstraintSetAssigned)
                {
                    ruleViewModel.TryRemoveConstraintSet(constraintSet);
                }
            }
        }

        /// <summary>
        /// A null set is a no-op. Drops the cached aggregated view model for each scope assigned
        /// this set, compared with object.Equals, so that GetRuleByScope rebuilds it. The removal
        /// targets rulesViewModelsMap, not the collection being enumerated, so the loop stays
        /// valid.
        /// </summary>
        public void ForceRefreshConstraintSets(IClearanceConstraintSetData constraintSet)
        {
            if (constraintSet == null)
            {
                return;
            }

            foreach (var csInfo in constraint.AssignedConstraintsSets)
            {
                if (Equals(csInfo.Value, constraintSet))
                {
                    rulesViewModelsMap.Remove(csInfo.Key);
                }
            }
        }

        /// <summary>
        /// Empties both caches so every cell is rebuilt on its next lookup. Saved layer selections
        /// in projectionToLayerScope survive this.
        /// </summary>
        public void ForceRefreshRulesValues()
        {
            rulesViewModelsMap.Clear();
            projectionRulesViewModelsMap.Clear();
        }

        /// <summary>
        /// Aggregated view models are recomputed in place between BeginUpdate and EndUpdate.
        /// Projections, which hold values taken when they were built, are discarded instead and
        /// rebuilt on the next lookup.
        /// </summary>
        public void TryInvalidateValues()
        {
            foreach (var ruleViewModel in rulesViewModelsMap.Values)
            {
                ruleViewModel.BeginUpdate();
                ruleViewModel.InvalidateRule();
                ruleViewModel.EndUpdate();
            }

            projectionRulesViewModelsMap.Clear();
        }

        /// <summary>
        /// Scopes without an aggregated view model, projections included, are skipped.
        /// </summary>
        private void InvalidateValue(IScopeData scope)
        {
            if (!rulesViewModelsMap.TryGetValue(scope, out var viewModel))
            {
                return;
            }

            viewModel.BeginUpdate();
            viewModel.InvalidateRule();
            viewModel.EndUpdate();
        }

        /// <summary>
        /// Cell view models keyed by column scope, for scopes with explicit rules on this
        /// constraint.
        /// </summary>
        private readonly Dictionary<IScopeData, ClearanceRuleItemViewModel> rulesViewModelsMap =
            new Dictionary<IScopeData, ClearanceRuleItemViewModel>();

        /// <summary>
        /// Cell view models, keyed by column scope, for scopes that inherit their values.
        /// </summary>
        private readonly Dictionary<IScopeData, ClearanceRuleItemViewModel> projectionRulesViewModelsMap =
            new Dictionary<IScopeData, ClearanceRuleItemViewModel>();

        /// <summary>
        /// Layer chosen in a removed projection, keyed by scope; values may be null.
        /// </summary>
        private readonly Dictionary<IScopeData, ILayerData> projectionToLayerScope =
            new Dictionary<IScopeData, ILayerData>();

        private readonly IConstraintDocument document;

        private readonly IViewModelBaseServices modelBaseServices;

        private bool isVisible;

        public bool IsVisible
        {
            get => isVisible;
            set => Set(ref isVisible, value);
        }

        /// <summary>
        /// Rebuilds one cell after its rule data changed. Without a cached aggregated view model,
        /// only the saved layer is cleared. Otherwise the same view model is reset. If the
        /// constraint lost its explicit rules for the scope, it is moved into the projection cache
        /// and refilled from the parents; if not, it is reloaded from its own rules.
        /// </summary>
        public void UpdateViewForRuleType(IScopeData ruleScope, bool refreshRelatedItems)
        {
            if (!rulesViewModelsMap.TryGetValue(ruleScope, out var viewModel))
            {
                projectionToLayerScope.Remove(ruleScope);
                return;
            }

            viewModel.ResetAndInitialize();
            if (!constraint.ScopesToClearanceRulesMap.ContainsKey(ruleScope))
            {
                RemoveScope(ruleScope);
                viewModel.IsProjection = true;
                InitializeProjectionRule(ruleScope, viewModel);
                projectionRulesViewModelsMap[ruleScope] = viewModel;
                viewModel.SetOverriddenState(false, false);
            }
            else
            {
                InitializeAggregatedRule(ruleScope, viewModel);
            }

            viewModel.RefreshViewForUndo();
            // After the projection branch the scope is no longer in rulesViewModelsMap, so this
            // recalculation only runs for a cell that stayed aggregated.
            InvalidateValue(ruleScope);

            // Tells other listeners about the constraint set assigned to this cell's view model.
            if (refreshRelatedItems)
            {
                Messenger.Send(new ConstraintSetChangedMessage(this, DataDomain.Clearance,
                    viewModel.ConstraintSet.ConstraintSet));
            }
        }
    }
}
