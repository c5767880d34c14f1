/*
 * Constraint object that also has a name and a predefined flag.
 */
namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintClass : IConstraintObject
    {
        string Name { get; }
        bool IsPredefined { get; }
    }
}
