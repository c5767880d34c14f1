/*
 * Four constraint detail overview kinds; SetOverview is the default value.
 */
namespace Melnotro.ConstraintsManager.UI.ViewModels.Constraints
{
    public enum ConstraintDetailViewType
    {
        SetOverview,
        WhereUsedOverview,
        SetViolationOverview,
        RuleOverview
    }
}
