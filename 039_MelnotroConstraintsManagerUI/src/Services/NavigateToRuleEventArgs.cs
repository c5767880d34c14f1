/*
 * Carries a request to navigate to a rule, given as a BaseRule instance or only by name, with an
 * optional property name and rule data. Neither constructor sets a scope group.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Services
{
    public class NavigateToRuleEventArgs : NavigateToPageEventArgs
    {
        private readonly string ruleName;

        public NavigateToRuleEventArgs(ConstraintsViewType viewType, BaseRule rule, string propertyName, IRuleData ruleData)
            : base(viewType, null)
        {
            this.Rule = rule;
            this.PropertyName = propertyName;
            this.RuleData = ruleData;
        }

        public NavigateToRuleEventArgs(ConstraintsViewType viewType, string ruleName, string propertyName, IRuleData ruleData)
            : base(viewType, null)
        {
            this.ruleName = ruleName;
            this.PropertyName = propertyName;
            this.RuleData = ruleData;
        }

        public BaseRule Rule { get; }

        /// <summary>
        /// An explicit name wins. The BaseRule constructor leaves it null, so the rule's own Name
        /// is used, and with neither the result is null.
        /// </summary>
        public string RuleName => this.ruleName ?? this.Rule?.Name;

        public string PropertyName { get; }

        public IRuleData RuleData { get; }
    }
}
