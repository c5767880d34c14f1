/*
 * Builds the tree of constraint-set view models for the constraints view. For every
 * ConstraintSetKind it first adds a root group model with built-in children, then attaches each
 * non-default constraint set from the document under the root of its kind. Rules are filled from
 * stored data through the rule service. The roots must exist before the document sets are placed,
 * because each set finds its root by searching the result list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Constraint;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.ViewModels;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;

namespace Melnotro.ConstraintsManager.UI.Services.Constraint
{
    public class ConstraintSetModelBuilder : IModelBuilder<ConstraintSetModel>
    {
        private readonly IRuleModelService ruleService;
        private readonly IEditingService editingService;
        private readonly IValidationService validationService;
        private readonly IViolationService violationService;

        public ConstraintSetModelBuilder(IRuleModelService ruleService, IEditingService editingService,
            IValidationService validationService, IViolationService violationService)
        {
            this.ruleService = ruleService;
            this.editingService = editingService;
            this.validationService = validationService;
            this.violationService = violationService;
        }

        public IEnumerable<ConstraintSetModel> Build(IConstraintDocument document)
        {
            return BuildImpl(document, null);
        }

        public IEnumerable<ConstraintSetModel> Build(IConstraintDocument document, RuleType ruleType)
        {
            return BuildImpl(document, ruleType);
        }

        private IEnumerable<ConstraintSetModel> BuildImpl(IConstraintDocument document, RuleType? ruleType)
        {
            var result = new List<ConstraintSetModel>();
            // Materialized once and shared by every GenerateDefaultModels call; only the Design
            // kind uses it.
            var defaultRules = ruleService.GetDefaultService().GetDefaultRules().ToList();

            foreach (var kind in EnumHelper<ConstraintSetKind>.GetValues())
            {
                GenerateDefaultModels(kind, defaultRules, result);
            }

            // Default sets are skipped; the default Design item is built from the rule service's
            // default data instead.
            foreach (var model in document.ConstraintSets.Where(x => !x.ScopeGroup.IsDefault))
            {
                // A set scoped to All goes under the Design root; any other group type goes under
                // DesignVariants.
                var kind = model.ScopeGroup.GroupType == ScopeGroupType.All ? ConstraintSetKind.Design : ConstraintSetKind.DesignVariants;
                var groupModel = new ConstraintSetModel(kind, ConstraintSetType.Single, model, editingService, validationService, violationService, isDefault: false)
                {
                    ScopeType = model.ScopeGroup.GroupType
                   
                };

                // A null ruleType keeps every rule; otherwise only rules of that type become view
                // models, so a set can end up empty.
                foreach (var rule in model.Rules.Where(x =>
                             ruleType == null || x.RuleType ==
                             ruleType.Value))
                {
                    // Each stored rule gets a fresh view model of its type, marked as a
                    // non-advanced Constraints-view rule for group All before its data is applied.
                    var instance = ruleService.CreateRuleByType(rule.RuleType);
                    instance.ViewType = ConstraintsViewType.Constraints;
                    instance.GroupType = ScopeGroupType.All;
                    instance.IsAdvancedRule = false;
                    instance.SetRuleData(rule);
                    groupModel.AddRule(instance);

                }

                // First throws if result holds no group model of this kind.
                var root = result.First(x => x.IsGroup && x.Kind == kind);
                groupModel.Parent = root;
                // Inserting at Count - 1 keeps the custom placeholder last: a Design root holding
                // [default, custom] becomes [default, set, custom].
                root.Children.Insert(root.Children.Count - 1, groupModel);
            }

            return result;
        }

        /// <summary>
        /// Adds one root model for kind, then its children: for Design a default item bound to the
        /// rule service's default data, and for every kind a trailing custom item with no data.
        /// </summary>
        private void GenerateDefaultModels(ConstraintSetKind kind, IEnumerable<BaseRule> defaultRules,
            IList<ConstraintSetModel> destination)
        {
            var rootModel = new ConstraintSetModel(kind, ConstraintSetType.Group, null, editingService, validationService, violationService, isDefault: true, false)
            {
                Name = kind.GetDisplayValue()
            };

            destination.Add(rootModel);
            if (kind == ConstraintSetKind.Design)
            {
                var defaultConstraintData = ruleService.GetDefaultService().DefaultConstraintData as IConstraintSetData;
                var rootItem = new ConstraintSetModel(ConstraintSetKind.Design, ConstraintSetType.Single,
                    defaultConstraintData, editingService, validationService, violationService,  isDefault: true, isCustom: false);

                // If the default data is not an IConstraintSetData, the cast gives null and the
                // item gets no rules.
                if (defaultConstraintData != null)
                {
                    rootItem.AddRangeRule(defaultRules);
                }
                rootItem.Parent = rootModel;
                rootModel.Children.Add(rootItem);
            }

            rootModel.Children.Add(new ConstraintSetModel(kind, ConstraintSetType.Single,
                null, editingService,validationService, violationService, false, isCustom: true)
            {
                Parent = rootModel
            });
        }

        public IEnumerable<BaseRule> GetDefaultRuleCollection()
        {
            return ruleService
                .CreateRuleCollection(null, null, createDataModel: true);
        }

        /// <summary>
        /// currentConstraint is not used; only createDataModel reaches the rule service.
        /// </summary>
        public IEnumerable<BaseRule> GetDefaultRuleCollection(IConstraintData currentConstraint, bool createDataModel)
        {
            return ruleService
                .CreateRuleCollection(null, null, createDataModel: createDataModel);
        }

        public IEnumerable<BaseRule> GetDefaultRuleCollection(IConstraintData currentConstraint)
        {
            return GetDefaultRuleCollection();
        }
    }
}
