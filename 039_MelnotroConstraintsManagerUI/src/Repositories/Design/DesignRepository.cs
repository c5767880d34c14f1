/*
 * Builds the row models for the design view of a constraint document and turns user actions into
 * document edits. GetItems first adds one default model and a fixed number of empty placeholder
 * models per constraints type, then appends models built from the document, so placeholders come
 * before document rows. Services are resolved from the Autofac lifetime scope on first use and
 * cached in fields, and the same document and service set is handed to every model created here.
 * New constraints, advanced rules and scope groups are written to the document through the editing
 * service or the document itself, not added to a returned list.
 */
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Comparison.Implementation;
using Melnotro.ConstraintsManager.Implementation.Constraints;
using Melnotro.ConstraintsManager.Implementation.Parsers;
using Melnotro.ConstraintsManager.Implementation.Scopes;
using Melnotro.ConstraintsManager.Infrastructure.Repositories;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Design;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Services;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;
using Melnotro.Infrastructure.Commands.Implementation;
using Autofac;
using DevExpress.Xpf.Grid;
using System.Collections.Generic;
using System.Linq;
using static Melnotro.ConstraintsManager.Infrastructure.CollectionExtensions;

namespace Melnotro.ConstraintsManager.UI.Repositories.Design
{
    public class DesignRepository : BaseRepository<DesignConstraintModel>
    {
        /// <summary>
        /// Number of empty placeholder models per constraints type; with 2, indices 0 and 1 are
        /// created, and the last constructor argument i % 2 == 1 is false for the first and true
        /// for the second.
        /// </summary>
        private const int DefaultCustomGroupModels = 2;
        private readonly IConstraintDocument document;
        private readonly ILifetimeScope container;
        private IModelBuilder<DesignConstraintModel> modelBuilder;
        private IEditingService editingService;
        private IValidationService validationService;
        private IViolationService violationService;
        private IRuleModelService ruleService;
        private INavigationService navigationService;
        private IAnalyticsService analyticsService;
        private IComparisonService comparisonService;

        public DesignRepository(IConstraintDocument document, ILifetimeScope container)
        {
            this.document = document;
            this.container = container;
        }

        /// <summary>
        /// Each accessor resolves its service from the container on first read and stores it in the
        /// backing field, so later reads return the same instance without resolving again.
        /// </summary>
        protected IModelBuilder<DesignConstraintModel> ModelBuilder => modelBuilder ?? (modelBuilder = container.Resolve<IModelBuilder<DesignConstraintModel>>());
        protected IEditingService EditingService => editingService ?? (editingService = container.Resolve<IEditingService>());
        protected IValidationService ValidationService => validationService ?? (validationService = container.Resolve<IValidationService>());
        protected IViolationService ViolationService => violationService ?? (violationService = container.Resolve<IViolationService>());
        protected IRuleModelService RuleService => ruleService ?? (ruleService = container.Resolve<IRuleModelService>());
        public INavigationService NavigationService => navigationService ?? (navigationService = container.Resolve<INavigationService>());
        public IAnalyticsService AnalyticsService => analyticsService ?? (analyticsService = container.Resolve<IAnalyticsService>());
        public IComparisonService ComparisonService => comparisonService ?? (comparisonService = container.Resolve<IComparisonService>());

        /// <summary>
        /// Default and placeholder models are added before document-built models, so the returned
        /// array always lists them first.
        /// </summary>
        public override DesignConstraintModel[] GetItems()
        {
            var models = new List<DesignConstraintModel>();
            GenerateDefaultModels(models);
            LoadDataFromDocument(models);
            return models.ToArray();
        }

        /// <summary>
        /// Adds a constraint for the given scope with an empty rule list; the tag is passed
        /// unchanged to the document editor.
        /// </summary>
        public void CreateConstraintAndAddToDocument(IScopeGroupData scope, OperationTag tag)
        {
            var constraintData = new ConstraintData(scope, new List<IRuleData>());
            EditingService.ConstraintDocumentEditor.AddConstraint(document, constraintData, tag);
        }

        /// <summary>
        /// Creates a model for existing constraint data and fills it with the model builder's
        /// default rule collection, each rule marked as a non-advanced design-view rule bound to
        /// the constraint's scope group. AddRangeRule gets true here, while the default model in
        /// GenerateDefaultModels gets false.
        /// </summary>
        public DesignConstraintModel CreateDesignConstraintModel(IConstraintData constraintData, ConstraintsType constraintsType)
        {
            var constraintModel = new DesignConstraintModel(constraintsType, constraintData.ScopeGroup, constraintData, EditingService, ComparisonService, ValidationService, ViolationService, NavigationService, document.DialogsProvider, AnalyticsService)
            {
                Name = constraintData.ScopeGroup.Name
            };
            var rules = ModelBuilder
                .GetDefaultRuleCollection(constraintData)
                .ToArray();
            foreach (var rule in rules)
            {
                rule.IsAdvancedRule = false;
                rule.ViewType = ConstraintsViewType.Design;
                rule.GroupType = constraintData.ScopeGroup.GroupType;
                rule.ManagedGroupData = constraintData.ScopeGroup;
            }
            constraintModel.AddRangeRule(rules, true);
            return constraintModel;
        }

        /// <summary>
        /// If ModelBuilder is null or Build returns null, an empty sequence is used and nothing is
        /// added.
        /// </summary>
        private void LoadDataFromDocument(IList<DesignConstraintModel> destination)
        {
            (ModelBuilder?.Build(document) ?? Empty<DesignConstraintModel>())
                .ForEach(destination.Add);
        }

        public void GenerateDefaultModels(IList<DesignConstraintModel> destination)
        {
            // GetDefaultService is called twice, once for the default constraint data and once for
            // the default rules.
            var dCons = RuleService.GetDefaultService().DefaultConstraintData;
            var defaultModel = new DefaultDesignConstraintModel(dCons, EditingService, ComparisonService, ValidationService, ViolationService, NavigationService, document.DialogsProvider, AnalyticsService);
            var defaultRules = RuleService.GetDefaultService().GetDefaultRules().ToArray();

            // When there is no default constraint data, the default rules are still added to the
            // default model, just without rule data or design-view settings applied.
            if (dCons != null)
            {
                foreach (var type in dCons.GetExistingRuleTypes())
                {
                    // Only the first default rule whose rule type matches receives data, and it
                    // receives every rule data of that type; existing types with no matching
                    // default rule are skipped.
                    var rule = defaultRules.FirstOrDefault(x => x.RuleData?.RuleType == type);
                    if (rule != null)
                    {
                        var ruleData = dCons.FindRules(type).ToArray();
                        rule.ViewType = ConstraintsViewType.Design;
                        rule.GroupType = dCons.ScopeGroup.GroupType;
                        rule.ManagedGroupData = dCons.ScopeGroup;
                        rule.IsAdvancedRule = false;

                        rule.SetRulesData(ruleData);
                    }
                }
            }
            defaultModel.AddRangeRule(defaultRules, false);
            destination.Add(defaultModel);

            // For example, with three constraints types this appends six empty models after the
            // default model.
            var types = ConstrainsGroupBuilder.GetConstraintsTypes();
            foreach (var constraintsType in types)
            {
                for (var i = 0; i < DefaultCustomGroupModels; i++)
                {
                    var model = new EmptyDesignConstraintModel(constraintsType, constraintsType.IsClass, i,
                        EditingService, ComparisonService, ValidationService, ViolationService, NavigationService, document.DialogsProvider, AnalyticsService, i % 2 == 1);
                    destination.Add(model);
                }
            }

        }

        /// <summary>
        /// Does nothing if any argument is null. Creates an advanced-view rule of the same type as
        /// currentRule, places it in a new all-primitives scope group named after the rule data,
        /// and adds that as a new constraint with a null tag.
        /// </summary>
        public void CreateAdvancedRule(DesignConstraintModel currentItem, BaseRule currentRule, IRuleData ruleData)
        {
            if (currentRule == null || currentItem == null || ruleData == null)
            {
                return;
            }

            var parser = new ScopeGroupExpressionParser();

            var advancedRuleModel = RuleService.CreateRuleByType(currentRule.GetRuleType(), false);
            advancedRuleModel.ViewType = ConstraintsViewType.Advanced;
            advancedRuleModel.GroupType = ScopeGroupType.AllPrimitives;
            advancedRuleModel.IsAdvancedRule = true;
            advancedRuleModel.SetRuleData(ruleData);
            advancedRuleModel.InternalPriority = 0;

            var scopeGroupData = new ScopeGroupData(ruleData.Name, ScopeGroupType.AllPrimitives, false, false, false);
            // The from-scope is parsed from the current item's source together with the rule data;
            // a to-scope is parsed only for binary rules and otherwise stays unset.
            scopeGroupData.ScopeDataFrom = new ExpressionScopeData(parser.ParseFirstScopeData(currentItem.Source, ruleData));
            if (ruleData.IsBinaryRule)
            {
                scopeGroupData.ScopeDataTo = new ExpressionScopeData(parser.ParseSecondScopeData(currentItem.Source, ruleData));
            }

            var constraintData = new ConstraintData(scopeGroupData, new List<IRuleData>()
            {
                advancedRuleModel.RuleData
            });

            EditingService.ConstraintDocumentEditor.AddConstraint(document, constraintData, null);
        }

        /// <summary>
        /// The scope group is flagged as alive on the PCB and registered with the document as
        /// available before being returned; it is not added as a constraint.
        /// </summary>
        public ScopeGroupData CreateScopeGroupData(string name, ScopeGroupType classType, bool isClass)
        {
            var scope = new ScopeGroupData(name, classType, isClass, false, false)
            {
                IsAliveOnPcb = true
            };

            document.AddAvailableScopeGroup(scope);
            return scope;
        }
    }
}
