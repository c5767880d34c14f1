namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    /// <summary>
    /// A rule set whose members are clearance matrix rules.
    /// </summary>
    public interface IConstraintClearancesMatrixSet : IConstraintSet
    {
    }
}
