/*
 * Kinds of constraint manager data: Unknown is 0 and so the default, and XNetDiffPair is 1.
 */
namespace Melnotro.Edp.Interfaces.ConstraintManagerInterfaces
{
    public enum ConstraintManagerDataType
    {
        Unknown = 0,
        XNetDiffPair = 1,
    }
}
