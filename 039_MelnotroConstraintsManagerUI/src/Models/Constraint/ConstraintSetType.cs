/*
 * Three-valued tag whose None member is the enum's default value.
 */
namespace Melnotro.ConstraintsManager.UI.Models.Constraint
{
    public enum ConstraintSetType
    {
        None,
        Single,
        Group
    }
}
