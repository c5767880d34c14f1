/*
 * Builds one design constraint view model per constraints type and scope-group name from the
 * document's non-custom constraints. Each model holds every rule its group type supports, with
 * stored rule data attached where present. Each rule is linked to a parent rule, taken either from
 * the model already built for the parent scope group or from the default rule map. Services are
 * resolved lazily from the Autofac lifetime scope and cached. The GetDefaultRuleCollection
 * overloads return rule collections filtered the same way, optionally with a callback that adds
 * dirty rule data to the constraint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;
using Melnotro.ConstraintsManager.Comparison.Implementation;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Design;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;
using Autofac;

namespace Melnotro.ConstraintsManager.UI.Services.Design
{
    public class DesignConstraintModelBuilder : IModelBuilder<DesignConstraintModel>
    {
        private readonly ILifetimeScope container;

        public DesignConstraintModelBuilder(ILifetimeScope container)
        {
            this.container = container;
        }

        /// <summary>
        /// Each property resolves its service on first read and caches it in the matching field
        /// below, so later reads skip the container.
        /// </summary>
        protected IDialogsProvider DialogsProvider => dialogsProvider ??= container.Resolve<IDialogsProvider>();
        protected IEditingService EditingService => editingService ??= container.Resolve<IEditingService>();
        protected IValidationService ValidationService => validationService ??= container.Resolve<IValidationService>();
        protected IViolationService ViolationService => violationService ??= container.Resolve<IViolationService>();

        protected IRuleModelService RuleService => ruleService ??= container.Resolve<IRuleModelService>();
        public INavigationService NavigationService => navigationService ??= container.Resolve<INavigationService>();
        public IAnalyticsService AnalyticsService => analyticsService ??= container.Resolve<IAnalyticsService>();
        public IComparisonService ComparisonService => comparisonService ??= container.Resolve<IComparisonService>();

        private IDialogsProvider dialogsProvider;
        private IEditingService editingService;
        private IValidationService validationService;
        private IViolationService violationService;
        private IRuleModelService ruleService;
        private INavigationService navigationService;
        private IAnalyticsService analyticsService;
        private IComparisonService comparisonService;

        /// <summary>
        /// Adds ruleData to constraint only when it is not already among its rules and is dirty; a
        /// null for either argument does nothing. Passed as the callback to CreateRuleCollection.
        /// </summary>
        private void UpdateConstraintDataRules(IConstraintData constraint, IRuleData ruleData)
        {
            if (constraint == null || ruleData == null)
            {
                return;
            }

            if (!constraint.Rules.Contains(ruleData))
            {
                if (ruleData.IsDirty)
                {
                    constraint.AddRule(ruleData);
                }
            }
        }

        public IEnumerable<DesignConstraintModel> Build(IConstraintDocument document)
        {
            return BuildImpl(document, null);
        }

        public IEnumerable<DesignConstraintModel> Build(IConstraintDocument document, RuleType ruleType)
        {
            return BuildImpl(document, ruleType);
        }

        private IEnumerable<DesignConstraintModel> BuildImpl(IConstraintDocument document, RuleType? ruleType)
        {
            // Keyed by constraints type plus scope-group name; this both holds the result and
            // stops a second model being built for the same key.
            var itemsByGroupName =
                new Dictionary<Tuple<ConstraintsType, string>, DesignConstraintModel>();

            // Lets a constraint find the model already built for its parent scope group.
            var itemsByScopeGroup = new Dictionary<IScopeGroupData, DesignConstraintModel>();

            var constraintsTypes = ConstrainsGroupBuilder.GetConstraintsTypes();

            var index = 0;

            var ruleTypesMap = RuleService.GetDefaultService().GetDefaultRulesMap();

            var parentService = RuleService.GetScopeHierarchyManager();

            // Custom scope groups are skipped. Ordering by IsClass descending processes class
            // groups first, so their models are already in itemsByScopeGroup when non-class
            // constraints look up a parent. A parent that has not been built yet falls back to the
            // default parent rules.
            foreach (var constraint in document.Constraints
                         .Where(x => !x.ScopeGroup.IsCustom)
                         .OrderByDescending(x => x.ScopeGroup.IsClass))
            {
                var isClass = constraint.ScopeGroup.IsClass;

                // First throws when no constraints type matches both the class flag and the group
                // type.
                var constraintType =
                    constraintsTypes.First(x => x.IsClass == isClass &&
                                                x.ConstraintsGroup.ClassType == constraint.ScopeGroup.GroupType);

                var key = new Tuple<ConstraintsType, string>(constraintType, constraint.ScopeGroup.Name);

                itemsByGroupName.TryGetValue(key, out var constraintUiModel);

                // The distinct rule types stored on this constraint, limited to ruleType when one
                // is given.
                var ruleTypes = constraint.Rules
                    .Where(x => ruleType == null || x.RuleType == ruleType.Value)
                    .Select(x => x.RuleType).Distinct().ToArray();

                // Only the first constraint for a key builds a model; later constraints with the
                // same type and name are skipped entirely.
                if (constraintUiModel == null)
                {
                    constraintUiModel =
                        new DesignConstraintModel(constraintType, constraint.ScopeGroup, constraint, EditingService,
                            ComparisonService, ValidationService, ViolationService,
                            NavigationService, DialogsProvider, AnalyticsService);

                    // index grows only when a model is created, so VisualOrder runs 0, 1, 2 in
                    // processing order.
                    constraintUiModel.VisualOrder = index++;

                    constraintUiModel.Name = constraint.ScopeGroup.Name;

                    // Every rule whose supported scope groups include this group type, with no
                    // callback. All of them are added to the model later, whether or not they have
                    // stored data.
                    var fullCollection = RuleService
                        .CreateRuleCollection(x => IsRuleSupportedForConstraint(x, constraint), null).ToArray();

                    foreach (var type in ruleTypes)
                    {
                        // A stored rule type missing from the supported collection gets no rule
                        // view model, but its data can still initialize the set below.
                        var rule = fullCollection.FirstOrDefault(x => x.GetRuleType() == type);

                        var ruleDatas = constraint.FindRules(type).ToArray();

                        if (rule != null)
                        {
                            rule.ViewType = ConstraintsViewType.Design;
                            rule.GroupType = constraint.ScopeGroup.GroupType;
                            rule.ManagedGroupData = constraint.ScopeGroup;
                            rule.IsAdvancedRule = false;

                            // For binary rules, measure-to scopes of type Unknown are replaced
                            // before the data is applied.
                            if (rule.IsBinaryRule)
                            {
                                SetDefaultTypedScope(constraint, ruleDatas);
                            }
                            
                            
                            rule.SetRulesData(ruleDatas);
                        }

                        // The set comes from the first non-mirror rule data that carries a
                        // template, scanning rule types in order; once it is set, later types
                        // leave it unchanged.
                        if (constraintUiModel.ConstraintSet == null)
                        {
                            if (ruleDatas.Where(x => !(x).IsMirrorCopy).Any(x => x.Template != null))
                            {
                                constraintUiModel.InitializeSet(ruleDatas.Where(x => x.Template != null && !x.IsMirrorCopy)
                                    .Select(x => (IConstraintData)x.Template).First());
                            }
                        }
                    }


                    // Parent rules come from the parent scope group's model, matched by rule type,
                    // when that model exists. Otherwise, or when there is no parent, they come
                    // from the default rule map.
                    var parentObject = parentService.GetParentObject(constraint.ScopeGroup);

                    if (parentObject != null)
                    {
                        itemsByScopeGroup.TryGetValue(parentObject, out var parentModel);

                        if (parentModel == null)
                        {
                            SetDefaultParentRule(fullCollection, ruleTypesMap);
                        }
                        else
                        {
                            SetParentRule(fullCollection, parentModel);
                        }
                    }
                    else
                    {
                        SetDefaultParentRule(fullCollection, ruleTypesMap);
                    }

                    constraintUiModel.AddRangeRule(fullCollection, false);
                    // Dictionary.Add throws if a model with the same ScopeGroupData was already
                    // added.
                    itemsByScopeGroup.Add(constraintUiModel.ScopeGroupData, constraintUiModel);

                    itemsByGroupName.Add(key, constraintUiModel);
                }
            }

            return itemsByGroupName.Values;
        }

        /// <summary>
        /// Maps the group type to a scope type. When one exists, each binary rule data whose
        /// MeasureTo is set but Unknown gets default scope data of that type; a null MeasureTo
        /// stays null.
        /// </summary>
        private void SetDefaultTypedScope(IConstraintData constraint, IRuleData[] rules)
        {
            var scopeType = constraint.ScopeGroup.GroupType.ToScopeType(false);

            if (scopeType != null)
            {
                foreach (var binaryRuleData in rules.OfType<BinaryRuleData>().ToList())
                {
                    if (binaryRuleData.MeasureTo != null && binaryRuleData.MeasureTo.Type == ScopeType.Unknown)
                    {
                        binaryRuleData.MeasureTo = binaryRuleData.GetDefaultScopeData(scopeType.Value);
                    }
                }
            }
        }


        /// <summary>
        /// Links each rule to the parent model's rule of the same type; rules with no match keep
        /// their current ParentRule.
        /// </summary>
        private void SetParentRule(BaseRule[] defaultCollection, DesignConstraintModel model)
        {
            foreach (var rule in defaultCollection)
            {
                if (rule != null && model.FindRule(rule.GetRuleType(), out var existingRule))
                {
                    rule.ParentRule = existingRule;
                }
            }
        }

        /// <summary>
        /// Same linking as SetParentRule, but against the default rules map keyed by rule type.
        /// </summary>
        private void SetDefaultParentRule(BaseRule[] defaultCollection, Dictionary<RuleType, BaseRule> defaultRules)
        {
            foreach (var rule in defaultCollection)
            {
                if (rule != null && defaultRules.TryGetValue(rule.GetRuleType(), out var existingRule))
                {
                    rule.ParentRule = existingRule;
                }
            }
        }

        /// <summary>
        /// True exactly when the rule lists the constraint's scope-group type among its supported
        /// groups.
        /// </summary>
        private bool IsRuleSupportedForConstraint(BaseRule baseRule, IConstraintData constraint)
        {
            if (!baseRule.SupportedScopeGroups.Contains(constraint.ScopeGroup.GroupType))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Supported rules for currentConstraint, with UpdateConstraintDataRules as the callback so
        /// that dirty rule data can be added to that constraint.
        /// </summary>
        public IEnumerable<BaseRule> GetDefaultRuleCollection(IConstraintData currentConstraint)
        {
            var fullCollection = RuleService
                .CreateRuleCollection(x => IsRuleSupportedForConstraint(x, currentConstraint), rule =>
                {
                    UpdateConstraintDataRules(currentConstraint, rule?.RuleData);
                });

            return fullCollection;
        }

        /// <summary>
        /// Same filter and callback as the overload above, with createDataModel passed through to
        /// the rule service.
        /// </summary>
        public IEnumerable<BaseRule> GetDefaultRuleCollection(IConstraintData currentConstraint, bool createDataModel)
        {
            var fullCollection = RuleService
                .CreateRuleCollection(x => IsRuleSupportedForConstraint(x, currentConstraint), rule =>
                {
                    UpdateConstraintDataRules(currentConstraint, rule?.RuleData);
                }, createDataModel);

            return fullCollection;
        }

        /// <summary>
        /// All rules, with no filter and no callback, created with data models.
        /// </summary>
        public IEnumerable<BaseRule> GetDefaultRuleCollection()
        {
            return RuleService
                .CreateRuleCollection(null, null, createDataModel: true);
        }
    }
}
