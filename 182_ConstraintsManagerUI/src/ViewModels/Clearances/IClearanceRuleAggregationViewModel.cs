namespace ConstraintsManager.UI.ViewModels.Clearances;

/// <summary>
/// A clearance rule shown over several clearance rules; it is told when their values changed.
/// </summary>
public interface IClearanceRuleAggregationViewModel
{
    void NotifyItemsUpdated(bool isAdvanced = false);
}
