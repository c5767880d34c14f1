/*
 * Adds a settable constraint-profile flag to a rule-data overview property; every constructor
 * argument is passed unchanged to the base class.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Services;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
    public class OverviewRuleDataConstraintProperty : OverviewRuleDataProperty
    {
        public OverviewRuleDataConstraintProperty(ConstraintsViewType viewType, BaseRule rule, string propertyName,
            IRuleData ruleData, string title, string value,
            INavigationService navigationService) : base(viewType, rule, propertyName, ruleData, title, value, navigationService)
        { }

        /// <summary>
        /// Set after construction, to the same value that the owning OverviewRuleDataConstraint
        /// receives as its own flag.
        /// </summary>
        public bool IsConstraintProfile { get; set; }
    }
}
