/*
 * An overview row property of a rule that also records whether its value differs from the original
 * and what that original was; both are settable so a comparison can fill them in later.
 */
using Melnotro.ConstraintsManager.UI.Models;
using Melnotro.ConstraintsManager.UI.Models.Presenters;
using Melnotro.ConstraintsManager.UI.Models.Rules;
using Melnotro.ConstraintsManager.UI.Services;

namespace Melnotro.ConstraintsManager.UI.ViewModels
{
	public class OverviewRuleConstraintProperty : OverviewRuleProperty
	{
		public OverviewRuleConstraintProperty(BaseRule rule, string propertyName, string title, DisplayValue displayValue, ConstraintsViewType viewType, INavigationService navigationService)
			: base(rule, propertyName, title, displayValue, viewType, navigationService)
		{ }

		public bool IsDifferent { get; set; }
		public object OriginalValue { get; set; }
	}
}
