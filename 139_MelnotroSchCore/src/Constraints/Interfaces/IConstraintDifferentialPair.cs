/*
 * Differential pair constraint object that names its positive and negative nets by Guid and
 * observes directive parameters.
 */
using System;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintDifferentialPair : IConstraintObject, IConstraintDirectiveObserver
    {
        string Name { get; }
        Guid PositiveConstraintNetId { get; }
        Guid NegativeConstraintNetId { get; }
    }
}
