/*
 * A constraint class that lists its member pin pairs by Guid.
 */
namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintxSignalClass : IConstraintClass, IConstraintObject
    {
        IEnumerable<Guid> ConstraintPinPairsIds { get; }
    }
}
