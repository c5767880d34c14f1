/*
 * Factory contract for rule models. It lists every RuleType with its CLR type, creates rules one
 * at a time or as a filtered collection, and answers IsInDesign questions per rule type,
 * optionally for a scope. It also hands out the defaults service and the scope-hierarchy service.
 */
using System;
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.ScopeHierarchy;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public interface IRuleModelService
    {
        IEnumerable<KeyValuePair<RuleType, Type>> GetAllRuleTypes();

        /// <summary>
        /// With no arguments, a call passes no filter and no callback and asks for data models.
        /// </summary>
        IEnumerable<BaseRule> CreateRuleCollection(Predicate<BaseRule> filter = null, Action<BaseRule> callBack = null, bool createDataModel = true);

        IEnumerable<BaseRule> GetAvailableRuleCollection();

        BaseRule CreateRuleByType(RuleType ruleType, bool createDataModel = true);

        string GetRuleTitleByRuleType(RuleType ruleType);

        bool IsInDesign(RuleType ruleType);

        bool IsInDesignScope(RuleType ruleType, Abstractions.DataModel.ScopeType scope);

        IDocumentDefaultsService GetDefaultService();

        IScopeHierarchyService GetScopeHierarchyManager();
    }
}
