/*
 * Turns a constraint document into the models shown in the advanced constraints view. Each
 * custom-scope constraint becomes a model built from its first rule, with from/to scope
 * expressions. Its priority is then renumbered from the document's custom rule order. Empty
 * placeholder models are added per rule type. When a rule type filter is given, managed rules of
 * that type are also appended after the custom rules. The four services are resolved lazily from
 * the Autofac lifetime scope and cached in fields. The combined list is sorted by priority.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Advanced;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;
using Autofac;

namespace Melnotro.ConstraintsManager.UI.Services.Advanced;

public class AdvancedRuleModelBuilder : IModelBuilder<AdvancedConstraintModel>
{
    private readonly ILifetimeScope container;

    private IRuleModelService ruleService;
    private IEditingService editingService;

    private IValidationService validationService;
    private IViolationService violationService;

    public AdvancedRuleModelBuilder(ILifetimeScope container)
    {
        this.container = container;
    }

    /// <summary>
    /// Each service property resolves from the container on first access, stores the instance in
    /// its field and reuses it afterwards.
    /// </summary>
    protected IRuleModelService RuleService
    {
        get
        {
            return ruleService ?? (ruleService = container.Resolve<IRuleModelService>());
        }
    }

    protected IEditingService EditingService
    {
        get
        {
            return editingService ?? (editingService = container.Resolve<IEditingService>());
        }
    }

    protected IValidationService ValidationService
    {
        get
        {
            return validationService ?? (validationService = container.Resolve<IValidationService>());
        }
    }

    protected IViolationService ViolationService
    {
        get
        {
            return violationService ?? (violationService = container.Resolve<IViolationService>());
        }
    }

    public IEnumerable<AdvancedConstraintModel> Build(IConstraintDocument document)
    {
        return BuildImpl(document, null);
    }

    public IEnumerable<AdvancedConstraintModel> Build(IConstraintDocument document, RuleType ruleType)
    {
        return BuildImpl(document, ruleType);
    }
    
    /// <summary>
    /// A null ruleType means every rule type is built. A value keeps only constraints whose first
    /// rule has that type and also switches on the managed-rule pass.
    /// </summary>
    private IEnumerable<AdvancedConstraintModel> BuildImpl(IConstraintDocument document, RuleType? ruleType)
    {
        // Maps each used rule data to its model so ReEnumerateModels can find models by rule data.
        // Add throws if two constraints share an equal first rule data.
        var associationDictionary = new Dictionary<IRuleData, AdvancedConstraintModel>();
        var result = new List<AdvancedConstraintModel>();
        var customConstraints = document.Constraints.Where(x => x.ScopeGroup.GroupType == ScopeGroupType.Custom);
        // Null when the document has no context-dependent scope named "Same". The to-scope below
        // would then be built from null.
        var sameScope = document.CustomScopes.FirstOrDefault(x => x.IsContextDependent && x.Name == "Same");

        foreach (var constraint in customConstraints)
        {
            // Only the first rule of each constraint is modelled. Constraints without rules
            // produce no model.
            var ruleData = constraint.Rules.FirstOrDefault();

            if (ruleData == null)
            {
                continue;
            }

            if (ruleType != null && ruleData.RuleType != ruleType.Value)
            {
                continue;
            }

            // The rule gets its data from SetRuleData below rather than from a newly created data
            // model.
            var rule = RuleService.CreateRuleByType(ruleData.RuleType, createDataModel: false);
            rule.ViewType = ConstraintsViewType.Advanced;
            rule.GroupType = constraint.ScopeGroup.GroupType;
            rule.IsAdvancedRule = true;

            rule.SetRuleData(ruleData);

            var model = new AdvancedConstraintModel(constraint, EditingService, ValidationService, ViolationService, rule);

            if (constraint.ScopeGroup?.ScopeDataFrom != null)
            {
                model.SetFromScope(new AdvancedScopeExpressionModel(constraint.ScopeGroup.ScopeDataFrom, EditingService));
            }

            if (constraint.ScopeGroup?.ScopeDataTo != null)
            {
                // Both scopes are IScopeData, so == is a reference comparison. When from and to
                // are the same object, the to-scope is shown as the "Same" scope instead of
                // repeating it.
                model.SetToScope((constraint.ScopeGroup.ScopeDataFrom == constraint.ScopeGroup.ScopeDataTo) ?
                                new AdvancedScopeExpressionModel(sameScope, EditingService) :
                                new AdvancedScopeExpressionModel(constraint.ScopeGroup.ScopeDataTo, EditingService));
            }

            result.Add(model);
            associationDictionary.Add(ruleData, model);
        }

        // if we filter list of rules than we need to explicitly re-enumerated them
        if (ruleType != null)
        {
            // Renumbers only the built models, from 1, in InternalPriority order. Example: Width
            // rules with InternalPriority 5, 2, 9, where only 2 and 9 were built, get priorities 1
            // and 2. The unbuilt rule 5 consumes no number.
            ReEnumerateModels(document, ruleType.Value, associationDictionary);

            if (result.Count > 0)
            {
                // The placeholder is added only when at least one custom model of the filtered
                // type exists.
                result.Add(new EmptyAdvancedConstraintModel(new EmptyConstraintData(), ruleType.Value, EditingService, ValidationService, ViolationService));
            }
        }
        else
        {
            // Priorities restart at 1 for each rule type, so in the unfiltered list models of
            // different types share priority values.
            foreach (var ruleKind in document.CustomRules.Keys)
            {
                ReEnumerateModels(document, ruleKind, associationDictionary);
            }

            // Add empty rule with Abstract priority to view in each type of rules, such as Clearance, Width etc.
            AddEmptyRulesToEachRuleType(document, result);
        }

        // if we filter list of rules than we need to explicity get managed rules
        if (ruleType != null)
        {
            GetManagedRules(document, result, ruleType.Value);
        }
        

        // OrderBy is stable, so models with equal priority keep the order in which they were
        // added.
        return result.OrderBy(x => x.Priority).ToArray();
    }
    
    /// <summary>
    /// Returns without changes when the document holds no custom rules of this type.
    /// </summary>
    private void ReEnumerateModels(IConstraintDocument document, RuleType ruleType, Dictionary<IRuleData, AdvancedConstraintModel> ruleToModelMap)
    {
        if (!document.CustomRules.ContainsKey(ruleType))
        {
            return;
        }

        uint priority = 1;
        foreach (var ruleData in document.CustomRules[ruleType].OrderBy(x => x.InternalPriority).ToArray())
        {
            if (ruleToModelMap.ContainsKey(ruleData))
            {
                ruleToModelMap[ruleData].SetPriority(priority);

                priority++;
            }
        }
    }

    
    /// <summary>
    /// Appends managed models for one rule type to result. Mirror copies are skipped, and a rule
    /// whose managed constraint cannot be found gets no model.
    /// </summary>
    public void GetManagedRules(IConstraintDocument document, IList<AdvancedConstraintModel> result, RuleType ruleType)
    {
        if (!document.ManagedRules.ContainsKey(ruleType))
        {
            return;
        }

        var constraintsForPriorityStaging = new List<IConstraintData>();
        var managedModelByRule = new Dictionary<IRuleData, ManagedAdvancedConstraintModel>();
        // Materialised once because it is enumerated twice: here through Distinct, and again when
        // assigning priorities.
        var managedOnlyRules = document.ManagedRules[ruleType].Where(x => !x.IsMirrorCopy).ToArray();
        var constraintsTypes = ConstrainsGroupBuilder.GetConstraintsTypes();

        var internalMcrs = new List<ManagedAdvancedConstraintModel>();

        foreach (var ruleData in managedOnlyRules.Distinct())
        {
            var rule = RuleService.CreateRuleByType(ruleData.RuleType, createDataModel: false);
            rule.ViewType = ConstraintsViewType.Advanced;
            rule.SetRuleData(ruleData);

            var constraint = document.GetManagedConstraintByRule(ruleData);

            if (constraint != null)
            {
                rule.GroupType = constraint.ScopeGroup.GroupType;
                rule.ManagedGroupData = constraint.ScopeGroup;

                var managedModel = new ManagedAdvancedConstraintModel(constraint, EditingService, ValidationService, ViolationService, rule);

                constraintsForPriorityStaging.Add(constraint);

                managedModelByRule.Add(ruleData, managedModel);

                // The from-scope is a display name built from the constraint's scope group, not
                // the group's own scope data.
                managedModel.SetFromScope(new AdvancedScopeExpressionModel(new ExpressionScopeData(GetScopeName(constraint.ScopeGroup, constraintsTypes)), EditingService));

                // Only binary rules have a second scope, taken from MeasureTo.
                if (ruleData is BinaryRuleData binaryRuleData)
                {
                    managedModel.SetToScope(new AdvancedScopeExpressionModel(new ExpressionScopeData(GetBinaryScopeName(binaryRuleData.MeasureTo, constraintsTypes)), EditingService));
                }

                internalMcrs.Add(managedModel);
            }
        }

        // Managed rules are placed after all custom rules of the type, counting custom rules that
        // were not built too. Example: 3 custom Clearance rules give basePriority 3.
        var basePriority = (uint)(document.CustomRules.ContainsKey(ruleType) ? document.CustomRules[ruleType].Count : 0);

        // в конце, приоритизируем managed rules в соответствии со значением temp priority
        RulesPriority.AssignTempPriority(constraintsForPriorityStaging);

        // Pre-increment makes the first managed rule by TempPriority get InternalPriority 1, the
        // next 2, and so on.
        uint priority = 0;
        foreach (var data in managedOnlyRules.OrderBy(x => x.TempPriority))
        {
            if (managedModelByRule.ContainsKey(data))
            {
                managedModelByRule[data].BasePriority = basePriority;
                managedModelByRule[data].InternalPriority = ++priority;
            }
        }

        foreach (var mcr in internalMcrs.OrderBy(x => x.Priority))
        {
            result.Add(mcr);
        }
    }

    /// <summary>
    /// A null scope reads "All" and a predefined scope uses its own name. Other scopes get "Name
    /// (ConstraintsTypeName)", where the type is matched by class flag and group type. First throws
    /// if no constraints type matches. A null name yields " (TypeName)".
    /// </summary>
    private string GetBinaryScopeName(IScopeData scopeData, IReadOnlyList<ConstraintsType> constraintsTypes)
    {
        if (scopeData == null)
        {
            return "All";
        }

        if (scopeData.IsPredefined)
        {
            return scopeData.Name;
        }

        // remove 'Class' part due the each resource will be considered as class
        var scopeType = scopeData.Type.ToScopeGroupType(out var isClass);

        var ct = constraintsTypes.First(x => x.IsClass == isClass && x.ConstraintsGroup.ClassType == scopeType);

        return $"{scopeData.Name ?? string.Empty} ({ct.Name})";
    }

    /// <summary>
    /// A default group reads "All". Otherwise the label is "Name (ConstraintsTypeName)", matched on
    /// the group's class flag and group type. First throws when nothing matches.
    /// </summary>
    private string GetScopeName(IScopeGroupData groupData, IReadOnlyList<ConstraintsType> constraintsTypes)
    {
        if (groupData.IsDefault)
        {
            return "All";
        }

        var ct = constraintsTypes.First(x => x.IsClass == groupData.IsClass && x.ConstraintsGroup.ClassType == groupData.GroupType);

        return $"{groupData.Name ?? string.Empty} ({ct.Name})";
    }

    /// <summary>
    /// Adds one placeholder per custom rule type key, whether or not any model of that type was
    /// built.
    /// </summary>
    private void AddEmptyRulesToEachRuleType(IConstraintDocument document, List<AdvancedConstraintModel> result)
    {
        foreach (var ruleType in document.CustomRules.Keys)
        {
            result.Add(new EmptyAdvancedConstraintModel(new EmptyConstraintData(), ruleType, EditingService, ValidationService, ViolationService));
        }
    }

    public IEnumerable<BaseRule> GetDefaultRuleCollection()
    {
        return RuleService.GetAvailableRuleCollection();
    }

    /// <summary>
    /// This overload always requests new data models. The three-argument overload lets the caller
    /// choose.
    /// </summary>
    public IEnumerable<BaseRule> GetDefaultRuleCollection(IConstraintData currentConstraint)
    {
        return RuleService.CreateRuleCollection(null, null, createDataModel: true);
    }

    public IEnumerable<BaseRule> GetDefaultRuleCollection(IConstraintData currentConstraint, bool createDataModel)
    {
        return RuleService.CreateRuleCollection(null, null, createDataModel: createDataModel);
    }
}
