/*
 * Constraint class of differential pairs that lists member pair Guids and observes directive
 * parameters.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintDifferentialPairClass : IConstraintClass, IConstraintObject, IConstraintDirectiveObserver
    {
        IEnumerable<Guid> ConstraintDifferentialPairsIds { get; }
    }
}
