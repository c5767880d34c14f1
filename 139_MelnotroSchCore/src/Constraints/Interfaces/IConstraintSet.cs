/*
 * Named constraint set with a set type from RT_SchConstraintsManager and an OriginBoardId string.
 */
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintSet : IConstraintObject
    {
        string Name { get; }
        TConstraintSetType ConstraintSetType { get; }
        string OriginBoardId { get; }
    }
}
