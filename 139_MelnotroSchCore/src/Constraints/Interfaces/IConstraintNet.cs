namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    /// <summary>
    /// A net's constraint object: its constraint nodes, constraints and constraint sets.
    /// </summary>
    public interface IConstraintNet : IConstraintNodesContainer, IConstraintObject
    {
    }
}
