/*
 * Named clearance filter that holds its expression as plain text.
 */
namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintClearanceFilter
    {
        string Name { get; }
        string Expression { get; }
    }
}
