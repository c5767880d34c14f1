/*
 * Base for constraint objects: a Guid id, its constraints, and a read-only list of constraint set
 * Guids.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintObject
    {
        Guid ObjectId { get; }
        IEnumerable<IConstraint> Constraints { get; }
        IReadOnlyList<Guid> ConstraintSets { get; }
    }
}
