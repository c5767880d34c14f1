/*
 * To side of a clearance-matrix scope pair: holds a default matrix constraint, further matrix
 * constraints, and the Guid of a constraint set.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintClearancesMatrixToScope : IConstraintClearancesMatrixScope
    {
        IConstraintClearancesMatrixConstraint DefaultConstraintClearancesMatrixConstraint { get; }
        IEnumerable<IConstraintClearancesMatrixConstraint> ConstraintClearancesMatrixConstraints { get; }
        Guid ConstraintSetId { get; }
    }
}
