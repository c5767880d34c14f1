/*
 * An xNet is a named node container whose members are given as constraint net Guids and pin pair
 * Guids.
 */
namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintxNet : IConstraintNodesContainer, IConstraintObject
    {
        string Name { get; }

        IEnumerable<Guid> ConstraintNetsIds { get; }
        IEnumerable<Guid> ConstraintPinPairsIds { get; }
    }
}
