/*
 * Constraint class of nets with a domain from RT_SchConstraintsManager and the Guids of its member
 * nets.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Constraints.Interfaces
{
    public interface IConstraintNetClass : IConstraintClass, IConstraintObject, IConstraintDirectiveObserver
    {
        RT_SchConstraintsManager.TConstraintDomain Domain { get; }
        IEnumerable<Guid> ConstraintNetsIds { get; }
    }
}
