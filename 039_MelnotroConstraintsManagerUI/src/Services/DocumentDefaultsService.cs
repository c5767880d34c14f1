/*
 * Keeps one default rule instance per registered rule type and links each to the document's
 * default constraint set. It also derives unique names for rules, constraints and custom scopes.
 * InitDefaultRules builds all four lookup maps together, the first time a method that calls it
 * runs. ClearDefaults drops the maps, so the next such call rebuilds them from the current
 * document. The editing, validation, violation, rule model and default-value services come from
 * the Autofac lifetime scope on first need and are then reused. Some lookups read the maps
 * directly and see null until a build has run.
 */
using Melnotro.ConstraintsManager.Helpers;
using Melnotro.ConstraintsManager.UI.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Abstractions.DataProviders;
using Melnotro.ConstraintsManager.ScopeHierarchy;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.Validation.Interfaces;
using Melnotro.ConstraintsManager.Violation;
using Melnotro.Infrastructure.Commands.Implementation;
using Autofac;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public class DocumentDefaultsService : IDocumentDefaultsService
    {
        /// <summary>
        /// Base for names from the static GenerateUniqueScopeName, which always adds a numeric
        /// suffix to it.
        /// </summary>
        public const string DefaultScopeName = "Custom Scope";

        private readonly IConstraintDocument document;
        private readonly IScopeHierarchyService scopeHierarchy;
        private readonly ILifetimeScope lifetimeScope;
        /// <summary>
        /// Keyed by the concrete BaseRule class. Being non-null is also what marks the four maps as
        /// built.
        /// </summary>
        private Dictionary<Type, BaseRule> rules;
        /// <summary>
        /// Keyed by the rule type that GetAllRuleTypes reports, while the two name maps are keyed
        /// by the RuleType of the data each instance creates.
        /// </summary>
        private Dictionary<RuleType, BaseRule> ruleTypeToRuleMap;
        private Dictionary<RuleType, string> ruleTypeToRuleNameMap;
        /// <summary>
        /// Reverse of the name map; if two rule types share a display name, the first one seen
        /// keeps it.
        /// </summary>
        private Dictionary<string, RuleType> ruleNameToRuleTypeMap;
        private IRuleDataDefaultValuesProvider defaultValuesProvider;
        private IEditingService editingService;
        private IValidationService validationService;
        private IViolationService violationService;
        private IRuleModelService ruleModelService;

        public DocumentDefaultsService(IConstraintDocument document, IScopeHierarchyService scopeHierarchy, ILifetimeScope lifetimeScope)
        {
            this.document = document;
            this.lifetimeScope = lifetimeScope;
            this.scopeHierarchy = scopeHierarchy;
        }

        public IConstraintData DefaultConstraintData => this.document.DefaultSet;
        public bool ShowDefaultRuleValues { get; set; }

        /// <summary>
        /// Each service property resolves from the lifetime scope on first access, caches the
        /// instance in its field and returns that instance afterwards.
        /// </summary>
        protected IRuleDataDefaultValuesProvider DefaultValuesProvider =>
            this.defaultValuesProvider ??= this.lifetimeScope.Resolve<IRuleDataDefaultValuesProvider>();

        protected IEditingService EditingService => this.editingService ??= this.lifetimeScope.Resolve<IEditingService>();
        protected IValidationService ValidationService => this.validationService ??= this.lifetimeScope.Resolve<IValidationService>();
        protected IViolationService ViolationService => this.violationService ??= this.lifetimeScope.Resolve<IViolationService>();

        protected IRuleModelService RuleModelService => this.ruleModelService ??= this.lifetimeScope.Resolve<IRuleModelService>();

        /// <summary>
        /// Suffixes start at 1 even when the bare name is free, and matches ignore case. With an
        /// existing "custom scope_1" the loop moves on and returns "Custom Scope_2".
        /// </summary>
        public static string GenerateUniqueScopeName(IList<IExpressionScopeData> customScopes)
        {
            int index = 1;
            string newName = $"{DefaultScopeName}_{index}";
            while (customScopes.Any(x => string.Equals(x.Name, newName, StringComparison.InvariantCultureIgnoreCase)))
            {
                index++;
                newName = $"{DefaultScopeName}_{index}";
            }

            return newName;
        }

        /// <summary>
        /// Returns the prefix as is when it is free; otherwise it tries prefix_1, prefix_2 and so
        /// on. With {"Width", "Width_1"} the loop tests Width_1 (taken), then Width_2, which it
        /// returns. Case sensitivity follows the set's own comparer.
        /// </summary>
        public static string GenerateUniqueRuleName(string prefixName, HashSet<string> ruleNames)
        {
            if (!ruleNames.Contains(prefixName))
            {
                return prefixName;
            }

            int index = 1;
            string newName = prefixName;
            while (ruleNames.Contains(newName))
            {
                newName = $"{prefixName}_{index}";
                index++;
            }

            return newName;
        }

        /// <summary>
        /// Yields nothing when no document is set; otherwise the scope hierarchy service supplies
        /// the children.
        /// </summary>
        public IEnumerable<IScopeGroupData> GetSubScopeItems(IScopeGroupData parentGroup) =>
            this.document == null ? Enumerable.Empty<IScopeGroupData>() : this.scopeHierarchy.GetChildObjects(parentGroup);

        public IEnumerable<BaseRule> GetDefaultRules()
        {
            this.InitDefaultRules();
            return this.rules?.Values;
        }

        /// <summary>
        /// Does not build the maps, so it returns null until a method that calls InitDefaultRules
        /// has run, and again after ClearDefaults.
        /// </summary>
        public Dictionary<RuleType, BaseRule> GetDefaultRulesMap() => this.ruleTypeToRuleMap;

        public IReadOnlyList<ScopeGroupType> GetRuleSupportedGroups(RuleType ruleType)
        {
            // Returns null for rule types that have no default instance; needs the maps to be
            // built.
            if (this.ruleTypeToRuleMap.ContainsKey(ruleType))
            {
                return this.ruleTypeToRuleMap[ruleType].SupportedScopeGroups;
            }

            return null;
        }

        public string GetDefaultRuleName(RuleType ruleType) => this.GenerateUniqueConstraintName(ruleType);

        /// <summary>
        /// Falls back to RuleType.None for names that are not known, and reads the name map
        /// without initializing it first.
        /// </summary>
        public RuleType GetRuleTypeByRuleName(string name) => this.ruleNameToRuleTypeMap.ContainsKey(name) ? this.ruleNameToRuleTypeMap[name] : RuleType.None;

        /// <summary>
        /// Starts from the rule type's display name and uses it bare when the document holds no
        /// rules of that type. Otherwise it tests the bare name first, then name_1, name_2 and so
        /// on, comparing exactly against existing rule names. With "Name" and "Name_1" present, the
        /// result is "Name_2".
        /// </summary>
        private string GenerateUniqueConstraintName(RuleType ruleType)
        {
            this.InitDefaultRules();

            string newName = this.ruleTypeToRuleNameMap[ruleType] ?? string.Empty;
            if (!document.AllRules.ContainsKey(ruleType))
            {
                return newName;
            }

            string[] names = this.document.AllRules[ruleType].Select(x => x.Name).ToArray();
            int index = 1;
            while (names.Any(x => x == newName))
            {
                newName = $"{this.ruleTypeToRuleNameMap[ruleType]}_{index}";
                index++;
            }

            return newName;
        }

        public string GenerateUniqueScopeName(string name)
        {
            int index = 1;
            string newName = $"{name}_{index}";
            while (this.document.CustomScopes.Any(x => string.Equals(x.Name, newName, StringComparison.InvariantCultureIgnoreCase)))
            {
                index++;
                newName = $"{name}_{index}";
            }

            return newName;
        }

        /// <summary>
        /// Falls back to the enum display value when the generated name is null.
        /// </summary>
        public string GenerateRuleName(RuleType ruleType) =>
            this.GetDefaultRuleName(ruleType) ?? EnumHelper.GetDisplayValue(ruleType);

        public void CreateDefaultForRule(BaseRule rule)
        {
            // The editing transaction is checked before anything else, including the argument
            // check.
            this.EditingService.CheckTransaction();

            if (rule == null)
            {
                throw new ArgumentNullException(nameof(rule));
            }

            // Passes true to CreateDefaultRuleData, then names the new data uniquely among the
            // document's rules of its type.
            IRuleData ruleData = rule.CreateDefaultRuleData(true);

            ruleData.Name = this.GenerateRuleName(ruleData.RuleType);
        }

        public void RemoveDefaultForRule(RuleType ruleType)
        {
            IConstraintData constraintData = this.DefaultConstraintData;
            // Only the first rule of that type in the default set is removed; when there is none,
            // nothing happens.
            IRuleData oldRuleData = constraintData.FindRules(ruleType).FirstOrDefault();
            if (oldRuleData != null)
            {
                this.EditingService.ConstraintDataEditor.RemoveRule(constraintData, oldRuleData);
            }
        }

        public void ClearDefaults()
        {
            // Setting rules to null is what makes the next InitDefaultRules call rebuild all four
            // maps.
            this.rules = null;
            this.ruleTypeToRuleNameMap = null;
            this.ruleNameToRuleTypeMap = null;
            this.ruleTypeToRuleMap = null;
        }

        public IRuleData GetDefaultRuleData(Type ruleType)
        {
            this.InitDefaultRules();

            this.rules.TryGetValue(ruleType, out BaseRule rule);
            if (rule == null)
            {
                return null;
            }

            // An instance linked to rule data from the default set returns that data itself.
            if (rule.RuleData != null)
            {
                return rule.RuleData;
            }

            // Otherwise new data is created, filled with the provider's default values and
            // returned.
            IRuleData ruleData = rule.CreateRuleData();
            this.DefaultValuesProvider.SetValues(ruleData);
            return ruleData;
        }

        public BaseRule GetDefaultRuleByType(Type ruleType)
        {
            this.InitDefaultRules();
            this.rules.TryGetValue(ruleType, out BaseRule baseRule);
            return baseRule;
        }

        private void InitDefaultRules()
        {
            // If rules is non-null, all four maps are already filled.
            if (this.rules != null)
            {
                return;
            }

            this.rules = new Dictionary<Type, BaseRule>();
            this.ruleTypeToRuleNameMap = new Dictionary<RuleType, string>();
            this.ruleNameToRuleTypeMap = new Dictionary<string, RuleType>();
            this.ruleTypeToRuleMap = new Dictionary<RuleType, BaseRule>();

            List<KeyValuePair<RuleType, Type>> allRuleTypes = this.RuleModelService.GetAllRuleTypes().ToList();
            IConstraintData constraintData = this.DefaultConstraintData;
            foreach (KeyValuePair<RuleType, Type> kvp in allRuleTypes)
            {
                // Activator.CreateInstance needs a public parameterless constructor, and the cast
                // needs the class to derive from BaseRule.
                BaseRule baseRule = (BaseRule)Activator.CreateInstance(kvp.Value);
                // Each instance gets this service plus the shared editing, validation and
                // violation services. It is set up as a non-advanced Net-group rule in the
                // Constraints view.
                baseRule.InitializeServices(this, this.EditingService, this.ValidationService, this.ViolationService);
                baseRule.IsAdvancedRule = false;
                baseRule.ViewType = ConstraintsViewType.Constraints;
                baseRule.GroupType = ScopeGroupType.Net;
                // The created data supplies the RuleType for the lookup and the name maps, and is
                // named "Default" further down.
                IRuleData ruleData = baseRule.CreateRuleData();
                baseRule.IsDefault = true;
                // Links the first rule of this type in the document's default set, when the set
                // exists and holds one.
                IRuleData globalRuleData = constraintData?.FindRules(ruleData.RuleType).FirstOrDefault();
                if (globalRuleData != null)
                {
                    baseRule.AddRuleData(globalRuleData, true);
                }

                string ruleName = EnumHelper.GetDisplayValue(ruleData.RuleType);
                this.ruleTypeToRuleNameMap[ruleData.RuleType] = ruleName;

                if (!this.ruleNameToRuleTypeMap.ContainsKey(ruleName))
                {
                    this.ruleNameToRuleTypeMap.Add(ruleName, ruleData.RuleType);
                }

                ruleData.Name = "Default";
                // Add throws on a duplicate key, so a class or rule type key listed twice fails
                // here.
                this.rules.Add(baseRule.GetType(), baseRule);
                this.ruleTypeToRuleMap.Add(kvp.Key, baseRule);
            }
        }
    }
}
