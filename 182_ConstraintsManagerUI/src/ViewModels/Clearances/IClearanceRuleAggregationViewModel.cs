using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;

namespace ConstraintsManager.UI.ViewModels.Clearances;

/// <summary>
/// A clearance rule shown over several clearance rules (one per layer, or one per selected scope
/// pair): it is shown and edited as one clearance rule, over the scope pairs it covers.
/// </summary>
public interface IClearanceRuleAggregationViewModel : IClearanceViewModel, IClearanceScopesProvider
{
}
