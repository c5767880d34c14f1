/*
 * Exposes the constraint sets of one constraint document as ConstraintSetModel objects and writes
 * changes back through an editing service that is resolved lazily from the Autofac scope. Add
 * builds new set data inside a transaction and links the model's rules to it. The two-model Update
 * copies edited fields, mirrors them onto the underlying data and compares rule types to add or
 * remove rules, or to adjust defaults for the default set. GetLinksToTemplate and CheckRuleIsUsed
 * scan the document's constraints for rules whose Template is a given data object. The two-model
 * Update and its helper call CheckTransaction, so callers must already have an active transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure;
using Melnotro.ConstraintsManager.Infrastructure.Repositories;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Constraint;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.PropertySets;
using Autofac;
using Melnotro.ConstraintsManager.UI.Services;
using CollectionExtensions = Melnotro.ConstraintsManager.Infrastructure.CollectionExtensions;

namespace Melnotro.ConstraintsManager.UI.Repositories.Constraints
{
    public class ConstraintSetRepository : BaseRepository<ConstraintSetModel>
    {
        private readonly IConstraintDocument document;
        /// <summary>
        /// Used only to resolve the editing, model-building and rule services on first access.
        /// </summary>
        private readonly ILifetimeScope container;
        private IEditingService editingService;
        private IModelBuilder<ConstraintSetModel> modelBuilder;
        private IRuleModelService ruleService;

        public ConstraintSetRepository(IConstraintDocument document, ILifetimeScope container)
        {
            this.document = document;
            this.container = container;
        }

        /// <summary>
        /// Each service is resolved on first access and stored in its backing field, so later
        /// accesses reuse the same instance.
        /// </summary>
        protected IEditingService EditingService => editingService ??= container.Resolve<IEditingService>();
        protected IModelBuilder<ConstraintSetModel> ModelBuilder => modelBuilder ??= container.Resolve<IModelBuilder<ConstraintSetModel>>();
        protected IRuleModelService RuleService => ruleService ??= container.Resolve<IRuleModelService>();

        public override ConstraintSetModel[] GetItems()
        {
            // Builds new models from the document on every call rather than returning a cached
            // list.
            return ModelBuilder.Build(document).ToArray();
        }

        public override void Add(ConstraintSetModel model)
        {
            EditingService.DoInTransaction(() =>
            {
                // For manufacturing sets, Used becomes true when the transaction commits, and the
                // second delegate restores usedState, the value captured before.
                if (model.Kind == ConstraintSetKind.Manufacturing)
                {
                    var usedState = model.Used;
                    EditingService.ExecuteOnCommit(model,
                        m => m.Used = true,
                        m => m.Used = usedState);
                }

                // Snapshots the rules so the same instances feed the new data and are wired up
                // after it is added.
                var createdRules = model.Rules.ToArray();

                // Only Design sets keep the model's scope type; every other kind gets
                // ScopeGroupType.None.
                var cm = new ConstraintSetData(
                    new ScopeGroupData(
                        model.Name,
                        model.Kind == ConstraintSetKind.Design ? model.ScopeType : ScopeGroupType.None,
                        false,
                        true,
                        false),
                    createdRules.Select(r => r.RuleData))
                {
                    Date = model.Date ?? DateTime.Now,
                    Description = model.Description,
                    IntroducedBy = model.IntroducedBy
                };

                // The data is added to the document before SetSource, so the model points at data
                // that is already in the document.
                EditingService.ConstraintDocumentEditor.AddConstraintSet(document, cm);
                model.SetSource(cm);

                // Each rule's editor gets the model's constraint editor, and the rule data's
                // Template is then set to the new set through that editor.
                foreach (var createdRule in createdRules)
                {
                    createdRule.Editor.ConstraintEditor = model.ConstraintDataEditor;
                    createdRule.Editor.SetProperty(createdRule.RuleData, cm, rd => rd.Template);
                }
            });
        }

        public WhereUsedModel[] GetLinksToTemplate(IConstraintData data)
        {
            var modelsUsed = new List<WhereUsedModel>();
            // A null Constraints collection is treated as empty.
            foreach (var cm in document.Constraints ?? CollectionExtensions.Empty<IConstraintData>())
            {
                // Rules with a null Template are skipped, and a constraint with several matching
                // rules produces only one entry.
                if (cm.Rules.Any(x => x.Template != null && x.Template == data))
                {
                    modelsUsed.Add(new WhereUsedModel(cm.ScopeGroup.Name, cm.ScopeGroup.IsClass, cm.ScopeGroup.GroupType));
                }
            }

            return modelsUsed.ToArray();
        }

        /// <summary>
        /// Recomputes Used only for non-manufacturing sets, setting it to whether any constraint's
        /// rule uses the set's data as its template; the result is OperationResult.Fail in every
        /// case.
        /// </summary>
        public override OperationResult Update(ConstraintSetModel source)
        {
            if (source != null && !source.IsManufacturingSet)
            {
                source.Used = GetLinksToTemplate(source.Source).Length > 0;
            }

            return OperationResult.Fail;
        }

        /// <summary>
        /// Traces five properties, stores their values from source, then applies them to
        /// destination as property commands in the current command context.
        /// </summary>
        private void UpdateConstraintSetModel(ConstraintSetModel source, ConstraintSetModel destination) 
        {
            EditingService.CheckTransaction();

            var propertySet = EditingService.PropertyAccessorProvider.CreatePropertySet<ConstraintSetModel>();
            propertySet.Trace(m => m.Name);
            propertySet.Trace(m => m.Description);
            propertySet.Trace(m => m.RelevantTo);
            propertySet.Trace(m => m.IntroducedBy);
            propertySet.Trace(m => m.Date);
            propertySet.Store(source);

            EditingService.PropertyCommandService.SetProperties(destination, propertySet, EditingService.CommandContext);
        }

        public override OperationResult Update(ConstraintSetModel source, ConstraintSetModel destination)
        {
            EditingService.CheckTransaction();

            UpdateConstraintSetModel(source, destination);

            // Mirrors the name and description onto the underlying data; the stored Date becomes
            // the current time, not the model's Date.
            if (destination?.Source?.ScopeGroup != null)
            {
                EditingService.SetProperty(destination.Source.ScopeGroup, source.Name, sg => sg.Name);
                EditingService.SetProperty((IConstraintSetData)destination.Source, source.Description, sg => sg.Description);
                EditingService.SetProperty((IConstraintSetData)destination.Source, DateTime.Now, sg => sg.Date);
            }

            // Without a destination there is no rule comparison, so the result reports success
            // with null rule lists.
            if (destination == null)
            {
                return new UpdateConstraintSetOperationResult(true, null, null);
            }

            // Rules are compared by rule type. For the default set, empty rules are left out of
            // destinationRules, so a source rule whose type matches only an empty destination rule
            // counts as added. Example: source types {A, B}; destination A (filled) and B (empty);
            // destinationRules = {A}, added = [B], removed = [].
            var sourceRuleTypes = source.Rules.Select(x => x.GetRuleType()).ToArray();
            var destinationRules = destination.IsDefault
                ? destination.Rules.Where(x => !x.IsEmpty).Select(x => x.GetRuleType()).ToArray()
                : destination.Rules.Select(x => x.GetRuleType()).ToArray();

            var removedRules = destination.Rules.Where(x => !sourceRuleTypes.Contains(x.GetRuleType())).ToArray();
            var addedRules = source.Rules.Where(x => !destinationRules.Contains(x.GetRuleType())).ToArray();

            // The default set's rule list is never changed here. Only defaults change: removed
            // non-empty rules lose their default, and each added rule creates a default for the
            // destination rule of the same CLR type, or for none if no such rule exists.
            if (destination.IsDefault)
            {
                foreach (var rule in removedRules.Where(r => !r.IsEmpty))
                {
                    RuleService.GetDefaultService().RemoveDefaultForRule(rule.GetRuleType());
                }

                foreach (var addedRule in addedRules)
                {
                    var currentRule = destination.Rules.FirstOrDefault(r => r.GetType() == addedRule.GetType());
                    if (currentRule != null)
                    {
                        RuleService.GetDefaultService().CreateDefaultForRule(currentRule);
                    }
                }
            }
            else
            {
                // Other sets have their rule list edited directly, removals first, then additions.
                foreach (var rule in removedRules)
                {
                    destination.RemoveRuleInTransaction(rule);
                }

                foreach (var rule in addedRules)
                {
                    destination.AddRuleInTransaction(rule);
                }
            }

            return new UpdateConstraintSetOperationResult(true, addedRules, removedRules);
        }

        public override bool Delete(ConstraintSetModel model)
        {
            // Looks up the set by the Identity of model.Source; when no set matches, the document
            // is left unchanged and false is returned.
            var cSet = document.ConstraintSets.FirstOrDefault(x => x.Identity == model.Source.Identity);
            if (cSet == null)
            {
                return false;
            }

            EditingService.ConstraintDocumentEditor.RemoveConstraintSet(document, cSet);

            return true;
        }

        public List<ConstraintRuleModel> GetConstraintsRules(ConstraintSetKind setKind)
        {
            var constraintRules = new List<ConstraintRuleModel>();

            // Manufacturing sets are offered only rules of the Manufacturing class type; any other
            // kind gets the whole default collection.
            var models = setKind == ConstraintSetKind.Manufacturing
                ? ModelBuilder
                    .GetDefaultRuleCollection()
                    .Where(x => x.RuleClassType == RuleClassType.Manufacturing)
                : ModelBuilder
                    .GetDefaultRuleCollection();

            // Marks each default rule as a basic constraint-view rule with no group type.
            foreach (var item in models)
            {
                item.IsAdvancedRule = false;
                item.ViewType = ConstraintsViewType.Constraints;
                item.GroupType = ScopeGroupType.None;
            }

            // Groups the rules by class type and orders the groups by that key.
            var ruleCollection = models
                .GroupBy(x => x.RuleClassType)
                .ToDictionary(x => x.Key, x => x.ToList())
                .OrderBy(x => x.Key);

            // Builds a flat list with a header entry for each class type, holding its children,
            // followed by those children. Example: Manufacturing rules R1 and R2 give
            // [header(Manufacturing, [R1, R2]), R1, R2].
            foreach (var item in ruleCollection)
            {
                var ruleTypeName = EnumHelper.GetDisplayValue(item.Key);

                var typeToShow = new List<ConstraintRuleModel>();

                foreach (var baseRule in item.Value)
                {
                    typeToShow.Add(new ConstraintRuleModel(baseRule.Title, baseRule, baseRule.SupportedScopeGroups));
                }

                constraintRules.Add(new ConstraintRuleModel(ruleTypeName, typeToShow.ToArray()));

                foreach (var model in typeToShow)
                {
                    constraintRules.Add(model);
                }
            }

            return constraintRules;
        }

        public IEnumerable<BaseRule> CheckRuleIsUsed(
            IConstraintData data,
            BaseRule[] rulesToRemove,
            out WhereUsedModel[] whereUsedModels)
        {
            var rulesUsed = new List<BaseRule>();
            var modelsUsed = new List<WhereUsedModel>();

            // Keyed by rule type, so ToDictionary throws if rulesToRemove holds two rules of the
            // same type.
            var ruleMap = rulesToRemove.ToDictionary(x => x.GetRuleType(), rule => rule);

            foreach (var cm in document.Constraints ?? CollectionExtensions.Empty<IConstraintData>())
            {
                // Takes only the first matching rule in each constraint, so each constraint adds
                // at most one where-used entry and one rule.
                var rule = cm.Rules.FirstOrDefault(x => ruleMap.Keys.Contains(x.RuleType) && x.Template != null && x.Template == data);

                if (rule != null)
                {
                    modelsUsed.Add(new WhereUsedModel(cm.ScopeGroup.Name, cm.ScopeGroup.IsClass, cm.ScopeGroup.GroupType));
                    rulesUsed.Add(ruleMap[rule.RuleType]);
                }
            }

            whereUsedModels = modelsUsed.ToArray();

            // Distinct collapses rules reported by more than one constraint, while whereUsedModels
            // keeps one entry per constraint.
            return rulesUsed.Distinct();
        }
    }

    /// <summary>
    /// Returned by the two-model Update with the rules it found added and removed; both arrays are
    /// null when no destination was given.
    /// </summary>
    public class UpdateConstraintSetOperationResult : OperationResult
    {
        public UpdateConstraintSetOperationResult(bool result, BaseRule[] addedRules, BaseRule[] removedRules)
            : base(result)
        {
            this.AddedRules = addedRules;
            this.RemovedRules = removedRules;
        }

        public BaseRule[] AddedRules { get;}
        public BaseRule[] RemovedRules { get;}
    }
}
