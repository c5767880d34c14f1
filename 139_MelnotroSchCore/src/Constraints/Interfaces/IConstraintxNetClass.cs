/*
 * A constraint class that lists its member xNets by Guid.
 */
namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintxNetClass : IConstraintClass, IConstraintObject
    {
        IEnumerable<Guid> ConstraintxNetsIds { get; }
    }
}
