/*
 * Group member whose scope is held as one packed, settable string.
 */
namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintNetGroupMember
    {
        string PackedScopeData { get; set; }
    }
}
